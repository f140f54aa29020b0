/*
 * A CheckBox drawn as a flat button whose shape, image, font and text colour follow its
 * interaction state. Mouse and focus overrides set three flags (hovered, pressed, focused) and
 * invalidate. OnPaint clips the control to a rounded or plain rectangle, lets the base class paint
 * with Text reading empty, then draws the chosen state's image stretched over the control and the
 * text centred in that state's font and colour. When the focused state wins, DrawFocusDashLine
 * adds a dashed outline. Most appearance properties only store a value that shows at the next
 * repaint, while the two ellipse sizes repaint at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;



namespace MelviNia.CommonControls
{
    [ToolboxBitmap(typeof(RoundRectCheckBox))] //To show the control image in toolbox       
    public class RoundRectCheckBox : CheckBox
    {
        //Properties Declaration    
        private Font _hoverFont = new Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        private Color _hoverForeColor = Color.Black;
        /// <summary>
        /// Corner ellipse sizes in pixels; both must be above zero for rounding, otherwise OnPaint
        /// and the focus outline use plain rectangles.
        /// </summary>
        private int _widthEllipse = 0;
        private int _heightEllipse = 0;
        private Image _checkedImage = null;
        private Image _unCheckedImage = null;
        /// <summary>
        /// The three state flags are set and cleared only by the mouse and focus overrides and read
        /// by OnPaint.
        /// </summary>
        private bool _hovered = false;
        private Image _hoverImage;
        private bool _focussed = false;
        private Font _focussedFont = new Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        private Color _FocusedForeColor = Color.Black;
        private Image _FocussedImage;
        private bool _pressed = false;
        private Font _pressedFont = new Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        private Color _pressedForeColor = Color.Black;
        private Image _pressedImage;
        private Font _disabledFont = new Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        private Color _disabledForeColor = Color.DimGray;
        private Image _disabledImage;
        private Color _dashLineColor = Color.Black;
        private int _dashLineWidth = 1;       
        /// <summary>
        /// True only around the base.OnPaint call, where it makes Text read as empty.
        /// </summary>
        private bool _basePainting = false;
        private System.ComponentModel.IContainer components = null;

        //Constructor

        public RoundRectCheckBox()
        {
            InitializeComponent();
            this.AutoSize = false;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.FlatStyle = FlatStyle.Flat;
            // Button appearance shows the check state as a toggled button instead of a check mark;
            // with AutoSize off the host-set size stays fixed, and the region and images are
            // fitted to it.
            this.Appearance = Appearance.Button;
        }

        #region Hovered Properties
        //________________________________________________
        //  **HOVERED EVENTS AND PROPERTIES**
        //________________________________________________
        protected override void OnMouseEnter(EventArgs eventargs)
        {
            // Hover outranks the other enabled states, so entering repaints with the hover look
            // even on a checked box.
            _hovered = true;
            this.Invalidate();
            base.OnMouseEnter(eventargs);
        }

        public Font HoverFont
        {
            get
            {
                return _hoverFont;
            }

            set
            {
                _hoverFont = value;
            }
        }

        public Image HoverImage
        {
            get
            {
                return _hoverImage;
            }

            set
            {
                _hoverImage = value;
            }
        }

        public Color HoverForeColor
        {
            get
            {
                return _hoverForeColor;
            }

            set
            {
                _hoverForeColor = value;
            }
        }
        #endregion


        #region Pressed Properties
        //________________________________________________
        //  **PRESSED EVENTS AND PROPERTIES**
        //________________________________________________
        public Image PressedImage
        {
            get
            {
                return _pressedImage;
            }

            set
            {
                _pressedImage = value;
            }
        }

        public Color PressedForeColor
        {
            get
            {
                return _pressedForeColor;
            }

            set
            {
                _pressedForeColor = value;
            }
        }

        public Font PressedFont
        {
            get
            {
                return _pressedFont;
            }

            set
            {
                _pressedFont = value;
            }
        }

        protected override void OnMouseDown(MouseEventArgs mEvent)
        {
            // Pressing clears hover and focus, so until the mouse leaves and re-enters, a checked
            // box falls to the checked image and an unchecked one to the pressed image.
            _pressed = true;
            _focussed = false;
            _hovered = false;
            this.Invalidate();
            base.OnMouseDown(mEvent);
        }
        protected override void OnClick(EventArgs e)
        {
            // Click can also come from the keyboard with no MouseDown before it, so the same flags
            // are set here.
            _pressed = true;
            _focussed = false;
            _hovered = false;
            this.Invalidate();
            base.OnClick(e);
        }
        #endregion

        #region Focused Properties
        //________________________________________________
        //  **FOCUSED EVENTS AND PROPERTIES**
        //________________________________________________
        public Image FocusedImage
        {
            get
            {
                return _FocussedImage;
            }

            set
            {
                _FocussedImage = value;
            }
        }

        public Font FocusedFont
        {
            get
            {
                return _focussedFont;
            }

            set
            {
                _focussedFont = value;
            }
        }

        public Color FocusedForeColor
        {
            get
            {
                return _FocusedForeColor;
            }

            set
            {
                _FocusedForeColor = value;
            }
        }

        protected override void OnGotFocus(EventArgs eventargs)
        {
            // Only focus is set; hover or pressed, if also set, still outrank it in OnPaint.
            _focussed = true;
            this.Invalidate();
            base.OnGotFocus(eventargs);
        }
        #endregion

        #region Disabled Properties
        //________________________________________________
        //  **DISABLED EVENTS AND PROPERTIES**
        //________________________________________________
        public Image DisabledImage
        {
            get
            {
                return _disabledImage;
            }

            set
            {
                _disabledImage = value;
            }
        }

        public Font DisabledFont
        {
            get
            {
                return _disabledFont;
            }

            set
            {
                _disabledFont = value;
            }
        }

        public Color DisabledForeColor
        {
            get
            {
                return _disabledForeColor;
            }

            set
            {
                _disabledForeColor = value;


            }
        }

        public Image UncheckedImage
        {
            get
            {
                return _unCheckedImage;
            }

            set
            {
                _unCheckedImage = value;
            }
        }
        #endregion

        #region Normal property
        //________________________________________________
        //  **NORMAL EVENTS AND PROPERTIES**
        //________________________________________________
        protected override void OnLostFocus(EventArgs eventargs)
        {
            // Losing focus clears pressed too, so a box clicked and then tabbed away from paints
            // in the normal or checked look.
            _focussed = false;
            _pressed = false;
            this.Invalidate();
            base.OnLostFocus(eventargs);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            // Leaving clears every flag, after which only Checked or Enabled can change the look
            // from normal.
            _hovered = false;
            _focussed = false;
            _pressed = false;
            this.Invalidate();
            base.OnMouseLeave(eventargs);
        }

        public Color DashLineColor
        {
            get
            {
                return _dashLineColor;
            }

            set
            {
                _dashLineColor = value;
            }
        }

        public int DashLineWidth
        {
            get
            {
                return _dashLineWidth;
            }

            set
            {
                _dashLineWidth = value;
            }
        }

        public Image CheckedImage
        {
            get
            {
                return _checkedImage;
            }

            set
            {
                _checkedImage = value;
            }
        }
        //To set the control ellipse
        public int WidthEllipse
        {
            get
            {
                return _widthEllipse;
            }

            set
            {
                // Changing either ellipse repaints, and the repaint rebuilds the Region.
                _widthEllipse = value;
                this.Invalidate();
            }
        }

        //To set the control ellipse
        public int HeightEllipse
        {
            get
            {
                return _heightEllipse;
            }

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
            get
            {
                return _basePainting ? string.Empty : base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        //To hide the default focus rectangle
        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }

        protected override void OnCheckedChanged(EventArgs eventargs)
        {
            // The repaint swaps between the checked look and the others when Checked toggles.
            base.OnCheckedChanged(eventargs);
            this.Invalidate();
        }
#endregion

        /// <summary>
        /// Each paint rebuilds the Region from the current size and ellipse values, so resizes and
        /// ellipse changes reshape the clip; it is set only when its shape changed, because setting
        /// it repaints the control. Order of precedence when enabled is hover, checked, pressed,
        /// focused, then normal: a hovered checked box shows the hover image, not the checked one.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            GraphicsPath path = new GraphicsPath();
            // Measured with the real text in the control's own Font; only the disabled branch
            // centres its text with this size.
            SizeF stringSize = pevent.Graphics.MeasureString(this.Text, this.Font);
            bool IsWidthEllipse = this._widthEllipse > 0;
            bool IsHeightEllipse = this._heightEllipse > 0;
            // Same four-arc outline as EllipseShape.CreateRoundRectangle, built from the control's
            // current Width and Height.
            if (IsWidthEllipse && IsHeightEllipse)
            {
                path.StartFigure();
                path.AddArc(new System.Drawing.Rectangle(0, 0, _widthEllipse, _heightEllipse), 180, 90);
                path.AddArc(new System.Drawing.Rectangle(this.Width - _widthEllipse, 0, _widthEllipse, _heightEllipse), -90, 90);
                path.AddArc(new System.Drawing.Rectangle(this.Width - _widthEllipse, this.Height - _heightEllipse, _widthEllipse, _heightEllipse), 0, 90);
                path.AddArc(new System.Drawing.Rectangle(0, this.Height - _heightEllipse, _widthEllipse, _heightEllipse), 90, 90);
                path.CloseFigure();
            }
            else
            {
                // With either ellipse size zero or negative the clip is the full control
                // rectangle.
                path.AddRectangle(new Rectangle(0, 0, this.Width, this.Height));
            }

            System.Drawing.Region region = new System.Drawing.Region(path);
            path.Dispose();
            // The comparison is made in the paint Graphics' coordinate space; an identical new
            // region is disposed rather than kept.
            if (this.Region != null && this.Region.Equals(region, pevent.Graphics))
            {
                region.Dispose();
            }
            else
            {
                this.Region = region;
            }
            // Base painting happens before the state image so the image and text are drawn on top
            // of it. The base draws no text of its own.
            _basePainting = true;
            base.OnPaint(pevent);
            _basePainting = false;
            // Text is drawn in the font and colour of the state chosen below.
            Font textFont = this.Font;
            Color textColor = this.ForeColor;

            // Disabled outranks every other state; its image, when set, covers the whole control
            // and its text uses the disabled font and colour.
            if (!this.Enabled)
            {
                if (this._disabledImage != null)
                {
                    pevent.Graphics.DrawImage(this._disabledImage, 0, 0, this.Width, this.Height);
                }
                //Draw Text
                using (SolidBrush brush = new SolidBrush(this._disabledForeColor))
                    pevent.Graphics.DrawString(this.Text, this._disabledFont, brush,
                                   (this.ClientSize.Width - stringSize.Width) / 2, (this.ClientSize.Height - stringSize.Height) / 2);
            }
            else
            {
                // Each enabled branch stretches its image to the full Width by Height; a state
                // with no image leaves the base painting showing.
                if (this._hovered)
                {
                    if (this._hoverImage != null)
                    {
                        pevent.Graphics.DrawImage(this._hoverImage, 0, 0, this.Width, this.Height);
                    }
                    textFont = this._hoverFont;
                    textColor = this._hoverForeColor;
                }
                else if (this.Checked)
                {
                    // The checked state keeps the control's own Font and ForeColor for its text.
                    if (this._checkedImage != null)
                    {
                        pevent.Graphics.DrawImage(this._checkedImage, 0, 0, this.Width, this.Height);
                    }
                }
                else if (this._pressed)
                {
                    if (this._pressedImage != null)
                    {
                        pevent.Graphics.DrawImage(this._pressedImage, 0, 0, this.Width, this.Height);
                    }
                    textFont = this._pressedFont;
                    textColor = this._pressedForeColor;
                }
                else if (this._focussed)
                {
                    if (this._FocussedImage != null)
                    {
                        pevent.Graphics.DrawImage(this._FocussedImage, 0, 0, this.Width, this.Height);
                    }
                    textFont = this._focussedFont;
                    textColor = this._FocusedForeColor;
                    // The dashed outline is drawn after the focused image so it sits on top of it.
                    DrawFocusDashLine(pevent);
                }
                else
                {
                    // In the normal state the BackgroundImage is drawn stretched over whatever the
                    // base painted.
                    if (this.BackgroundImage != null)
                    {
                        pevent.Graphics.DrawImage(this.BackgroundImage, 0, 0, this.Width, this.Height);
                    }
                }


                //Draw Text
               
                if (!(this.Text.Length.Equals(0)))
                {
                    // Remeasured in the chosen font so the text is centred for that font: a 60 by
                    // 20 text on a 100 by 40 control is drawn at (20, 10).
                    SizeF tsize = pevent.Graphics.MeasureString(this.Text, textFont);
                    StringFormat stringFormat = new StringFormat();                    
                    stringFormat.Alignment = StringAlignment.Near;
                    Padding = Padding;
                    TextAlign = TextAlign;

                    if (!this.Enabled && this._disabledImage != null)
                    {
                        using (SolidBrush brush = new SolidBrush(this._disabledForeColor))
                            pevent.Graphics.DrawString(this.Text, textFont, brush,
                                   (this.ClientSize.Width - tsize.Width) / 2, (this.ClientSize.Height - tsize.Height) / 2);
                    }
                    else
                    {
                        using (SolidBrush brush = new SolidBrush(textColor))
                            pevent.Graphics.DrawString(this.Text, textFont, brush,
                                   (this.ClientSize.Width - tsize.Width) / 2, (this.ClientSize.Height - tsize.Height) / 2);
                    }
                    stringFormat.Dispose();
                }
            
            }
        }

       

        private void DrawFocusDashLine(PaintEventArgs pevent)
        {
            // Without TabStop no outline is drawn, even when focused.
            if (!this.TabStop)
                return;

            GraphicsPath path = new GraphicsPath();
            bool IsWidthEllipse = this._widthEllipse > 0;
            bool IsHeightEllipse = this._heightEllipse > 0;
            // The outline is the clip shape inset by 2 pixels on each side, keeping it inside the
            // Region; a 100 by 40 control without rounding gets the rectangle at (2,2) sized 96 by
            // 36.
            if (IsWidthEllipse && IsHeightEllipse)
            {
                path.StartFigure();
                path.AddArc(new System.Drawing.Rectangle(2, 2, _widthEllipse, _heightEllipse), 180, 90);
                path.AddArc(new System.Drawing.Rectangle(this.Width - 2 - _widthEllipse, 2, _widthEllipse, _heightEllipse), -90, 90);
                path.AddArc(new System.Drawing.Rectangle(this.Width - 2 - _widthEllipse, this.Height - 2 - _heightEllipse, _widthEllipse, _heightEllipse), 0, 90);
                path.AddArc(new System.Drawing.Rectangle(2, this.Height - 2 - _heightEllipse, _widthEllipse, _heightEllipse), 90, 90);
                path.CloseFigure();
            }
            else
            {
                path.AddRectangle(new Rectangle(2, 2, this.Width - 4, this.Height - 4));
            }

            Pen dashPen = new Pen(this._dashLineColor, this._dashLineWidth);
            // Dash pattern values are multiples of the pen width: with width 1 the dashes are 2
            // pixels and the gaps 1.
            dashPen.DashPattern = new float[] { 2, 1, 2, 1 };


            pevent.Graphics.DrawPath(dashPen, path);
            dashPen.Dispose();
            path.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // components is created by InitializeComponent in the constructor, so it is set here
            // unless construction failed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
