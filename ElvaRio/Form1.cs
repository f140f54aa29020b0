/*
 * A form whose constructor builds the designer layout, then attaches an empty Enter handler to
 * button1; clicking button1 loads an INI file from a fixed path and shows its Encode value in a
 * Yes/No message box.
 */
using System;
using System.Windows.Forms;
using ElvaRio.Common;
using ElvaRio.WinForms.Views;
using ElvaRio.CommonControls;
using ElvaRio.Data;
using FlexCell;
using System.Data.SqlClient;
using ElvaRio.NepaliDate;
namespace ElvaRio
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            
            // This must run first, because button1 stays null until the designer code creates it.
            InitializeComponent();

            this.button1.Enter += new EventHandler(button1_Enter);
        }

        void button1_Enter(object sender, EventArgs e)
        {
          
        }


        private void button1_Click(object sender, EventArgs e)
        {
            INISetting ini = new INISetting(@"D:\workingFolder\ElvaRio2.0\ElvaRio2.0\bin\Debug\NewLanguage\language\changePassword.ini");
            ini.Load();

            MsgBox.Show(this, ini.Encode.ToString(),MessageBoxButtons.YesNo);
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            
        }
        private void button2_Click(object sender, EventArgs e)
        {
            
        }
    }
}
