/*
 * A button that draws itself as a rounded rectangle and picks a stretched image by state. The
 * mouse and focus overrides set the state flags and call Invalidate, and OnPaint reads the flags
 * on the next paint. OnPaint clips the control to the rounded shape and fills it with BackColor.
 * It then draws an image: the disabled image first, then the pressed one, then, when focused, the
 * hover, focus or background image with a dashed outline, and otherwise the hover or background
 * image. Text is centred on top. When the Image property is set, all of this is skipped and the
 * base Button paints instead.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace MelviNia.CommonControls
{
 [System.Drawing.ToolboxBitmap(typeof(RoundRectButton))]
 public partial class RoundRectButton : Button
 {
  /// <summary>
  /// These state flags are written by the mouse and focus overrides, and each change is followed by
  /// Invalidate so the next OnPaint shows it.
  /// </summary>
  private bool _pressed = false;
  private bool _hovered = false;
  private bool _focused = false;
  private Image _pressedImage = null;
  private Image _hoverImage = null;
  /// <summary>
  /// Kept in step with base.BackgroundImage by the BackgroundImage override, so OnPaint can draw it
  /// stretched itself.
  /// </summary>
  private Image _backgroundImage = null;
  private Image _disableImage = null;
  private Image _focusImage = null;
 
  /// <summary>
  /// Flat style with a zero border stops the standard button border from showing around or outside
  /// the rounded shape.
  /// </summary>
  public RoundRectButton()
  {
   InitializeComponent();
 
   this.AutoSize = false;
   this.Margin = new Padding(0);
 
   this.FlatStyle = FlatStyle.Flat;
   this.FlatAppearance.BorderSize = 0;
  }

  /// <summary>
  /// The image setters do not call Invalidate, so a new image shows only at the next repaint.
  /// </summary>
  public Image ButtonPressedImage
  {
   get { return _pressedImage; }
   set { _pressedImage = value; }
  }
  /// <summary>
  /// 设置或获取按钮禁用时的背景图
  /// </summary>
  public Image ButtonDisabledImage
  {
   get { return _disableImage; }
   set { _disableImage = value; }
  }
  /// <summary>
  /// 设置或获取按钮禁用时前景色
  /// </summary>
  public Color DisableForeColor
  {
   get { return _disabledForeColor; }
   set { _disabledForeColor = value; }
  }

  /// <summary>
  /// 设置或获取按钮获取焦点虚线框的颜色
  /// </summary>
  public Color DashLineColor
  {
   get { return _dashLineColor; }
   set { _dashLineColor = value; }
  }
  /// <summary>
  /// 设置或获取按钮获取焦点虚线框的线宽
  /// </summary>
  public int DashLineWidth
  {
   get { return _dashLineWidth; }
   set { _dashLineWidth = value; }
  }
  public Image ButtonHoverImage
  {
   get { return _hoverImage; }
   set { _hoverImage = value; }
  }
  public Image ButtonFocusImage
  {
   get { return _focusImage; }
   set { _focusImage = value; }
  }
  public enum Bool { False = 0, True, }
  /// <summary>
  /// Size of the ellipse that bounds each corner arc: 10 by 10 gives corners of radius 5. If either
  /// value is zero or below, OnPaint and DrawFocusDashLine use square corners.
  /// </summary>
  private int _widthEllipse = 10;
  private int _heightEllipse = 10;
  /// <summary>
  /// Invalidate makes OnPaint rebuild the clipping Region with the new corner size.
  /// </summary>
  public int WidthEllipse
  {
   get { return _widthEllipse; }
   set { _widthEllipse = value; Invalidate(); }
  }
  public int HeightEllipse
  {
   get { return _heightEllipse; }
   set { _heightEllipse = value; Invalidate(); }
  }

  private Color _disabledForeColor = Color.DimGray;
  private Color _dashLineColor = Color.FromArgb(43,145,175);
  private int _dashLineWidth = 1;
  public override Image BackgroundImage
  {
   get { return base.BackgroundImage; }
   set
   {
    _backgroundImage = value;
    base.BackgroundImage = value;
   }
  }
  /// <summary>
  /// Returning false hides the standard focus rectangle; DrawFocusDashLine draws its own outline
  /// instead.
  /// </summary>
  protected override bool ShowFocusCues
  {
   get { return false; }
  }

  private bool _showFocusRect = true;
  public bool ShowFocusRect
  {
   get { return _showFocusRect;}
   set { _showFocusRect = value; }
  }
  /// <summary>
  /// Pressing clears _hovered, and OnMouseUp clears it again, so after a click the hover image is
  /// not shown until the mouse leaves and enters again.
  /// </summary>
  protected override void OnMouseDown(MouseEventArgs mevent)
  {
   base.OnMouseDown(mevent);
   _pressed = true;
   _hovered = false;
   Invalidate();
  }
  protected override void OnBackColorChanged(EventArgs eventargs)
  {
   Console.WriteLine(this.BackColor.ToString());
   base.OnBackColorChanged(eventargs);
  }
  protected override void OnMouseUp(MouseEventArgs mevent)
  {
   _pressed = false;
   _hovered = false;
   Invalidate();
   base.OnMouseUp(mevent);
  }
  protected override void OnMouseEnter(EventArgs eventargs)
  {
   _hovered = true;
   Invalidate();
   base.OnMouseEnter(eventargs);
  }
  protected override void OnMouseLeave(EventArgs eventargs)
  {
   _pressed = false;
   _hovered = false;
   Invalidate();
   base.OnMouseLeave(eventargs);
  }
  /// <summary>
  /// Redrawing on focus changes makes the dashed outline appear or disappear.
  /// </summary>
  protected override void OnEnter(EventArgs eventargs)
  {
   _focused = true;
   Invalidate();
   base.OnEnter(eventargs);
  }
  protected override void OnLeave(EventArgs eventargs)
  {
   _focused = false;
   Invalidate();
   base.OnLeave(eventargs);
  }
  /// <summary>
  /// With an Image set, the rounded region, the state images and the dashed outline are all
  /// skipped.
  /// </summary>
  protected override void OnPaint(PaintEventArgs pevent)
  {
   if (this.Image != null)
   {
    base.OnPaint(pevent);
    return;
   }
 
   System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
   bool isWidthEllipse = (_widthEllipse > 0);
   bool isHeightEllipse = (_heightEllipse > 0);
   if (isWidthEllipse && isHeightEllipse)
   {
    path.StartFigure();
    // Arcs go clockwise from the top-left corner, and GraphicsPath joins them with straight edges.
    // For a 100x30 button with 10x10 corners, the top-right arc's box starts at x=90 and the
    // bottom arcs' boxes start at y=20.
    path.AddArc(new Rectangle(0, 0, _widthEllipse, _heightEllipse), 180f, 90f);
    path.AddArc(new Rectangle(Width - _widthEllipse, 0, _widthEllipse, _heightEllipse), -90f, 90f);
    path.AddArc(new Rectangle(Width - _widthEllipse, Height - _heightEllipse, _widthEllipse, _heightEllipse), 0f, 90f);
    path.AddArc(new Rectangle(0, Height - _heightEllipse, _widthEllipse, _heightEllipse), 90f, 90f);
    path.CloseFigure();
   }
   else
   {
    path.AddRectangle(new Rectangle(0, 0, Width, Height));
   }
   // Region is rebuilt from the path on every paint, and set only when its shape changed, because
   // setting it repaints the control. It also clips the control, so the parts outside the rounded
   // corners show the parent. With WidthEllipse or HeightEllipse at zero or below, the region is the
   // plain full rectangle.
   Region region = new Region(path);
   path.Dispose();
   if (Region != null && Region.Equals(region, pevent.Graphics))
    region.Dispose();
   else
    Region = region;
   // The parent background is painted under the control first, so areas that BackColor does not
   // cover match the parent.
   ButtonRenderer.DrawParentBackground(pevent.Graphics, pevent.ClipRectangle, this);
   pevent.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
   System.Drawing.SolidBrush brush = new SolidBrush(BackColor);
   pevent.Graphics.FillRegion(brush, Region);
   brush.Dispose();
 
   // Image priority: disabled (if an image is set), then pressed, then the focused branch, then
   // hover or background.
   if (!this.Enabled && _disableImage != null)
   {
    pevent.Graphics.DrawImage(_disableImage, 0, 0, Width, Height);
   }
   else
    // 处理按钮按下
    if (_pressed && _pressedImage != null)
    {
     pevent.Graphics.DrawImage(_pressedImage, 0, 0, Width, Height);
    }
    else
     // 处理按钮有焦点

     if (this.Focused)
     {
      if (_hovered && _hoverImage != null)
      {
       pevent.Graphics.DrawImage(_hoverImage, 0, 0, Width, Height);
      }
      else if (_focusImage != null)
      {
       pevent.Graphics.DrawImage(_focusImage, 0, 0, Width, Height);
      }
      else if (_backgroundImage != null)
      {
       pevent.Graphics.DrawImage(_backgroundImage, 0, 0, Width, Height);
      }
      // Drawn after the image so the outline sits on top of it.
      DrawFocusDashLine(pevent);
     }
     else
      // 按钮鼠标悬停
      if (_hovered && _hoverImage != null)
      {
       pevent.Graphics.DrawImage(_hoverImage, 0, 0, Width, Height);
      }
      else if (BackgroundImage != null)
      {
       pevent.Graphics.DrawImage(_backgroundImage, 0, 0, Width, Height);
      }

   SizeF stringSize;
   StringFormat stringFormat;
 
   // The text position comes only from the measured size, centring it. For example, a 100x30
   // client area with 40x12 text draws at (30, 9).
   if (!this.Text.Length.Equals(0))
   {
    stringSize = pevent.Graphics.MeasureString(this.Text, this.Font);
    stringFormat = new StringFormat();
    stringFormat.Alignment = StringAlignment.Near;
    Padding = Padding;
    TextAlign = TextAlign;
    // DisableForeColor is used only when the button is disabled and a disabled image is set;
    // otherwise ForeColor is used, even when disabled.
    if (!this.Enabled && _disableImage != null)
     using (SolidBrush textBrush = new SolidBrush(_disabledForeColor))
      pevent.Graphics.DrawString(this.Text, this.Font, textBrush,
       (ClientSize.Width - stringSize.Width) / 2, ((ClientSize.Height - stringSize.Height) / 2));
    else
     using (SolidBrush textBrush = new SolidBrush(ForeColor))
      pevent.Graphics.DrawString(this.Text, this.Font, textBrush,
       (ClientSize.Width - stringSize.Width) / 2, ((ClientSize.Height - stringSize.Height) / 2));
    stringFormat.Dispose();
   }
 
  }

  /// <summary>
  /// Draws nothing when ShowFocusRect is false or the button is not a tab stop.
  /// </summary>
  private void DrawFocusDashLine(PaintEventArgs pevent)
  {
   if (!_showFocusRect)
   {
    return;
   }

   if (!this.TabStop)
   {
    return;
   }
   System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
   bool isWidthEllipse = (_widthEllipse > 0);
   bool isHeightEllipse = (_heightEllipse > 0);
   if (isWidthEllipse && isHeightEllipse)
   {
    path.StartFigure();
    // The same arcs are inset 2 pixels from each edge so the outline falls inside the clipping
    // region. The square case gives, for 100x30, a rectangle from (3,2) to (98,28).
    path.AddArc(new Rectangle(2, 2, _widthEllipse, _heightEllipse), 180f, 90f);
    path.AddArc(new Rectangle(Width - 2 - _widthEllipse, 2, _widthEllipse, _heightEllipse), -90f, 90f);
    path.AddArc(new Rectangle(Width - 2 - _widthEllipse, Height - 2 - _heightEllipse, _widthEllipse, _heightEllipse), 0f, 90f);
    path.AddArc(new Rectangle(2, Height - 2 - _heightEllipse, _widthEllipse, _heightEllipse), 90f, 90f);
    path.CloseFigure();
   }
   else
   {
    path.AddRectangle(new Rectangle(3, 2, Width - 5, Height - 4));
   }
   Pen DashPen = new Pen(_dashLineColor, _dashLineWidth);
   // Dash lengths scale with the pen width: 2 units drawn, then 1 gap.
   DashPen.DashPattern = new float[] { 2, 1, 2, 1 };
   pevent.Graphics.DrawPath(DashPen, path);
   DashPen.Dispose();
   path.Dispose();
  }
 }
}
