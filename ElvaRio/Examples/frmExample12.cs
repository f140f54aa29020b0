/*
 * Employee listing form that leaves the grid work to a ListPresenter bound to grid1. The
 * constructor subscribes to the presenter's events, then declares the EMPLOYEES table, its seven
 * grid columns and an ascending sort on FIRST_NAME. The New, Edit, Delete and Load Data buttons
 * each make a single call on the presenter. The BeforeOpeningChildForm handler supplies a new
 * frmExample12Entry, and the BeforeSettingCellText handler turns a date in column 7 into a count
 * of years.
 */
using System;
using System.Windows.Forms;
using ElvaRio.WinForms.Presenters;
using ElvaRio.CommonControls;
using ElvaRio.Core.Models;
using ElvaRio.NepaliDate;
using ElvaRio.WinForms.Models;
using ElvaRio.WinForms.Views;

/*
 CREATE TABLE "EMPLOYEES" 
   (	"EMPLOYEE_ID" NUMBER(6,0), 
	"FIRST_NAME" VARCHAR2(20 BYTE), 
	"LAST_NAME" VARCHAR2(25 BYTE), 
	"EMAIL" VARCHAR2(25 BYTE), 
	"PHONE_NUMBER" VARCHAR2(20 BYTE), 
	"HIRE_DATE" DATE, 
	"JOB_ID" VARCHAR2(10 BYTE), 
	"SALARY" NUMBER(8,2), 
	"COMMISSION_PCT" NUMBER(2,2), 
	"MANAGER_ID" NUMBER(6,0), 
	"DEPARTMENT_ID" NUMBER(4,0), 
	 CONSTRAINT "EMPLOYEE_ID_PK" PRIMARY KEY ("EMPLOYEE_ID")
  ) ORGANIZATION INDEX NOCOMPRESS PCTFREE 10 INITRANS 2 MAXTRANS 255 STORAGE(INITIAL 65536 NEXT 1048576 MINEXTENTS 1 MAXEXTENTS 2147483645
  PCTINCREASE 0 FREELISTS 1 FREELIST GROUPS 1 BUFFER_POOL DEFAULT FLASH_CACHE DEFAULT CELL_FLASH_CACHE DEFAULT)
 */

namespace ElvaRio.Examples
{
    public partial class frmExample12 : FormBase
    {
        private ListPresenter _presnter = null;

        public frmExample12()
        {
            InitializeComponent();
            // grid1 is only created by InitializeComponent, so the presenter has to be built after
            // that call.
            _presnter = new ListPresenter(this, grid1);
            _presnter.BeforeSettingCellText += new ElvaRio.WinForms.Models.BeforeSettingCellTextEventHandler(presnter_BeforeSettingCellText);
            _presnter.BeforeOpeningChildForm += new BeforeOpeningChildFormEventHandler(presnter_BeforeOpeningChildForm);
            _presnter.PerformPhysicalDelete = false;
            _presnter.WhereClauseCreated += new ClauseCreatedEventHandler(presnter_WhereClauseCreated);
            _presnter.QueryCreated += new QueryCreatedEventHandler(presnter_QueryCreated);
            // AddGridColumn calls into _presnter, so it has to run after the presenter exists.
            AddGridColumn();
        }
        
        void presnter_QueryCreated(object sender, QueryCreatedEventArgs e)
        {
        }
        
        void presnter_WhereClauseCreated(object sender, ClauseCreatedEventArgs e)
        {
        }
        private void AddGridColumn()
        {
			this.grid1.Rows = 1;

			// The Table returned by AddTable is kept in t so that the order-by clause below can
			// refer to it.
			Table t = _presnter.AddTable(new Table("EMPLOYEES", "e", true));

			_presnter.AddColumn(new GridColumn("iD", 50, "EMPLOYEE_ID", DataTypes.Number, true, true, true));
			_presnter.AddColumn(new GridColumn("नाम", 100, "FIRST_NAME", DataTypes.Char, true));
			_presnter.AddColumn(new GridColumn("Last name", 100, "LAST_NAME", DataTypes.Char, true));
			_presnter.AddColumn(new GridColumn("email", 100, "EMAIL", DataTypes.Char, true));
			_presnter.AddColumn(new GridColumn("Salary", 100, "Salary", DataTypes.Decimal, true));
			_presnter.AddColumn(new GridColumn("hire date", 100, "HIRE_DATE", DataTypes.Date, true));
			// This column reads HIRE_DATE again; its text is replaced with a year count in
			// presnter_BeforeSettingCellText.
			_presnter.AddColumn(new GridColumn("Hired Years", 100, "HIRE_DATE", DataTypes.Year, true));
			_presnter.AddOrderBy(new OrderByClause("FIRST_NAME", SortTypes.Asc, t));

        }

        void presnter_BeforeSettingCellText(object sender, ElvaRio.WinForms.Models.BeforeSettingCellTextEventArgs e)
        {
            // Only column 7 is changed, and text that does not parse as a date is left as it is.
            if (e.Col == 7)
            {
                DateTime dt;
                if (DateTime.TryParse(e.CellText, out dt))
                {
                    // Only the year parts are subtracted, so a hire date in the previous calendar
                    // year gives "1" even if it was only a few days ago.
                    e.CellText = Convert.ToString(DateTime.Today.Year - dt.Year);
                }
            }
            
        }

        private void LoadDataButtton_Click(object sender, EventArgs e)
        {
            _presnter.LoadDataAsync();
        }

        private void NewButton_Click(object sender, EventArgs e)
        {
            _presnter.OpenChildForm(QueryTypes.Insert);
        }
        void presnter_BeforeOpeningChildForm(object sender, BeforeOpeningChildFormEventArg e)
        {
            // A new entry form is created each time the event fires; no form is reused.
            e.ChildForm = new frmExample12Entry();   
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            // This is the same path as the New button, but it passes QueryTypes.Update instead of
            // Insert.
            _presnter.OpenChildForm(QueryTypes.Update);
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            _presnter.Delete();
        }
    }
}
