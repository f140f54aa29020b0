using System.Windows.Forms;
using ElvaRio.WinForms.Views;

namespace ElvaRio.WinForms.Models
{
    public static class ComboUtilities
    {
        /// <summary>
        /// The ComboItem of the combo box whose key reads as key; null when there is none.
        /// </summary>
        public static ComboItem SelectComboBoxItem(ComboBox comboBox, string key)
        {
            foreach (object item in comboBox.Items)
            {
                ComboItem ci = item as ComboItem;
                if (ci != null && ci.Key != null && ci.Key.ToString() == key)
                    return ci;
            }
            return null;
        }
    }
}
