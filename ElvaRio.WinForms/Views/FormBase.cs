using System;
using System.Drawing;
using System.Windows.Forms;
using MelviNia.CommonControls;
using ElvaRio.Core.Models;

namespace ElvaRio.WinForms.Views
{
    /// <summary>
    /// Borderless form drawn by a FormStyler: a title bar that moves the form and a close button.
    /// </summary>
    public class FormBase : Form
    {
        protected RoundRectButton _closeButton = new RoundRectButton();
        protected RoundRectButton _minimizeButton = new RoundRectButton();
        protected RoundRectButton _maximizeButton = new RoundRectButton();
        protected bool _isFormLoaded = false;
        protected FormStyler _formStyler = null;
        private SizeF _titleBarSize = new SizeF(0, 28);
        private Point _dragStart = Point.Empty;
        private bool _dragging = false;

        public FormBase()
            : this(new FormStyler())
        {
        }

        public FormBase(FormStyler formStyler)
        {
            TitleFontAlignment = HorizontalAlignment.Left;
            TitleForeColor = Color.Black;
            DoubleBuffered = true;
            _formStyler = formStyler;
            _formStyler.Form = this;
            _formStyler.SetFormDefaults();
            TitleFont = TitleFont ?? Font;
            _formStyler.SetButtonStyle();
            _closeButton.Click += delegate { Close(); };
            Controls.Add(_closeButton);
        }

        /// <summary>
        /// Set once the form is built or loaded; the background is drawn only from then on.
        /// </summary>
        public bool IsFormLoaded
        {
            get { return _isFormLoaded; }
            set { _isFormLoaded = value; }
        }

        public SizeF TitleBarSize
        {
            get { return _titleBarSize; }
            set { _titleBarSize = value; }
        }

        public Font TitleFont { get; set; }
        public Color TitleForeColor { get; set; }
        public HorizontalAlignment TitleFontAlignment { get; set; }

        public RoundRectButton CloseButton
        {
            get { return _closeButton; }
        }

        /// <summary>
        /// Key of the record the form shows or edits.
        /// </summary>
        public int PrimaryKeyValue { get; set; }

        /// <summary>
        /// Mode the list opened the form in (Insert or Update), which its entry presenters take
        /// when it loads; Read (the default) leaves them in their own.
        /// </summary>
        public QueryTypes FormMode { get; set; } = QueryTypes.Read;

        /// <summary>
        /// Set when an entry presenter of the form has saved, so the list that opened it reloads.
        /// </summary>
        public bool IsDataSaved { get; set; }

        /// <summary>
        /// Redraws the background for the form's size, then places the buttons.
        /// </summary>
        public virtual void DrawFormBackGround()
        {
            if (!_isFormLoaded)
                return;
            // The previous image is disposed once the new one has replaced it.
            using (Image old = this.BackgroundImage)
                this.BackgroundImage = _formStyler.GetBackGroundImage((Image)null, this.Size);
            this.SetButtonsLocation();
        }

        public void SetButtonsLocation()
        {
            _formStyler.SetButtonsLocation();
        }

        protected override void OnLoad(EventArgs e)
        {
            _isFormLoaded = true;
            DrawFormBackGround();
            base.OnLoad(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            DrawFormBackGround();
        }

        /// <summary>
        /// Keeps the size within MinimumSize, which mono leaves out when the size is set in code.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, Math.Max(width, MinimumSize.Width), Math.Max(height, MinimumSize.Height), specified);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _dragging = e.Button == MouseButtons.Left && e.Y < _titleBarSize.Height;
            _dragStart = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragging)
                Location = new Point(Left + e.X - _dragStart.X, Top + e.Y - _dragStart.Y);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _dragging = false;
            base.OnMouseUp(e);
        }
    }
}
