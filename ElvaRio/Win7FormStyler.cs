/*
 * Win7FormStyler supplies a skinned look for the form in base.Form. It sets the default font and
 * form settings, styles and places the close button, and paints the title bar, the borders and the
 * title text from bitmap resources. GetBackGroundImage writes a new Form.TitleBarSize, and
 * SetButtonsLocation reads it, so a close-button placement made after painting uses the updated
 * title-bar height.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElvaRio.WinForms.Views;
using ElvaRio.Properties;

namespace ElvaRio
{
    public class Win7FormStyler : FormStyler
    {
        #region Constructor
        // --------------------------------------
        // Constructors
        // --------------------------------------
        public Win7FormStyler()
            : base()
        {
            // SetFormDefaults copies this font to the form and derives the title font 2 points
            // larger, so Mangal 10 gives a 12-point title.
            base.DefaultFont = new Font("Mangal", 10);
        }
        #endregion

        #region Methods
        public override void GetBackGroundImage(Graphics g, Size size)
        {            
            Bitmap headerPart = Resources.headerTop;
            Bitmap VerticalBorderOnRight = Resources.BorderVertical;
            Bitmap HorizontalBorder = Resources.BorderHorizontall;
            // In Vista gradient background is used for the remaining area of the form,
            // But we have used seven's splitted img
            Bitmap VerticalBorderOnLeft = Resources.BorderVertical;

            g.PixelOffsetMode = PixelOffsetMode.HighSpeed;
            g.InterpolationMode = InterpolationMode.Low;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;

            // The title bar's width comes from the measured title text. Its height is raised to
            // the header bitmap's height plus 6 when it is smaller than that bitmap. For example,
            // a 40-pixel header with a 30-pixel bar gives 46, and a 54-pixel bar stays at 54.
            SizeF s = g.MeasureString(Form.Text, Form.TitleFont);
            s.Height = Form.TitleBarSize.Height < headerPart.Height ? (headerPart.Height + 6) : Form.TitleBarSize.Height;
            Form.TitleBarSize = s;

            using (Bitmap body = new Bitmap(size.Width, size.Height - Convert.ToInt32(Form.TitleBarSize.Height)))
                g.DrawImage(body, new Rectangle(new Point(0, (int)(Form.TitleBarSize.Height) - 3), new Size(size.Width, size.Height - (int)Form.TitleBarSize.Height+6)));
            // The header is stretched across the full width and 3 pixels past the title bar, so it
            // overlaps the top of the body area.
            g.DrawImage(headerPart, 0, 0, size.Width, Form.TitleBarSize.Height + 3);
            // The right border is placed flush with the right edge and runs from the bottom of the
            // title bar to the bottom of the image.
            g.DrawImage(VerticalBorderOnRight, size.Width - VerticalBorderOnRight.Width, Form.TitleBarSize.Height, VerticalBorderOnRight.Width, size.Height - Form.TitleBarSize.Height);
            // The bottom border takes the last rows of the image. Because it is drawn after the
            // right border, it covers that border's lower corner.
            g.DrawImage(HorizontalBorder, 0, size.Height - HorizontalBorder.Height, size.Width, HorizontalBorder.Height);

            g.DrawImage(VerticalBorderOnLeft, 0, Form.TitleBarSize.Height, VerticalBorderOnLeft.Width, size.Height - Form.TitleBarSize.Height);
            // Each Resources get reads a new bitmap, so the four are disposed once drawn.
            headerPart.Dispose();
            VerticalBorderOnRight.Dispose();
            HorizontalBorder.Dispose();
            VerticalBorderOnLeft.Dispose();

            #region DrawString()
            int leng = this.Form.Text.Length;
            // An empty title skips the text drawing altogether.
            if (leng != 0)
            {
                using (StringFormat sf = new StringFormat())
                {
                    sf.Trimming = StringTrimming.EllipsisCharacter;
                    sf.FormatFlags = StringFormatFlags.NoWrap;
                    sf.LineAlignment = StringAlignment.Center;
                    
                    // Any alignment value not listed keeps StringFormat's default, which is Near.
                    switch (base.Form.TitleFontAlignment)
                    {
                        case HorizontalAlignment.Center :
                            sf.Alignment = StringAlignment.Center;
                            break;

                        case HorizontalAlignment.Left:
                            sf.Alignment = StringAlignment.Near;
                            break;

                        case HorizontalAlignment.Right:
                            sf.Alignment = StringAlignment.Far;
                            break;
                    }
                    // The text box starts at (4, 2) and stops 20 pixels short of the right edge,
                    // for example 580 wide for a 600-pixel image. Its height is the truncated
                    // title-bar height. Because of NoWrap and ellipsis trimming, a long title is
                    // cut off with "…" and centred vertically in the bar.
                    Rectangle rect = new Rectangle(4, 2, size.Width  - 20, System.Convert.ToInt32(Math.Truncate(Form.TitleBarSize.Height)));
                    using (Brush brush = new SolidBrush(this.Form.TitleForeColor))
                        g.DrawString(this.Form.Text, this.Form.TitleFont, brush, rect, sf);
                }
            }
            #endregion
        }

        public override void SetButtonsLocation()
        {            
            // The close button sits 4 pixels in from the right edge and is centred vertically in
            // the title bar. For example, a 54-pixel bar and a 24-pixel button give y = 15, with
            // the division truncated.
            this.Form.CloseButton.Location = new Point(this.Form.Width - this.Form.CloseButton.Width - 4, (int)Math.Truncate((this.Form.TitleBarSize.Height - this.Form.CloseButton.Height) / 2));
        }

        public override void SetButtonStyle()
        {
            // Making Properties to closeButton
            this.Form.CloseButton.BackColor = Color.Transparent;
            this.Form.CloseButton.BackgroundImage = Resources.buttonClose;
            this.Form.CloseButton.ButtonDisabledImage = null;
            this.Form.CloseButton.ButtonHoverImage = Resources.buttonCloseHover;
            this.Form.CloseButton.ButtonFocusImage = null;
            this.Form.CloseButton.ButtonPressedImage = Resources.buttonClosedPressed;
            this.Form.CloseButton.DisableForeColor = Color.DimGray;
            this.Form.CloseButton.FlatAppearance.BorderSize = 0;
            this.Form.CloseButton.FlatStyle = FlatStyle.Flat;
            this.Form.CloseButton.HeightEllipse = 0;
            // The button's size is taken from its background image, so that image must be assigned
            // first, as it is above.
            this.Form.CloseButton.Size = this.Form.CloseButton.BackgroundImage.Size;
            // The button starts at y = 4 here. SetButtonsLocation later re-centres it on the
            // title-bar height.
            this.Form.CloseButton.Location = new Point(this.Form.Width - this.Form.CloseButton.Width - 4, 4);
            this.Form.CloseButton.Margin = new Padding(0);
            this.Form.CloseButton.Name = "CloseButton";
            this.Form.CloseButton.TabIndex = 0;
            this.Form.CloseButton.TabStop = false;
            this.Form.CloseButton.UseVisualStyleBackColor = true;
            this.Form.CloseButton.WidthEllipse = 0;
        }

        public override void SetFormDefaults()
        {
            this.Form.StartPosition = FormStartPosition.CenterScreen;
            // With no system border, the title bar and close button painted by this styler are the
            // only window chrome.
            this.Form.FormBorderStyle = FormBorderStyle.None;            
            this.Form.ShowInTaskbar = false;
            // KeyPreview routes key events to the form before the focused control receives them.
            this.Form.KeyPreview = true;

            this.Form.Text = "CustomForm";
            this.Form.ForeColor = Color.Black;
            
            this.Form.Font = base.DefaultFont;

            // The title font keeps the body font's family and is 2 points larger.
            this.Form.TitleFont = new Font(this.Form.Font.Name, this.Form.Font.Size + 2);
        }
        #endregion

    }
}
