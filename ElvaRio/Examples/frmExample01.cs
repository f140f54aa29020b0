/*
 * Builds a read-only listing of the EMPLOYEES table in a FlexCell grid. The constructor creates a
 * ListPresenter over this form and its grid, then registers the table, six columns and a
 * descending sort on FIRST_NAME. The Load Data button then asks the presenter to fill the grid.
 */
using System;
using System.Windows.Forms;

using ElvaRio.WinForms.Presenters;
using ElvaRio.WinForms.Views;
using ElvaRio.WinForms.Models;

using ElvaRio.Core.Models;

namespace ElvaRio.Examples
{
    public partial class frmExample01 : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        ListPresenter _presnter=null;

        public frmExample01()
        {
            InitializeComponent ();

            // The presenter is created after InitializeComponent because grid1 exists only once
            // the designer code has run.
            _presnter = new ListPresenter(this, grid1);
            AddGridColumn();
        }

        private void AddGridColumn()
        {
            grid1.Rows = 1;
            var employees = _presnter.AddTable(new Table("EMPLOYEES", "e", true));

            _presnter.AddColumn(new GridColumn("iD", 50, "EMPLOYEE_ID", DataTypes.Int,true,true,true));
            _presnter.AddColumn(new GridColumn("नाम", 100,"FIRST_NAME"));
            _presnter.AddColumn(new GridColumn("Last name", 100, "LAST_NAME"));
            _presnter.AddColumn(new GridColumn("email", 100, "EMAIL"));
            _presnter.AddColumn(new GridColumn("phone no.", 100, "PHONE_NUMBER"));
            _presnter.AddColumn(new GridColumn("hire date", 100, "HIRE_DATE"));
            _presnter.AddOrderBy(new OrderByClause("FIRST_NAME", SortTypes.Descending, employees));  
        }


        private void LoadDataButtton_Click(object sender, EventArgs e)
        {
            _presnter.LoadData();
        }


    }
}
