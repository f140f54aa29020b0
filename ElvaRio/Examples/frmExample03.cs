/*
 * Shows a self-joined EMPLOYEES listing in a FlexCell grid on a FormBase window, with a
 * ListPresenter doing the query work. The constructor builds the controls, creates the presenter
 * over grid1, and then gives it the tables, the join, the grid columns and the sort order. Rows
 * are fetched only when the Load Data button asks the presenter to load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElvaRio.WinForms.Presenters;
using ElvaRio.WinForms.Models;
using ElvaRio.Core.Models;
using ElvaRio.WinForms.Views;

namespace ElvaRio.Examples
{
    public class frmExample03 : FormBase
    {
        private FlexCell.Grid grid1;
        private System.Windows.Forms.Button LoadDataButtton;

        private IContainer components = null;
        /// <summary>
        /// Holds the query definition and fills grid1. It stays null until the constructor creates
        /// it after InitializeComponent.
        /// </summary>
        private ElvaRio.WinForms.Presenters.ListPresenter _presnter = null; 

        public frmExample03()
        {
            InitializeComponent();

            // The presenter needs grid1, so it must follow InitializeComponent. AddGridColumn
            // needs the presenter, so it comes last.
            _presnter = new ElvaRio.WinForms.Presenters.ListPresenter(this, this.grid1);

            AddGridColumn();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose. The base class still
            // runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each SetChildIndex call with 0 moves that control to the front, so the
        /// last one, _closeButton, ends up on top of the grid and the button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExample03));
            this.grid1 = new FlexCell.Grid();
            this.LoadDataButtton = new System.Windows.Forms.Button();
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
            this.grid1.Location = new System.Drawing.Point(12, 69);
            this.grid1.Name = "grid1";
            this.grid1.Size = new System.Drawing.Size(755, 246);
            this.grid1.TabIndex = 1;
            this.grid1.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            // 
            // LoadDataButtton
            // 
            this.LoadDataButtton.Location = new System.Drawing.Point(12, 40);
            this.LoadDataButtton.Name = "LoadDataButtton";
            this.LoadDataButtton.Size = new System.Drawing.Size(75, 23);
            this.LoadDataButtton.TabIndex = 2;
            this.LoadDataButtton.Text = "Load Data";
            this.LoadDataButtton.UseVisualStyleBackColor = true;
            this.LoadDataButtton.Click += new System.EventHandler(this.LoadDataButtton_Click);
            // 
            // frmExample03
            // 
            this.ClientSize = new System.Drawing.Size(779, 327);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.LoadDataButtton);
            this.IsFormLoaded = true;
            this.Name = "frmExample3";
            this.Text = "Relational Listing";
            this.TitleBarSize = new System.Drawing.SizeF(78.62238F, 28F);
            this.Load += new System.EventHandler(this.frmExample3_Load);
            this.Controls.SetChildIndex(this.LoadDataButtton, 0);
            this.Controls.SetChildIndex(this.grid1, 0);
            this.Controls.SetChildIndex(this._closeButton, 0);
            this.ResumeLayout(false);
        }

        private void AddGridColumn()
        {
            // Leaves only the header row until data is loaded.
            grid1.Rows = 1;
            // Both aliases read the same EMPLOYEES table. The aliases e and m let a source such as
            // "m.salary" pick the manager's side of the join.
            ElvaRio.Core.Models.Table tbl1 = _presnter.AddTable(new Table("EMPLOYEES", "e",true));
            ElvaRio.Core.Models.Table tbl2 = _presnter.AddTable(new Table("EMPLOYEES", "m"));
            // Self-join: e is each employee and m is that employee's manager row. The left outer
            // join keeps employees with no manager, and their m columns come back NULL.
            _presnter.AddJoin(new JoinClause(tbl1, "MANAGER_ID", JoinType.LeftOuterJoin, tbl2, "EMPLOYEE_ID"));

            // Each column pairs a header text and width with a source column and data type.
            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("iD", 50, "EMPLOYEE_ID", ElvaRio.Core.Models.DataTypes.Long, true, true, true));
            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("नाम", 100, "FIRST_NAME", ElvaRio.Core.Models.DataTypes.String, true));
            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("Last name", 100, "LAST_NAME", ElvaRio.Core.Models.DataTypes.String, true));
            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("email", 100, "EMAIL", ElvaRio.Core.Models.DataTypes.String, true));
            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("mgr:Salary", 100, "m.salary", ElvaRio.Core.Models.DataTypes.Number, true));
            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("mgr:First Name", 100, "m.First_Name", ElvaRio.Core.Models.DataTypes.String, true));
            _presnter.AddColumn(new ElvaRio.WinForms.Models.GridColumn("mgr:Salary", 100, "m.salary", ElvaRio.Core.Models.DataTypes.Number, true));
            // Sorts on e.FIRST_NAME, not on the manager's first name.
            _presnter.AddOrderBy(new OrderByClause("FIRST_NAME", SortTypes.Ascending, tbl1));
        }

        private void LoadDataButtton_Click(object sender, EventArgs e)
        {
            // The query runs only here, so the grid stays empty until the button is clicked.
            this._presnter.LoadData();
        }

        /// <summary>
        /// Left empty on purpose, because all setup already happens in the constructor.
        /// </summary>
        private void frmExample3_Load(object sender, EventArgs e)
        {
        }

   }
}
