/*
 * An employee list form that sets up a FlexCell grid with a list presenter, which builds and runs
 * the query, and a report presenter, which prints and exports. The constructor subscribes to the
 * list presenter's events, loads an embedded grid formatting file and declares the query: two
 * aliases of EMPLOYEES joined on the manager, the grid columns and an ascending sort on first
 * name. On Load, the manager combo is filled and the three filter controls are registered as WHERE
 * clauses. The Load button then loads data asynchronously. New and Edit open frmExample00Entry
 * through the BeforeOpeningChildForm handler, and preview and PDF export both set the report
 * titles first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ElvaRio.WinForms.Models;
using ElvaRio.WinForms.Presenters;
using ElvaRio.WinForms.Views;
using FlexCell;

namespace ElvaRio.Examples
{
    /// <summary>
    /// represents form example00
    /// </summary>
    [System.ComponentModel.DesignerCategory("form")]
		public class frmExample00 : ElvaRio.WinForms.Views.FormBase
    {
        #region Private Fields
        /// <summary>
        /// Both presenters are built over this same grid, so grid settings made here affect
        /// listing, printing and export alike.
        /// </summary>
        private Grid grid1;

        /// <summary>
        /// Created in the constructor. It holds the query parts and handles loading, child forms
        /// and deletion.
        /// </summary>
        private ListPresenter _presnter = null;
        /// <summary>
        /// Prints and exports grid1. Its titles are set in SetReportTitles before each output.
        /// </summary>
        private ReportPresenter _reportPrsntr = null;

        private System.Windows.Forms.Button LoadButton;
        private ElvaRio.WinForms.Views.CrudeTextBox FirstNameTextBox;
        private System.Windows.Forms.Label label1;
        private ElvaRio.WinForms.Views.CrudeTextBox LastNameTextBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private ElvaRio.WinForms.Views.CrudeComboBox ManagerComboBox;
        private System.Windows.Forms.Button NewButton;
        private System.Windows.Forms.Button EditButton;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button PrintPreviewButton;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button ExportToPdfButton;
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region ctors
        /// <summary>
        /// ctor
        /// </summary>
        public frmExample00()
        {
            // This must run first: grid1 and every other control are created here, so presenters
            // built earlier would receive null.
            InitializeComponent();

            // This is created before AddGridColumn runs, so presnter_GridColumnAdded can use
            // _reportPrsntr if the event fires while columns are being added.
            this._reportPrsntr = new ReportPresenter(this.grid1);

            _presnter = new ListPresenter(this, grid1);

            //events
            _presnter.BeforeSettingCellText += new BeforeSettingCellTextEventHandler(presnter_BeforeSettingCellText);
            // The handlers are attached before AddGridColumn so that events raised while the query
            // is being declared are not missed.
            _presnter.BeforeOpeningChildForm += new ElvaRio.WinForms.Presenters.BeforeOpeningChildFormEventHandler(presnter_BeforeOpeningChildForm);
            _presnter.GridColumnAdded += new EventHandler(presnter_GridColumnAdded);
            _presnter.PresenterTaskCompleted += new PresenterTaskCompletedEventHandler(presnter_PresenterTaskCompleted);
            //xml formatting file for grid
            _presnter.CustomGridFormattingXML = AppGlobal.EmbeddedRes.LoadResourceAsString("ElvaRio.employee.xml");

            // This runs after the formatting XML is assigned, so the presenter already has the
            // file when columns are added.
            AddGridColumn();
        }

        #endregion
        #region Presenter Events
        /// <summary>
        /// event that ocurres after asynchronous retrieval of data is completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		void presnter_PresenterTaskCompleted(object sender, PresenterTaskCompletedEventArgs e)
		{
		}

        /// <summary>
        /// adds columns to grid ... SELECT clause
        /// </summary>
        private void AddGridColumn()
        {
            //set the row property to minimum 1
            grid1.Rows = 1;

            #region employee columns
            //table is added ... required
            Core.Models.Table tbl = this._presnter.AddTable(new Core.Models.Table("EMPLOYEES", "e", true));
            // The same table is added again under alias m to act as the manager side of a self
            // join.
            Core.Models.Table tbl2 = this._presnter.AddTable(new Core.Models.Table("EMPLOYEES","m"));

            // A left join on e.MANAGER_ID = m.EMPLOYEE_ID keeps employees without a manager. Their
            // m.* columns come back empty.
            this._presnter.AddJoin(new ElvaRio.Core.Models.JoinClause(tbl, "MANAGER_ID", Core.Models.JoinType.Left, tbl2, "EMPLOYEE_ID"));
            //column is added ... required
            this._presnter.AddColumn(new GridColumn("iD", 50, "EMPLOYEE_ID", Core.Models.DataTypes.Long,   true, true, true));

            // The returned GridColumn is kept so its font can be set after it is added.
            GridColumn col= this._presnter.AddColumn( new GridColumn("नाम", 100, "FIRST_NAME", Core.Models.DataTypes.Character, true, false, true,true));
            col.Font = new Font("Times New Roman", 20);

            this._presnter.AddColumn(new GridColumn("Last name", 100, "LAST_NAME", Core.Models.DataTypes.Character, true, false, true));
            this._presnter.AddColumn(new GridColumn("email", 100, "EMAIL", Core.Models.DataTypes.Character, true, false, true));
            this._presnter.AddColumn(new GridColumn("mgr:Salary", 100, "m.salary", Core.Models.DataTypes.Number, true, false, true));
            this._presnter.AddColumn(new GridColumn("mgr:First Name", 100, "m.First_Name", Core.Models.DataTypes.Character, true, false, true));
            // This is the seventh column added. presnter_BeforeSettingCellText tests e.Col == 7,
            // so the column order here and that number must change together.
            this._presnter.AddColumn(new GridColumn("mgr:Salary", 100, "m.salary", Core.Models.DataTypes.Character, true, false, true));
            #endregion

            //order by clause needs to be added ... optional
            this._presnter.AddOrderBy(new ElvaRio.Core.Models.OrderByClause("FIRST_NAME", Core.Models.SortTypes.Ascending,tbl));
        }

        /// <summary>
        /// event raised after grid's columns are set... clause : SELECT 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void presnter_GridColumnAdded(object sender, EventArgs e)
        {
            //set the default print properties of the grid on window form load
            _reportPrsntr.SetDefaultPrintProperties();
        }

        /// <summary>
        /// event raised on singleclick, doubleclick or double click on add,edit buttons
        /// the function is called just before form is to be opened
        /// client code should do the initialization of form to be opened
        /// in this context, new form is opened to display a detail record of current record
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void presnter_BeforeOpeningChildForm(object sender, BeforeOpeningChildFormEventArg e)
        {
            // The same entry form is supplied for both Add and Edit. The presenter passes the
            // query type through OpenChildForm.
            e.ChildForm = new frmExample00Entry();
        }

        /// <summary>
        /// event raised whenever grid text is about to be set
        /// client code can modify the text 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void presnter_BeforeSettingCellText(object sender, BeforeSettingCellTextEventArgs e)
        {
            // This replaces the numeric text with a label. For example, 6000 becomes "Good
            // Salary", and exactly 5000 becomes "Not Good Salary" because the test is strictly
            // greater than 5000.
            if (e.Col == 7)
            {
                if (ElvaRio.Common.Conversion.ToDouble(e.CellText) > 5000)
                    e.CellText = "Good Salary";
                else
                    e.CellText = "Not Good Salary";
            }
        }

        /// <summary>
        /// adds columns to grid ... SELECT clause
        /// </summary>
        private void AddGridColumn_Group()
        {
            //set the row property to minimum 1
            grid1.Rows = 1;

            #region employee columns
            //table is added
            Core.Models.Table tbl = this._presnter.AddTable(new Core.Models.Table("EMPLOYEES", "e", true));
            // This is an alternative grouped query: each manager's first name with the average
            // salary of their employees.
            Core.Models.Table tbl2 = this._presnter.AddTable(new Core.Models.Table("EMPLOYEES", "m"));

            this._presnter.AddJoin(new ElvaRio.Core.Models.JoinClause(tbl, "MANAGER_ID", Core.Models.JoinType.Left, tbl2, "EMPLOYEE_ID"));
            //column is added
            this._presnter.AddColumn(new GridColumn("mgr:First Name", 100, "m.First_Name", Core.Models.DataTypes.Character, true, false, true));
            GridColumn avgColumn = this._presnter.AddColumn(new GridColumn("avg Salary", 100, "avg(e.salary)", Core.Models.DataTypes.Number, true, false, true));
            // The alias names the aggregate expression avg(e.salary) in the result set.
            avgColumn.ColumnAlias = "avg_sal";
            #endregion

            //added a group by clause
            this._presnter.AddGroupBy(new ElvaRio.Core.Models.GroupByClause("m.First_Name"));
        }

        #endregion
        #region Loads
        /// <summary>
        /// load button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadButton_Click(object sender, EventArgs e)
        {
            // The row height is set before loading, so the rows being filled use 30.
            grid1.DefaultRowHeight = 30;
            // The call returns before data arrives. Completion is reported through
            // PresenterTaskCompleted, whose handler does nothing.
            _presnter.LoadDataAsync();
        }

        /// <summary>
        /// load event .. add where clauses
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmExample00_Load(object sender, EventArgs e)
        {
            // The combo is filled before the where clauses are registered, so ManagerComboBox
            // already holds its items when it is bound.
            LoadComboData();

            AddWhereCriteria();
        }

        private void LoadComboData()
        {
            // Values are employee_id, and the shown text is first and last name joined with SQL's
            // || operator. The filter keeps only employees who appear as someone's manager_id.
            ComboBoxLoadInfo info=new ComboBoxLoadInfo("employee_id", "First_name || ' ' || Last_name",
                 string.Empty, Core.Models.DataTypes.Integer,
                 "employees",
                 false,
                 " employee_id in (SELECT manager_id FROM employees)",
                 ManagerComboBox);

            ComboBoxLoader.LoadData(info);
        }

        /// <summary>
        /// add WHERE clause
        /// </summary>
        private void AddWhereCriteria()
        {
            // The first two clauses use Like against the text boxes. The third compares manager_id
            // for equality with the combo, whose values are employee_id from LoadComboData.
            this._presnter.AddWhere(new ElvaRio.WinForms.Models.WhereClause("First_name", Core.Models.DataTypes.Character, 
                Core.Models.ComparisionTypes.Like, FirstNameTextBox));

            this._presnter.AddWhere(new ElvaRio.WinForms.Models.WhereClause("Last_name", Core.Models.DataTypes.Character,
                Core.Models.ComparisionTypes.Like, LastNameTextBox1));

            this._presnter.AddWhere(new ElvaRio.WinForms.Models.WhereClause("manager_id", Core.Models.DataTypes.Integer,
               Core.Models.ComparisionTypes.Equals, ManagerComboBox));
        }
        #endregion

        #region Control Events
        private void NewButton_Click(object sender, EventArgs e)
        {
            // The form to open comes from presnter_BeforeOpeningChildForm.
            this._presnter.OpenChildForm(ElvaRio.Core.Models.QueryTypes.Add);
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            this._presnter.OpenChildForm(ElvaRio.Core.Models.QueryTypes.Edit);
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            this._presnter.Delete();
        }

        private void PrintPreviewButton_Click(object sender, EventArgs e)
        {
            // Titles are applied before each output, so preview and PDF export use the same
            // headings.
            SetReportTitles();
            _reportPrsntr.PrintPreview();
        }

        private void SetReportTitles()
        {
            _reportPrsntr.ReportTitleAnnex.Text = "(Annex-101)";
            _reportPrsntr.ReportTitleTop.Text = "(Nepal Govt.)";
            _reportPrsntr.ReportTitleOrgName.Text = "Company Name";
            _reportPrsntr.ReportTitleLocation.Text = "location of org";
            _reportPrsntr.ReportTitleReportName.Text = "My Report";
            _reportPrsntr.ReportTitleReportName.Color = Color.Red;
            _reportPrsntr.ReportTitleSubReportTitle2.Text = "sub report 2";
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }
        #endregion

        private void ExportToPdfButton_Click(object sender, EventArgs e)
        {
            SetReportTitles();
            _reportPrsntr.ExportToPdf();
        }

        private void grid1_DoubleClick(object Sender, System.EventArgs e)
        {
        }
        #region Windows form designer
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when it exists, and only for an explicit
            // dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-generated. It also adjusts the inherited _closeButton, _minimizeButton and
        /// _maximizeButton. Each SetChildIndex(x, 0) call moves a control to the front, so the last
        /// one called, ManagerComboBox, ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExample00));
            this.grid1 = new FlexCell.Grid();
            this.LoadButton = new System.Windows.Forms.Button();
            this.FirstNameTextBox = new ElvaRio.WinForms.Views.CrudeTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.LastNameTextBox1 = new ElvaRio.WinForms.Views.CrudeTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ManagerComboBox = new ElvaRio.WinForms.Views.CrudeComboBox();
            this.NewButton = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.PrintPreviewButton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.ExportToPdfButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _closeButton
            // 
            this._closeButton.FlatAppearance.BorderSize = 0;
            this._closeButton.Location = new System.Drawing.Point(553, 6);
            this._minimizeButton.FlatAppearance.BorderSize = 0;
            this._maximizeButton.FlatAppearance.BorderSize = 0;
            // 
            // grid1
            // 
            this.grid1.BackColor2 = System.Drawing.Color.YellowGreen;
            this.grid1.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.CheckedImage")));
            this.grid1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grid1.Location = new System.Drawing.Point(12, 153);
            this.grid1.Name = "grid1";
            this.grid1.SelectionBorderColor = System.Drawing.Color.BlanchedAlmond;
            this.grid1.SelectionMode = FlexCell.SelectionModeEnum.Cell;
            this.grid1.Size = new System.Drawing.Size(525, 301);
            this.grid1.TabIndex = 1;
            this.grid1.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            this.grid1.DoubleClick += new FlexCell.Grid.DoubleClickEventHandler(this.grid1_DoubleClick);
            // 
            // LoadButton
            // 
            this.LoadButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.LoadButton.Location = new System.Drawing.Point(481, 112);
            this.LoadButton.Name = "LoadButton";
            this.LoadButton.Size = new System.Drawing.Size(75, 23);
            this.LoadButton.TabIndex = 2;
            this.LoadButton.Text = "Load";
            this.LoadButton.UseVisualStyleBackColor = false;
            this.LoadButton.Click += new System.EventHandler(this.LoadButton_Click);
            // 
            // FirstNameTextBox
            // 
            this.FirstNameTextBox.CrudeValue = "";
            this.FirstNameTextBox.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.FirstNameTextBox.DefaultForeColor = System.Drawing.Color.Black;
            this.FirstNameTextBox.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.FirstNameTextBox.EnableFocusEffect = true;
            this.FirstNameTextBox.Location = new System.Drawing.Point(89, 91);
            this.FirstNameTextBox.Name = "FirstNameTextBox";
            this.FirstNameTextBox.Size = new System.Drawing.Size(121, 21);
            this.FirstNameTextBox.TabIndex = 3;
            this.FirstNameTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullObject;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 94);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 15);
            this.label1.TabIndex = 4;
            this.label1.Text = "First Name";
            // 
            // LastNameTextBox1
            // 
            this.LastNameTextBox1.CrudeValue = "";
            this.LastNameTextBox1.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.LastNameTextBox1.DefaultForeColor = System.Drawing.Color.Black;
            this.LastNameTextBox1.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.LastNameTextBox1.EnableFocusEffect = true;
            this.LastNameTextBox1.Location = new System.Drawing.Point(315, 92);
            this.LastNameTextBox1.Name = "LastNameTextBox1";
            this.LastNameTextBox1.Size = new System.Drawing.Size(100, 21);
            this.LastNameTextBox1.TabIndex = 3;
            this.LastNameTextBox1.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullObject;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(242, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "Last Name";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 119);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Manager";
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
            this.ManagerComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ManagerComboBox.Font = new System.Drawing.Font("Mangal", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ManagerComboBox.FormattingEnabled = true;
            this.ManagerComboBox.Location = new System.Drawing.Point(89, 118);
            this.ManagerComboBox.Name = "ManagerComboBox";
            this.ManagerComboBox.Size = new System.Drawing.Size(82, 31);
            this.ManagerComboBox.TabIndex = 5;
            this.ManagerComboBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullObject;
            // 
            // NewButton
            // 
            this.NewButton.Location = new System.Drawing.Point(12, 34);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(49, 23);
            this.NewButton.TabIndex = 6;
            this.NewButton.Text = "New";
            this.NewButton.UseVisualStyleBackColor = true;
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(67, 34);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(49, 23);
            this.EditButton.TabIndex = 6;
            this.EditButton.Text = "&Edit";
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(122, 34);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(49, 23);
            this.DeleteButton.TabIndex = 7;
            this.DeleteButton.Text = "&Delete";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // PrintPreviewButton
            // 
            this.PrintPreviewButton.Location = new System.Drawing.Point(310, 34);
            this.PrintPreviewButton.Name = "PrintPreviewButton";
            this.PrintPreviewButton.Size = new System.Drawing.Size(100, 23);
            this.PrintPreviewButton.TabIndex = 8;
            this.PrintPreviewButton.Text = "Print Preview";
            this.PrintPreviewButton.UseVisualStyleBackColor = true;
            this.PrintPreviewButton.Click += new System.EventHandler(this.PrintPreviewButton_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(449, 34);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 9;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ExportToPdfButton
            // 
            this.ExportToPdfButton.Location = new System.Drawing.Point(311, 62);
            this.ExportToPdfButton.Name = "ExportToPdfButton";
            this.ExportToPdfButton.Size = new System.Drawing.Size(99, 23);
            this.ExportToPdfButton.TabIndex = 10;
            this.ExportToPdfButton.Text = "Export to pdf";
            this.ExportToPdfButton.UseVisualStyleBackColor = true;
            this.ExportToPdfButton.Click += new System.EventHandler(this.ExportToPdfButton_Click);
            // 
            // frmExample00
            // 
            this.ClientSize = new System.Drawing.Size(572, 466);
            this.Controls.Add(this.ManagerComboBox);
            this.Controls.Add(this.ExportToPdfButton);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.PrintPreviewButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.NewButton);
            this.Controls.Add(this.EditButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.LoadButton);
            this.Controls.Add(this.LastNameTextBox1);
            this.Controls.Add(this.FirstNameTextBox);
            this.ForeColor = System.Drawing.Color.DarkRed;
            this.IsFormLoaded = true;
            this.Name = "frmExample00";
            this.ShowInTaskbar = true;
            this.TitleBarSize = new System.Drawing.SizeF(92.17273F, 28F);
            this.Load += new System.EventHandler(this.frmExample00_Load);
            this.Controls.SetChildIndex(this.FirstNameTextBox, 0);
            this.Controls.SetChildIndex(this.LastNameTextBox1, 0);
            this.Controls.SetChildIndex(this.LoadButton, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.EditButton, 0);
            this.Controls.SetChildIndex(this.NewButton, 0);
            this.Controls.SetChildIndex(this.grid1, 0);
            this.Controls.SetChildIndex(this._closeButton, 0);
            this.Controls.SetChildIndex(this.DeleteButton, 0);
            this.Controls.SetChildIndex(this.PrintPreviewButton, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.ExportToPdfButton, 0);
            this.Controls.SetChildIndex(this.ManagerComboBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
