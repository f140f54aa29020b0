/*
 * Draws a radio button as a triangle and gives it a separate look for each interaction state. On
 * every paint, the control's Region is set to a triangle chosen by TriangleDirection, so both
 * drawing and mouse hits are clipped to that shape. The mouse, click and focus overrides only set
 * the _pressed, _hovered and _focussed flags and call Invalidate. OnPaint then reads those flags,
 * together with Enabled and Checked, to pick one image, font and text colour in a fixed priority
 * order. It then centres the text over the image.
 */
namespace MelviNia.CommonControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    [ToolboxBitmap(typeof(TriangleRadioButton))]
    public class TriangleRadioButton : RadioButton
    {
        private bool _reverse;
        /// <summary>
        /// Selects which of the triangle shapes in OnPaint becomes the control's Region; it
        /// defaults to a triangle with its apex at the bottom centre.
        /// </summary>
        private EDirection _triangleDirection = EDirection.DownCenter;

        private Image _checkedImage;
        private Image _unCheckedImage;

        /// <summary>
        /// Transient state flags set by the event overrides and read only by OnPaint; they decide
        /// which state image and font are used.
        /// </summary>
        private bool _pressed;
        private bool _hovered;

        /// <summary>
        /// Stored and exposed through WidthEllipse and HeightEllipse; the shown painting code does
        /// not read them.
        /// </summary>
        private int _widthEllipse = 0;
        private int _heightEllipse = 0;

        /// <summary>
        /// Each state has its own font, colour and image; OnPaint uses a state's set only when that
        /// state wins its priority order.
        /// </summary>
        private Font _hoverFont = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        private Color _hoverForeColor = Color.Black;
        private Image _hoverImage;

        private bool _focussed;
        private Font _focussedFont = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        private Color _FocusedForeColor = Color.Black;
        private Image _FocussedImage;

        private Image _pressedImage;
        private Color _pressedForeColor = Color.Black;
        private Font _pressedFont = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);

        private Image _disabledImage;
        private Font _disabledFont = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        private Color _disabledForeColor = Color.DimGray;

        private Color _dashLineColor = Color.Black;
        private int _dashLineWidth = 1;

        /// <summary>
        /// The constructor makes the control a flat, button-style radio button with no margin.
        /// AutoSize is off so the size stays as set, because Width and Height define the triangle's
        /// corners.
        /// </summary>
        public TriangleRadioButton()
        {
            this.InitializeComponent();
            this.AutoSize = false;
            this.Margin = new Padding(0);
            this.Appearance = Appearance.Button;
            this.FlatStyle = FlatStyle.Flat;
        }

        // Protected Methods 
        protected override bool ShowFocusCues
        {
            // Returning false stops the base class drawing its rectangular focus cue; focus is
            // shown by DrawFocusDashLine instead.
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Releasing the mouse clears all three flags before the base handler runs. The pressed
        /// look returns only if OnClick sets _pressed again.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs mEvent)
        {
            _pressed = false;
            _hovered = false;
            _focussed = false;
            this.Invalidate();
            base.OnMouseUp(mEvent);
        }

        /// <summary>
        /// Only changes the picture when HoverImage is set, because OnPaint ignores _hovered
        /// without a hover image.
        /// </summary>
        protected override void OnMouseEnter(EventArgs eventargs)
        {
            _hovered = true;
            this.Invalidate();
            base.OnMouseEnter(eventargs);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            _hovered = false;
            this.Invalidate();
            base.OnMouseLeave(eventargs);
        }

        /// <summary>
        /// A click selects the pressed look and drops hover and focus. _pressed then stays set
        /// until the next mouse release or loss of focus.
        /// </summary>
        protected override void OnClick(EventArgs eventargs)
        {
			_pressed = true;
			_focussed = false;
			_hovered = false;
			this.Invalidate();
			base.OnClick(eventargs);
        }


        /// <summary>
        /// The base class runs first so CheckedChanged handlers see the new state. The repaint then
        /// shows or removes the checked image, and a sibling that loses its check repaints through
        /// its own override.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs eventargs)
        {
            base.OnCheckedChanged(eventargs);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // With an Image set, standard button painting is used and the Region is not updated.
            if (this.Image != null)
            {
                base.OnPaint(pevent);
                return;
            }
            
            GraphicsPath path = new GraphicsPath(); 

            // This size is measured with the control's font; it is measured again with the chosen
            // state font before the text is drawn.
            SizeF stringsize = pevent.Graphics.MeasureString(this.Text, this.Font);
            // A value outside the enum, such as a cast integer, skips the switch and leaves the
            // path with no figure.
            if (Enum.IsDefined(typeof(EDirection), _triangleDirection))
            {
                switch (_triangleDirection)
                {
                    case EDirection.TopLeft:
                        path.AddPolygon(new Point[3] { 
                            new Point(0, 0), 
                            new Point(this.Width, this.Height),
                            new Point(0, this.Height)
                        });
                        break;
                    case EDirection.TopCenter:
                        path.AddPolygon(new Point[3] { 
                            new Point(this.Width / 2, 0), 
                            new Point(this.Width, this.Height),
                            new Point(0, this.Height)
                        });
                        break;
                    case EDirection.TopRight:
                        path.AddPolygon(new Point[3] { 
                            new Point(this.Width, 0), 
                            new Point(this.Width, this.Height),
                            new Point(0, this.Height)
                        });
                        break;
                    case EDirection.DownLeft:
                        path.AddPolygon(new Point[3] { 
                            new Point(0, 0), 
                            new Point(this.Width, 0),
                            new Point(0, this.Height)
                        });
                        break;
                    // Example: Width 120 and Height 60 give corners (0,0), (120,0) and (60,60).
                    // With Width 121, integer division still puts the apex at x = 60.
                    case EDirection.DownCenter:
                        path.AddPolygon(new Point[3] { 
                            new Point(0, 0), 
                            new Point(this.Width, 0),
                            new Point(this.Width / 2, this.Height)
                        });
                        break;
                    case EDirection.DownRight:
                        path.AddPolygon(new Point[3] { 
                            new Point(0, 0), 
                            new Point(this.Width, 0),
                            new Point(this.Width, this.Height)
                        });
                        break;
                    case EDirection.RightTop:
                        path.AddPolygon(new Point[3] { 
                            new Point(0, 0), 
                            new Point(this.Width, 0),
                            new Point(0, this.Height)
                        });
                        break;
                    // Example: Width 80 and Height 51 give the point at (80,25), because Height /
                    // 2 truncates.
                    case EDirection.RightMiddle:
                        path.AddPolygon(new Point[3] { 
                            new Point(0, 0), 
                            new Point(this.Width, this.Height / 2),
                            new Point(0, this.Height)
                        });
                        break;
                    case EDirection.RightBottom:
                        path.AddPolygon(new Point[3] { 
                            new Point(0, 0), 
                            new Point(this.Width, this.Height),
                            new Point(0, this.Height)
                        });
                        break;
                    case EDirection.LeftTop:
                        path.AddPolygon(new Point[3] { 
                            new Point(0, 0), 
                            new Point(this.Width, 0),
                            new Point(this.Width, this.Height)
                            
                        });
                        break;
                    case EDirection.LeftMiddle:
                        path.AddPolygon(new Point[3] { 
                            new Point(0, this.Height/2), 
                            new Point(this.Width, 0),
                            new Point(this.Width, this.Height)
                           
                        });
                        break;
                    case EDirection.LeftBottom:
                        path.AddPolygon(new Point[3] { 
                            new Point(0, this.Height), 
                            new Point(this.Width, 0),
                            new Point(this.Width, this.Height)
                        });
                        break;
                    default:
                        break;
                }

            }
            // The Region is rebuilt from the triangle on every paint, so clicks and drawing
            // outside the triangle are clipped. If no case adds a polygon, the region is built
            // from a path with no figure. It is only set when its shape changed, because setting
            // it repaints the control.
            Region region = new Region(path);
            path.Dispose();
            // The new region is compared with the current one on this Graphics, so an unchanged
            // shape is disposed rather than assigned again.
            if (this.Region != null && this.Region.Equals(region, pevent.Graphics))
            {
                region.Dispose();
            }
            else
            {
                this.Region = region;
            }
            // Text is drawn in the font and colour of the state chosen below.
            Font textFont = this.Font;
            // These start as the control's own Font and ForeColor; only the branches below that
            // assign them change the text's look.
            Color textColor = this.ForeColor;




            // Priority order: disabled, then checked with an image, then pressed, then hovered
            // with an image, then focussed, then the unchecked image. Only the first matching
            // branch draws.
            if (!this.Enabled)
            {
                if (_disabledImage != null)
                {
                    pevent.Graphics.DrawImage(_disabledImage, 0, 0, this.Width, this.Height);
                }
                // The disabled colour is not set here; it is applied only in the text step, and
                // only when DisabledImage is set.
                textFont = _disabledFont;
            }
            else if (Checked && _checkedImage != null)
            {
                pevent.Graphics.DrawImage(_checkedImage, 0, 0, this.Width, this.Height);
            }
            else if (_pressed)
            {
                if (_pressedImage != null)
                {
                    pevent.Graphics.DrawImage(_pressedImage, 0, 0, this.Width, this.Height);
                }
                textFont = _pressedFont;
                textColor = _pressedForeColor;
            }
            else if (_hovered && _hoverImage != null)
            {
                pevent.Graphics.DrawImage(_hoverImage, 0, 0, this.Width, this.Height);
                textFont = _hoverFont;
                textColor = _hoverForeColor;
            }
            else if (_focussed)
            {
                if (_FocussedImage != null)
                {
                    pevent.Graphics.DrawImage(_FocussedImage, 0, 0, this.Width, this.Height);
                }
                textFont = _focussedFont;
                textColor = _FocusedForeColor;
                DrawFocusDashLine(pevent);
            }
            else if (_unCheckedImage != null)
            {
                pevent.Graphics.DrawImage(_unCheckedImage, 0, 0, this.Width, this.Height);
            }

            // The text is centred on the client area using its size in the state font. Example:
            // ClientSize 120x60 and text 40x14 place it at (40,23).
            if (!this.Text.Length.Equals(0))
			{
				stringsize = pevent.Graphics.MeasureString(this.Text, textFont);
				StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Near;
                this.Padding = Padding;
                this.TextAlign = TextAlign;
                // A disabled button without DisabledImage draws its text in textColor, which is
                // still ForeColor.
                if (!this.Enabled && _disabledImage != null)
                {
                    using (SolidBrush brush = new SolidBrush(_disabledForeColor))
                        pevent.Graphics.DrawString(this.Text, textFont, brush, (this.ClientSize.Width - stringsize.Width) / 2, (this.ClientSize.Height - stringsize.Height) / 2);
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(textColor))
                        pevent.Graphics.DrawString(this.Text, textFont, brush, (this.ClientSize.Width - stringsize.Width) / 2, (this.ClientSize.Height - stringsize.Height) / 2);
                }
                stringFormat.Dispose();
			}
        }

        /// <summary>
        /// Draws a dashed triangle outline, inset about two pixels, only when TabStop is true.
        /// Example: Width 100 and Height 50 give the points (2,2), (96,2) and (50,48). A zero width
        /// or height leaves the path empty.
        /// </summary>
        private void DrawFocusDashLine(PaintEventArgs pevent)
        {
            if (!this.TabStop)
            {
                return;
            }

            GraphicsPath path = new GraphicsPath();
            bool haswidth = Width > 0;
            bool hasheight = Height > 0;
            if (haswidth)
            {
                if (hasheight)
                {
                    path.AddLine(2, 2, Width - 4, 2);
                    path.AddLine(Width - 4, 2, Width / 2, Height - 2);
                    path.AddLine(Width / 2, Height - 2, 2, 2);
                }
            }

            Pen pen = new Pen(_dashLineColor, _dashLineWidth);
            // Dash and gap lengths are multiples of the pen width, so a DashLineWidth of 3 gives
            // dashes of 6 and gaps of 3.
            pen.DashPattern = new float[] { 2, 1, 2, 1 };
            pevent.Graphics.DrawPath(pen, path);
            pen.Dispose();
            path.Dispose();

        }

        /// <summary>
        /// Losing focus clears both focus and the pressed look left by OnClick; _hovered stays as
        /// it is until the mouse leaves.
        /// </summary>
        protected override void OnLostFocus(EventArgs eventargs)
        {
            _focussed = false;
            _pressed = false;
            this.Invalidate();
            base.OnLostFocus(eventargs);
        }

        /// <summary>
        /// Focus changes the picture only when no higher-priority state in OnPaint matches.
        /// </summary>
        protected override void OnGotFocus(EventArgs eventargs)
        {
			_focussed = true;
			this.Invalidate();
			base.OnGotFocus(eventargs);
        }

        // Public Properties 

        public Font HoverFont
        {
            // The state style setters below store the value without repainting, so a change
            // appears at the next paint.
            get { return _hoverFont; }
            set { _hoverFont = value; }
        }
        public Image HoverImage
        {
            get { return _hoverImage; }
            set { _hoverImage = value; }
        }
        public Color HoverForeColor
        {
            get { return _hoverForeColor; }
            set { _hoverForeColor = value; }
        }

        public Image PressedImage
        {
            get { return _pressedImage; }
            set { _pressedImage = value; }
        }
        public Color PressedForeColor
        {
            get { return _pressedForeColor; }
            set { _pressedForeColor = value; }
        }
        public Font PressedFont
        {
            get { return _pressedFont; }
            set { _pressedFont = value; }
        }

        public Image FocusedImage
        {
            get { return _FocussedImage; }
            set { _FocussedImage = value; }
        }
        public Font FocusedFont
        {
            get { return _focussedFont; }
            set { _focussedFont = value; }
        }
        public Color FocusedForeColor
        {
            get { return _FocusedForeColor; }
            set { _FocusedForeColor = value; }
        }

        public Image DisabledImage
        {
            get { return _disabledImage; }
            set { _disabledImage = value; }
        }
        public Font DisabledFont
        {
            get { return _disabledFont; }
            set { _disabledFont = value; }
        }
        public Color DisabledForeColor
        {
            get { return _disabledForeColor; }
            set { _disabledForeColor = value; }
        }

        /// <summary>
        /// UncheckedImage and UnCheckedImage share one field; only UnCheckedImage also assigns
        /// BackgroundImage.
        /// </summary>
        public Image UncheckedImage
        {
            get { return _unCheckedImage; }
            set { _unCheckedImage = value; }
        }

        public Color DashLineColor
        {
            get { return _dashLineColor; }
            set { _dashLineColor = value; }
        }

        /// <summary>
        /// Used directly as the pen width in DrawFocusDashLine.
        /// </summary>
        public int DashLineWidth
        {
            get { return _dashLineWidth; }
            set { _dashLineWidth = value; }
        }

        public Image CheckedImage
        {
            get { return _checkedImage; }
            set { _checkedImage = value; }
        }

        public int WidthEllipse
        {
            get { return _widthEllipse; }
            // Setting either ellipse value queues a repaint, but the shown painting code does not
            // read it.
            set { _widthEllipse = value; this.Invalidate(); }
        }

        public int HeightEllipse
        {
            get { return _heightEllipse; }
            set { _heightEllipse = value; this.Invalidate(); }
        }

        public bool Reversed
        {
            get
            {
                return _reverse;
            }
            set
            {
                _reverse = value;
                // Refresh repaints at once, unlike the Invalidate calls elsewhere, which only
                // queue a repaint.
                this.Refresh();
            }
        }

        public Image UnCheckedImage
        {
            get { return _unCheckedImage; }
            // Setting this also makes the image the BackgroundImage, which the base control paints
            // beneath OnPaint's drawing.
            set { _unCheckedImage = value; this.BackgroundImage = value; }
        }

        public EDirection TriangleDirection
        {
            get { return _triangleDirection; }
            // The new shape takes effect on the next paint, when OnPaint builds and assigns the
            // Region again.
            set { _triangleDirection = value; this.Invalidate(); }
        }

        // IContainer Members 
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// On an explicit dispose, this frees the components container if one exists and then lets
        /// the base class release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspends and resumes layout without adding any child components, so components stays
        /// null.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // TriangleRadioButton
            this.ResumeLayout(false);

        }
    }
}
