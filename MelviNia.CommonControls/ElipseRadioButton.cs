/*
 * Paints a radio button from images and its own text. Each paint clips the control to a rounded or
 * plain rectangle, draws a picture chosen by enabled, hovered and checked state, and centres
 * ButtonText over it in that state's font and colour. Most setters store a field and call
 * Invalidate, so OnPaint reads every field afresh on each repaint. OnMouseEnter, OnMouseLeave and
 * OnLostFocus change the hover flag or repaint, and that is how state changes reach the picture.
 * Text assigned through Text lands in ButtonText, while the base Text stays empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace MelviNia.CommonControls
{
    // To show the control image in toolbox   
    [ToolboxBitmap(typeof(ElipseRadioButton))] 
    public class ElipseRadioButton : RadioButton
    {

        //Properties Declarations

        private bool _autoSize = false;


        #region Hovered Property
        /// <summary>
        /// Corner ellipse size in pixels; rounded corners are used only when both values are above
        /// zero, otherwise the control is a plain rectangle.
        /// </summary>
        private int _widthEllipse = 0;
        private int _heightEllipse = 0;
        /// <summary>
        /// A null checked or unchecked image leaves that state without a picture; these two also
        /// serve as the fallback when a hover or disabled image is null.
        /// </summary>
        private Image _checkedImage = null;
        private Image _unCheckedImage = null;
        /// <summary>
        /// Set by OnMouseEnter and cleared by OnMouseLeave; OnPaint reads it only while the control
        /// is enabled.
        /// </summary>
        private bool _hovered = false;
        private Color _hoverForeColor = Color.MidnightBlue;
        /// <summary>
        /// When this is null, the hovered branch of OnPaint draws no text at all.
        /// </summary>
        private Font _hoverFont;
        private Image _checkedHoverImage;
        private Image _unCheckedHoverImage;

        /// <summary>
        /// Used for disabled text with no null check, unlike the hover font.
        /// </summary>
        private Font _disabledFont;
        private Color _disabledForeColor = Color.DimGray;
        private Image _checkedDisabledImage;
        private Image _unCheckedDisabledImage;
        #endregion

        #region Focused Property
        /// <summary>
        /// Colour and width are read only by DrawFocusDashLine; the DashLineWidth and
        /// ShowFocusRectangle setters do not invalidate, so their changes show at the next repaint.
        /// </summary>
        private Color _dashLineColor = Color.Black;
        private int _dashLineWidth = 1;
        private bool _showFocusRectangle = false;
        /// <summary>
        /// Holds the text OnPaint draws; both ButtonText and the Text setter write here.
        /// </summary>
        private string _buttonText;
        #endregion

        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        //Constructor
        public ElipseRadioButton()
        {
            // Runs first so components exists before any other setup.
            InitializeComponent();
            this.Margin = new System.Windows.Forms.Padding(0);
            // Flat style with UseVisualStyleBackColor false lets BackColor apply, and MiddleCenter
            // puts the base glyph in the centre under the state image.
            this.FlatStyle = FlatStyle.Flat;
            base.AutoSize = false;
            UseVisualStyleBackColor = false;
            base.CheckAlign = ContentAlignment.MiddleCenter;
            // Hover and disabled fonts copy the default font at construction, so later Font
            // changes do not reach them.
            _hoverFont = new Font(base.Font.Name, base.Font.Size, FontStyle.Bold);
            _disabledFont = new System.Drawing.Font(base.Font.Name, base.Font.Size, FontStyle.Regular);
        }

        #region Normal properties

        /// <summary>
        /// The setter ignores the value and always keeps AutoSize false.
        /// </summary>
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = _autoSize;
            }
        }
        //Custom property to set the button text and property as public

        public string ButtonText
        {
            get
            {
                return _buttonText;
            }

            // Unlike the Text setter, this repaints at once.
            set
            {
                _buttonText = value;
                this.Invalidate();
            }
        }
        // To hide the base class property        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            // Assigned text goes into ButtonText while the base Text is kept empty; because
            // Invalidate is not called, the new text shows at the next repaint.
            set
            {
                base.Text = "";
                _buttonText = value;
            }
        }
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            // Any assignment clears the background image, since the state images fill the control.
            set
            {
                base.BackgroundImage = null;
            }
        }
        #endregion

        #region Hover Event & Properties
        //________________________________________________
        //  **HOVERED EVENTS AND PROPERTIES**
        //________________________________________________
        protected override void OnMouseEnter(EventArgs eventargs)
        {
            // The flag is set before Invalidate so the queued repaint picks the hover images, then
            // the base raises MouseEnter for subscribers.
            this._hovered = true;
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
                this.Invalidate();
            }
        }

        /// <summary>
        /// When this is null, a checked, hovered button falls back to CheckedImage.
        /// </summary>
        public Image CheckedHoverImage
        {
            get
            {
                return _checkedHoverImage;
            }
            set
            {
                _checkedHoverImage = value;
                this.Invalidate();
            }
        }

        //To Set the image when the button is unchecked and hovered
        public Image UnCheckedHoverImage
        {
            get
            {
                return _unCheckedHoverImage;
            }

            set
            {
                _unCheckedHoverImage = value;
                this.Invalidate();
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
                this.Invalidate();
            }
        }
#endregion



        //To set the control checked image when disabled
        public Image CheckedDisabledImage
        {
            get
            {
                return _checkedDisabledImage;
            }

            set
            {

                // When this is null, a checked, disabled button falls back to CheckedImage.
                _checkedDisabledImage = value;
                this.Invalidate();
            }
        }


        //To set the control unchecked image when disabled
        public Image UnCheckedDisabledImage
        {
            get
            {
                return _unCheckedDisabledImage;
            }
            set
            {

                _unCheckedDisabledImage = value;
                this.Invalidate();
            }
        }


        //To set the control font when disabled
        public Font DisabledFont
        {
            get
            {
                return _disabledFont;
            }

            set
            {
                // Disabled text is drawn in this font but centred with the size measured for Font,
                // so a larger disabled font sits off-centre.
                _disabledFont = value;
                this.Invalidate();
            }
        }


        //To set the text color when the button is disabled
        public Color DisabledForeColor
        {
            get
            {
                return _disabledForeColor;
            }
            set
            {
                _disabledForeColor = value;
                this.Invalidate();
            }
        }




        //To set the control Checked Image
        public Image CheckedImage
        {
            get
            {
                return _checkedImage;
            }

            set
            {
                _checkedImage = value;
                this.Invalidate();
            }
        }


        //To set the control unchecked image
        public Image UncheckedImage
        {
            get
            {
                return _unCheckedImage;
            }
            set
            {
                _unCheckedImage = value;
                this.Invalidate();
            }
        }

        //Focus and focus rectangle Properties
        //To set the Dash line color around the control together with the border
        public Color DashLineColor
        {
            get
            {
                return _dashLineColor;
            }

            set
            {
                _dashLineColor = value;
                this.Invalidate();
            }
        }


        //To set the width of the Dash line around the control together with the border
        public int DashLineWidth
        {
            get
            {
                return _dashLineWidth;
            }

            set
            {
                // No Invalidate here; the new width shows at the next repaint.
                _dashLineWidth = value;
            }
        }


        //ELLIPSE PROPERTIES
        //To set the control ellipse
        public int WidthEllipse
        {
            get
            {
                return _widthEllipse;
            }

            set
            {
                // Only invalidates; OnPaint rebuilds the Region from the new value.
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

        //To Show FocusRectangle or not
        public bool ShowFocusRectangle
        {
            get
            {
                return _showFocusRectangle;
            }

            set
            {
                // No Invalidate here; the outline appears or goes at the next repaint.
                _showFocusRectangle = value;
            }
        }


        //________________________________________________
        //  **OTHER EVENTS AND PROPERTIES**
        //________________________________________________  
        protected override void OnLostFocus(EventArgs eventargs)
        {
            // A repaint after focus loss removes the dash outline, because OnPaint draws it only
            // while Focused.
            this.Invalidate();
            base.OnLostFocus(eventargs);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            // Clearing the flag and repainting brings back the normal checked or unchecked image
            // and the normal font.
            this._hovered = false;
            this.Invalidate();
            base.OnMouseLeave(eventargs);
        }

        //________________________________________________
        //  **PAINT EVENTS AND PROPERTIES**
        //________________________________________________
        protected override void OnPaint(PaintEventArgs pevent)
        {
            Console.WriteLine("On Paint Started");
            // The path is rebuilt each paint from the current Width and Height, so a resize
            // reshapes the clip on the next paint.
            GraphicsPath path = new GraphicsPath();
            // Text is centred by the size measured with the normal Font, even when the hover or
            // disabled font is drawn.
            System.Drawing.SizeF stringSize = pevent.Graphics.MeasureString(this._buttonText, this.Font);
            // Both must be positive; a zero or negative value in either gives the plain rectangle.
            bool IsWidthEllipse = this._widthEllipse > 0;
            bool IsHeightEllipse = this._heightEllipse > 0;

            //Step 1:Make the shape for the control and assign to the Region of control                       
            if (IsWidthEllipse && IsHeightEllipse)
            {
                path.StartFigure();
                // Arcs run clockwise from the top-left corner. For a 120 by 50 control with a 30
                // by 20 ellipse, their boxes start at (0,0), (90,0), (90,30) and (0,30).
                path.AddArc(new System.Drawing.Rectangle(0, 0, _widthEllipse, _heightEllipse), 180, 90);
                path.AddArc(new System.Drawing.Rectangle(this.Width - _widthEllipse, 0, _widthEllipse, _heightEllipse), -90, 90);
                path.AddArc(new System.Drawing.Rectangle(this.Width - _widthEllipse, this.Height - _heightEllipse, _widthEllipse, _heightEllipse), 0, 90);
                path.AddArc(new System.Drawing.Rectangle(0, this.Height - _heightEllipse, _widthEllipse, _heightEllipse), 90, 90);
                path.CloseFigure();
            }
            else
            {
                // Without rounding, the clip is the whole control from (0,0) to Width by Height.
                path.AddRectangle(new Rectangle(0, 0, this.Width, this.Height));
            }

            // The Region is set only when its shape changed, because setting it repaints the
            // control.
            System.Drawing.Region region = new System.Drawing.Region(path);
            // The path is no longer needed once the region is built from it.
            path.Dispose();
            // Equals compares the two regions on this Graphics; a matching new region is disposed
            // and the current one is kept.
            if (this.Region != null && this.Region.Equals(region, pevent.Graphics))
            {
                region.Dispose();
            }
            else
            {
                this.Region = region;
            }
            // Base painting runs before the state images, so images and text are drawn over it.
            base.OnPaint(pevent);


            //Step 2: Draw the image and text for the current state
            if (!this.Enabled)
            {
                // Disabled picture: the disabled image for the current check state, else the
                // normal image for that state, else nothing.
                if (this.Checked)
                {
                    if (this._checkedDisabledImage != null)
                    {
                        pevent.Graphics.DrawImage(this._checkedDisabledImage, 0, 0, this.Width, this.Height);
                    }
                    else if (this._checkedImage != null)
                    {
                        pevent.Graphics.DrawImage(this._checkedImage, 0, 0, this.Width, this.Height);
                    }
                    Console.WriteLine("Enabled false checked");
                }
                else
                {
                    if (this._unCheckedDisabledImage != null)
                    {
                        pevent.Graphics.DrawImage(this._unCheckedDisabledImage, 0, 0, this.Width, this.Height);
                    }
                    else if (this._unCheckedImage != null)
                    {
                        pevent.Graphics.DrawImage(this._unCheckedImage, 0, 0, this.Width, this.Height);
                    }
                    Console.WriteLine("Enabled false unchecked");
                }

                // Disabled text is always drawn. For a 120 by 40 client area and a 60 by 15
                // measured string, it starts at x = (120 - 60) / 2 = 30 and y = (40 - 15) / 2 =
                // 12.5.
                using (SolidBrush brush = new SolidBrush(this._disabledForeColor))
                    pevent.Graphics.DrawString(this._buttonText, this._disabledFont, brush,
                                       (this.ClientSize.Width - stringSize.Width) / 2, (this.ClientSize.Height - stringSize.Height) / 2);
            }
            else
            {
                // Hover picture: the hover image for the check state, falling back to the normal
                // checked or unchecked image.
                if (_hovered)
                {
                    if (Checked)
                    {
                        if (this._checkedHoverImage != null)
                        {
                            pevent.Graphics.DrawImage(this._checkedHoverImage, 0, 0, this.Width, this.Height);
                        }
                        else if (this._checkedImage != null)
                        {
                            pevent.Graphics.DrawImage(this._checkedImage, 0, 0, this.Width, this.Height);
                        }
                        Console.WriteLine("Hovered checked");
                    }
                    else
                    {
                        if (this._unCheckedHoverImage != null)
                        {
                            pevent.Graphics.DrawImage(this._unCheckedHoverImage, 0, 0, this.Width, this.Height);
                        }
                        else if (this._unCheckedImage != null)
                        {
                            pevent.Graphics.DrawImage(this._unCheckedImage, 0, 0, this.Width, this.Height);
                        }
                        Console.WriteLine("Hovered unchecked");
                    }
                    // Hover text uses HoverForeColor and is skipped when HoverFont is null.
                    if (this._hoverFont != null)
                    {
                        using (SolidBrush brush = new SolidBrush(this._hoverForeColor))
                            pevent.Graphics.DrawString(this._buttonText, this._hoverFont, brush,
                                                   (this.ClientSize.Width - stringSize.Width) / 2, (this.ClientSize.Height - stringSize.Height) / 2);
                    }
                }
                else
                {
                    // Not hovered: only CheckedImage or UncheckedImage are used, with no further
                    // fallback, and text uses Font and ForeColor.
                    if (Checked)
                    {
                        if (this._checkedImage != null)
                        {
                            pevent.Graphics.DrawImage(this._checkedImage, 0, 0, this.Width, this.Height);
                        }
                        Console.WriteLine("Enabled Not hovered checked");
                    }
                    else
                    {
                        if (this._unCheckedImage != null)
                        {
                            pevent.Graphics.DrawImage(this._unCheckedImage, 0, 0, this.Width, this.Height);
                        }
                        Console.WriteLine("Enabled not hovered unchecked");
                    }
                    if (this.Font != null)
                    {
                        using (SolidBrush brush = new SolidBrush(this.ForeColor))
                            pevent.Graphics.DrawString(this._buttonText, this.Font, brush,
                                                   (this.ClientSize.Width - stringSize.Width) / 2, (this.ClientSize.Height - stringSize.Height) / 2);

                    }
                }
            }

            // The focus outline is drawn only when ShowFocusRectangle is set and the control has
            // focus; since no focus gain triggers a repaint, the outline can appear late.
            if (this._showFocusRectangle && this.Focused)
            {
                // Called last, so the outline lies over the image and the text.
                DrawFocusDashLine(pevent);
            }
        }


        /// <summary>
        /// The outline is inset 2 pixels inside the Region, and nothing is drawn when TabStop is
        /// false.
        /// </summary>
        private void DrawFocusDashLine(PaintEventArgs pevent)
        {
            if (!this.TabStop)
                return;

            GraphicsPath path = new GraphicsPath();
            bool IsWidthEllipse = this._widthEllipse > 0;
            bool IsHeightEllipse = this._heightEllipse > 0;
            if (IsWidthEllipse && IsHeightEllipse)
            {
                path.StartFigure();
                // Same arcs as the clip, each pulled 2 pixels inward. For 120 by 50 with a 30 by
                // 20 ellipse, the boxes start at (2,2), (88,2), (88,28) and (2,28).
                path.AddArc(new System.Drawing.Rectangle(2, 2, _widthEllipse, _heightEllipse), 180, 90);
                path.AddArc(new System.Drawing.Rectangle(this.Width - 2 - _widthEllipse, 2, _widthEllipse, _heightEllipse), -90, 90);
                path.AddArc(new System.Drawing.Rectangle(this.Width - 2 - _widthEllipse, this.Height - 2 - _heightEllipse, _widthEllipse, _heightEllipse), 0, 90);
                path.AddArc(new System.Drawing.Rectangle(2, this.Height - 2 - _heightEllipse, _widthEllipse, _heightEllipse), 90, 90);
                path.CloseFigure();
            }
            else
            {
                // Width - 4 and Height - 4 leave a 2-pixel margin on every side, so 120 by 50
                // gives (2,2,116,46).
                path.AddRectangle(new Rectangle(2, 2, this.Width - 4, this.Height - 4));
            }

            Pen dashPen = new Pen(this._dashLineColor, this._dashLineWidth);
            // Dash and gap lengths scale with the pen width, so a width of 1 gives 2-pixel dashes
            // and 1-pixel gaps.
            dashPen.DashPattern = new float[] { 2, 1, 2, 1 };


            pevent.Graphics.DrawPath(dashPen, path);
            // The pen and path are created on each call and disposed once the outline is drawn.
            dashPen.Dispose();
            path.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not during finalization.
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
