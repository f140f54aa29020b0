using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using ElvaRio.WinForms.Models;

namespace ElvaRio.WinForms.Presenters
{
    /// <summary>
    /// Prints rich text with [_key_] placeholders: the keys of Replarer are replaced in the text,
    /// and the preview draws each paragraph in the font, colour and alignment it starts with,
    /// wrapped to the page's margins.
    /// </summary>
    public class RTBPrinter
    {
        private RichTextBox _rtb = new RichTextBox { WordWrap = false };
        private string _rtf = string.Empty;
        private KeyValueReplacer _replarer = new KeyValueReplacer();
        private int _next = 0, _start = 0;

        /// <summary>
        /// Keys and values that ReplaceKeys puts in the text.
        /// </summary>
        public KeyValueReplacer Replarer
        {
            get { return _replarer; }
        }

        public void SetRichTextString(string rtf)
        {
            _rtf = rtf;
            _rtb.Rtf = rtf;
        }

        /// <summary>
        /// Replaces the keys in the text last set; RTF being 7-bit, the characters past ASCII that
        /// the values bring are written as \uN? escapes.
        /// </summary>
        public void ReplaceKeys()
        {
            StringBuilder rtf = new StringBuilder();
            foreach (char c in _replarer.ReplaceKeys(new StringBuilder(_rtf)).ToString())
            {
                if (c > 127) rtf.AppendFormat("\\u{0}?", (short)c);
                else rtf.Append(c);
            }
            _rtb.Rtf = rtf.ToString();
        }

        public void PrintPreview()
        {
            using (PrintDocument d = new PrintDocument())
            using (PrintPreviewDialog dlg = new PrintPreviewDialog { Document = d, Width = 900, Height = 700 })
            {
                d.BeginPrint += delegate { _next = _start = 0; };
                d.PrintPage += PrintPage;
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Draws the paragraphs from _next (starting at character _start) while they fit; one taller
        /// than the page is drawn alone and cut.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            string[] lines = _rtb.Text.Split('\n');
            Rectangle m = e.MarginBounds;
            float y = m.Top;
            for (; _next < lines.Length; _start += lines[_next++].Length + 1)
            {
                string text = lines[_next];
                _rtb.Select(_start, 0);
                Font font = _rtb.SelectionFont ?? _rtb.Font;
                using (StringFormat sf = new StringFormat())
                using (Brush brush = new SolidBrush(_rtb.SelectionColor.IsEmpty ? Color.Black : _rtb.SelectionColor))
                {
                    HorizontalAlignment a = _rtb.SelectionAlignment;
                    sf.Alignment = a == HorizontalAlignment.Center ? StringAlignment.Center : a == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
                    float h = e.Graphics.MeasureString(text.Length == 0 ? " " : text, font, m.Width, sf).Height;
                    if (y + h > m.Bottom && y > m.Top)
                    {
                        e.HasMorePages = true;
                        return;
                    }
                    e.Graphics.DrawString(text, font, brush, new RectangleF(m.Left, y, m.Width, h), sf);
                    y += h;
                }
            }
        }
    }
}
