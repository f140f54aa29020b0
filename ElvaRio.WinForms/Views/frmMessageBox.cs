using System;
using System.Windows.Forms;

namespace ElvaRio.WinForms.Views
{
    [System.ComponentModel.DesignerCategory("form")]
    public class frmMessageBox : FormBase
    {
        private System.Windows.Forms.Panel pnlYesNo;
        public MelviNia.CommonControls.RoundRectButton cmdCancel;
        public MelviNia.CommonControls.RoundRectButton btnNo;
        public MelviNia.CommonControls.RoundRectButton btnYes;
        private System.Windows.Forms.Panel pnlOk;
        public MelviNia.CommonControls.RoundRectButton btnOk;
        public System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.DialogResult _btnPressed = DialogResult.None;
        private System.Windows.Forms.MessageBoxButtons _msgButtons = MessageBoxButtons.OK;
        private string _message = string.Empty;
        private string _caption = string.Empty;

        private System.ComponentModel.IContainer components = null;

        public frmMessageBox()
        {
            InitializeComponent();
            // The designer puts pnlOk one pixel below pnlYesNo; this keeps both on one row.
            this.pnlOk.Top = this.pnlYesNo.Top;
        }
        
        private void ChangeFormSize()
        {
            // The label is AutoSize up to 500 wide, and the form clamps to 380–600 by 151–325. A
            // 61-wide label at left 31 gives 123, which is raised to 380.
            this.Width = (this.lblMessage.Left * 2) + this.lblMessage.Width;
            // The form's minimum height less the label's minimum (151 − 13 = 138) is added to the
            // label height.
            this.Height = (this.lblMessage.Height) + (this.MinimumSize.Height - this.lblMessage.MinimumSize.Height);
            this.pnlYesNo.Top = this.lblMessage.Top + this.lblMessage.Height+ this.lblMessage.MinimumSize.Height + 20;
            this.pnlOk.Top = this.pnlYesNo.Top;
            // Centred on Width as read back, after any clamping.
            this.pnlOk.Left = (this.Width-this.pnlOk.Width) / 2;
            this.pnlYesNo.Left = (this.Width-this.pnlYesNo.Width) / 2;
        }

        public DialogResult Show(Form ownerForm, string caption, string message, MessageBoxButtons msgButtons)
        {
            Owner = ownerForm;
            return Show(caption, message, msgButtons);
        }

        public DialogResult Show(string caption, string message, MessageBoxButtons msgButtons)
        {
            _caption = caption;
            _msgButtons = msgButtons;
            _message = message;

            // Invoke runs the dialog on the label's thread and blocks until it closes, so
            // _btnPressed is read after the choice.
            if (lblMessage.InvokeRequired) lblMessage.Invoke(new myDelegate(ThreadProcShowDialogBox));
            else ThreadProcShowDialogBox();
            return _btnPressed;
        }

        private delegate void myDelegate();

        private void ThreadProcShowDialogBox()
        {
            pnlYesNo.Visible = false;
            pnlOk.Visible = false;
            this.Text = _caption;
            this.lblMessage.Text = _message;
            // Sized after the text is set, since the AutoSize label takes its size from the text.
            this.ChangeFormSize();
            switch (_msgButtons)
            {
                case MessageBoxButtons.YesNo:
                    this.pnlYesNo.Width = 200;
                    this.pnlYesNo.Visible = true;
                    this.cmdCancel.Visible = false;
                    this.btnYes.TabIndex = 0;
                    this.btnYes.TabStop = true;
                    this.btnYes.Select();
                    this.btnYes.Focus();
                    break;
                case MessageBoxButtons.YesNoCancel:
                    this.pnlYesNo.Width = 270;
                    this.pnlYesNo.Visible = true;
                    this.cmdCancel.Visible = true;
                    this.pnlYesNo.TabIndex = 0;
                    this.pnlYesNo.TabStop = false;
                    this.btnYes.TabIndex = 0;
                    this.btnYes.Select();
                    this.btnYes.Focus();
                    break;
                case MessageBoxButtons.OK:
                    this.pnlOk.Visible = true;
                    this.pnlOk.TabStop = false;
                    this.btnOk.TabIndex = 0;
                    this.btnOk.TabStop = true;
                    this.btnOk.Select();
                    this.btnOk.Focus();
                    break;
                // Any other button set (OKCancel, RetryCancel and so on) shows OK alone.
                default:
                    this.pnlOk.Visible = true;
                    this.pnlOk.TabIndex = 0;
                    this.btnOk.TabStop = true;
                    this.btnOk.Focus();
                    break;
            }
            ShowDialog();
        }
        private void SetMessageCaption()
        {
            // Looks in the current directory, not the program's folder. Without Message.ini the
            // designer's English texts stay.
            string msgFilePath = System.IO.Directory.GetCurrentDirectory() + "\\Message.ini";
            if (!System.IO.File.Exists(msgFilePath))
                return;
            this.Font = Globals.LangResource.Font;

            this.btnOk.Text = Globals.LangResource.Common["button_ok"];
            this.btnNo.Text = Globals.LangResource.Common["button_no"];
            this.btnYes.Text = Globals.LangResource.Common["button_yes"];
            this.cmdCancel.Text = Globals.LangResource.Common["button_cancel"];
            this.Text = _caption;
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            ReturnResult(DialogResult.OK);
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            ReturnResult(DialogResult.No);
        }

        private void btnYes_Click(object sender, EventArgs e)
        {

            ReturnResult(DialogResult.Yes);
        }

        private void ReturnResult(DialogResult pResult)
        {
            // Set before Close so that Show returns it once ShowDialog ends.
            _btnPressed = pResult;
            Close();
        }

        private void frmMessageBox_Load(object sender, EventArgs e)
        {
            this.ChangeFormSize();
            this.SetMessageCaption();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            ReturnResult(DialogResult.Cancel);
        }

        private void frmMessageBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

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
            pnlYesNo = new System.Windows.Forms.Panel();
            this.cmdCancel = new MelviNia.CommonControls.RoundRectButton();
            this.btnNo = new MelviNia.CommonControls.RoundRectButton();
            this.btnYes = new MelviNia.CommonControls.RoundRectButton();
            this.pnlOk = new System.Windows.Forms.Panel();
            this.btnOk = new MelviNia.CommonControls.RoundRectButton();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pnlYesNo.SuspendLayout();
            this.pnlOk.SuspendLayout();
            this.SuspendLayout();
            // 
            // _closeButton
            // 
            this._closeButton.FlatAppearance.BorderSize = 0;
            this._closeButton.Location = new System.Drawing.Point(361, 6);
            // 
            // _minimizeButton, _maximizeButton
            // 
            this._minimizeButton.FlatAppearance.BorderSize = 0;
            this._maximizeButton.FlatAppearance.BorderSize = 0;

            // 
            // pnlYesNo
            // 
            pnlYesNo.BackColor = System.Drawing.Color.Transparent;
            pnlYesNo.Controls.Add(this.cmdCancel);
            pnlYesNo.Controls.Add(this.btnNo);
            pnlYesNo.Controls.Add(this.btnYes);
            pnlYesNo.Cursor = System.Windows.Forms.Cursors.Hand;
            pnlYesNo.Location = new System.Drawing.Point(14, 86);
            pnlYesNo.Name = "pnlYesNo";
            pnlYesNo.Size = new System.Drawing.Size(271, 38);
            pnlYesNo.TabIndex = 25;
            pnlYesNo.Visible = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.Color.Transparent;
            this.cmdCancel.BackgroundImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall;
            this.cmdCancel.ButtonDisabledImage = null;
            this.cmdCancel.ButtonFocusImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall_Hover;
            this.cmdCancel.ButtonHoverImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall_Hover;
            this.cmdCancel.ButtonPressedImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall_press;
            this.cmdCancel.DashLineColor = System.Drawing.Color.Black;
            this.cmdCancel.DashLineWidth = 1;
            this.cmdCancel.DisableForeColor = System.Drawing.Color.DimGray;
            this.cmdCancel.FlatAppearance.BorderSize = 0;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.ForeColor = System.Drawing.Color.MintCream;
            this.cmdCancel.HeightEllipse = 10;
            this.cmdCancel.Location = new System.Drawing.Point(188, 6);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(0);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(70, 25);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.WidthEllipse = 10;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // btnNo
            // 
            this.btnNo.BackColor = System.Drawing.Color.Transparent;
            this.btnNo.BackgroundImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall;
            this.btnNo.ButtonDisabledImage = null;
            this.btnNo.ButtonFocusImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall_Hover;
            this.btnNo.ButtonHoverImage = null;
            this.btnNo.ButtonPressedImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall_press;
            this.btnNo.DashLineColor = System.Drawing.Color.Black;
            this.btnNo.DashLineWidth = 1;
            this.btnNo.DisableForeColor = System.Drawing.Color.DimGray;
            this.btnNo.FlatAppearance.BorderSize = 0;
            this.btnNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNo.ForeColor = System.Drawing.Color.MintCream;
            this.btnNo.HeightEllipse = 10;
            this.btnNo.Location = new System.Drawing.Point(108, 7);
            this.btnNo.Margin = new System.Windows.Forms.Padding(0);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(70, 25);
            this.btnNo.TabIndex = 1;
            this.btnNo.Text = "No";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.WidthEllipse = 10;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnYes
            // 
            this.btnYes.BackColor = System.Drawing.Color.Transparent;
            this.btnYes.BackgroundImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall;
            this.btnYes.ButtonDisabledImage = null;
            this.btnYes.ButtonFocusImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall_Hover;
            this.btnYes.ButtonHoverImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall_Hover;
            this.btnYes.ButtonPressedImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall_press;
            this.btnYes.DashLineColor = System.Drawing.Color.Black;
            this.btnYes.DashLineWidth = 1;
            this.btnYes.DisableForeColor = System.Drawing.Color.DimGray;
            this.btnYes.FlatAppearance.BorderSize = 0;
            this.btnYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnYes.ForeColor = System.Drawing.Color.MintCream;
            this.btnYes.HeightEllipse = 10;
            this.btnYes.Location = new System.Drawing.Point(22, 7);
            this.btnYes.Margin = new System.Windows.Forms.Padding(0);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(70, 25);
            this.btnYes.TabIndex = 0;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.WidthEllipse = 10;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // pnlOk
            // 
            this.pnlOk.BackColor = System.Drawing.Color.Transparent;
            this.pnlOk.Controls.Add(this.btnOk);
            this.pnlOk.Location = new System.Drawing.Point(167, 87);
            this.pnlOk.Name = "pnlOk";
            this.pnlOk.Size = new System.Drawing.Size(200, 37);
            this.pnlOk.TabIndex = 24;
            this.pnlOk.Visible = false;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall;
            this.btnOk.ButtonDisabledImage = null;
            this.btnOk.ButtonFocusImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall_Hover;
            this.btnOk.ButtonHoverImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall_Hover;
            this.btnOk.ButtonPressedImage = global::ElvaRio.WinForms.Properties.Resources.btnBlackSmall_press;
            this.btnOk.DashLineColor = System.Drawing.Color.Black;
            this.btnOk.DashLineWidth = 1;
            this.btnOk.DisableForeColor = System.Drawing.Color.DimGray;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnOk.ForeColor = System.Drawing.Color.MintCream;
            this.btnOk.HeightEllipse = 10;
            this.btnOk.Location = new System.Drawing.Point(65, 6);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(70, 25);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.WidthEllipse = 10;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblMessage.ForeColor = System.Drawing.Color.MintCream;
            this.lblMessage.Location = new System.Drawing.Point(31, 49);
            this.lblMessage.MaximumSize = new System.Drawing.Size(500, 163);
            this.lblMessage.MinimumSize = new System.Drawing.Size(0, 13);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(61, 13);
            this.lblMessage.TabIndex = 26;
            this.lblMessage.Text = "va< b]vfpg]";
            // 
            // frmMessageBox
            // 
            this.ClientSize = new System.Drawing.Size(380, 151);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(pnlYesNo);
            this.Controls.Add(this.pnlOk);
            this.IsFormLoaded = true;
            this.MaximumSize = new System.Drawing.Size(600, 325);
            this.MinimumSize = new System.Drawing.Size(380, 151);
            this.Name = "frmMessageBox";
            this.ShowIcon = false;
            this.TitleBarSize = new System.Drawing.SizeF(100.5521F, 24F);
            this.Load += new System.EventHandler(this.frmMessageBox_Load);
            this.Controls.SetChildIndex(this.pnlOk, 0);
            this.Controls.SetChildIndex(pnlYesNo, 0);
            this.Controls.SetChildIndex(this._closeButton, 0);
            this.Controls.SetChildIndex(this.lblMessage, 0);
            pnlYesNo.ResumeLayout(false);
            this.pnlOk.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
