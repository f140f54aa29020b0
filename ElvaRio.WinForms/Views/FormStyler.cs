using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElvaRio.WinForms.Views
{
    /// <summary>
    /// Gives a FormBase its look: the defaults of the form, the close button's style and place, and
    /// the background with the title bar. This base draws a plain dark style; Win7FormStyler draws
    /// images instead.
    /// </summary>
    public class FormStyler
    {
        public FormStyler()
        {
            DefaultFont = new Font("Microsoft Sans Serif", 8.25F);
        }

        /// <summary>
        /// The form styled; FormBase sets it before calling any method.
        /// </summary>
        public FormBase Form { get; set; }

        /// <summary>
        /// The font SetFormDefaults gives the form.
        /// </summary>
        public Font DefaultFont { get; set; }

        /// <summary>
        /// Draws the title bar height's header, the body and the border on g, the title text on the
        /// header, and stores the title bar's size in Form.TitleBarSize.
        /// </summary>
        public virtual void GetBackGroundImage(Graphics g, Size size)
        {
            SizeF s = g.MeasureString(Form.Text, Form.TitleFont);
            s.Height = Math.Max(Form.TitleBarSize.Height, s.Height + 8);
            Form.TitleBarSize = s;
            int title = (int)s.Height;
            using (Brush body = new LinearGradientBrush(new Rectangle(0, 0, size.Width, size.Height), Color.FromArgb(120, 138, 156), Color.FromArgb(84, 100, 118), LinearGradientMode.Vertical))
                g.FillRectangle(body, 0, 0, size.Width, size.Height);
            using (Brush header = new SolidBrush(Color.FromArgb(40, 52, 66)))
                g.FillRectangle(header, 0, 0, size.Width, title);
            using (Pen border = new Pen(Color.FromArgb(40, 52, 66), 2))
                g.DrawRectangle(border, 1, 1, size.Width - 2, size.Height - 2);
            using (StringFormat sf = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap, LineAlignment = StringAlignment.Center })
            using (Brush text = new SolidBrush(Form.TitleForeColor))
            {
                sf.Alignment = Form.TitleFontAlignment == HorizontalAlignment.Center ? StringAlignment.Center
                    : Form.TitleFontAlignment == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
                g.DrawString(Form.Text, Form.TitleFont, text, new Rectangle(6, 0, size.Width - Form.CloseButton.Width - 16, title), sf);
            }
        }

        /// <summary>
        /// A new image of the given size: the image stretched over it, then the style drawn on it.
        /// </summary>
        public virtual Image GetBackGroundImage(Image image, Size size)
        {
            Bitmap bmp = new Bitmap(Math.Max(size.Width, 1), Math.Max(size.Height, 1));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                if (image != null)
                    g.DrawImage(image, 0, 0, size.Width, size.Height);
                GetBackGroundImage(g, size);
            }
            return bmp;
        }

        /// <summary>
        /// The designer's form: image is a small sample of the body.
        /// </summary>
        public virtual Image GetBackGroundImage(Bitmap image, Size size, bool designMode)
        {
            return GetBackGroundImage(image, size);
        }

        /// <summary>
        /// The close button 4 px from the right edge, centred in the title bar.
        /// </summary>
        public virtual void SetButtonsLocation()
        {
            Form.CloseButton.Location = new Point(Form.Width - Form.CloseButton.Width - 4, (int)(Form.TitleBarSize.Height - Form.CloseButton.Height) / 2);
        }

        public virtual void SetButtonStyle()
        {
            MelviNia.CommonControls.RoundRectButton button = Form.CloseButton;
            button.BackColor = Color.FromArgb(192, 64, 64);
            button.ForeColor = Color.White;
            button.Font = new Font(DefaultFont, FontStyle.Bold);
            button.Text = "X";
            button.Size = new Size(24, 20);
            button.WidthEllipse = 6;
            button.HeightEllipse = 6;
            button.TabStop = false;
            button.Name = "CloseButton";
        }

        public virtual void SetFormDefaults()
        {
            Form.StartPosition = FormStartPosition.CenterScreen;
            Form.FormBorderStyle = FormBorderStyle.None;
            Form.KeyPreview = true;
            Form.Font = DefaultFont;
            Form.TitleFont = new Font(DefaultFont, FontStyle.Bold);
            Form.TitleForeColor = Color.White;
        }
    }
}
