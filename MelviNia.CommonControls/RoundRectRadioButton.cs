/*
 * A radio button drawn as a rounded rectangle with centred text and its own image, font and colour
 * for each visual state. Mouse and focus handlers set the _hovered, _focussed and _pressed flags
 * and call Invalidate. OnPaint clips the control to its shape and lets the base draw the check
 * glyph with the text hidden. It then picks the first state that applies, in the order disabled,
 * checked, pressed, hovered, focused, normal. OnClick toggles Checked, so a second click unchecks
 * the button, and the focused state adds a dashed outline through DrawFocusDashLine.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MelviNia.CommonControls
{
    [ToolboxBitmap(typeof(RoundRectRadioButton))]
    public class RoundRectRadioButton : RadioButton
    {
        /// <summary>
        /// The hover, focused, pressed and disabled fonts start as 14.25-point Microsoft Sans
        /// Serif. The checked and normal states draw with Font instead.
        /// </summary>
        private Font _hoverFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        private Color _hoverForeColor = Color.Black;

        private Font _focussedFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        private Color _FocusedForeColor = Color.Black;

        private Font _pressedFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        private Color _pressedForeColor = Color.Black;

        private Font _disabledFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        /// <summary>
        /// Disabled text is grey by default, and the other state colours start black.
        /// </summary>
        private Color _disabledForeColor = Color.DimGray;

        private Color _dashLineColor = Color.Black;
        private int _dashLineWidth=1;
        /// <summary>
        /// True only while base.OnPaint runs, so Text reads as empty then.
        /// </summary>
        private bool _basePainting = false;

        public RoundRectRadioButton()
        {
            InitializeComponent();
            // With AutoSize off, the control keeps the size it is given, and the corner arcs and
            // centred text are laid out within that size.
            AutoSize = false;
            Margin = new Padding(0);
            FlatStyle = FlatStyle.Flat;
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            // Hover shows only when the button is enabled, unchecked and not pressed, because
            // OnPaint tests those states first.
            _hovered = true;
            Invalidate();
            base.OnMouseEnter(eventargs);
        }

        /// <summary>
        /// The image, font and colour setters do not repaint, so a change shows at the next paint.
        /// A null HoverFont draws the hover image with no text.
        /// </summary>
        public Font HoverFont
        {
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

        /// <summary>
        /// The checked path marks the button pressed and clears focus and hover so OnPaint takes
        /// the pressed branch. The click that follows the press toggles the button in OnClick.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mEvent)
        {
            if (Checked)
            {
                _pressed = true;
                _focussed = false;
                _hovered = false;
                Invalidate();
                base.OnMouseDown(mEvent);
            }
            else
            {
                base.OnMouseDown(mEvent);
            }
        }

        /// <summary>
        /// Toggles the button, for a mouse click and for the keyboard alike. base.OnClick, and with
        /// it the Click event, runs only when unchecking.
        /// </summary>
        protected override void OnClick(EventArgs evntArgs)
        {
            if (Checked)
            {
                _pressed = true;
                _focussed = false;
                _hovered = false;
                Invalidate();
                base.OnClick(evntArgs);
                // After base.OnClick, which checks an AutoCheck button again.
                Checked =false ;
            }
            else
            {
                Checked =true;
            }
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

        /// <summary>
        /// The focused look is cleared on MouseLeave as well as on LostFocus.
        /// </summary>
        protected override void OnGotFocus(EventArgs eventargs)
        {
            _focussed = true;
            Invalidate();
            base.OnGotFocus(eventargs);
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
        /// Pen width of the focus outline. GDI+ scales the dash pattern by it, so width 2 gives
        /// dashes of 4 and gaps of 2 pixels.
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

        /// <summary>
        /// Width of the ellipse each corner arc is cut from, so the horizontal corner radius is
        /// half of it. Corners are rounded only when both this and _heightEllipse are above zero.
        /// </summary>
        private int _widthEllipse;

        public int WidthEllipse
        {
            get { return _widthEllipse; }
            set { _widthEllipse = value; Invalidate(); }
        }

        private int _heightEllipse;

        public int HeightEllipse
        {
            get { return _heightEllipse; }
            set { _heightEllipse = value; Invalidate(); }
        }

        /// <summary>
        /// Reads as empty while the base class paints, so the only text shown is the centred text
        /// OnPaint draws.
        /// </summary>
        public override string Text
        {
            get { return _basePainting ? string.Empty : base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Suppresses the standard focus rectangle. The focused state draws its own dashed outline
        /// instead.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }
        

        /// <summary>
        /// Images drawn stretched over the whole control in the matching state.
        /// </summary>
        private Image _checkedImage;
        private Image _unCheckedImage;

        /// <summary>
        /// State flags read by OnPaint and changed only by the mouse and focus handlers.
        /// </summary>
        private bool _hovered = false;
        private Image _hoverImage;

        private bool _focussed = false;
        private Image _FocussedImage;

        private bool _pressed = false;
        private Image _pressedImage;
        private Image _disabledImage;

        protected override void OnLostFocus(EventArgs eventargs)
        {
            _focussed = false;
            // Losing focus also clears the pressed state.
            _pressed = false;
            Invalidate();
            base.OnLostFocus(eventargs);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            // Leaving with the mouse clears all three flags, focus included, so a focused button
            // shows its normal look until OnGotFocus runs again.
            _hovered = false;
            _focussed = false;
            _pressed = false;
            Invalidate();
            base.OnMouseLeave(eventargs);
        }

        protected override void OnCheckedChanged(EventArgs eventargs)
        {
            base.OnCheckedChanged(eventargs);
            // Repaints so that the checked branch of OnPaint takes over or gives way.
            this.Invalidate();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pevent)
        {
            GraphicsPath path = new GraphicsPath();
            // Measured before _basePainting is set, so the real text is measured, and measured
            // with Font. Every state centres its text by this size even when it draws with another
            // font: width 100 and text 40 wide put the text at x = 30.
            SizeF size = pevent.Graphics.MeasureString(this.Text, this.Font);

            bool hasWidthEllipse = (this._widthEllipse > 0);
            bool hasHeightEllipse = (this._heightEllipse > 0);
            if (hasWidthEllipse && hasHeightEllipse)
            {
                // Each arc is a quarter of a WidthEllipse by HeightEllipse ellipse set in one
                // corner, going clockwise from the top left. GraphicsPath joins consecutive arcs
                // with straight edges, and CloseFigure adds the left edge.
                path.StartFigure();
                //Left ellipse
                path.AddArc(new Rectangle(0, 0, this._widthEllipse, this._heightEllipse), 180F, 90F);
                //Right ellipse
                path.AddArc(new Rectangle(this.Width - this._widthEllipse, 0, this._widthEllipse, this._heightEllipse), -90F, 90F);
                //Right bottom ellipse
                path.AddArc(new Rectangle(this.Width - this._widthEllipse, this.Height - this._heightEllipse, _widthEllipse, _heightEllipse), 0F, 90F);
                //Left bottom ellipse
                path.AddArc(new Rectangle(0, this.Height - this._heightEllipse, this._widthEllipse, this._heightEllipse), 90F, 90F);
                path.CloseFigure();
            }
            else
            {
                // If either size is zero or below, the shape is a plain rectangle covering the
                // control.
                path.AddRectangle(new Rectangle(0, 0, this.Width, this.Height));
            }

            // The region is rebuilt on every paint and also limits where clicks land. Width 100 with
            // WidthEllipse 20 puts the right arcs' box at x = 80. It is set only when its shape
            // changed, because setting it repaints the control.
            Region region = new Region(path);
            path.Dispose();
            if (this.Region != null && this.Region.Equals(region, pevent.Graphics))
            {
                region.Dispose();
            }
            else
            {
                this.Region = region;
            }
            // The base draws the glyph and no text of its own.
            _basePainting = true;
            base.OnPaint(pevent);
            _basePainting = false;

            // The first matching state wins, so a checked button never shows its hover, pressed or
            // focus look, and a disabled one never shows as checked.
            if(!Enabled) //when disabled
            {
                if (_disabledImage != null)
                {
                    // Images are stretched to the full control size, and the text is drawn centred
                    // over them.
                    pevent.Graphics.DrawImage(_disabledImage, 0, 0, this.Width, this.Height);
                }
                using (SolidBrush brush = new SolidBrush(_disabledForeColor))
                    pevent.Graphics.DrawString(this.Text, _disabledFont, brush, (this.ClientSize.Width - size.Width) / 2, (this.ClientSize.Height - size.Height) / 2); 
            }
            else if(Checked) //when checked
            {
                if (_checkedImage != null)
                {
                    pevent.Graphics.DrawImage(_checkedImage, 0, 0, this.Width, this.Height);
                }
                // Checked uses the control's own Font and ForeColor rather than a state-specific
                // pair.
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                    pevent.Graphics.DrawString(this.Text, this.Font, brush, (this.ClientSize.Width - size.Width) / 2, (this.ClientSize.Height - size.Height) / 2);
            }
            else if (_pressed) //when pressed
            {
                if (_pressedImage != null)
                {
                    pevent.Graphics.DrawImage(_pressedImage, 0, 0, this.Width, this.Height);
                }
                using (SolidBrush brush = new SolidBrush(_pressedForeColor))
                    pevent.Graphics.DrawString(this.Text, _pressedFont, brush, (this.ClientSize.Width - size.Width) / 2, (this.ClientSize.Height - size.Height) / 2); 

                

            }
            else if (_hovered)
            {
                if (_hoverImage != null)
                {
                    pevent.Graphics.DrawImage(_hoverImage, 0, 0, this.Width, this.Height);
                }
                if (_hoverFont != null)
                {
                    using (SolidBrush brush = new SolidBrush(_hoverForeColor))
                        pevent.Graphics.DrawString(this.Text, _hoverFont, brush, (this.ClientSize.Width - size.Width) / 2, (this.ClientSize.Height - size.Height) / 2); 

                }
            }
            else if (_focussed) 
            {
                if (_FocussedImage != null)
                {
                    pevent.Graphics.DrawImage(_FocussedImage, 0, 0, this.Width, this.Height);
                }
                using (SolidBrush brush = new SolidBrush(_FocusedForeColor))
                    pevent.Graphics.DrawString(this.Text, _focussedFont, brush, (this.ClientSize.Width - size.Width) / 2, (this.ClientSize.Height - size.Height) / 2); 
                // Only the focused state draws the dashed outline.
                this.DrawFocusDashLine(pevent);
            }
            else //notFocused
            {
                // The normal state draws BackgroundImage again, stretched, over what the base
                // painted.
                if (BackgroundImage != null)
                {
                    pevent.Graphics.DrawImage(BackgroundImage, 0, 0, this.Width, this.Height);
                }
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                    pevent.Graphics.DrawString(this.Text, this.Font, brush, (this.ClientSize.Width - size.Width) / 2, (this.ClientSize.Height - size.Height) / 2);
            }
        }

        private void DrawFocusDashLine(PaintEventArgs pevent)
        {
            // No outline is drawn for a button that Tab cannot reach.
            if (!TabStop)
            {
                return;
            }
            GraphicsPath path = new GraphicsPath();

            bool hasWidthEllipse = (this._widthEllipse > 0);
            bool hasHeightEllipse = (this._heightEllipse > 0);
            if (hasWidthEllipse && hasHeightEllipse)
            {
                // The same corner arcs as the region in OnPaint, inset 2 pixels from each edge of
                // the clipped shape. With Width 100 and WidthEllipse 20, the right arcs' box
                // starts at x = 78.
                path.StartFigure();
                //Left ellipse
                path.AddArc(new Rectangle(2, 2, this._widthEllipse, this._heightEllipse), 180F, 90F);
                //Right ellipse
                path.AddArc(new Rectangle(this.Width - 2 - this._widthEllipse, 2, this._widthEllipse, this._heightEllipse), -90F, 90F);
                //Right bottom ellipse
                path.AddArc(new Rectangle(this.Width - 2 - this._widthEllipse, this.Height - 2 - this._heightEllipse, _widthEllipse, _heightEllipse), 0F, 90F);
                //Left bottom ellipse
                path.AddArc(new Rectangle(2, this.Height - 2 - this._heightEllipse, this._widthEllipse, this._heightEllipse), 90F, 90F);
                path.CloseFigure();
            }
            else
            {
                // Width 100 gives an outline running from x = 2 to x = 98.
                path.AddRectangle(new Rectangle(2, 2, this.Width -4, this.Height - 4));
            }

            Pen drawPen = new Pen(_dashLineColor, _dashLineWidth);
            // Lengths are multiples of the pen width: a dash of 2 and a gap of 1, repeated.
            drawPen.DashPattern = new float[] { 2, 1, 2, 1 };
            pevent.Graphics.DrawPath(drawPen, path);
            drawPen.Dispose();
            path.Dispose();
        }

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
