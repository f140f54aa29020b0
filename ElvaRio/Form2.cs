/*
 * Shows a window built on _Win7FormBase with one label of Devanagari text, and sets the base's
 * title bar size and flag that the form is loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElvaRio.Common;

namespace ElvaRio
{
    public class Form2 : _Win7FormBase
    {
        IContainer components = null;
        public Form2()
        {
            InitializeComponent();
           
        }

        private void Form2_Load(object sender, EventArgs e)
        {

        }
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Moves the inherited close button near the right edge of the 602-wide client area and
        /// brings it and the label in front of the other inherited controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _closeButton
            // 
            this._closeButton.FlatAppearance.BorderSize = 0;
            this._closeButton.Location = new System.Drawing.Point(583, 19);
            // 
            // _minimizeButton
            // 
            this._minimizeButton.FlatAppearance.BorderSize = 0;
            // 
            // _maximizeButton
            // 
            this._maximizeButton.FlatAppearance.BorderSize = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 26);
            this.label1.TabIndex = 1;
            this.label1.Text = "मंगल फोन्ट";
            // 
            // Form2
            // 
            this.ClientSize = new System.Drawing.Size(602, 331);
            this.Controls.Add(this.label1);
            this.IsFormLoaded = true;
            this.Name = "Form2";
            this.Text = "यो पनि मंगल";
            this.TitleBarSize = new System.Drawing.SizeF(104.0052F, 54F);
            this.Load += new System.EventHandler(this.Form2_Load);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._closeButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Label label1;

    }
}
