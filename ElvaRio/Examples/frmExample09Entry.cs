/*
 * Builds an employee entry form and connects its controls to the employees table. The designer
 * code lays out labelled text boxes, a date picker and three drop-down lists inside a group box.
 * The constructor then hands the form to an EntryPresenter, maps each control to a column, and
 * fills the lists from the jobs, employees and departments tables. Save passes the work to the
 * presenter, and Cancel only closes the form. The controls must exist before any binding happens,
 * so InitializeComponent has to run first.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ElvaRio.Core.Models;
using ElvaRio.WinForms.Presenters;
using ElvaRio.WinForms.Views;
using ElvaRio.WinForms.Models;

namespace ElvaRio.Examples
{
    [DesignerCategory("form")]
    public class frmExample09Entry : FormBase
    {
        #region Designer Generated Codes
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds non-visual components, so the check
            // prevents a null dereference when the form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            EmpIDTextBox = new CrudeTextBox();
            label2 = new Label();
            FirstNameTextBox = new CrudeTextBox();
            label3 = new Label();
            LastNameTextBox = new CrudeTextBox();
            label4 = new Label();
            EmailTextBox = new CrudeTextBox();
            PhoneNoTextBox = new CrudeTextBox();
            label5 = new Label();
            label6 = new Label();
            HireDateDTP = new CrudeDateTimePicker();
            label7 = new Label();
            JobComboBox = new CrudeComboBox();
            label8 = new Label();
            SalaryTextBox = new CrudeTextBox();
            label9 = new Label();
            ComissionTextBox = new CrudeTextBox();
            label10 = new Label();
            ManagerComboBox = new CrudeComboBox();
            label11 = new Label();
            DepartmentComboBox = new CrudeComboBox();
            SaveButton = new Button();
            CancelButton = new Button();
            groupBox1 = new GroupBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // _closeButton
            // 
            _closeButton.FlatAppearance.BorderSize = 0;
            _closeButton.Location = new System.Drawing.Point(417, 6);
            // 
            // _minimizeButton
            // 
            _minimizeButton.FlatAppearance.BorderSize = 0;
            // 
            // _maximizeButton
            // 
            _maximizeButton.FlatAppearance.BorderSize = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(32, 17);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(77, 15);
            label1.TabIndex = 0;
            label1.Text = "Employee ID";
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
            this.EmpIDTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullValue;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(32, 44);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(67, 15);
            label2.TabIndex = 2;
            label2.Text = "First Name";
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
            this.FirstNameTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullValue;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(32, 71);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(67, 15);
            label3.TabIndex = 4;
            label3.Text = "Last Name";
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
            this.LastNameTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullValue;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(32, 98);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(39, 15);
            label4.TabIndex = 6;
            label4.Text = "Email";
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
            this.EmailTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullValue;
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
            this.PhoneNoTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullValue;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(32, 125);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(62, 15);
            label5.TabIndex = 8;
            label5.Text = "Phone No";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(32, 152);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(59, 15);
            label6.TabIndex = 10;
            label6.Text = "Hire Date";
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
            this.HireDateDTP.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullValue;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(32, 184);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(27, 15);
            label7.TabIndex = 12;
            label7.Text = "Job";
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
            this.JobComboBox.FormattingEnabled = true;
            this.JobComboBox.Location = new System.Drawing.Point(145, 181);
            this.JobComboBox.Name = "JobComboBox";
            this.JobComboBox.Size = new System.Drawing.Size(191, 23);
            this.JobComboBox.TabIndex = 13;
            this.JobComboBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullValue;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(32, 216);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(41, 15);
            label8.TabIndex = 14;
            label8.Text = "Salary";
            // 
            // SalaryTextBox
            // 
            this.SalaryTextBox.CrudeValue = "";
            this.SalaryTextBox.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.SalaryTextBox.DefaultForeColor = System.Drawing.Color.Black;
            this.SalaryTextBox.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.SalaryTextBox.EnableFocusEffect = true;
            this.SalaryTextBox.Location = new System.Drawing.Point(146, 213);
            this.SalaryTextBox.Name = "SalaryTextBox";
            this.SalaryTextBox.Size = new System.Drawing.Size(190, 21);
            this.SalaryTextBox.TabIndex = 15;
            this.SalaryTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullValue;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(32, 243);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(65, 15);
            label9.TabIndex = 16;
            label9.Text = "Comission";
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
            this.ComissionTextBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullValue;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(32, 270);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(57, 15);
            label10.TabIndex = 18;
            label10.Text = "Manager";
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
            this.ManagerComboBox.FormattingEnabled = true;
            this.ManagerComboBox.Location = new System.Drawing.Point(145, 267);
            this.ManagerComboBox.Name = "ManagerComboBox";
            this.ManagerComboBox.Size = new System.Drawing.Size(191, 23);
            this.ManagerComboBox.TabIndex = 19;
            this.ManagerComboBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullValue;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(33, 299);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(72, 15);
            label11.TabIndex = 20;
            label11.Text = "Department";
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
            this.DepartmentComboBox.FormattingEnabled = true;
            this.DepartmentComboBox.Location = new System.Drawing.Point(146, 296);
            this.DepartmentComboBox.Name = "DepartmentComboBox";
            this.DepartmentComboBox.Size = new System.Drawing.Size(191, 23);
            this.DepartmentComboBox.TabIndex = 21;
            this.DepartmentComboBox.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.NullValue;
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
            groupBox1.BackColor = System.Drawing.Color.Transparent;
            groupBox1.Controls.Add(EmailTextBox);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(DepartmentComboBox);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(ManagerComboBox);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(JobComboBox);
            groupBox1.Controls.Add(LastNameTextBox);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(SalaryTextBox);
            groupBox1.Controls.Add(HireDateDTP);
            groupBox1.Controls.Add(FirstNameTextBox);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(EmpIDTextBox);
            groupBox1.Controls.Add(ComissionTextBox);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(PhoneNoTextBox);
            groupBox1.ForeColor = System.Drawing.Color.GhostWhite;
            groupBox1.Location = new System.Drawing.Point(34, 35);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(369, 335);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "groupBox1";
            // 
            // frmExample9Entry
            // 
            this.ClientSize = new System.Drawing.Size(436, 421);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(groupBox1);
            this.IsFormLoaded = true;
            this.Name = "frmExample9Entry";
            this.Text = " (New/edit) ";
            this.TitleBarSize = new System.Drawing.SizeF(86.8177F, 28F);
            this.Controls.SetChildIndex(groupBox1, 0);
            this.Controls.SetChildIndex(_closeButton, 0);
            this.Controls.SetChildIndex(this.SaveButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Every field below is assigned only in InitializeComponent, so each one is null until
        /// that method has run.
        /// </summary>
        private Label label1;
        private CrudeTextBox EmpIDTextBox;
        private Label label2;
        private CrudeTextBox FirstNameTextBox;
        private Label label3;
        private CrudeTextBox LastNameTextBox;
        private Label label4;
        private CrudeTextBox EmailTextBox;
        private CrudeTextBox PhoneNoTextBox;
        private Label label5;
        private Label label6;
        private CrudeDateTimePicker HireDateDTP;
        private Label label7;
        private CrudeComboBox JobComboBox;
        private Label label8;
        private CrudeTextBox SalaryTextBox;
        private Label label9;
        private CrudeTextBox ComissionTextBox;
        private Label label10;
        private CrudeComboBox ManagerComboBox;
        private Label label11;
        private CrudeComboBox DepartmentComboBox;
        private Button SaveButton;
        /// <summary>
        /// The new modifier hides the inherited Form.CancelButton property, so inside this class
        /// the name refers to this field rather than the form's cancel-button setting.
        /// </summary>
        private new Button CancelButton;
        private GroupBox groupBox1;

        #endregion

        /// <summary>
        /// This stays null until the constructor creates it, so BindTableColumns and the Save
        /// handler depend on the constructor having finished.
        /// </summary>
        EntryPresenter _entryPsntr = null;
        /// <summary>
        /// Collects one load description per combo box, and a single LoadData call then fills them
        /// all.
        /// </summary>
        ComboBoxLoader _comboLoader = new ComboBoxLoader();

        public frmExample09Entry()
        {
            // This must come first because BindTableColumns and LoadComoboData pass these control
            // fields by reference, and before this call they are all null.
            InitializeComponent();
            _entryPsntr = new EntryPresenter(this, null);
            // The presenter is fixed to update mode when the form is built.
            _entryPsntr.QueryType = QueryTypes.Update;

            BindTableColumns();
            LoadComoboData();
        }


        private void BindTableColumns()
        {
            // Both lists are cleared first, so calling this again rebuilds the bindings instead of
            // appending duplicate tables and columns.
            _entryPsntr.SelectedTables.Clear();
            _entryPsntr.SelectedColumns.Clear();

            _entryPsntr.AddTable(new Table("employees", true));
            // The primary key gets a new value from a sequence, which is why the ID text box is
            // read-only.
            _entryPsntr.AddColumn(new ControlColumn("employee_id", DataTypes.Long, EmpIDTextBox, ColumnKeyTypes.PrimaryKey, NewIDSources.Sequence));
            // The two trailing strings trade roles with the next line: here the first carries the
            // text and the second is empty.
            _entryPsntr.AddColumn(new ControlColumn("First_name", DataTypes.String, FirstNameTextBox, ColumnKeyTypes.NotNull, "Employee's First name", string.Empty));
            _entryPsntr.AddColumn(new ControlColumn("Last_name", DataTypes.String, LastNameTextBox, ColumnKeyTypes.NotNull, string.Empty, "Employee's Last name can't be empty."));
            _entryPsntr.AddColumn(new ControlColumn("email", DataTypes.String, EmailTextBox));
            _entryPsntr.AddColumn(new ControlColumn("phone_number", DataTypes.String, PhoneNoTextBox));
            _entryPsntr.AddColumn(new ControlColumn("hire_date", DataTypes.DateTime, HireDateDTP));
            // Job is the only combo bound as NotNull, so a record with no job selected fails the
            // required-field check on save.
            _entryPsntr.AddColumn(new ControlColumn("job_id", DataTypes.Long, JobComboBox, ColumnKeyTypes.NotNull, "job"));
            // Salary and commission are both bound as Long, the same type as the ID columns.
            _entryPsntr.AddColumn(new ControlColumn("salary", DataTypes.Long, SalaryTextBox));
            _entryPsntr.AddColumn(new ControlColumn("COMMISSION_PCT", DataTypes.Long, ComissionTextBox));
            _entryPsntr.AddColumn(new ControlColumn("manager_id", DataTypes.Long, ManagerComboBox));
            _entryPsntr.AddColumn(new ControlColumn("department_id", DataTypes.Long, DepartmentComboBox));
        }

        private void LoadComoboData()
        {
            // Only the jobs entry passes true as its last argument, while the department entry
            // passes false.
            _comboLoader.ComboLoadinfoItems.Add(new ComboBoxLoadInfo("job_id", "job_title", "jobs", JobComboBox, true));
            // The manager list only offers employees whose ID appears as some employee's
            // manager_id. The SQL || operator joins the names, so first name "A" and last name "B"
            // show as "A B".
            _comboLoader.ComboLoadinfoItems.Add(new ComboBoxLoadInfo("employee_id", "first_name || ' ' || last_name", string.Empty, DataTypes.Int, "employees", false, " employee_id in (SELECT manager_id FROM employees)", ManagerComboBox));
            _comboLoader.ComboLoadinfoItems.Add(new ComboBoxLoadInfo("department_id", "DEPARTMENT_NAME", "departments", DepartmentComboBox, false));
            // LoadData runs after every combo has been registered above.
            _comboLoader.LoadData();
        }

        /// <summary>
        /// The presenter works out what to write from the table and column bindings set up in
        /// BindTableColumns, so this handler adds no logic of its own.
        /// </summary>
        private void SaveButton_Click(object sender, System.EventArgs e)
        {
            _entryPsntr.Save(false);
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            // This closes the form without calling the presenter, so anything typed since the last
            // Save is not written.
            Close();
        }
    }
}
