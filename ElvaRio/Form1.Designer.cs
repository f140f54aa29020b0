namespace ElvaRio
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ElvaRio.NepaliDate.NepaliDate nepaliDate1 = new ElvaRio.NepaliDate.NepaliDate();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.crudeComboBox1 = new ElvaRio.WinForms.Views.CrudeComboBox();
            this.crudeDateTimePicker1 = new ElvaRio.WinForms.Views.CrudeDateTimePicker();
            this.crudeRadioButton1 = new ElvaRio.WinForms.Views.CrudeRadioButton();
            this.crudeNepaliDatePicker1 = new ElvaRio.WinForms.Views.CrudeNepaliDatePicker();
            this.crudeComboBox3 = new ElvaRio.WinForms.Views.CrudeComboBox();
            this.crudeComboBox2 = new ElvaRio.WinForms.Views.CrudeComboBox();
            this.crudeTextBox2 = new ElvaRio.WinForms.Views.CrudeTextBox();
            this.crudeTextBox1 = new ElvaRio.WinForms.Views.CrudeTextBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(12, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(25, 268);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 8;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // crudeComboBox1
            // 
            this.crudeComboBox1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.crudeComboBox1.CrudeValue = null;
            this.crudeComboBox1.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.crudeComboBox1.DefaultForeColor = System.Drawing.Color.Black;
            this.crudeComboBox1.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.crudeComboBox1.EnableFocusEffect = true;
            this.crudeComboBox1.FormattingEnabled = true;
            this.crudeComboBox1.Location = new System.Drawing.Point(254, 124);
            this.crudeComboBox1.Name = "crudeComboBox1";
            this.crudeComboBox1.Size = new System.Drawing.Size(121, 21);
            this.crudeComboBox1.TabIndex = 10;
            this.crudeComboBox1.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Clear;
            // 
            // crudeDateTimePicker1
            // 
            this.crudeDateTimePicker1.CrudeValue = new System.DateTime(2010, 4, 28, 17, 20, 25, 357);
            this.crudeDateTimePicker1.CustomFormat = "yyyy/MM/dd";
            this.crudeDateTimePicker1.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.crudeDateTimePicker1.DefaultForeColor = System.Drawing.Color.Black;
            this.crudeDateTimePicker1.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.crudeDateTimePicker1.EnableFocusEffect = true;
            this.crudeDateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.crudeDateTimePicker1.Location = new System.Drawing.Point(104, 209);
            this.crudeDateTimePicker1.Name = "crudeDateTimePicker1";
            this.crudeDateTimePicker1.Size = new System.Drawing.Size(110, 20);
            this.crudeDateTimePicker1.TabIndex = 9;
            this.crudeDateTimePicker1.Value = new System.DateTime(2010, 4, 28, 17, 20, 25, 357);
            this.crudeDateTimePicker1.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Clear;
            // 
            // crudeRadioButton1
            // 
            this.crudeRadioButton1.AutoSize = true;
            this.crudeRadioButton1.CrudeValue = false;
            this.crudeRadioButton1.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.crudeRadioButton1.DefaultForeColor = System.Drawing.Color.Black;
            this.crudeRadioButton1.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.crudeRadioButton1.EnableFocusEffect = true;
            this.crudeRadioButton1.Location = new System.Drawing.Point(50, 91);
            this.crudeRadioButton1.Name = "crudeRadioButton1";
            this.crudeRadioButton1.Size = new System.Drawing.Size(117, 17);
            this.crudeRadioButton1.TabIndex = 7;
            this.crudeRadioButton1.TabStop = true;
            this.crudeRadioButton1.Text = "crudeRadioButton1";
            this.crudeRadioButton1.UseVisualStyleBackColor = true;
            this.crudeRadioButton1.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Clear;
            // 
            // crudeNepaliDatePicker1
            // 
            this.crudeNepaliDatePicker1.CrudeValue = "2065/11/12";
            this.crudeNepaliDatePicker1.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.crudeNepaliDatePicker1.DefaultForeColor = System.Drawing.Color.Black;
            this.crudeNepaliDatePicker1.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.crudeNepaliDatePicker1.EnableFocusEffect = true;
            this.crudeNepaliDatePicker1.Location = new System.Drawing.Point(21, 60);
            this.crudeNepaliDatePicker1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.crudeNepaliDatePicker1.Name = "crudeNepaliDatePicker1";
            this.crudeNepaliDatePicker1.Size = new System.Drawing.Size(155, 24);
            this.crudeNepaliDatePicker1.TabIndex = 6;
            nepaliDate1.Day = 12;
            nepaliDate1.Month = 11;
            nepaliDate1.Year = 2065;
            this.crudeNepaliDatePicker1.Value = nepaliDate1;
            this.crudeNepaliDatePicker1.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Clear;
            // 
            // crudeComboBox3
            // 
            this.crudeComboBox3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.crudeComboBox3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.crudeComboBox3.CrudeValue = null;
            this.crudeComboBox3.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.crudeComboBox3.DefaultForeColor = System.Drawing.Color.Black;
            this.crudeComboBox3.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.crudeComboBox3.EnableFocusEffect = true;
            this.crudeComboBox3.FormattingEnabled = true;
            this.crudeComboBox3.Location = new System.Drawing.Point(75, 181);
            this.crudeComboBox3.Name = "crudeComboBox3";
            this.crudeComboBox3.Size = new System.Drawing.Size(121, 21);
            this.crudeComboBox3.TabIndex = 4;
            this.crudeComboBox3.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Clear;
            // 
            // crudeComboBox2
            // 
            this.crudeComboBox2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.crudeComboBox2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.crudeComboBox2.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.crudeComboBox2.CrudeValue = null;
            this.crudeComboBox2.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.crudeComboBox2.DefaultForeColor = System.Drawing.Color.Black;
            this.crudeComboBox2.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.crudeComboBox2.EnableFocusEffect = true;
            this.crudeComboBox2.FormattingEnabled = true;
            this.crudeComboBox2.ItemHeight = 13;
            this.crudeComboBox2.Location = new System.Drawing.Point(104, 154);
            this.crudeComboBox2.Name = "crudeComboBox2";
            this.crudeComboBox2.Size = new System.Drawing.Size(121, 21);
            this.crudeComboBox2.TabIndex = 4;
            this.crudeComboBox2.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Clear;
            // 
            // crudeTextBox2
            // 
            this.crudeTextBox2.CrudeValue = "";
            this.crudeTextBox2.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.crudeTextBox2.DefaultForeColor = System.Drawing.Color.Black;
            this.crudeTextBox2.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.crudeTextBox2.EnableFocusEffect = false;
            this.crudeTextBox2.Location = new System.Drawing.Point(201, 60);
            this.crudeTextBox2.Name = "crudeTextBox2";
            this.crudeTextBox2.Size = new System.Drawing.Size(79, 20);
            this.crudeTextBox2.TabIndex = 3;
            this.crudeTextBox2.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Clear;
            // 
            // crudeTextBox1
            // 
            this.crudeTextBox1.CrudeValue = "";
            this.crudeTextBox1.DefaultBackColor = System.Drawing.Color.Gainsboro;
            this.crudeTextBox1.DefaultForeColor = System.Drawing.Color.Black;
            this.crudeTextBox1.DefaultStyle = System.Drawing.FontStyle.Regular;
            this.crudeTextBox1.EnableFocusEffect = true;
            this.crudeTextBox1.Location = new System.Drawing.Point(136, 30);
            this.crudeTextBox1.Name = "crudeTextBox1";
            this.crudeTextBox1.Size = new System.Drawing.Size(100, 20);
            this.crudeTextBox1.TabIndex = 2;
            this.crudeTextBox1.ValueResetType = ElvaRio.WinForms.Views.ValueResetTypes.Clear;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 330);
            this.Controls.Add(this.crudeComboBox1);
            this.Controls.Add(this.crudeDateTimePicker1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.crudeRadioButton1);
            this.Controls.Add(this.crudeNepaliDatePicker1);
            this.Controls.Add(this.crudeComboBox3);
            this.Controls.Add(this.crudeComboBox2);
            this.Controls.Add(this.crudeTextBox2);
            this.Controls.Add(this.crudeTextBox1);
            this.Controls.Add(this.button1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button1;
        private ElvaRio.WinForms.Views.CrudeTextBox crudeTextBox1;
        private ElvaRio.WinForms.Views.CrudeTextBox crudeTextBox2;
        private ElvaRio.WinForms.Views.CrudeComboBox crudeComboBox2;
        private ElvaRio.WinForms.Views.CrudeComboBox crudeComboBox3;
        private ElvaRio.WinForms.Views.CrudeNepaliDatePicker crudeNepaliDatePicker1;
        private ElvaRio.WinForms.Views.CrudeRadioButton crudeRadioButton1;
        private System.Windows.Forms.Button button2;
        private ElvaRio.WinForms.Views.CrudeDateTimePicker crudeDateTimePicker1;
        private ElvaRio.WinForms.Views.CrudeComboBox crudeComboBox1;
    }
}
