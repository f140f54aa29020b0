/*
 * Shows each employee beside their manager's name and salary in one grid, with cell formatting
 * loaded from embedded XML resources. The constructor subscribes the cell-text handler and sets
 * the formatting before AddGridColumn defines the tables, join, columns and sort, and the Load
 * Data button runs the query. The handler receives a cell's column and text and may replace the
 * text before it is shown.
 */
using System;
using System.Windows.Forms;

using ElvaRio.WinForms.Presenters;
using ElvaRio.WinForms.Views;
using ElvaRio.WinForms.Models;

using ElvaRio.Core.Models;
using ElvaRio.Common;

namespace ElvaRio.Examples
{
    public partial class frmExample04 : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        ListPresenter _presnter=null;
        ListPresenter _Test = null;

        public frmExample04()
        {
            InitializeComponent ();

            _presnter = new ListPresenter(this, grid1);
            _Test = new ListPresenter(this, grid1);

            _Test.CustomGridFormattingXML = AppGlobal.EmbeddedRes.LoadResourceAsString("ElvaRio.VDCInformation.xml");

            _presnter.BeforeSettingCellText += new BeforeSettingCellTextEventHandler(_presnter_BeforeSettingCellText);
            _presnter.CustomGridFormattingXML = AppGlobal.EmbeddedRes.LoadResourceAsString("ElvaRio.employee.xml");

            AddGridColumn();
        }

        private void AddGridColumn()
        {
            grid1.Rows = 1;
            var employees = _presnter.AddTable(new Table("EMPLOYEES", "e", true));
            // EMPLOYEES is added a second time under alias "m" so the join can match an employee's
            // MANAGER_ID to a manager's EMPLOYEE_ID. The left outer join keeps employees who have
            // no manager.
            var managers =  _presnter.AddTable(new Table("EMPLOYEES", "m"));
            _presnter.AddJoin(new JoinClause(employees, "MANAGER_ID", JoinType.LeftOuterJoin,managers, "EMPLOYEE_ID"));

            _presnter.AddColumn(new GridColumn("iD", 50, "EMPLOYEE_ID", DataTypes.Int,true,true,true));
            _presnter.AddColumn(new GridColumn("नाम", 100, "FIRST_NAME"));
            _presnter.AddColumn(new GridColumn("Last name", 100, "LAST_NAME"));
            _presnter.AddColumn(new GridColumn("email", 100, "EMAIL"));
            

            // Columns prefixed with "m." read from the manager alias rather than the employee row.
            _presnter.AddColumn(new GridColumn("mgr:First Name", 100, "m.First_Name"));
            _presnter.AddColumn(new GridColumn("mgr:Salary", 100, "m.salary",DataTypes.Double));

            _presnter.AddColumn(new GridColumn("mgr:Salary", 100, "m.salary", DataTypes.Double));
            _presnter.AddOrderBy(new OrderByClause("FIRST_NAME", SortTypes.Descending, employees));  
        }


        private void LoadDataButtton_Click(object sender, EventArgs e)
        {
            _presnter.LoadData();
        }

        void _presnter_BeforeSettingCellText(object sender, BeforeSettingCellTextEventArgs e)
        {
            // Only column 7 is rewritten, and its number becomes a label. A salary of 6000 shows
            // "Good Salary", while exactly 5000 shows "Not Good Salary" because the test is
            // strictly greater.
            if (e.Col == 7)
            {
                if (Conversion.ToDouble(e.CellText) > 5000)
                    e.CellText = "Good Salary";
                else
                    e.CellText = "Not Good Salary";
            }
        }

        private void frmExample4_Load(object sender, EventArgs e)
        {

        }

    }
}
