namespace ElvaRio.Examples
{
    partial class frmExample01
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExample01));
            this.grid1 = new FlexCell.Grid();
            this.LoadDataButtton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _closeButton
            // 
            this._closeButton.FlatAppearance.BorderSize = 0;
            this._closeButton.Location = new System.Drawing.Point(760, 6);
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
            this.grid1.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.CheckedImage")));
            this.grid1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grid1.Location = new System.Drawing.Point(12, 69);
            this.grid1.Name = "grid1";
            this.grid1.Size = new System.Drawing.Size(755, 246);
            this.grid1.TabIndex = 1;
            this.grid1.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            // 
            // LoadDataButtton
            // 
            this.LoadDataButtton.Location = new System.Drawing.Point(12, 40);
            this.LoadDataButtton.Name = "LoadDataButtton";
            this.LoadDataButtton.Size = new System.Drawing.Size(75, 23);
            this.LoadDataButtton.TabIndex = 2;
            this.LoadDataButtton.Text = "Load Data";
            this.LoadDataButtton.UseVisualStyleBackColor = true;
            this.LoadDataButtton.Click += new System.EventHandler(this.LoadDataButtton_Click);
            // 
            // frmExample1
            // 
            this.ClientSize = new System.Drawing.Size(779, 327);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.LoadDataButtton);
            this.IsFormLoaded = true;
            this.Name = "frmExample1";
            this.Text = "Normal Listing";
            this.TitleBarSize = new System.Drawing.SizeF(110.6536F, 28F);
            this.Controls.SetChildIndex(this.LoadDataButtton, 0);
            this.Controls.SetChildIndex(this.grid1, 0);
            this.Controls.SetChildIndex(this._closeButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private FlexCell.Grid grid1;
        private System.Windows.Forms.Button LoadDataButtton;

    }
}
