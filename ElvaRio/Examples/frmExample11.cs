/*
 * Two preview handlers fill the same set of placeholder keys with sample values, substitute them
 * into a template read from an embedded resource, and open a print preview. The first handler
 * works on a StringBuilder holding an XML template and hands the result to grid1. The second
 * handler loads an RTF template into the shared prntr field, which holds its own replacer.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ElvaRio.WinForms.Models;

namespace ElvaRio.Examples
{
    public partial class frmExample11 : _Win7FormBase
    {
        public frmExample11()
        {
            InitializeComponent();
        }

        #region Methods
        private void PreviewButton_Click(object sender, EventArgs e)
        {
            KeyValueReplacer kvpReplacer = new KeyValueReplacer();
            kvpReplacer.Add("_org_name_", "काठमांडू");
            kvpReplacer.Add("_org_district_", "काठमांडू");
            kvpReplacer.Add("_reg_no_", "१२३४५");
            kvpReplacer.Add("_reg_date_", "२०६७/०३/०५");
            kvpReplacer.Add("_grandfather_name_", "हरि थापा");
            kvpReplacer.Add("_district_", "काठमांडू");
            kvpReplacer.Add("_vdc_", "काठमांडू");
            kvpReplacer.Add("_father_name_", "गोपाल थापा");
            kvpReplacer.Add("_monther_name_", "सीता थापा");
            kvpReplacer.Add("_gender_", "छोरा");
            kvpReplacer.Add("_birth_name_", "सुरेश थापा");
            kvpReplacer.Add("_birth_date_", "२०३४/०५/०६");
            kvpReplacer.Add("_birth_time_", "११:२०");
            kvpReplacer.Add("_wardno_", "१");
            kvpReplacer.Add("_aa_", "गोपाल थापा");
            
            StringBuilder sb = new StringBuilder();
            // The template depends on the clicked button's text: a text ending in "-2" loads the
            // "-2" XML resource, and any other text loads the plain one.
            if (((Button)sender).Text.EndsWith("-2"))
                sb.Append(AppGlobal.EmbeddedRes.LoadResourceAsString("ElvaRio.janma_darta_praman_patra-2.xml"));
            else
                sb.Append(AppGlobal.EmbeddedRes.LoadResourceAsString("ElvaRio.janma_darta_praman_patra.xml"));
            // ReplaceKeys returns the builder to use, so sb is reassigned. Substitution must
            // finish before the grid parses the XML, or the grid shows the raw keys.
            sb = kvpReplacer.ReplaceKeys(sb);
            grid1.LoadFromXMLString(sb.ToString());
            grid1.PrintPreview();
        }

        private void PreviewButton2_Click(object sender, EventArgs e)
        {
            // The template has to be set before the keys are replaced, because ReplaceKeys works
            // on the text the printer already holds.
            prntr.SetRichTextString(AppGlobal.EmbeddedRes.LoadResourceAsString("ElvaRio.Examples.frmExample11.rtf"));
            // prntr is a form field kept across clicks. Clearing its replacer means each preview
            // starts from only the pairs added below and not from pairs left by an earlier click.
            prntr.Replarer.Clear();
            prntr.Replarer.Add("_org_name_", "काठमांडू-23");
            prntr.Replarer.Add("_org_district_", "काठमांडू");
            prntr.Replarer.Add("_reg_no_", "१२३४५");
            prntr.Replarer.Add("_reg_date_", "२०६७/०३/०५");
            prntr.Replarer.Add("_grandfather_name_", "हरि थापा");
            prntr.Replarer.Add("_district_", "काठमांडू");
            prntr.Replarer.Add("_vdc_", "काठमांडू");
            prntr.Replarer.Add("_father_name_", "गोपाल थापा");
            prntr.Replarer.Add("_monther_name_", "सीता थापा");
            prntr.Replarer.Add("_gender_", "छोरा");
            prntr.Replarer.Add("_birth_name_", "सुरेश थापा");
            prntr.Replarer.Add("_birth_date_", "२०३४/०५/०६");
            prntr.Replarer.Add("_birth_time_", "११:२०");
            prntr.Replarer.Add("_wardno_", "१");
            prntr.Replarer.Add("_aa_", "गोपाल थापा");

            // The replacement runs once, after every pair has been added. PrintPreview then shows
            // the substituted text.
            prntr.ReplaceKeys();
            prntr.PrintPreview();
        }
        #endregion        
    }
}
