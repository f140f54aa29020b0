/*
 * A flat, button-style radio button that clips itself to a rounded rectangle and paints its own
 * image and centred text for the current interaction state. Mouse, focus and click handlers set
 * three shared flags (_hovered, _pressed, _focussed) and invalidate. OnPaint reads those flags,
 * plus Enabled and Checked, to pick exactly one look. It first rebuilds the clipping Region from
 * WidthEllipse and HeightEllipse, then lets the base paint with Text hidden, then draws the chosen
 * state's image and text on top. When the inherited Image property is set, all of this is bypassed
 * and only the base painting runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace MelviNia.CommonControls
{
    /// <summary>
    /// Each state has its own image, font and fore color. The fonts default to 14.25 pt Regular,
    /// and the colors default to black except the dim gray disabled color.
    /// </summary>
    [ToolboxBitmap(typeof(ElipseRadioButtonOld))]
    public class ElipseRadioButtonOld:RadioButton
    {
        /// <summary>
        /// AutoSize is off so the control keeps the size the rounded outline is built from. Button
        /// appearance with Flat style makes the base draw a plain flat button, not a round check
        /// glyph, under the state images and text.
        /// </summary>
        public ElipseRadioButtonOld()
        {
            InitializeComponent();
            this.AutoSize = false;
            this.Margin = new Padding(0);
            this.Appearance = Appearance.Button;
            this.FlatStyle = FlatStyle.Flat;

        }
       
       
        /// <summary>
        /// Only sets the hover flag. OnPaint still shows the disabled, checked or pressed look
        /// ahead of it, because those branches are tested first.
        /// </summary>
        protected override void OnMouseEnter(EventArgs eventargs)
        {
            _hovered = true;
            this.Invalidate();
            base.OnMouseEnter(eventargs);
        }
        
        #region Hover
        private Font _hoverFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        public Font HoverFont
        {
            get { return _hoverFont; }
            set { _hoverFont = value; }
        }

        private Image _hoverImage;
        public Image HoverImage
        {
            get { return _hoverImage; }
            set { this._hoverImage = value; }
        }
        private Color _hoverForeColor = Color.Black;
        public Color HoverForeColor
        {
            get { return _hoverForeColor; }
            set { _hoverForeColor = value; }
        }
        #endregion

        #region Pressed
        private Image _pressedImage;
        public Image PressedImage
        {
            get { return _pressedImage; }
            set { this._pressedImage = value; }
        }
        private Color _pressedForeColor = Color.Black;
        public Color PressedForeColor
        {
            get { return _pressedForeColor; }
            set { _pressedForeColor = value; }
        }

        private Font _pressedFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        public Font PressedFont
        {
            get { return _pressedFont; }
            set { _pressedFont = value; }
        }
        /// <summary>
        /// Pressing switches to the pressed look and clears hover and focus, so after a press the
        /// hover look returns only on a fresh MouseEnter. Nothing here clears _pressed on mouse up;
        /// it stays until focus is lost or the pointer leaves.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mEvent)
        {
            _pressed = true;
            _focussed = false;
            _hovered = false;
            this.Invalidate();
            base.OnMouseDown(mEvent);
        }

        /// <summary>
        /// Repeats the MouseDown flag changes, so a click raised without a preceding MouseDown also
        /// shows the pressed look until focus is lost or the pointer leaves.
        /// </summary>
        protected override void OnClick(EventArgs eventargs)
        {
            _pressed = true;
            _focussed = false;
            _hovered = false;
            this.Invalidate();
           
            base.OnClick(eventargs);
        }
        #endregion

        #region Focused

        private Image _FocussedImage;
        public Image FocusedImage
        {
            get { return _FocussedImage; }
            set { this._FocussedImage = value; }
        }

        private Font _focussedFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        public Font FocusedFont
        {
            get { return _focussedFont; }
            set { _focussedFont = value; }
        }

        private Color _FocusedForeColor = Color.Black;
        public Color FocusedForeColor
        {
            get { return _FocusedForeColor; }
            set { _FocusedForeColor = value; }
        }

        /// <summary>
        /// Gaining focus sets only the focus flag. The dashed outline appears only when no earlier
        /// look (disabled, checked, pressed or hovered) wins and TabStop is true.
        /// </summary>
        protected override void OnGotFocus(EventArgs eventargs)
        {
            _focussed = true;

            this.Invalidate();
            base.OnGotFocus(eventargs);
        }
        #endregion

        #region Disabled
        private Image _disabledImage;
        public Image DisabledImage
        {
            get { return _disabledImage; }
            set { this._disabledImage = value; }
        }
        private Font _disabledFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        public Font DisabledFont
        {
            get { return _disabledFont; }
            set { _disabledFont = value; }
        }

        private Color _disabledForeColor = Color.DimGray;
        public Color DisabledForeColor
        {
            get { return _disabledForeColor; }
            set { _disabledForeColor = value; }
        }
        #endregion

        public Image UncheckedImage
        {
            get { return _unCheckedImage; }
            set { this._unCheckedImage = value; }
        }

        private Color _dashLineColor = Color.Black;
        public Color DashLineColor
        {
            get { return _dashLineColor; }
            set { _dashLineColor = value; }
        }

        /// <summary>
        /// Pen width for the focus outline. It also scales the dash pattern, because GDI+ measures
        /// dash lengths in multiples of the pen width.
        /// </summary>
        private int _dashLineWidth = 1;
        public int DashLineWidth
        {
            get { return _dashLineWidth; }
            set { _dashLineWidth = value; }
        }

        

        public Image CheckedImage
        {
            get { return _checkedImage; }
            set { this._checkedImage = value; }
        }
       
        

       
        /// <summary>
        /// Horizontal size of the ellipse whose quarters form each rounded corner. Zero or negative
        /// on either axis gives square corners. Setting it repaints, and the repaint rebuilds the
        /// Region.
        /// </summary>
        public int WidthEllipse
        {
            get { return _widthEllipse; }
            set
            {
                _widthEllipse = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Vertical counterpart of WidthEllipse; both must be above zero for rounded corners.
        /// </summary>
        public int HeightEllipse
        {
            get { return _heightEllipse; }
            set
            {
                _heightEllipse = value;
                this.Invalidate();
            }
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
        /// Keeps the base from drawing its own focus rectangle; the focused state draws the dashed
        /// outline instead.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get { return false; }
        }
        /// <summary>
        /// Losing focus clears both focus and pressed, which ends the pressed look that MouseDown
        /// and Click leave set.
        /// </summary>
        protected override void OnLostFocus(EventArgs eventargs)
        {
            _focussed = false;
            _pressed = false;
            this.Invalidate();
            base.OnLostFocus(eventargs);
        }

        /// <summary>
        /// Leaving clears every interaction flag, so the control falls back to the disabled,
        /// checked or plain look.
        /// </summary>
        protected override void OnMouseLeave(EventArgs eventargs)
        {
            _hovered = false;
            _focussed = false;
            _pressed = false;
            this.Invalidate();
            base.OnMouseLeave(eventargs);
        }

        /// <summary>
        /// A change of Checked moves OnPaint between the checked branch and the interaction looks,
        /// so a repaint is queued.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs eventargs)
        {
            base.OnCheckedChanged(eventargs);

            this.Invalidate();
        }

        /// <summary>
        /// Precedence is disabled, checked, pressed, hovered, focused, then plain. Each branch
        /// stretches its image over the whole control and centres the text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // With Image set, the Region is left as it was, and none of the state images, fonts or
            // dashed line are drawn.
            if (this.Image != null)
            {
                base.OnPaint(pevent);
                return;

            }
            GraphicsPath path = new GraphicsPath();

            // Measured before _basePainting is set, so it sees the real Text. This size, taken
            // with Font, centres the text in every state, even where another font draws it.
            // Example: a 120x40 client area and 60x20 text give an origin of (30, 10).
            SizeF textSize = pevent.Graphics.MeasureString(this.Text, this.Font);


            bool validWidthValue = _widthEllipse > 0;
            bool validHeightValue = _heightEllipse > 0;

            // Both values must be positive; otherwise the path is a plain rectangle covering the
            // control.
            if (validWidthValue && validHeightValue == true)
            {
                path.StartFigure();
                // Four quarter arcs, one per corner, going clockwise from the top-left and joined
                // by straight edges. Example: a 100x40 control with both values 20 puts the arcs
                // in 20x20 boxes at (0,0), (80,0), (80,20) and (0,20), giving each corner a radius
                // of 10.
                path.AddArc(new Rectangle(0, 0, _widthEllipse, _heightEllipse), 180, 90);
                path.AddArc(new Rectangle(this.Width - _widthEllipse, 0, _widthEllipse, _heightEllipse), -90, 90);
                path.AddArc(new Rectangle(this.Width - _widthEllipse, this.Height - _heightEllipse, _widthEllipse, _heightEllipse), 0, 90);
                path.AddArc(new Rectangle(0, this.Height - _heightEllipse, _widthEllipse, _heightEllipse), 90, 90);
                path.CloseFigure();
            }
            else
            {
                path.AddRectangle(new Rectangle(0, 0, this.Width, this.Height));
            }
            // The Region is rebuilt on every paint, so resizing or new ellipse values take effect
            // on the next repaint. Clicks and drawing outside the rounded outline are clipped. It
            // is set only when its shape changed, because setting it repaints the control.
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
            // The base draws no text of its own; each state below draws it.
            _basePainting = true;
            base.OnPaint(pevent);
            _basePainting = false;

            // Disabled wins over every other state, including checked, and uses its own font and
            // color.
            if (this.Enabled == false)
            {
                if (_disabledImage != null)
                {
                    pevent.Graphics.DrawImage(_disabledImage, 0, 0, this.Width, this.Height);
                }
                using (SolidBrush brush = new SolidBrush(_disabledForeColor))
                    pevent.Graphics.DrawString(this.Text, this._disabledFont, brush, (this.ClientSize.Width - textSize.Width) / 2, (this.ClientSize.Height - textSize.Height) / 2);
                return;

            }
            // The checked branch draws only CheckedImage and the text, and returns, so pressed,
            // hover and focus looks never show while checked.
            if (Checked == true)
            {
                if (_checkedImage != null)
                {
                    pevent.Graphics.DrawImage(_checkedImage, 0, 0, this.Width, this.Height);
                }
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                    pevent.Graphics.DrawString(this.Text, this.Font, brush, (this.ClientSize.Width - textSize.Width) / 2, (this.ClientSize.Height - textSize.Height) / 2);
                
                return;
            }


            if (_pressed == true)
            {
                if (_pressedImage != null)
                {
                    pevent.Graphics.DrawImage(_pressedImage, 0, 0, this.Width, this.Height);
                 }
                using (SolidBrush brush = new SolidBrush(_pressedForeColor))
                    pevent.Graphics.DrawString(this.Text, _pressedFont, brush, (this.ClientSize.Width - textSize.Width) / 2, (this.ClientSize.Height - textSize.Height) / 2);
                
                return;
            }

            // Only this branch checks its font for null. With HoverFont set to null, the hover
            // look shows the image without text.
            if (_hovered == true)
            {
                if (_hoverImage != null)
                {
                    pevent.Graphics.DrawImage(_hoverImage, 0, 0, this.Width, this.Height);
                }
                if (_hoverFont != null)
                {
                    using (SolidBrush brush = new SolidBrush(_hoverForeColor))
                        pevent.Graphics.DrawString(this.Text, _hoverFont, brush, (this.ClientSize.Width - textSize.Width) / 2, (this.ClientSize.Height - textSize.Height) / 2);
                }
              
                return;
            }

            // Reached only when the control is not disabled, checked, pressed or hovered. The
            // dashed outline is drawn last, so it sits over the image and text.
            if (_focussed == true)
            {
                if (_FocussedImage != null)
                {
                    pevent.Graphics.DrawImage(_FocussedImage, 0, 0, this.Width, this.Height);
                }
                using (SolidBrush brush = new SolidBrush(_FocusedForeColor))
                    pevent.Graphics.DrawString(this.Text, _focussedFont, brush, (this.ClientSize.Width - textSize.Width) / 2, (this.ClientSize.Height - textSize.Height) / 2);

             
                DrawFocusDashLine(pevent);
                return;
            }

            else if (this.BackgroundImage != null)
            {
                // Plain look: when set, BackgroundImage is stretched over the control before the
                // text.
                pevent.Graphics.DrawImage(this.BackgroundImage, 0, 0, this.Width, this.Height);

            }
            // Plain text uses the inherited Font and ForeColor, the same pair the checked branch
            // uses.
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
                pevent.Graphics.DrawString(this.Text, this.Font, brush, (this.ClientSize.Width - textSize.Width) / 2, (this.ClientSize.Height - textSize.Height) / 2);
        }

        /// <summary>
        /// Draws a dashed outline inset 2 pixels from the control edge, using the same corner
        /// ellipses OnPaint uses for the Region.
        /// </summary>
        void DrawFocusDashLine(PaintEventArgs pevent)
        {
            // With TabStop off, the focused look shows only its image and text, with no outline.
            if (TabStop == false)
            {
                return;
            }

            GraphicsPath path = new GraphicsPath();

            bool validWidthValue = _widthEllipse > 0;
            bool validHeightValue = _heightEllipse > 0;

            if (validWidthValue && validHeightValue == true)
            {
                path.StartFigure();
                path.AddArc(new Rectangle(2, 2, _widthEllipse, _heightEllipse), 180, 90);
                path.AddArc(new Rectangle(Width - 2 - _widthEllipse, 2, _widthEllipse, _heightEllipse), -90, 90);
                path.AddArc(new Rectangle(Width - 2 - _widthEllipse, Height - 2 - _heightEllipse, _widthEllipse, _heightEllipse), 0, 90);
                path.AddArc(new Rectangle(2, Height - 2 - _heightEllipse, _widthEllipse, _heightEllipse), 90, 90);
                path.CloseFigure();
            }
            else
            {
                // The rectangle shrinks by 4 in each dimension, 2 per side. Example: a 100x40
                // control gives a 96x36 outline at (2,2).
                path.AddRectangle(new Rectangle(2, 2, this.Width - 4, this.Height - 4));
            }

            Pen p = new Pen(_dashLineColor, _dashLineWidth);
            // The pattern runs dash, gap, dash, gap in units of pen width. With DashLineWidth 1
            // that is 2-pixel dashes and 1-pixel gaps; width 2 makes them 4 and 2.
            p.DashPattern = new float[] { 2, 1, 2, 1 };
            pevent.Graphics.DrawPath(p, path);
            p.Dispose();
            path.Dispose();
        }

        /// <summary>
        /// Releases the components container only on an explicit dispose, then hands over to the
        /// base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            // 
            // ElipseRadioButtonOld
            // 
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer container, released in Dispose when it is set.
        /// </summary>
        IContainer components;
        private int _widthEllipse;
        private int _heightEllipse;
        private Image _checkedImage;
        private Image _unCheckedImage;
        /// <summary>
        /// Interaction flags written by the mouse and focus handlers and read by OnPaint to pick a
        /// look. More than one may be true at once, and OnPaint's branch order decides which wins.
        /// </summary>
        private bool _hovered = false;
        private bool _focussed = false;
        private bool _pressed = false;
        /// <summary>
        /// True only around the base.OnPaint call in OnPaint, where it makes Text read as empty.
        /// </summary>
        private bool _basePainting = false;

       
        
    }
}
