/*
 * An employee listing: the constructor builds the controls, creates a ListPresenter over grid1,
 * hooks its two events and then defines the columns and sort order on the EMPLOYEES table. Load
 * Data fills the grid, while New, Edit and Delete hand their work to the presenter, which asks
 * this form for the entry form to open. Before each cell value is shown, the presenter lets this
 * form turn the second HIRE_DATE column into a count of years.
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

    /// <summary>
    /// Listing with New, Edit and Delete. The presenter opens frmExample09Entry through
    /// BeforeOpeningChildForm for both insert and update.
    /// </summary>
    public class frmExample10 : ElvaRio.WinForms.Views.FormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Grid grid1;
        private ListPresenter _presnter = null;

        public frmExample10()
        {
            InitializeComponent();
            // The presenter is created after InitializeComponent because grid1 only exists from
            // then on; created earlier, it would get a null grid.
            _presnter = new ListPresenter(this, grid1);
            // This is attached in the constructor so the handler is in place before any New or
            // Edit click opens a child form.
            _presnter.BeforeOpeningChildForm += new BeforeOpeningChildFormEventHandler(presnter_BeforeOpeningChildForm);
            _presnter.BeforeSettingCellText += presnter_BeforeSettingCellText;
            // AddGridColumn calls into _presnter, so it must come after the presenter is made.
            AddGridColumn();

           
        }

        private void AddGridColumn()
        {
            // This leaves only row 0, so the grid starts with no data rows before the columns are
            // defined.
            this.grid1.Rows = 1;
            Table tb1 = _presnter.AddTable(new Table("EMPLOYEES", "e", true));
            _presnter.AddColumn(new GridColumn("iD", 50, "EMPLOYEE_ID", DataTypes.Int32, true, true, true));
            _presnter.AddColumn(new GridColumn("नाम", 100, "FIRST_NAME", DataTypes.String));
            _presnter.AddColumn(new GridColumn("Last name", 100, "LAST_NAME", DataTypes.String));
            _presnter.AddColumn(new GridColumn("email", 100, "EMAIL", DataTypes.String));
            _presnter.AddColumn(new GridColumn("Salary", 100, "Salary", DataTypes.Float, true));
            _presnter.AddColumn(new GridColumn("hire date", 100, "HIRE_DATE", DataTypes.Date));
            // HIRE_DATE is bound a second time, so one field feeds both the date column and the
            // year column.
            _presnter.AddColumn(new GridColumn("Hired Years", 100, "HIRE_DATE", DataTypes.Year));

            // The sort key is tied to tb1, the EMPLOYEES table aliased "e".
            _presnter.AddOrderBy(new OrderByClause("FIRST_NAME", SortTypes.Ascending, tb1));
            
        }

        private void presnter_BeforeSettingCellText(object sender, BeforeSettingCellTextEventArgs e)
        {
            // Only column 7 is rewritten, which is where Hired Years falls in the order the
            // columns are added.
            if(e.Col == 7)
            {
                DateTime dt;
                // Text that does not parse as a date is shown unchanged.
                if (DateTime.TryParse(e.CellText, out dt))
                {
                    // Only the calendar years are subtracted, so someone hired in December of last
                    // year already shows 1.
                    e.CellText = Convert.ToString(DateTime.Today.Year - dt.Year);
                }
            }
        }

        private void LoadDataButtton_Click(object sender, EventArgs e)
        {
            // The call is asynchronous, so the click handler returns without waiting for the rows.
            _presnter.LoadDataAsync();
            
        }

        private void NewButton_Click(object sender, EventArgs e)
        {
            // The mode passed here tells the presenter to open the entry form for a new record.
            _presnter.OpenChildForm(QueryTypes.Insert);
        }

        /// <summary>
        /// The handler must set e.ChildForm. The same entry form serves Insert and Update.
        /// </summary>
        private void presnter_BeforeOpeningChildForm(object sender, BeforeOpeningChildFormEventArg e)
        {
            e.ChildForm = new frmExample09Entry();
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            // The Update mode makes the presenter open the same entry form on an existing record.
            _presnter.OpenChildForm(QueryTypes.Update);
            
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            _presnter.Delete();
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed when disposing is true and the container
            // was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmExample10));
            this.grid1 = new FlexCell.Grid();
            this.LoadDataButtton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.NewButton = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _closeButton
            // 
            this._closeButton.FlatAppearance.BorderSize = 0;
            this._closeButton.Location = new System.Drawing.Point(766, 6);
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
            this.grid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid1.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.CheckedImage")));
            this.grid1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grid1.Location = new System.Drawing.Point(12, 77);
            this.grid1.Name = "grid1";
            this.grid1.Size = new System.Drawing.Size(761, 243);
            this.grid1.TabIndex = 1;
            this.grid1.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            // 
            // LoadDataButtton
            // 
            this.LoadDataButtton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LoadDataButtton.Location = new System.Drawing.Point(698, 48);
            this.LoadDataButtton.Name = "LoadDataButtton";
            this.LoadDataButtton.Size = new System.Drawing.Size(75, 23);
            this.LoadDataButtton.TabIndex = 2;
            this.LoadDataButtton.Text = "Load Data";
            this.LoadDataButtton.UseVisualStyleBackColor = true;
            this.LoadDataButtton.Click += new System.EventHandler(this.LoadDataButtton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(124, 48);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(49, 23);
            this.DeleteButton.TabIndex = 10;
            this.DeleteButton.Text = "&Delete";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // NewButton
            // 
            this.NewButton.Location = new System.Drawing.Point(14, 48);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(49, 23);
            this.NewButton.TabIndex = 9;
            this.NewButton.Text = "New";
            this.NewButton.UseVisualStyleBackColor = true;
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(69, 48);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(49, 23);
            this.EditButton.TabIndex = 8;
            this.EditButton.Text = "&Edit";
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // frmExample10
            // 
            this.ClientSize = new System.Drawing.Size(785, 332);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.NewButton);
            this.Controls.Add(this.EditButton);
            this.Controls.Add(this.LoadDataButtton);
            this.Controls.Add(this.grid1);
            this.IsFormLoaded = true;
            this.Name = "frmExample10";
            this.Text = "Listing Form (New/edit) - Multiple table";
            this.TitleBarSize = new System.Drawing.SizeF(263.1167F, 28F);
            this.Controls.SetChildIndex(this.grid1, 0);
            this.Controls.SetChildIndex(this.LoadDataButtton, 0);
            this.Controls.SetChildIndex(this._closeButton, 0);
            this.Controls.SetChildIndex(this.EditButton, 0);
            this.Controls.SetChildIndex(this.NewButton, 0);
            this.Controls.SetChildIndex(this.DeleteButton, 0);
            this.ResumeLayout(false);

        }
        #endregion

        private Button LoadDataButtton;
        private Button DeleteButton;
        private Button NewButton;
        private Button EditButton;
    }

}
