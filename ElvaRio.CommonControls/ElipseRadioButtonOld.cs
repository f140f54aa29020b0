using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;

namespace ElvaRio.CommonControls
{
    /// <summary>
    /// A RadioButton shown as a toggle button whose visible and clickable area is clipped to a
    /// rounded rectangle. It has its own image, font and text colour for the disabled, checked,
    /// pressed, hovered and focused states. When Image is set, the control paints as a plain
    /// RadioButton and none of this applies.
    /// </summary>
    [ToolboxBitmap(typeof(ElvaRio.CommonControls.ElipseRadioButtonOld))]
    public class ElipseRadioButtonOld : RadioButton
    {
        /// <summary>
        /// These are the width and height of the bounding box of each corner arc, so a corner's
        /// radii are half these values. Zero or less in either one gives square corners.
        /// </summary>
        int _widthEllipse = 0;
        int _heightEllipse = 0;

        Image _checkedImage = null;
      
        Image _unCheckedImage = null;

        bool _hovered = false;
        Font _hoverFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        Image _hoverImage = null;
        Color _hoverForeColor = Color.Black;

        bool _focussed = false;
        Font _focussedFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        Image _FocussedImage = null;
        Color _FocusedForeColor = Color.Black;

        bool _pressed = false;
        Font _pressedFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        Image _pressedImage = null;
        Color _pressedForeColor = Color.Black;

        Font _disabledFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        Image _disabledImage = null;
        Color _disabledForeColor = Color.DimGray;

        Color _dashLineColor = Color.Black;
        int _dashLineWidth = 1;

        bool _basePainting = false;

        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// AutoSize is off so the shape follows the Width and Height set in the designer. Button
        /// appearance makes the radio button render as a toggle button.
        /// </summary>
        public ElipseRadioButtonOld()
        {
            InitializeComponent();
            AutoSize = false;
            Margin = new Padding(0);
            Appearance = Appearance.Button;
            FlatStyle = FlatStyle.Flat;
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            _hovered = true;
            Invalidate();
            base.OnMouseEnter(eventargs);
        }

        /// <summary>
        /// None of the state image, font or colour setters invalidate the control, so a change
        /// shows only at the next repaint.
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

        /// <summary>
        /// Gets or sets the pressed image
        /// </summary>
        public Image PressedImage
        {
            get { return _pressedImage; }
            set { _pressedImage = value; }
        }

        /// <summary>
        /// Gets or sets the forecolor to be use during the pressed state.
        /// </summary>
        public Color PressedForeColor
        {
            get { return _pressedForeColor; }
            set { _pressedForeColor = value; }
        }

        /// <summary>
        /// Gets or sets the font to use when the button is pressed
        /// </summary>
        public Font PressedFont
        {
            get { return _pressedFont; }
            set { _pressedFont = value; }
        }
        
        /// <summary>
        /// Pressing clears focus and hover so the pressed branch in OnPaint is the one that shows.
        /// There is no mouse-up handler here, so the pressed look lasts until the mouse leaves or
        /// focus is lost.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs mEvent)
        {
            _pressed = true;
            _focussed = false;
            _hovered = false;
            Invalidate();
            base.OnMouseDown(mEvent);
        }

        /// <summary>
        /// Repeats the OnMouseDown reset so a click that arrives without a mouse press also shows
        /// the pressed look.
        /// </summary>
        protected override void OnClick(EventArgs eventargs)
        {
            _pressed = true;
            _focussed = false;
            _hovered = false;
            Invalidate();
            base.OnClick(eventargs);
        }



        /// <summary>
        /// Gets or sets the image to be shown when the button is in focus
        /// </summary>
        public Image FocusedImage
        {
            get { return _FocussedImage; }
            set { _FocussedImage = value; }
        }

        /// <summary>
        /// Gets or sets the font to be used when the button is in focus
        /// </summary>
        public Font FocusedFont
        {
            get { return _focussedFont; }
            set { _focussedFont = value; }
        }

        /// <summary>
        /// Gets or sets the forecolor of the button to be used when the button is in focus
        /// </summary>
        public Color FocusedForeColor
        {
            get { return _FocusedForeColor; }
            set { _FocusedForeColor = value; }
        }
	
        protected override void OnGotFocus(EventArgs eventargs)
        {
            _focussed = true;
            Invalidate();
            base.OnGotFocus(eventargs);
        }

        /// <summary>
        /// Gets or sets the image if the button is disabled
        /// </summary>
        public Image DisabledImage
        {
            get { return _disabledImage; }
            set { _disabledImage = value; }
        }


        /// <summary>
        /// Gets or sets the font to be used when the control is disabled
        /// </summary>
        public Font DisabledFont
        {
            get { return _disabledFont; }
            set { _disabledFont = value; }
        }

        /// <summary>
        /// Gets or sets the forecolor to be used when disabled.
        /// </summary>
        public Color DisabledForeColor
        {
            get { return _disabledForeColor; }
            set { _disabledForeColor = value; }
        }

        /// <summary>
        /// Gets or sets the Image for the unchecked radio button.
        /// </summary>
        public Image UncheckedImage
        {
            get { return _unCheckedImage; }
            set { _unCheckedImage = value; }
        }
        /// <summary>
        /// Gets or sets the color of the focus dash line.
        /// </summary>

        public Color DashLineColor
        {
            get { return _dashLineColor; }
            set { _dashLineColor = value; }
        }

        /// <summary>
        /// Gets or sets the width of the focus dash line.
        /// </summary>
        public int DashLineWidth
        {
            get { return _dashLineWidth; }
            set { _dashLineWidth = value; }
        }

        /// <summary>
        /// Gets or sets the Image for the checked radio button.
        /// </summary>
        public Image CheckedImage
        {
            get { return _checkedImage; }
            set { _checkedImage = value; }
        }
        /// <summary>
        /// Gets or sets the width of the ellipse.
        /// </summary>
        public int WidthEllipse
        {
            get
            {
                return _widthEllipse;
            }
            set
            {
                // Example: Width 120, Height 40, WidthEllipse 20 and HeightEllipse 20 give corners
                // of radius 10 and a straight top edge from x 10 to x 110.
                _widthEllipse = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the height of the ellipse.
        /// </summary>
        public int HeightEllipse
        {
            get
            {
                return _heightEllipse;
            }
            set
            {
                _heightEllipse = value;
                Invalidate();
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
        /// Returning false stops the base control drawing its own focus rectangle, so the dash line
        /// from DrawFocusDashLine is the only focus mark.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }

      
        protected override void OnLostFocus(EventArgs eventargs)
        {
            _focussed = false;
            _pressed = false;
            Invalidate();
            base.OnLostFocus(eventargs);
        }

       
        /// <summary>
        /// Leaving clears focus and pressed as well as hover, so the focused look and dash line are
        /// not drawn after the mouse leaves, even while the control still holds focus.
        /// </summary>
        protected override void OnMouseLeave(EventArgs eventargs)
        {
            _hovered = false;
            _focussed = false;
            _pressed = false;
            Invalidate();
            base.OnMouseLeave(eventargs);
        }

        /// <summary>
        /// Repaints so the checked image appears or disappears with the change, including when
        /// another button in the group unchecks this one.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs eventargs)
        {
            base.OnCheckedChanged(eventargs);
            Invalidate();
        }

        /// <summary>
        /// Draw the control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // With Image set, only the standard paint runs, and any Region set by an earlier paint
            // stays as it was.
            if (Image != null)
            {
                base.OnPaint(pevent);
            }
            else
            {
                GraphicsPath grPath = new GraphicsPath();

                // Measured with Font, not with the state font used below, so the centring assumes
                // both measure alike. Example: client 120x40 and text 60x20 draw at (30, 10).
                SizeF size = pevent.Graphics.MeasureString(Text, Font);

               bool hasWidth = _widthEllipse > 0;
               bool hasHeight = _heightEllipse > 0;


               if (hasWidth && hasHeight)
                {
                    grPath.StartFigure();
                    grPath.AddArc(new Rectangle(0, 0, _widthEllipse, _heightEllipse), 180, 90); //左上角   
                    grPath.AddArc(new Rectangle(this.Width - _widthEllipse, 0, _widthEllipse, _heightEllipse), -90, 90); //右上角   
                    grPath.AddArc(new Rectangle(this.Width - _widthEllipse,
                                                this.Height - _heightEllipse,
                                                _widthEllipse,
                                                _heightEllipse), 0, 90); //右下角   
                    grPath.AddArc(new Rectangle(0,
                                                this.Height - _heightEllipse,
                                                _widthEllipse,
                                                _heightEllipse), 90, 90); //左下角   
                    grPath.CloseFigure();
                }
                else
                {
                    grPath.AddRectangle(new Rectangle(0, 0, this.Width, this.Height));

                }

                // The Region is rebuilt on every paint, so a resize or an ellipse change reshapes
                // the clickable area from the next paint on. It is set only when its shape changed,
                // because setting it repaints the control.
                Region region = new Region(grPath);
                grPath.Dispose();
                if (this.Region != null && this.Region.Equals(region, pevent.Graphics))
                    region.Dispose();
                else
                    this.Region = region;
              
                // The standard button is painted first, without its own text; the state image and
                // text are drawn over it.
                _basePainting = true;
                base.OnPaint(pevent);
                _basePainting = false;
                
                // States are tried in the order disabled, checked, pressed, hovered, focused. Each
                // branch returns, so an earlier state hides all later ones and only one overlay is
                // drawn.
                if (!Enabled)
                {
                    if (_disabledImage != null)
                        pevent.Graphics.DrawImage(_disabledImage, 0, 0, Width, Height);

                    using (SolidBrush brush = new SolidBrush(_disabledForeColor))
                        pevent.Graphics.DrawString(this.Text, _disabledFont, brush, (ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2);

                 
                    return;
                }
                // This branch draws the image and the text in Font and ForeColor.
                if (Checked)
                {
                    if (_checkedImage != null)
                        pevent.Graphics.DrawImage(_checkedImage, 0, 0, Width, Height);
                    using (SolidBrush brush = new SolidBrush(ForeColor))
                        pevent.Graphics.DrawString(Text, Font, brush, (ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2);
                   
                    return;
                }

                if (_pressed)
                {
                    if (_pressedImage != null)
                        pevent.Graphics.DrawImage(_pressedImage, 0, 0, Width, Height);

                    using (SolidBrush brush = new SolidBrush(_pressedForeColor))
                        pevent.Graphics.DrawString(Text, _pressedFont, brush, (ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2);
                    return;
                }

                if (_hovered)
                {
                    if (_hoverImage != null)
                        pevent.Graphics.DrawImage(_hoverImage, 0, 0, Width, Height);

                    if(_hoverFont != null)
                        using (SolidBrush brush = new SolidBrush(_hoverForeColor))
                            pevent.Graphics.DrawString(Text,
                                                        _hoverFont,
                                                        brush,
                                                        (ClientSize.Width - size.Width) / 2,
                                                        (ClientSize.Height - size.Height) / 2);

                    return;
                }



                // The dash line is drawn only here, so it never appears while the control is
                // checked, pressed or hovered.
                if (_focussed)
                {
                    if (_FocussedImage != null)
                        pevent.Graphics.DrawImage(_FocussedImage, 0, 0, Width, Height);


                    using (SolidBrush brush = new SolidBrush(_FocusedForeColor))
                        pevent.Graphics.DrawString(Text, _focussedFont, brush, (ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2);
                    DrawFocusDashLine(pevent);
                    return;
                }
                else
                {
                    // When no state applies, the background image is drawn again over the base
                    // paint, stretched to the full control size, and the text over it.
                    if (BackgroundImage != null)
                        pevent.Graphics.DrawImage(BackgroundImage, 0, 0, Width, Height);
                    using (SolidBrush brush = new SolidBrush(ForeColor))
                        pevent.Graphics.DrawString(Text, Font, brush, (ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2);
                }
            }
        }

        /// <summary>
        /// Draws the dash line around the button if the TabStop property is true.
        /// </summary>
        /// <param name="pevent"></param>
      
        private void DrawFocusDashLine(PaintEventArgs pevent)
        {
            // With TabStop false there is no dash line. Otherwise the outline follows the Region's
            // shape inset by 2 px so the pen is not clipped away at the edges.
            if (!TabStop)
                return;
            GraphicsPath grPath = new GraphicsPath();
 
            bool hasWidth = _widthEllipse > 0;
            bool hasHeight = _heightEllipse > 0;


            if (hasWidth && hasHeight)
            {
                grPath.StartFigure();
                grPath.AddArc(new Rectangle(2, 2, _widthEllipse, _heightEllipse), 180, 90); //左上角   
                grPath.AddArc(new Rectangle(this.Width - 2 - _widthEllipse, 2, _widthEllipse, _heightEllipse), -90, 90); //右上角   
                grPath.AddArc(new Rectangle(this.Width - 2 - _widthEllipse,
                                            this.Height - 2 - _heightEllipse,
                                            _widthEllipse,
                                            _heightEllipse), 0, 90); //右下角   
                grPath.AddArc(new Rectangle(2,
                                            this.Height - 2 - _heightEllipse,
                                            _widthEllipse,
                                            _heightEllipse), 90, 90); //左下角   
                grPath.CloseFigure();
            }
            else
            {
                grPath.AddRectangle(new Rectangle(2, 2, this.Width -4, this.Height -4));
              
            }
            // DashPattern entries are multiples of the pen width: width 1 gives 2 px dashes with 1
            // px gaps, and width 2 gives 4 px and 2 px.
            Pen focusPen = new Pen(_dashLineColor, _dashLineWidth);
            focusPen.DashPattern = new float[] { 2, 1, 2, 1 };
            pevent.Graphics.DrawPath(focusPen, grPath);
            focusPen.Dispose();
            grPath.Dispose();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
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
