/*
 * Lists the rows of one table in a FlexCell grid through a ListPresenter and turns one column into
 * a count of years. The constructor builds the controls, creates the presenter over grid1, hooks
 * the cell-text event, and then declares the table, seven columns and sort order. No data is read
 * until the Load Data button calls LoadData. While the grid fills, each cell's text passes through
 * presnter_BeforeSettingCellText, which rewrites the last column. The last two columns both read
 * HIRE_DATE: one shows the date and the other shows the years since it.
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
    /// Plain listing of one table, with a computed year count.
    /// </summary>
    public class frmExample02 : ElvaRio.WinForms.Views.FormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Grid grid1;
        /// <summary>
        /// Created once in the constructor over grid1. It keeps the table, column and order-by
        /// definitions added in AddGridColumn and fills the grid when LoadData is called.
        /// </summary>
        private ListPresenter _presnter = null;

        public frmExample02()
        {
            // This has to run first because it creates grid1, and the presenter is handed grid1 on
            // the next line.
            InitializeComponent();
            _presnter = new ListPresenter(this, grid1);
            // This is subscribed before AddGridColumn and before any load, so every cell set
            // during LoadData passes through the handler.
            _presnter.BeforeSettingCellText += new BeforeSettingCellTextEventHandler(presnter_BeforeSettingCellText);
            AddGridColumn();

           
        }

        /// <summary>
        /// Only declares what to list and reads no data. It relies on _presnter already existing.
        /// </summary>
        private void AddGridColumn()
        {
            this.grid1.Rows = 1;
            // AddTable returns the registered table, and tb1 is kept so the order-by clause below
            // can name the table it sorts on.
            Table tb1 = _presnter.AddTable(new Table("EMPLOYEES", "e", true));
            _presnter.AddColumn(new GridColumn("iD", 50, "EMPLOYEE_ID", DataTypes.Int32, true, true, true));
            _presnter.AddColumn(new GridColumn("नाम", 100, "FIRST_NAME", DataTypes.String));
            _presnter.AddColumn(new GridColumn("Last name", 100, "LAST_NAME", DataTypes.String));
            _presnter.AddColumn(new GridColumn("email", 100, "EMAIL", DataTypes.String));
            _presnter.AddColumn(new GridColumn("Salary", 100, "Salary", DataTypes.Float, true));
            _presnter.AddColumn(new GridColumn("hire date", 100, "HIRE_DATE", DataTypes.Date));
            // This reads the same HIRE_DATE field as the column above, with type Year. Its text is
            // rewritten after it is read, not in the query.
            _presnter.AddColumn(new GridColumn("Hired Years", 100, "HIRE_DATE", DataTypes.Year));

            // Ascending order on FIRST_NAME of tb1 ("e").
            _presnter.AddOrderBy(new OrderByClause("FIRST_NAME", SortTypes.Ascending, tb1));
            
        }

        /// <summary>
        /// The presenter raises this for each cell before writing it. Whatever is left in
        /// e.CellText is what the grid shows, and other columns pass through unchanged.
        /// </summary>
        private void presnter_BeforeSettingCellText(object sender, BeforeSettingCellTextEventArgs e)
        {
            // Col 7 is the seventh column added in AddGridColumn, "Hired Years". Reordering those
            // calls changes which column is rewritten.
            if(e.Col == 7)
            {
                DateTime dt;
                if (DateTime.TryParse(e.CellText, out dt))
                {
                    // Only calendar years are subtracted, whatever the month: hire year 2010 shown
                    // in year 2024 gives 14. Text that does not parse as a date is left as it is.
                    e.CellText = Convert.ToString(DateTime.Today.Year - dt.Year);
                }
            }
        }

        /// <summary>
        /// The grid stays empty until this click. Each click loads the rows again, and the cell
        /// handler runs for each of them.
        /// </summary>
        private void LoadDataButtton_Click(object sender, EventArgs e)
        {
            _presnter.LoadData();
            
        }

        #region Dispose
        /// <summary>
        /// Disposes the designer container when disposing, then lets FormBase release its own
        /// resources.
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
        /// Creates grid1 and the button and sets their layout. _closeButton and the other title-bar
        /// buttons are set here but not declared in this class, so they come from FormBase.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmExample01));
            this.grid1 = new FlexCell.Grid();
            this.LoadDataButtton = new System.Windows.Forms.Button();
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
            // frmExample1
            // 
            this.ClientSize = new System.Drawing.Size(779, 327);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.LoadDataButtton);
            this.IsFormLoaded = true;
            this.Name = "frmExample1";
            this.Text = "Normal Listing";
            this.TitleBarSize = new System.Drawing.SizeF(110.6536F, 28F);
            this.Controls.SetChildIndex(this.LoadDataButtton, 0);
            this.Controls.SetChildIndex(this.grid1, 0);
            this.Controls.SetChildIndex(this._closeButton, 0);
            this.ResumeLayout(false);

        }
        #endregion

        private Button LoadDataButtton;
    }

}
