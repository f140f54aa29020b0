/*
 * Lists employees beside their manager's name and salary by joining the employee table to itself,
 * and can preview, print or export the grid as PDF. A ListPresenter holds the query and fills
 * grid1, while a ReportPresenter over the same grid produces the output. The constructor creates
 * both presenters, hooks the cell-text and column-added events, and loads a formatting XML
 * resource before declaring tables, the join, columns and order. Rows are read only when Load Data
 * is clicked, and the cell handler replaces the last column's salary with a rating. Each output
 * button writes the report titles first and then calls the matching ReportPresenter method.
 */
namespace ElvaRio.Examples
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ElvaRio.Common;
    using ElvaRio.Core.Models;
    using ElvaRio.WinForms.Models;
    using ElvaRio.WinForms.Presenters;
    using FlexCell;
    using ElvaRio.WinForms.Views;

    /// <summary>
    /// Employees self-joined to their managers, with custom grid formatting and print, preview and
    /// PDF output of the grid.
    /// </summary>
    public class frmExample05 : ElvaRio.WinForms.Views.FormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Grid grid1;
        /// <summary>
        /// Holds the query definitions added in AddGridColumn and fills grid1 when LoadData is
        /// called. It raises the two events hooked in the constructor.
        /// </summary>
        private ListPresenter _presnter = null;
        

        public frmExample05()
        {
            // This must come first because both presenters below are given grid1, which it
            // creates.
            InitializeComponent();
            // This is created before AddGridColumn because presnter_GridColumnAdded calls into
            // _reportPrsntr, which would still be null otherwise.
            _reportPrsntr = new ReportPresenter(grid1);
            _presnter = new ListPresenter(this, grid1);
            _presnter.BeforeSettingCellText += new BeforeSettingCellTextEventHandler(presnter_BeforeSettingCellText);
            // This is subscribed before AddGridColumn so that column additions made there reach
            // the handler.
            _presnter.GridColumnAdded += new EventHandler(presnter_GridColumnAdded);
            // The resource name is looked up through AppGlobal in this executable's assembly.
            _presnter.CustomGridFormattingXML = AppGlobal.EmbeddedRes.LoadResourceAsString("ElvaRio.employee.xml"); 
            AddGridColumn();
        }


        private void AddGridColumn()
        {
            this.grid1.Rows = 1;
            // tb1 is the employee side ("e"). It is kept for the join and for the order-by clause.
            Table tb1 = _presnter.AddTable(new Table("EMPLOYEES", "e", true));
            // This is a second alias "m" of the same table. Columns named with "m." read the
            // manager's row.
            Table tb2 = _presnter.AddTable(new Table("EMPLOYEES", "m"));
            // The left outer join keeps employees whose MANAGER_ID has no match. Their manager
            // columns then have no value.
            _presnter.AddJoin(new JoinClause(tb1, "MANAGER_ID", JoinType.LeftOuterJoin, tb2, "EMPLOYEE_ID"));
            _presnter.AddColumn(new GridColumn("iD", 50, "EMPLOYEE_ID", DataTypes.Int32, true, true, true));
            _presnter.AddColumn(new GridColumn("नाम", 100, "FIRST_NAME", DataTypes.String));
            _presnter.AddColumn(new GridColumn("Last name", 100, "LAST_NAME", DataTypes.String));
            _presnter.AddColumn(new GridColumn("email", 100, "EMAIL", DataTypes.String));
            _presnter.AddColumn(new GridColumn("mgr:First Name", 100, "m.First_Name", DataTypes.String));
            _presnter.AddColumn(new GridColumn("mgr:Salary", 100, "m.salary", DataTypes.Float,true));
            // The same field is added twice. Column 6 keeps the number, and column 7 is replaced
            // by the rating text in presnter_BeforeSettingCellText.
            _presnter.AddColumn(new GridColumn("mgr:Salary", 100, "m.salary", DataTypes.Float,true));

            // The clause names tb1, so rows are sorted by the employee's first name, not the
            // manager's.
            _presnter.AddOrderBy(new OrderByClause("FIRST_NAME", SortTypes.Ascending, tb1));
            
        }

        /// <summary>
        /// No data is read before this click, and each click reloads the grid through the same cell
        /// handler.
        /// </summary>
        private void LoadDataButtton_Click(object sender, EventArgs e)
        {
               
            _presnter.LoadData();
        }

        /// <summary>
        /// This runs for each cell the presenter is about to write, and e.CellText is what the grid
        /// then shows.
        /// </summary>
        private void presnter_BeforeSettingCellText(object sender, BeforeSettingCellTextEventArgs e)
        {
            // A manager salary of 7000 in this column becomes "Good Salary", and 4200 becomes "Not
            // Good Salary".
            if (e.Col == 7)
            {
                // The comparison is strictly greater, so exactly 5000 is rated "Not Good Salary".
                if (Conversion.ToDouble(e.CellText) > 5000)
                    e.CellText = "Good Salary";
                else
                    e.CellText = "Not Good Salary";
            }

            
        }

        #region Dispose
        /// <summary>
        /// Disposes the designer container when disposing, then defers to FormBase.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates the grid and four buttons, places them and wires each button's Click to its
        /// handler below. The title-bar buttons it adjusts come from FormBase.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmExample05));
            this.grid1 = new FlexCell.Grid();
            this.LoadDataButtton = new System.Windows.Forms.Button();
            this.PrintPreviewButton = new System.Windows.Forms.Button();
            this.ExportToPDFButton = new System.Windows.Forms.Button();
            this.PrintButton = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this._closeButton.FlatAppearance.BorderSize = 0;
            this._closeButton.Location = new System.Drawing.Point(760, 6);

            this._minimizeButton.FlatAppearance.BorderSize = 0;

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
            // PrintPreviewButton
            // 
            this.PrintPreviewButton.Location = new System.Drawing.Point(102, 40);
            this.PrintPreviewButton.Name = "PrintPreviewButton";
            this.PrintPreviewButton.Size = new System.Drawing.Size(102, 23);
            this.PrintPreviewButton.TabIndex = 2;
            this.PrintPreviewButton.Text = "Print Preview";
            this.PrintPreviewButton.UseVisualStyleBackColor = true;
            this.PrintPreviewButton.Click += new System.EventHandler(this.PrintPreviewButton_Click);
            // 
            // ExportToPDFButton
            // 
            this.ExportToPDFButton.Location = new System.Drawing.Point(318, 40);
            this.ExportToPDFButton.Name = "ExportToPDFButton";
            this.ExportToPDFButton.Size = new System.Drawing.Size(102, 23);
            this.ExportToPDFButton.TabIndex = 3;
            this.ExportToPDFButton.Text = "Export to PDF";
            this.ExportToPDFButton.UseVisualStyleBackColor = true;
            this.ExportToPDFButton.Click += new System.EventHandler(this.ExportToPDFButton_Click);
            // 
            // PrintButton
            // 
            this.PrintButton.Location = new System.Drawing.Point(210, 40);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(102, 23);
            this.PrintButton.TabIndex = 2;
            this.PrintButton.Text = "Print";
            this.PrintButton.UseVisualStyleBackColor = true;
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // frmExample5
            // 
            this.ClientSize = new System.Drawing.Size(779, 327);
            this.Controls.Add(this.ExportToPDFButton);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.PrintButton);
            this.Controls.Add(this.LoadDataButtton);
            this.Controls.Add(this.PrintPreviewButton);
            this.IsFormLoaded = true;
            this.Name = "frmExample5";
            this.Text = "Relational Listing:Custom Grid Style: Report";
            this.TitleBarSize = new System.Drawing.SizeF(327.7317F, 28F);
            this.Controls.SetChildIndex(this.PrintPreviewButton, 0);
            this.Controls.SetChildIndex(this.LoadDataButtton, 0);
            this.Controls.SetChildIndex(this.PrintButton, 0);
            this.Controls.SetChildIndex(this.grid1, 0);
            this.Controls.SetChildIndex(this._closeButton, 0);
            this.Controls.SetChildIndex(this.ExportToPDFButton, 0);
            this.ResumeLayout(false);

        }
        #endregion

        private Button LoadDataButtton;
        private Button PrintPreviewButton;
        private Button ExportToPDFButton;
        private Button PrintButton;
        /// <summary>
        /// Assigned in the constructor before any column is added. The column-added handler and all
        /// three output buttons use it.
        /// </summary>
        private ReportPresenter _reportPrsntr = null;
      
      

        #region  reporting

        /// <summary>
        /// Shows the grid's print preview with the current titles.
        /// </summary>
        private void PrintPreviewButton_Click(object sender, EventArgs e)
        {
            // Titles are set on every print, preview and export path, just before the output call.
            SetReportTitles();
            _reportPrsntr.PrintPreview();
        }



        /// <summary>
        /// Writes fixed texts into the report presenter's title blocks and colors the report name
        /// red. It sets the same values each time, so calling it before every output gives the same
        /// header.
        /// </summary>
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

        /// <summary>
        /// Raised by the list presenter after a column is added to the grid.
        /// </summary>
        private void presnter_GridColumnAdded(object sender, System.EventArgs e)
        {
            // This runs for each added column, so print defaults are reset each time the grid's
            // columns change.
            _reportPrsntr.SetDefaultPrintProperties();
        }
     
        /// <summary>
        /// Sets the titles, then exports the grid to PDF through the report presenter.
        /// </summary>
        private void ExportToPDFButton_Click(object sender, EventArgs e)
        {
            SetReportTitles();
            _reportPrsntr.ExportToPdf();
        }

        /// <summary>
        /// Sets the titles, then sends the grid to the printer through the report presenter.
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            SetReportTitles();
            _reportPrsntr.Print();
        }

        #endregion
    }

}
