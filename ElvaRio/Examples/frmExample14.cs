/*
 * Lists employees in an editable grid where rows can be added, edited and deleted through an
 * EditableListPresenter. Each column carries its own input control, a CrudeTextBox or
 * CrudeNumericTextBox. New and Edit ask the presenter to open a child form in insert or edit mode,
 * and Delete hands the request to the presenter. Load Data fills the grid, and a
 * BeforeSettingCellText handler turns the hire date in column 7 into a count of years.
 */
using System;
using System.Windows.Forms;

using ElvaRio.WinForms.Presenters;
using ElvaRio.WinForms.Views;
using ElvaRio.WinForms.Models;

using ElvaRio.Core.Models;

namespace ElvaRio.Examples
{
    public partial class frmExample14 : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        EditableListPresenter _presnter=null;

        public frmExample14()
        {
            InitializeComponent ();

            _presnter = new EditableListPresenter(this, grid1);

            _presnter.BeforeSettingCellText += new BeforeSettingCellTextEventHandler(_presnter_BeforeSettingCellText);
            _presnter.BeforeOpeningChildForm += new BeforeOpeningChildFormEventHandler(_presnter_BeforeOpeningChildForm);

            AddGridColumn();
        }

        private void AddGridColumn()
        {
            grid1.Rows = 1;
            var employees = _presnter.AddTable(new Table("EMPLOYEES", "e", true));

            _presnter.AddColumn(new GridColumn("iD", 50, "EMPLOYEE_ID", DataTypes.Int, false, true, new CrudeNumericTextBox()));
            _presnter.AddColumn(new GridColumn("नाम", 100, "FIRST_NAME", DataTypes.String, new CrudeTextBox()));
            _presnter.AddColumn(new GridColumn("Last name", 100, "LAST_NAME",DataTypes.String, new CrudeTextBox()));
            _presnter.AddColumn(new GridColumn("email", 100, "EMAIL",DataTypes.String, new CrudeTextBox()));
            _presnter.AddColumn(new GridColumn("Salary", 100, "Salary",DataTypes.Double, new CrudeTextBox()));
            _presnter.AddColumn(new GridColumn("hire date", 100, "HIRE_DATE", DataTypes.DateTime, new CrudeTextBox()));
            // HIRE_DATE is mapped a second time as a Number column, and the handler below turns
            // its date text into years.
            _presnter.AddColumn(new GridColumn("Hired Years", 100, "HIRE_DATE", DataTypes.Number, new CrudeTextBox()));

            _presnter.AddOrderBy(new OrderByClause("FIRST_NAME", SortTypes.Descending, employees)); 
        }

        void _presnter_BeforeSettingCellText(object sender, BeforeSettingCellTextEventArgs e)
        {
            if (e.Col == 7)
            {
                DateTime dt;
                // Text that does not parse as a date is left unchanged. Only the year parts are
                // subtracted, so an employee hired in December shows 1 as soon as the next
                // calendar year begins.
                if (DateTime.TryParse(e.CellText, out dt))
                {
                    e.CellText =Convert.ToString(DateTime.Today.Year - dt.Year);
                }
            }

        }


        private void LoadDataButtton_Click(object sender, EventArgs e)
        {
            _presnter.LoadData();
        }

        private void NewButton_Click(object sender, EventArgs e)
        {
            _presnter.OpenChildForm(QueryTypes.Insert);
        }

        void _presnter_BeforeOpeningChildForm(object sender, BeforeOpeningChildFormEventArg e)
        {

        }
        private void EditButton_Click(object sender, EventArgs e)
        {
            _presnter.OpenChildForm(QueryTypes.Edit);
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            _presnter.Delete();
        }

  
    }
}
