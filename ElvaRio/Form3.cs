using System.ComponentModel;
using System.Windows.Forms;
using ElvaRio.WinForms.Views;

namespace ElvaRio
{
    public class Form3 : _Win7FormBase
    {
        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, before the base form
        /// releases its own resources.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        private IContainer components = null;

        public Form3()
        {
            InitializeComponent();
        }
    }
}
