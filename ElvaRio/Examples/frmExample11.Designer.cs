namespace ElvaRio.Examples
{
    partial class frmExample11
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.PreviewButton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // _closeButton
            //
            this._closeButton.FlatAppearance.BorderSize = 0;
            this._closeButton.Location = new System.Drawing.Point(579, 19);
            //
            // _minimizeButton
            //
            this._minimizeButton.FlatAppearance.BorderSize = 0;
            //
            // _maximizeButton
            //
            this._maximizeButton.FlatAppearance.BorderSize = 0;
            //
            // PreviewButton
            //
            this.PreviewButton.Location = new System.Drawing.Point(65, 108);
            this.PreviewButton.Name = "PreviewButton";
            this.PreviewButton.Size = new System.Drawing.Size(113, 48);
            this.PreviewButton.TabIndex = 1;
            this.PreviewButton.Text = "Print Preview";
            this.PreviewButton.UseVisualStyleBackColor = true;
            this.PreviewButton.Click += new System.EventHandler(this.PreviewButton_Click);
            //
            // button1
            //
            this.button1.Location = new System.Drawing.Point(221, 108);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(141, 48);
            this.button1.TabIndex = 1;
            this.button1.Text = "Print Preview-2";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.PreviewButton2_Click);
            //
            // frmExample11
            //
            this.ClientSize = new System.Drawing.Size(598, 482);
            this.Controls.Add(this.PreviewButton);
            this.Controls.Add(this.button1);
            this.IsFormLoaded = true;
            this.Name = "frmExample11";
            this.Text = "जन्म दर्ताको प्रमाणपत्र";
            this.TitleBarSize = new System.Drawing.SizeF(155.9844F, 54F);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.PreviewButton, 0);
            this.Controls.SetChildIndex(this._closeButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button PreviewButton;
        private System.Windows.Forms.Button button1;
        private FlexCell.Grid grid1 = new FlexCell.Grid();
        private ElvaRio.WinForms.Presenters.RTBPrinter prntr = new ElvaRio.WinForms.Presenters.RTBPrinter();
    }
}
