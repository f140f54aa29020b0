using System.Collections.Generic;

namespace ElvaRio.WinForms.Views
{
    /// <summary>
    /// An item of a CrudeComboBox: the key is its value, the text is what the list shows.
    /// </summary>
    public class ComboItem
    {
        public ComboItem(object key, string text)
        {
            Key = key;
            Text = text;
        }

        public object Key { get; set; }
        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public class ComboItemList<T> : List<T> where T : ComboItem
    {
    }
}
