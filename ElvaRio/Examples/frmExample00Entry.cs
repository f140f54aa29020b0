using System.Windows.Forms;
using ElvaRio.Core.Models;
using ElvaRio.Data;
using ElvaRio.WinForms.Models;
using ElvaRio.WinForms.Presenters;
using ElvaRio.WinForms.Views;
using System;

namespace ElvaRio.Examples
{
    /// <summary>
    /// A Form class for main development purpose
    /// </summary>
    [System.ComponentModel.DesignerCategory("form")]
    public partial class frmExample00Entry : FormBase
    {
        // ------------------------------------------------------------------- 
        #region Variables Declarations

        //Super class to do most of the task for EntryForm
        private EntryPresenter _entryPsntr = null;

        //Helps us to loading all combobox items at once
        private ComboBoxLoader _comboLoader = new ComboBoxLoader();

        #endregion

        // ------------------------------------------------------------------- 
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the frmExample00Entry class.
        /// </summary>
        public frmExample00Entry()
        {
            // This must run first, because the binding and combo setup below pass control fields
            // that stay null until this call creates them.
            InitializeComponent();

            //create a new instance of entryPresenter 
            _entryPsntr = new EntryPresenter(this, null);

            //Only Insert Data for this example
            _entryPsntr.QueryType = QueryTypes.Insert;

            //Binds controls with DB tables
            BindTableColumns();

            //Load all combobox data at once
            LoadComoboData();
        }

        #endregion

        // ------------------------------------------------------------------- 
        // ------------------------------------------------------------------- 
        // ------------------------------------------------------------------- 
        #region Private Methods

        /// <summary>
        /// Binds controls with DB tables.It binds Controls with respective 
        /// tables and column
        /// </summary>
        private void BindTableColumns()
        {
            _entryPsntr.SelectedTables.Clear(); //Clear previous load tables info
            _entryPsntr.SelectedColumns.Clear(); //Clear previous load columns info

            _entryPsntr.AddTable(new Table("employees", true));

            // The text box is read-only in the designer, so the ID comes only from the presenter's
            // new-ID setting and never from typing.
            _entryPsntr.AddColumn(new ControlColumn("employee_id", DataTypes.Int,
                                    EmpIDTextBox, 
                                    ColumnKeyTypes.NewIdPrimaryKey,
                                    NewIDSources.MaxColumnValue));

            // The message goes into the first message argument with the second left empty, the
            // reverse of Last_name below, so the two names carry a message for different cases.
            _entryPsntr.AddColumn(new ControlColumn("First_name", DataTypes.String,
                                                    FirstNameTextBox,
                                    ColumnKeyTypes.NotNullNotEmpty,
                                                    "Employee's First name",
                                    string.Empty)); 

            _entryPsntr.AddColumn(new ControlColumn("Last_name", DataTypes.String,
                                                    LastNameTextBox,
                                    ColumnKeyTypes.NotNullNotEmpty,
                                                    string.Empty, //msgNullNotAllowed 
                                    "Employee's Last name can't be empty.")); //msgValueNeeded

            _entryPsntr.AddColumn(new ControlColumn("email", DataTypes.ANSI_String,
                                                    EmailTextBox));

            _entryPsntr.AddColumn(new ControlColumn("phone_number",
                                DataTypes.ANSI_String,
                                PhoneNoTextBox));
            _entryPsntr.AddColumn(new ControlColumn("hire_date", DataTypes.DateTime,
                                                    HireDateDTP)); 

            // Job is the only pick list marked NotNullNotEmpty, and its loader is also the only
            // one that adds an empty item.
            _entryPsntr.AddColumn(new ControlColumn("job_id", DataTypes.Int,
                                JobComboBox,  ColumnKeyTypes.NotNullNotEmpty,
                                "job"));

            _entryPsntr.AddColumn(new ControlColumn("salary", DataTypes.Int,
                                                    SalaryTextBox));

            // The column is Float, but the control takes integers only with zero decimal places,
            // and its default is "0" rather than empty.
            _entryPsntr.AddColumn(new ControlColumn("COMMISSION_PCT", DataTypes.Float,
                                                    ComissionTextBox));

            // Manager and department are not marked required, and their loaders add no empty item.
            _entryPsntr.AddColumn(new ControlColumn("manager_id", DataTypes.Int,
                                                    ManagerComboBox));

            _entryPsntr.AddColumn(new ControlColumn("department_id", DataTypes.Int,
                                                    DepartmentComboBox));
        }

        /// <summary>
        /// Loads data to respectives combboxes
        /// </summary>
        private void LoadComoboData()
        {
            // The first argument names the same job_id column bound to JobComboBox in
            // BindTableColumns.
            _comboLoader.ComboLoadinfoItems.Add(
                    new ComboBoxLoadInfo("job_id", //Column Name that is bound
                                         "job_title", //Column that will be shown in combobox
                                         "jobs", //Table from to data to fill combobox
                                         JobComboBox, //Combobox to be filled with data
                                         true //Include an empty item into the list
                                         ));

            //Sample where clause for filter
            /* we can have different criterias to data
             *  The validation on  field is
             *  make sure that the manager_id field is present in employee_id else skip
             * I intentionally put employee_id instead of manager_id. Not a typo.
             */
            _comboLoader.ComboLoadinfoItems.Add
                (new ComboBoxLoadInfo("employee_id",
                                        "first_name || ' ' || last_name",
                                         string.Empty,
                                         DataTypes.String,
                                         "employees",
                                         false,
                                        " employee_id in (SELECT manager_id FROM employees)",
                                        ManagerComboBox));

            // This has the same shape as the job loader, but passes false, so the list has no
            // empty item.
            _comboLoader.ComboLoadinfoItems.Add(
                    new ComboBoxLoadInfo("department_id",
                                         "DEPARTMENT_NAME",
                                         "departments",
                                         DepartmentComboBox,
                                         false
                                         ));

            // This runs once, after all three load infos are added, so every pick list is filled
            // in a single pass.
            _comboLoader.LoadData();
        }

        #endregion

        // ------------------------------------------------------------------- 
        // ------------------------------------------------------------------- 
        // ------------------------------------------------------------------- 
        #region Events

        private void SaveButton_Click(object sender, System.EventArgs e)
        {
           _entryPsntr.Save(false);
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }


        #endregion
    }
}
