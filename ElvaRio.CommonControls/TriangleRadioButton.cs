using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using MelviNia.CommonControls;

namespace ElvaRio.CommonControls
{
    /// <summary>
    /// A RadioButton shown as a toggle button and clipped to a triangle chosen by
    /// TriangleDirection, with an image per state. When Image is set, it paints as a plain
    /// RadioButton instead.
    /// </summary>
    [ToolboxBitmap(typeof(TriangleRadioButton))]
    public class TriangleRadioButton : RadioButton
    {
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TriangleRadioButton
            // 

            this.ResumeLayout(false);

        }

        System.ComponentModel.IContainer components = null;
        #endregion

        #region Private fields
        private bool _reverse = false;
        Image _checkedImage = null;
        Image _unCheckedImage = null;
        private EDirection _triangleDirection = EDirection.DownCenter;
        /// <summary>
        /// Button state : pressed ?
        /// </summary>
        bool _pressed = false;
        /// <summary>
        /// Button state : mouse over ?
        /// </summary>
        bool _hovered = false;

        int _widthEllipse = 0;
        int _heightEllipse = 0;

        /// <summary>
        /// Font to use when the button state is 'mouse over'
        /// </summary>
        Font _hoverFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

        /// <summary>
        /// Image to display when the button state is 'mouse over'
        /// </summary>
        Image _hoverImage = null;

        /// <summary>
        /// Fore color of the font when the button state is 'mouse over'
        /// </summary>
        Color _hoverForeColor = Color.Black;

        /// <summary>
        /// Button state : focused ?
        /// </summary>
        bool _focussed = false;

        /// <summary>
        /// Font to use when the button state is 'focused'
        /// </summary>
        Font _focussedFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

        /// <summary>
        /// Image to display when the button state is 'focused'
        /// </summary>
        Image _FocussedImage = null;

        /// <summary>
        /// Fore color of the font when the button state is 'focused'
        /// </summary>
        Color _FocusedForeColor = Color.Black;

        /// <summary>
        /// Font to use when the button state is 'pressed'
        /// </summary>
        Font _pressedFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

        /// <summary>
        /// Image to display when the button state is 'pressed'
        /// </summary>
        Image _pressedImage = null;

        /// <summary>
        /// Fore color of the font when the button state is 'pressed'
        /// </summary>
        Color _pressedForeColor = Color.Black;

        /// <summary>
        /// Font to use when the button state is 'disabled'
        /// </summary>
        Font _disabledFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

        /// <summary>
        /// Image to display when the button state is 'disabled'
        /// </summary>
        Image _disabledImage = null;

        /// <summary>
        /// Fore color of the font when the button state is 'disabled'
        /// </summary>
        Color _disabledForeColor = Color.DimGray;

        /// <summary>
        /// Dash line color when button has the focus
        /// </summary>
        Color _dashLineColor = Color.Black;

        /// <summary>
        /// Dash line width when button has the focus
        /// </summary>
        int _dashLineWidth = 1;
        #endregion
        #region Constructor
        /// <summary>
        /// AutoSize is off so the triangle follows the Width and Height set in the designer. Button
        /// appearance makes the radio button render as a toggle button.
        /// </summary>
        public TriangleRadioButton()
        {
            InitializeComponent();
            AutoSize = false;
            Margin = new Padding(0);
            Appearance = Appearance.Button;
            FlatStyle = FlatStyle.Flat;
        }
        #endregion
        #region Public properties
      
      

        /// <summary>
        /// Gets or sets the font when the button is 'mouse over'
        /// </summary>
        public Font HoverFont
        {
            get { return _hoverFont; }
            set { _hoverFont = value; }
        }

        /// <summary>
        /// Gets or sets the image to display when the button state is 'mouse over'
        /// </summary>
        public Image HoverImage
        {
            get { return _hoverImage; }
            set { _hoverImage = value; }
        }

        /// <summary>
        /// Gets or sets the fore color of the font when the button is 'mouse over'
        /// </summary>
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
        /// A click shows the pressed image. Focus and hover are cleared so the pressed branch is
        /// the one OnPaint takes.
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
        /// Gets or sets Width of the ellipse.
        /// </summary>
        public int WidthEllipse
        {
            get
            {
                return _widthEllipse;
            }
            set
            {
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
         /// Gets or sets the reversed flag and refreshes the control
         /// </summary>
         public bool Reversed
         {
             // Refresh repaints at once, where Invalidate would only queue a repaint.
             get { return _reverse; }
             set
             {
                 _reverse = value;
                 Refresh();
             }
         }
        /// <summary>
        /// Gets or sets the unchecked image, which is also used as the background image
        /// </summary>
        public Image UnCheckedImage
        {
            get { return _unCheckedImage; }
            set
            {
                // Only this setter mirrors the image into BackgroundImage; UncheckedImage sets the
                // same field without doing so.
                _unCheckedImage = value;
                // Background is more reliable than Image, which appearrs to be overriden in edge cases
                BackgroundImage = value;
            }
        }
        /// <summary>
        /// Never show the focus cues. 
        /// The focus cues are shown when there's a change of focus within the form AND TabStop=true.
        /// Normally user controls never set focus, and thus would never show the focus cues,
        /// but we want to draw our own focus dash line, so we just override the property and
        /// always return false. Which will cause us always to get an OnPaint to draw our focus dash line.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Get or set the triangle direction when drawing the component
        /// </summary>
        public EDirection TriangleDirection
        {
            get { return _triangleDirection; }
            set 
            { 
                // Undefined values are accepted here, and OnPaint then builds no polygon for them.
                _triangleDirection = value;
                Invalidate(); // redraw the control
            }
        }
        #endregion
        #region Events overrides
        /// <summary>
        /// Occurs when the contained control has lost focus.
        /// </summary>
        protected override void OnLostFocus(EventArgs eventargs)
        {
            _focussed = false;
            _pressed = false;
            Invalidate();
            base.OnLostFocus(eventargs);
        }

        /// <summary>
        /// Occurs when the mouse key is released.
        /// </summary>    
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs mEvent)
        {
            // Focus is cleared too, so the dash line is not drawn after a release even if the
            // control keeps focus.
            _pressed = false; // remove feedback
            _hovered = false;
            _focussed = false;
            Invalidate();      // redraw self
            base.OnMouseUp(mEvent);
        }

        /// <summary>
        /// Occurs when the mouse enters the region.
        /// </summary>    
        protected override void OnMouseEnter(EventArgs eventargs)
        {
            _hovered = true;
            Invalidate();      // redraw self
            base.OnMouseEnter(eventargs);
        }

        /// <summary>
        /// Occurs when the mouse leaves the region.
        /// </summary>    
        protected override void OnMouseLeave(EventArgs eventargs)
        {
            // Only hover is cleared here. Pressed and focused survive the mouse leaving, unlike in
            // ElipseRadioButtonOld.
            _hovered = false;
            Invalidate();      // redraw self
            base.OnMouseLeave(eventargs);
        }

        protected override void OnCheckedChanged(EventArgs eventargs)
        {
            base.OnCheckedChanged(eventargs);
            Invalidate();
        }
        /// <summary>
        /// Draws the button using the background parameters.
        /// </summary>
      protected override void OnPaint(PaintEventArgs pevent)
        {
            if (this.Image != null)
            {
                base.OnPaint(pevent);
            }
            else
            {
                GraphicsPath grPath = new GraphicsPath();

                SizeF size = pevent.Graphics.MeasureString(Text, Font);
                // A value outside the defined EDirection names adds no polygon, so the Region
                // built from the empty path leaves nothing visible or clickable.
                if (Enum.IsDefined(typeof(EDirection), _triangleDirection))
                {
                   
                   
                        // Each case lists the triangle's corners in client coordinates. Example
                        // with Width 100 and Height 60: DownCenter is (0,0), (100,0), (50,60), and
                        // LeftMiddle is (0,30), (100,0), (100,60). Halves use integer division, so
                        // a Width of 101 still puts the apex at x 50.
                        switch (_triangleDirection)
                        {
                            case EDirection.TopLeft:
                                grPath.AddPolygon(new Point[] { new Point(0, 0),new Point(Width, Height) , new Point(0, Height)});
                                break;
                            case EDirection.TopCenter:
                                grPath.AddPolygon(new Point[] { new Point(Width/2, 0), new Point(Width, Height), new Point(0, Height) });
                                break;
                            case EDirection.TopRight:
                                grPath.AddPolygon(new Point[] { new Point(Width, 0), new Point(Width, Height), new Point(0, Height) });
                                break;
                            case EDirection.DownLeft:
                                grPath.AddPolygon(new Point[] { new Point(0, 0), new Point(Width, 0), new Point(0, Height) });
                                break;
                            case EDirection.DownCenter:
                                grPath.AddPolygon(new Point[] { new Point(0, 0), new Point(Width, 0), new Point(Width /2, Height) });
                                break;
                            case EDirection.DownRight:
                                grPath.AddPolygon(new Point[] { new Point(0, 0), new Point(Width, 0), new Point(Width, Height) });
                                break;
                            case EDirection.RightTop:
                                // Same corners as DownLeft.
                                grPath.AddPolygon(new Point[] { new Point(0, 0), new Point(Width, 0), new Point(0, Height) });
                                break;
                            case EDirection.RightMiddle:
                                grPath.AddPolygon(new Point[] { new Point(0, 0), new Point(Width, Height/2), new Point(0, Height) });
                                break;
                            case EDirection.RightBottom:
                                // Same corners as TopLeft.
                                grPath.AddPolygon(new Point[] { new Point(0, 0), new Point(Width, Height), new Point(0, Height) });
                                break;
                            case EDirection.LeftTop:
                                // Same corners as DownRight.
                                grPath.AddPolygon(new Point[] { new Point(0, 0), new Point(Width, 0), new Point(Width, Height) });
                                break;
                            case EDirection.LeftMiddle:
                                grPath.AddPolygon(new Point[] { new Point(0, Height/2), new Point(Width, 0), new Point(Width, Height) });
                                break;
                            case EDirection.LeftBottom:
                                grPath.AddPolygon(new Point[] { new Point(0, Height), new Point(Width, 0), new Point(Width, Height) });
                                break;

                        }
                   
                }

                // The Region is rebuilt on every paint, so a size or direction change reshapes the
                // clickable area from the next paint on. It is only set when its shape changed,
                // because setting it repaints the control.
                Region region = new Region(grPath);
                grPath.Dispose();
                if (this.Region != null && this.Region.Equals(region, pevent.Graphics))
                    region.Dispose();
                else
                    this.Region = region;
                // Text is drawn in the font and colour of the state chosen below.
                Font textFont = Font;
                Color textColor = ForeColor;

                // base.OnPaint is not called on this path, so only these images and the text below
                // are drawn. A disabled control without a disabled image gets no image. A checked
                // or hovered control without its image falls through to the next state.
                if (!Enabled)
                {
                    if (_disabledImage != null)
                        pevent.Graphics.DrawImage(_disabledImage, 0, 0, Width, Height);
                    textFont = _disabledFont;
                }
                else if (Checked && _checkedImage != null)
                {
                    pevent.Graphics.DrawImage(_checkedImage, 0, 0, Width, Height);
                }
                else if (_pressed)
                {
                    if (_pressedImage != null)
                        pevent.Graphics.DrawImage(_pressedImage, 0, 0, Width, Height);
                    textFont = _pressedFont;
                    textColor = _pressedForeColor;
                }
                else if (_hovered && _hoverImage != null)
                {
                    pevent.Graphics.DrawImage(_hoverImage, 0, 0, Width, Height);
                    textFont = _hoverFont;
                    textColor = _hoverForeColor;
                }
                else if (_focussed)
                {
                    if (_FocussedImage != null)
                        pevent.Graphics.DrawImage(_FocussedImage, 0, 0, Width, Height);
                    textFont = _focussedFont;
                    textColor = _FocusedForeColor;

                    // The dash line belongs only to the focused branch, so it is hidden whenever
                    // an earlier branch applies.
                    DrawFocusDashLine(pevent);
                }
                else
                {
                    if (_unCheckedImage != null)
                    {
                        pevent.Graphics.DrawImage(_unCheckedImage, 0, 0, Width, Height);
                    }
                }

                // Draw text
                if (!Text.Length.Equals (0))
                {
                    // Empty text skips all of this. The text is centred on the client area, not on
                    // the triangle. Example: client 120x40 and text 60x20 draw at (30, 10), so a
                    // narrow tip of the Region can clip the text.
                    size = pevent.Graphics.MeasureString(Text, textFont);

                    StringFormat stringFormat = new StringFormat();
                    stringFormat.Alignment = StringAlignment.Near;
                    
                    // Alignment / padding version 

                    // We have to calculate allignment manually because we're not drawing the text as part of the base - base control's room for text
                    // has already been taken up
                    Padding = Padding;  // This forces the text to align properly for images
                    TextAlign = TextAlign;

                    // Drawing tends to break at times when the control is re-sized, crude fix (workaround) is to calcualte
                    // text offset each time draw is called. i.e. Put calculation into here
                    if (!Enabled && _disabledImage != null)
                    {
                        // The disabled colour applies only when the control is disabled and a
                        // disabled image is set, so a disabled control without that image keeps
                        // ForeColor.
                        using (SolidBrush brush = new SolidBrush(_disabledForeColor))
                            pevent.Graphics.DrawString(this.Text,
                                                   textFont,
                                                   brush,
                                                   (ClientSize.Width - size.Width) / 2,
                                                   (ClientSize.Height - size.Height) / 2);
                    }
                    else
                    {
                        using (SolidBrush brush = new SolidBrush(textColor))
                            pevent.Graphics.DrawString(this.Text,
                                                    textFont,
                                                    brush,
                                                    (ClientSize.Width - size.Width) / 2,
                                                    (ClientSize.Height - size.Height) / 2);
                    }
                    stringFormat.Dispose();

                }

            }
            
        }

        /// <summary>
        /// Draws the dash line around the button if the TabStop property is true.
        /// </summary>
        /// <param name="pevent"></param>
        private void DrawFocusDashLine(PaintEventArgs pevent)
        {
            // The outline is always the downward triangle of DownCenter, inset from the edges,
            // whatever TriangleDirection is. Example with Width 100 and Height 60: (2,2), (96,2),
            // (50,58).
            if (!TabStop)
                return;
            GraphicsPath grPath = new GraphicsPath();
            bool validWidth = Width > 0;
            bool validHeight = Height > 0;
            // A zero width or height leaves the path empty, so DrawPath draws nothing.
            if (validWidth && validHeight)
            {
              
                grPath.AddLine(2, 2, Width - 4, 2);
                grPath.AddLine(Width - 4, 2, Width / 2, Height - 2);
                grPath.AddLine(Width / 2, Height - 2, 2, 2);
            }

            Pen focusPen = new Pen(_dashLineColor, _dashLineWidth);
            // Entries are multiples of the pen width: width 1 gives 2 px dashes with 1 px gaps.
            focusPen.DashPattern = new float[] { 2, 1, 2, 1 };
            pevent.Graphics.DrawPath(focusPen, grPath);
            focusPen.Dispose();
            grPath.Dispose();
        }
       #endregion
    }
}
