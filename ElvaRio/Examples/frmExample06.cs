/*
 * Shows an employee listing through a ListPresenter bound to grid1. The constructor wires the
 * presenter's events, loads custom grid formatting from an embedded XML resource, and defines a
 * self-join of EMPLOYEES (alias e for the employee, m for the manager) with its columns and
 * ordering. On Load the manager combo box is filled and filter clauses bound to the input controls
 * are registered. The button then runs the query. Each generated query is shown in a message box,
 * and cells in column 7 are replaced by a salary label before their text is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElvaRio.WinForms.Presenters;
using ElvaRio.WinForms.Models;
using ElvaRio.Core.Models;

namespace ElvaRio.Examples
{
    public class frmExample06 : ElvaRio.WinForms.Views.FormBase
    {
        private FlexCell.Grid grid1;
        private System.Windows.Forms.Button LoadDataButtton;
        private ElvaRio.WinForms.Views.CrudeComboBox ManagerComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private ElvaRio.WinForms.Views.CrudeTextBox LastNameTextBox1;
        private ElvaRio.WinForms.Views.CrudeTextBox FirstNameTextBox;

        private IContainer components = null;
        private ElvaRio.WinForms.Presenters.ListPresenter _presnter = null; 

        public frmExample06()
        {
            InitializeComponent();

            // The presenter must exist before AddGridColumn runs, since that method adds
            // everything through _presnter.
            _presnter = new ElvaRio.WinForms.Presenters.ListPresenter(this, this.grid1);
            _presnter.BeforeSettingCellText += new BeforeSettingCellTextEventHandler(presnter_BeforeSettingCellText);
            _presnter.CustomGridFormattingXML = AppGlobal.EmbeddedRes.LoadResourceAsString("ElvaRio.employee.xml");
            _presnter.QueryCreated += new QueryCreatedEventHandler(presnter_QueryCreated);

            AddGridColumn();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExample06));
            this.grid1 = new FlexCell.Grid();
            this.LoadDataButtton = new System.Windows.Forms.Button();
            this.ManagerComboBox = new ElvaRio.WinForms.Views.CrudeComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.LastNameTextBox1 = new ElvaRio.WinForms.Views.CrudeTextBox();
            this.FirstNameTextBox = new ElvaRio.WinForms.Views.CrudeTextBox();
            this.SuspendLayout();
            // 
            // _closeButton
            // 
            this._closeButton.FlatAppearance.BorderSize = 0;
            this._closeButton.Location = new System.Drawing.Point(760, 6);
            // 
            // _minimizeButton
            // 
            this._minimizeButton.FlatAppearance.BorderSize = 0;
            // 
            // _maximizeButton
            // 
            this._maximizeButton.FlatAppearance.BorderSize = 0;
            // 
            // grid1
            // 
            this.grid1.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.CheckedImage")));
            this.grid1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grid1.Location = new System.Drawing.Point(12, 108);
            this.grid1.Name = "grid1";
            this.grid1.Size = new System.Drawing.Size(755, 291);
            this.grid1.TabIndex = 1;
            this.grid1.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            // 
            // LoadDataButtton
            // 
            this.LoadDataButtton.Location = new System.Drawing.Point(663, 40);
            this.LoadDataButtton.Name = "LoadDataButtton";
            this.LoadDataButtton.Size = new System.Drawing.Size(95, 62);
            this.LoadDataButtton.TabIndex = 2;
            this.LoadDataButtton.Text = "Load Data";
            this.LoadDataButtton.UseVisualStyleBackColor = true;
            this.LoadDataButtton.Click += new System.EventHandler(this.LoadDataButtton_Click);
            // 
            // ManagerComboBox
            // 
            this.ManagerComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ManagerComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ManagerComboBox.CrudeValue = null;
            this.ManagerComboBox.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.ManagerComboBox.DefaultForeColor = System.Drawing.Color.Black;
            this.ManagerComboBox.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.ManagerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ManagerComboBox.EnableFocusEffect = true;
            this.ManagerComboBox.FormattingEnabled = true;
            this.ManagerComboBox.Location = new System.Drawing.Point(98, 66);
            this.ManagerComboBox.Name = "ManagerComboBox";
            this.ManagerComboBox.Size = new System.Drawing.Size(121, 23);
            this.ManagerComboBox.TabIndex = 11;
            this.ManagerComboBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.None;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(25, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "First Name";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(25, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 15);
            this.label3.TabIndex = 10;
            this.label3.Text = "Manager";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(251, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 8;
            this.label2.Text = "Last Name";
            // 
            // LastNameTextBox1
            // 
            this.LastNameTextBox1.CrudeValue = "";
            this.LastNameTextBox1.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.LastNameTextBox1.DefaultForeColor = System.Drawing.Color.Black;
            this.LastNameTextBox1.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.LastNameTextBox1.EnableFocusEffect = true;
            this.LastNameTextBox1.Location = new System.Drawing.Point(324, 41);
            this.LastNameTextBox1.Name = "LastNameTextBox1";
            this.LastNameTextBox1.Size = new System.Drawing.Size(100, 21);
            this.LastNameTextBox1.TabIndex = 6;
            this.LastNameTextBox1.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.None;
            // 
            // FirstNameTextBox
            // 
            this.FirstNameTextBox.CrudeValue = "";
            this.FirstNameTextBox.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.FirstNameTextBox.DefaultForeColor = System.Drawing.Color.Black;
            this.FirstNameTextBox.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.FirstNameTextBox.EnableFocusEffect = true;
            this.FirstNameTextBox.Location = new System.Drawing.Point(98, 40);
            this.FirstNameTextBox.Name = "FirstNameTextBox";
            this.FirstNameTextBox.Size = new System.Drawing.Size(121, 21);
            this.FirstNameTextBox.TabIndex = 7;
            this.FirstNameTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.None;
            // 
            // frmExample06
            // 
            this.ClientSize = new System.Drawing.Size(779, 411);
            this.Controls.Add(this.ManagerComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.LastNameTextBox1);
            this.Controls.Add(this.FirstNameTextBox);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.LoadDataButtton);
            this.IsFormLoaded = true;
            this.Name = "frmExample6";
            this.Text = "Relational Listing with Custom Grid Style";
            this.TitleBarSize = new System.Drawing.SizeF(303.0052F, 28F);
            this.Load += new System.EventHandler(this.frmExample6_Load);
            this.Controls.SetChildIndex(this.LoadDataButtton, 0);
            this.Controls.SetChildIndex(this.grid1, 0);
            this.Controls.SetChildIndex(this._closeButton, 0);
            this.Controls.SetChildIndex(this.FirstNameTextBox, 0);
            this.Controls.SetChildIndex(this.LastNameTextBox1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.ManagerComboBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        void presnter_QueryCreated(object sender, QueryCreatedEventArgs e)
        {
            // Pops up the generated query text every time the presenter builds one.
            MessageBox.Show(e.Query.ToString());
        }

        private void AddGridColumn()
        {
            grid1.Rows = 1;
            ElvaRio.Core.Models.Table tbl1 = _presnter.AddTable(new Table("EMPLOYEES", "e",true));
            ElvaRio.Core.Models.Table tbl2 = _presnter.AddTable(new Table("EMPLOYEES", "m"));
            // The left outer join keeps employees whose MANAGER_ID has no match, so their manager
            // columns come back empty rather than dropping the row.
            _presnter.AddJoin(new JoinClause(tbl1, "MANAGER_ID", JoinType.LeftOuterJoin, tbl2, "EMPLOYEE_ID"));

            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("iD", 50, "EMPLOYEE_ID", ElvaRio.Core.Models.DataTypes.Long, true, true, true));
            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("नाम", 100, "FIRST_NAME", ElvaRio.Core.Models.DataTypes.String, true));
            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("Last name", 100, "LAST_NAME", ElvaRio.Core.Models.DataTypes.String, true));
            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("email", 100, "EMAIL", ElvaRio.Core.Models.DataTypes.String, true));
            // The "m." prefix reads the column from the manager alias of the joined table instead
            // of the employee alias.
            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("mgr:First Name", 100, "m.First_Name", ElvaRio.Core.Models.DataTypes.String, true));
            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("mgr:Salary", 100, "m.salary", ElvaRio.Core.Models.DataTypes.Number, true));
            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("mgr:Salary", 100, "m.salary", ElvaRio.Core.Models.DataTypes.Number, true));
            _presnter.AddOrderBy(new OrderByClause("FIRST_NAME", SortTypes.Ascending, tbl1));
        }

        private void LoadDataButtton_Click(object sender, EventArgs e)
        {
            this._presnter.LoadData();
        }

        private void presnter_BeforeSettingCellText(object sender, BeforeSettingCellTextEventArgs e)
        {
            if (e.Col == 7)
            {
                // The comparison is strict, so a cell text of 6000 becomes "Good Salary" while
                // 5000 becomes "Not Good Salary".
                if (ElvaRio.Common.Conversion.ToDouble(e.CellText) > 5000)
                    e.CellText = "Good Salary";
                else
                    e.CellText = "Not Good Salary";
            }
        }

        private void LoadComboData()
        {
            // Fills the combo with employee_id values shown as first and last name joined by the
            // SQL || operator, limited by the filter to employees whose id appears as some row's
            // manager_id.
            ElvaRio.WinForms.Models.ComboBoxLoader.LoadData(new ElvaRio.WinForms.Models.ComboBoxLoadInfo(
                "employee_id",
                "First_name || ' ' || Last_name",
                string.Empty,
                ElvaRio.Core.Models.DataTypes.Int,
                "employees", false, " employee_id in (SELECT manager_id FROM employees)",
                this.ManagerComboBox));

        }

        private void AddWhereCriteria()
        {
            // Each clause reads its value from the bound control, matching names that start with
            // the typed text.
            _presnter.AddWhere(new WhereClause("First_name", DataTypes.String, ComparisionTypes.StartsWith, this.FirstNameTextBox));
            _presnter.AddWhere(new WhereClause("Last_name", DataTypes.String, ComparisionTypes.StartsWith, this.LastNameTextBox1));
            WhereClause wc = _presnter.AddWhere(new WhereClause("manager_id",DataTypes.Int,  ComparisionTypes.Equals, this.ManagerComboBox));
            // The sub-clause adds a second condition, manager_id >= 1, under the clause that
            // filters on the combo's selected manager.
            wc.AddSubClause(new WhereClause("manager_id", DataTypes.Int, ComparisionTypes.GreaterThanEquals, 1));
        }

        private void frmExample6_Load(object sender, EventArgs e)
        {
            // Runs on form load, so the combo is filled and the filters are registered before the
            // button can trigger LoadData.
            LoadComboData();
            AddWhereCriteria();
        }
    }
}
