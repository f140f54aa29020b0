/*
 * Builds an employee entry window whose controls are mapped to database columns through two
 * EntryPresenter instances that share the same controls. The constructor lays out the controls,
 * binds the employees table to the first presenter, fills the job, manager and department lists,
 * then binds a salary change log table to the second presenter. The log table uses the employee ID
 * and salary boxes plus a fixed date. On Save the employee presenter saves first, and the log
 * presenter saves only if that succeeds. Cancel simply closes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElvaRio.Core.Models;
using ElvaRio.WinForms.Models;
using ElvaRio.WinForms.Presenters;
using ElvaRio.WinForms.Views;
using FlexCell;

namespace ElvaRio.Examples
{
    /// <summary>
    /// Entry form driven by two presenters bound to the same controls: one writes the employees
    /// row, the other writes a salary change log row from the same employee ID and salary boxes.
    /// </summary>
    [DesignerCategory("form")]
    public class frmExample12Entry : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Writes the employees row; its table and columns are set in BindTableColumns.
        /// </summary>
        EntryPresenter _entryPsntr = null;
        /// <summary>
        /// Writes the salary change log row; its table and columns are set in
        /// BindTableColumnsLogTable.
        /// </summary>
        EntryPresenter _salaryChageLogPsntr = null;
        /// <summary>
        /// Collects the three combo box descriptions added in LoadComoboData and fills those boxes
        /// when LoadData is called.
        /// </summary>
        ComboBoxLoader _comboLoader = new ComboBoxLoader();

        public frmExample12Entry()
        {
            // Must run first: the binding methods below pass the control fields to ControlColumn,
            // and those fields are null until InitializeComponent creates them.
            this.InitializeComponent();
            _entryPsntr = new EntryPresenter(this, null);
            _entryPsntr.QueryType = QueryTypes.Insert;
            this.BindTableColumns();
            this.LoadComoboData();

            // The log presenter reuses this form's controls, so both presenters see the same
            // values at save time.
            _salaryChageLogPsntr = new EntryPresenter(this, null);
            _salaryChageLogPsntr.QueryType = QueryTypes.Insert;
            // Set only on the employee presenter; the log presenter keeps its own default for this
            // property.
            _entryPsntr.PerformPhysicalDelete = false;
            _entryPsntr.QueryCreated += new QueryCreatedEventHandler(entryPsntr_QueryCreated);

            // Must follow the creation of the log presenter above, because this method uses
            // _salaryChageLogPsntr straight away.
            this.BindTableColumnsLogTable();
        }

        void entryPsntr_QueryCreated(object sender, QueryCreatedEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The null check lets disposal go ahead when no component container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All data entry controls are placed inside groupBox1, while Save and Cancel sit directly
        /// on the form. The title bar buttons inherited from FormBase are restyled here too.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.EmpIDTextBox = new ElvaRio.WinForms.Views.CrudeTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.FirstNameTextBox = new ElvaRio.WinForms.Views.CrudeTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.LastNameTextBox = new ElvaRio.WinForms.Views.CrudeTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.EmailTextBox = new ElvaRio.WinForms.Views.CrudeTextBox();
            this.PhoneNoTextBox = new ElvaRio.WinForms.Views.CrudeTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.HireDateDTP = new ElvaRio.WinForms.Views.CrudeDateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.JobComboBox = new ElvaRio.WinForms.Views.CrudeComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ComissionTextBox = new ElvaRio.WinForms.Views.CrudeTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.ManagerComboBox = new ElvaRio.WinForms.Views.CrudeComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.DepartmentComboBox = new ElvaRio.WinForms.Views.CrudeComboBox();
            this.SaveButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SalaryTextBox = new ElvaRio.WinForms.Views.CrudeNumericTextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this._closeButton.FlatAppearance.BorderSize = 0;
            this._closeButton.Location = new System.Drawing.Point(417, 6);
            this._minimizeButton.FlatAppearance.BorderSize = 0;
            this._maximizeButton.FlatAppearance.BorderSize = 0;
            // 
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Employee ID";
            // 
            // EmpIDTextBox
            // 
            this.EmpIDTextBox.CrudeValue = "";
            this.EmpIDTextBox.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.EmpIDTextBox.DefaultForeColor = System.Drawing.Color.Black;
            this.EmpIDTextBox.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.EmpIDTextBox.EnableFocusEffect = true;
            this.EmpIDTextBox.Location = new System.Drawing.Point(146, 14);
            this.EmpIDTextBox.Name = "EmpIDTextBox";
            this.EmpIDTextBox.ReadOnly = true;
            this.EmpIDTextBox.Size = new System.Drawing.Size(100, 21);
            this.EmpIDTextBox.TabIndex = 1;
            this.EmpIDTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Default;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "First Name";
            // 
            // FirstNameTextBox
            // 
            this.FirstNameTextBox.CrudeValue = "";
            this.FirstNameTextBox.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.FirstNameTextBox.DefaultForeColor = System.Drawing.Color.Black;
            this.FirstNameTextBox.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.FirstNameTextBox.EnableFocusEffect = true;
            this.FirstNameTextBox.Location = new System.Drawing.Point(146, 41);
            this.FirstNameTextBox.Name = "FirstNameTextBox";
            this.FirstNameTextBox.Size = new System.Drawing.Size(190, 21);
            this.FirstNameTextBox.TabIndex = 3;
            this.FirstNameTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Default;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(32, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Last Name";
            // 
            // LastNameTextBox
            // 
            this.LastNameTextBox.CrudeValue = "";
            this.LastNameTextBox.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.LastNameTextBox.DefaultForeColor = System.Drawing.Color.Black;
            this.LastNameTextBox.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.LastNameTextBox.EnableFocusEffect = true;
            this.LastNameTextBox.Location = new System.Drawing.Point(146, 68);
            this.LastNameTextBox.Name = "LastNameTextBox";
            this.LastNameTextBox.Size = new System.Drawing.Size(190, 21);
            this.LastNameTextBox.TabIndex = 5;
            this.LastNameTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Default;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(32, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Email";
            // 
            // EmailTextBox
            // 
            this.EmailTextBox.CrudeValue = "";
            this.EmailTextBox.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.EmailTextBox.DefaultForeColor = System.Drawing.Color.Black;
            this.EmailTextBox.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.EmailTextBox.EnableFocusEffect = true;
            this.EmailTextBox.Location = new System.Drawing.Point(146, 95);
            this.EmailTextBox.Name = "EmailTextBox";
            this.EmailTextBox.Size = new System.Drawing.Size(190, 21);
            this.EmailTextBox.TabIndex = 7;
            this.EmailTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Default;
            // 
            // PhoneNoTextBox
            // 
            this.PhoneNoTextBox.CrudeValue = "";
            this.PhoneNoTextBox.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.PhoneNoTextBox.DefaultForeColor = System.Drawing.Color.Black;
            this.PhoneNoTextBox.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.PhoneNoTextBox.EnableFocusEffect = true;
            this.PhoneNoTextBox.Location = new System.Drawing.Point(146, 122);
            this.PhoneNoTextBox.Name = "PhoneNoTextBox";
            this.PhoneNoTextBox.Size = new System.Drawing.Size(190, 21);
            this.PhoneNoTextBox.TabIndex = 9;
            this.PhoneNoTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Default;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(32, 125);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 15);
            this.label5.TabIndex = 8;
            this.label5.Text = "Phone No";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(32, 152);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 15);
            this.label6.TabIndex = 10;
            this.label6.Text = "Hire Date";
            // 
            // HireDateDTP
            // 
            this.HireDateDTP.CrudeValue = new System.DateTime(2010, 4, 30, 13, 36, 46, 327);
            this.HireDateDTP.CustomFormat = "yyyy/MM/dd";
            this.HireDateDTP.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.HireDateDTP.DefaultForeColor = System.Drawing.Color.Black;
            this.HireDateDTP.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.HireDateDTP.EnableFocusEffect = true;
            this.HireDateDTP.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.HireDateDTP.Location = new System.Drawing.Point(146, 152);
            this.HireDateDTP.Name = "HireDateDTP";
            this.HireDateDTP.Size = new System.Drawing.Size(100, 21);
            this.HireDateDTP.TabIndex = 11;
            this.HireDateDTP.Value = new System.DateTime(2010, 4, 30, 13, 36, 46, 327);
            this.HireDateDTP.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Default;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(32, 184);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(27, 15);
            this.label7.TabIndex = 12;
            this.label7.Text = "Job";
            // 
            // JobComboBox
            // 
            this.JobComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.JobComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.JobComboBox.CrudeValue = null;
            this.JobComboBox.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.JobComboBox.DefaultForeColor = System.Drawing.Color.Black;
            this.JobComboBox.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.JobComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.JobComboBox.EnableFocusEffect = true;
            this.JobComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.JobComboBox.FormattingEnabled = true;
            this.JobComboBox.Location = new System.Drawing.Point(145, 181);
            this.JobComboBox.Name = "JobComboBox";
            this.JobComboBox.Size = new System.Drawing.Size(191, 23);
            this.JobComboBox.TabIndex = 13;
            this.JobComboBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Default;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(32, 216);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 15);
            this.label8.TabIndex = 14;
            this.label8.Text = "Salary";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(32, 243);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 15);
            this.label9.TabIndex = 16;
            this.label9.Text = "Comission";
            // 
            // ComissionTextBox
            // 
            this.ComissionTextBox.CrudeValue = "";
            this.ComissionTextBox.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.ComissionTextBox.DefaultForeColor = System.Drawing.Color.Black;
            this.ComissionTextBox.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.ComissionTextBox.EnableFocusEffect = true;
            this.ComissionTextBox.Location = new System.Drawing.Point(146, 240);
            this.ComissionTextBox.Name = "ComissionTextBox";
            this.ComissionTextBox.Size = new System.Drawing.Size(190, 21);
            this.ComissionTextBox.TabIndex = 17;
            this.ComissionTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Default;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(32, 270);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(57, 15);
            this.label10.TabIndex = 18;
            this.label10.Text = "Manager";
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
            this.ManagerComboBox.FormattingEnabled = true;
            this.ManagerComboBox.Location = new System.Drawing.Point(145, 267);
            this.ManagerComboBox.Name = "ManagerComboBox";
            this.ManagerComboBox.Size = new System.Drawing.Size(191, 23);
            this.ManagerComboBox.TabIndex = 19;
            this.ManagerComboBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Default;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(33, 299);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 15);
            this.label11.TabIndex = 20;
            this.label11.Text = "Department";
            // 
            // DepartmentComboBox
            // 
            this.DepartmentComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.DepartmentComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.DepartmentComboBox.CrudeValue = null;
            this.DepartmentComboBox.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.DepartmentComboBox.DefaultForeColor = System.Drawing.Color.Black;
            this.DepartmentComboBox.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.DepartmentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DepartmentComboBox.EnableFocusEffect = true;
            this.DepartmentComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DepartmentComboBox.FormattingEnabled = true;
            this.DepartmentComboBox.Location = new System.Drawing.Point(146, 296);
            this.DepartmentComboBox.Name = "DepartmentComboBox";
            this.DepartmentComboBox.Size = new System.Drawing.Size(191, 23);
            this.DepartmentComboBox.TabIndex = 21;
            this.DepartmentComboBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Default;
            // 
            // SaveButton
            // 
            this.SaveButton.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.SaveButton.Location = new System.Drawing.Point(133, 376);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(82, 33);
            this.SaveButton.TabIndex = 2;
            this.SaveButton.Text = "&Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.CancelButton.Location = new System.Drawing.Point(221, 376);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(82, 33);
            this.CancelButton.TabIndex = 3;
            this.CancelButton.Text = "&Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.SalaryTextBox);
            this.groupBox1.Controls.Add(this.EmailTextBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.DepartmentComboBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ManagerComboBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.JobComboBox);
            this.groupBox1.Controls.Add(this.LastNameTextBox);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.HireDateDTP);
            this.groupBox1.Controls.Add(this.FirstNameTextBox);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.EmpIDTextBox);
            this.groupBox1.Controls.Add(this.ComissionTextBox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.PhoneNoTextBox);
            this.groupBox1.ForeColor = System.Drawing.Color.GhostWhite;
            this.groupBox1.Location = new System.Drawing.Point(34, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(369, 335);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // SalaryTextBox
            // 
            this.SalaryTextBox.CrudeValue = "0";
            this.SalaryTextBox.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.SalaryTextBox.DefaultForeColor = System.Drawing.Color.Black;
            this.SalaryTextBox.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.SalaryTextBox.DefaultValue = "0";
            this.SalaryTextBox.EnableFocusEffect = true;
            this.SalaryTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.SalaryTextBox.InputType = MelviNia.CommonControls.NumericTextBox.NumEditType.NumericWithoutComma;
            this.SalaryTextBox.Location = new System.Drawing.Point(145, 210);
            this.SalaryTextBox.Name = "SalaryTextBox";
            this.SalaryTextBox.Number = "0";
            this.SalaryTextBox.Size = new System.Drawing.Size(190, 21);
            this.SalaryTextBox.TabIndex = 22;
            this.SalaryTextBox.Text = "0";
            this.SalaryTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.SalaryTextBox.ThousandSeparateType = MelviNia.CommonControls.NumericTextBox.ThousandSeparaterTypes.Active;
            this.SalaryTextBox.Value = "0";
            this.SalaryTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Default;
            // 
            // frmExample12Entry
            // 
            this.ClientSize = new System.Drawing.Size(436, 421);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.groupBox1);
            this.IsFormLoaded = true;
            this.Name = "frmExample12Entry";
            this.Text = " (New/edit) Multiple form";
            this.TitleBarSize = new System.Drawing.SizeF(168.3492F, 28F);
            this.Load += new System.EventHandler(this.frmExample12Entry_Load);
            this.Activated += new System.EventHandler(this.frmExample12Entry_Activated);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this._closeButton, 0);
            this.Controls.SetChildIndex(this.SaveButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        private void BindTableColumns()
        {
            // Both lists are cleared first so that the presenter holds only the bindings added
            // below.
            _entryPsntr.SelectedTables.Clear();
            _entryPsntr.SelectedColumns.Clear();
            _entryPsntr.AddTable(new Table("employees", true));
            // The employee ID is the primary key and its new value comes from a sequence. The box
            // is set read-only in InitializeComponent, so the user cannot type the ID.
            _entryPsntr.AddColumn(new ControlColumn("employee_id", DataTypes.IntValue, EmpIDTextBox, ColumnKeyTypes.PrimaryKey, NewIDSources.Sequence));
            _entryPsntr.AddColumn(new ControlColumn("First_name", DataTypes.Varchar, FirstNameTextBox, ColumnKeyTypes.ForeignKey, "Employee's First name", string.Empty));
            _entryPsntr.AddColumn(new ControlColumn("Last_name", DataTypes.AnsiVarchar, LastNameTextBox, ColumnKeyTypes.ForeignKey, string.Empty, "Employee's Last name can't be empty."));
            _entryPsntr.AddColumn(new ControlColumn("email", DataTypes.AnsiVarchar, EmailTextBox));
            _entryPsntr.AddColumn(new ControlColumn("phone_number", DataTypes.AnsiVarchar, PhoneNoTextBox));
            _entryPsntr.AddColumn(new ControlColumn("hire_date", DataTypes.DateTime, HireDateDTP));
            // Job, manager and department are bound as integer IDs; their item lists come from
            // LoadComoboData, which names the same ID columns.
            _entryPsntr.AddColumn(new ControlColumn("job_id", DataTypes.IntValue, JobComboBox));
            _entryPsntr.AddColumn(new ControlColumn("salary", DataTypes.Numeric, SalaryTextBox));
            _entryPsntr.AddColumn(new ControlColumn("COMMISSION_PCT", DataTypes.IntValue, ComissionTextBox));
            _entryPsntr.AddColumn(new ControlColumn("manager_id", DataTypes.IntValue, ManagerComboBox));
            _entryPsntr.AddColumn(new ControlColumn("department_id", DataTypes.IntValue, DepartmentComboBox));
        }
        private void LoadComoboData()
        {
            // Each entry pairs an ID column with a display column from a lookup table and the
            // combo box that shows it.
            _comboLoader.ComboLoadinfoItems.Add(new ComboBoxLoadInfo("job_id", "job_title", "jobs", JobComboBox, true));
            // Lists only employees who already manage someone, shown as first and last name joined
            // by a space.
            _comboLoader.ComboLoadinfoItems.Add(new ComboBoxLoadInfo("employee_id", "first_name || ' ' || last_name", string.Empty, DataTypes.VarcharList, "employees", false, " employee_id in (SELECT manager_id FROM employees)", ManagerComboBox));
            _comboLoader.ComboLoadinfoItems.Add(new ComboBoxLoadInfo("department_id", "DEPARTMENT_NAME", "departments", DepartmentComboBox, false));
            // Runs in the constructor, so the pick lists are filled from the database before the
            // form is first shown.
            _comboLoader.LoadData();
        }
        void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        void SaveButton_Click(object sender, EventArgs e)
        {
            // The log row is written only after the employee save succeeds.
            if (this._entryPsntr.Save(false))
            {
                // The log save may change PrimaryKeyValue; it is restored afterwards so the form
                // keeps the key of the employee just saved.
                int crntID = this.PrimaryKeyValue;
                // The result is not checked, so a failed log insert leaves the employee save in
                // place.
                _salaryChageLogPsntr.Save(false, false);
                this.PrimaryKeyValue = crntID;
            }
        }

        private void BindTableColumnsLogTable()
        {
            // This presenter only writes; it does not load data into the controls it shares with
            // the employee presenter.
            _salaryChageLogPsntr.LoadDataOnFormLoad = false;
            // Cleared so that the log presenter binds only the three log columns below.
            _salaryChageLogPsntr.SelectedTables.Clear();
            _salaryChageLogPsntr.SelectedColumns.Clear();
            _salaryChageLogPsntr.AddTable(new Table("EMPLOYEES_SALARY_CHANGE_LOG", true));
            // Reads the same box as the employee presenter's primary key column, so the log row
            // carries whatever ID that box holds at save time.
            _salaryChageLogPsntr.AddColumn(new ControlColumn("employee_id", DataTypes.IntValue, EmpIDTextBox));
            // DateTime.Today is read once, when the constructor binds the columns, not at each
            // save.
            _salaryChageLogPsntr.AddColumn(new ControlColumn("changed_date", DataTypes.DateTime, DateTime.Today));
            // Shares SalaryTextBox with the employees binding, so the logged salary is the value
            // entered on the form.
            _salaryChageLogPsntr.AddColumn(new ControlColumn("salary", DataTypes.Numeric, SalaryTextBox));
        }

        void frmExample12Entry_Load(object sender, EventArgs e)
        {

        }

        void frmExample12Entry_Activated(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// These controls are fields so that the binding methods can hand them to ControlColumn.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private CrudeTextBox EmpIDTextBox;
        private System.Windows.Forms.Label label2;
        private CrudeTextBox FirstNameTextBox;
        private System.Windows.Forms.Label label3;
        private CrudeTextBox LastNameTextBox;
        private System.Windows.Forms.Label label4;
        private CrudeTextBox EmailTextBox;
        private CrudeTextBox PhoneNoTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private CrudeDateTimePicker HireDateDTP;
        private System.Windows.Forms.Label label7;
        private CrudeComboBox JobComboBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private CrudeTextBox ComissionTextBox;
        private System.Windows.Forms.Label label10;
        private CrudeComboBox ManagerComboBox;
        private System.Windows.Forms.Label label11;
        private CrudeComboBox DepartmentComboBox;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Numeric box whose value starts at "0", as set in InitializeComponent.
        /// </summary>
        private CrudeNumericTextBox SalaryTextBox;

    }
}
