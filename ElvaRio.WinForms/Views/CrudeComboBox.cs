/*
 * A flat drop-down-list ComboBox whose value is the Key of the selected ComboItem. Reads and
 * writes of that value are marshalled to the UI thread. Before the list opens, its width is grown
 * to fit the longest item. When the list would run past the right edge of the screen's working
 * area, it is moved left by calling SetWindowPos from the WM_CTLCOLORLISTBOX message. ResetValue
 * clears or keeps the selection according to ValueResetType and always raises ValueReseted.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using ElvaRio.Core.Models;

namespace ElvaRio.WinForms.Views
{
    public class CrudeComboBox : ComboBox, ICrudeControl
    {
        #region .Structures, Constants and Enums.

        /// <summary>
        /// The Win32 message sent when the drop-down list is about to be painted. Its LParam is the
        /// list window's handle, which is what gets moved.
        /// </summary>
        const uint WM_CTLCOLORLISTBOX = 0x0134;
        /// <summary>
        /// Keeps the list's current size, so only its position changes.
        /// </summary>
        const int SWP_NOSIZE = 0x0001;

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        #endregion

        #region .Fields.

        private System.ComponentModel.IContainer components = null;
        private Color _defaultBackColor = Color.Gainsboro;
        private FontStyle _defaultStyle = FontStyle.Regular;
        private Color _defaultForeColor = Color.Black;
        private ControlEffectController _ctrlEffect = null;
        private ValueResetTypes _resetValueType = ValueResetTypes.Empty;
        public ComboItemList<ComboItem> ComboItemList = null;
        /// <summary>
        /// Taken once after InitializeComponent. The drop-down width is never set at or below this
        /// value.
        /// </summary>
        private int initialDropDownWidth = 0;
        private bool _enableFocusEffect = true;
        #endregion

        #region .Events.

        /// <summary>
        /// Called when change back the value if value is null.
        /// </summary>
        public event ValueResetedEventHandler ValueReseted;

        #endregion

        #region .Methods.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The DropDownList style allows only list items to be chosen, and autocomplete suggests
        /// from those items.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // CrudeComboBox
            //
            this.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FlatStyle = FlatStyle.Flat;
            this.DropDown += new EventHandler(CrudeComboBox_DropDown);
            this.ResumeLayout(false);

        }
        #endregion

        #region .Constructors.

        /// <summary>
        /// Initializes CrudeComboBox instance.
        /// </summary>
        public CrudeComboBox()
        {
            this.InitializeComponent();
            initialDropDownWidth = this.DropDownWidth;
            _ctrlEffect = new ControlEffectController(this, SelectAll);
        }
        #endregion

        #region .Overridden Methods.

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Ctrl+C with no other modifier copies the selected item's text. The key is still
            // passed on to the base handler.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.C && this.SelectedItem != null)
            {
                Clipboard.SetText(this.SelectedItem.ToString());
            }
            base.OnKeyDown(e);
        }

        #endregion

        #region .Properties and Methods.

        /// <summary>
        /// Reads SelectedItem on the UI thread, then returns its Key, or null when nothing is
        /// selected.
        /// </summary>
        public object CrudeValue
        {
            get
            {
                ComboItem itm = null;
                SimpleDelegate mtd = delegate
                {
                    itm = (ComboItem)this.SelectedItem;
                };

                if (this.InvokeRequired)
                    this.Invoke(mtd);
                else
                    mtd();

                if (itm != null)
                    return itm.Key;
                else
                    return null;
            }
            set
            {    
                // Null clears the selection; other values are matched by their string form through
                // ComboUtilities.SelectComboBoxItem.
                if (value == null)
                {
                    this.SelectedItem = null;
                    return;
                }
                SimpleDelegate mtd = delegate
                {
                    this.SelectedItem = Models.ComboUtilities.SelectComboBoxItem(this,value.ToString());
                };

                if (this.InvokeRequired)
                    this.Invoke(mtd);
                else
                    mtd();
            }
        }

        /// <summary>
        /// Determines the option to keep or reset value when value contained is null on existing from control.
        /// </summary>
        public ValueResetTypes ValueResetType
        {
            get { return _resetValueType; }
            set { _resetValueType = value; }
        }

        public Color DefaultBackColor
        {
            get { return _defaultBackColor; }
            set { _defaultBackColor = value; }
        }

        public FontStyle DefaultStyle
        {
            get { return _defaultStyle; }
            set { _defaultStyle = value; }
        }

        public Color DefaultForeColor
        {
            get { return _defaultForeColor; }
            set { _defaultForeColor = value; }
        }

        /// <summary>
        /// Gets or sets the option to to automatically change font style, color etc.
        /// </summary>
        public bool EnableFocusEffect
        {
            get { return _enableFocusEffect; }
            set {_enableFocusEffect = value;}
        }
  
        /// <summary>
        /// Empty clears both the text and the selection, NoChange leaves them alone, and
        /// ValueReseted is raised in either case.
        /// </summary>
        public void ResetValue()
        {
            switch (_resetValueType)
            {
                case ValueResetTypes.Empty:
                    this.Text = string.Empty;
                    this.SelectedItem = null;
                    break;
                case ValueResetTypes.NoChange:
                    break;
            }
            if (ValueReseted != null)
            {
                ValueReseted(this, new EventArgs());
            }
        }

        /// <summary>
        /// Sets focus.
        /// </summary>
        public void SetFocus()
        {
            base.Focus();
        }

        /// <summary>
        /// Measures every item in the current font and adds 30 pixels. The result is capped at the
        /// working-area width and applied only when it exceeds the initial width. For example, a
        /// longest item of 172.4 becomes 202.4, rounds to 202, and is used if the initial width was
        /// 121.
        /// </summary>
        private void UpdateDropDownWidth()
        {
            Graphics gr = CreateGraphics();

            float longestString = 0;

            foreach (object item in this.Items)
            {
                longestString = Math.Max(longestString, gr.MeasureString(item.ToString(), this.Font).Width);
            }

            longestString = longestString + 30;

            Int32 width = (int)decimal.Round((decimal)longestString, 0);

            if (width > Screen.GetWorkingArea(this).Width)
            {
                width = Screen.GetWorkingArea(this).Width;
            }
            if (width > initialDropDownWidth)
            {
                this.DropDownWidth = width;
            }

            gr.Dispose();
        }

        protected override void WndProc(ref Message m)
        {
            // The list is moved only when its width would pass the right edge of the working area
            // of the screen that holds the combo.
            if (m.Msg == WM_CTLCOLORLISTBOX)
            {
                //Align the dropdown left
                Point newLoc = this.PointToScreen(new Point(0, 0));

                // Screen X of the combo's left edge; WorkingArea.Right - diff is the room left to
                // its right.
                int diff = newLoc.X;
                Rectangle workingArea = Screen.FromControl(this).WorkingArea;

                // The overflow test compares the list width with the room between the combo's left
                // edge and the working area's right edge.
                if (this.DropDownWidth > workingArea.Right - diff)
                {
                    Rectangle rcParent = RectangleToScreen(this.ClientRectangle);
                    Int32 dropHeight = 0;
                    Int32 top = 0;
                    Int32 left = 0;


                    // The height is ItemHeight times the smaller of the item count and
                    // MaxDropDownItems. For example, 20 items with a maximum of 8 and a height of
                    // 15 give 120.
                    for (int i = 0; (i < this.Items.Count) && (i < this.MaxDropDownItems); i++)
                    {
                        dropHeight += this.ItemHeight;
                    }

                    // When the list would not fit below the combo, it is placed above it, with a
                    // 2-pixel gap.
                    if (dropHeight > workingArea.Bottom - this.PointToScreen(new Point(0, 0)).Y)
                    {
                        //Will appear above combobox
                        top = rcParent.Top - dropHeight - 2;
                    }
                    else
                    {
                        top = rcParent.Bottom;
                    }

                    // Moves left by the overflow, e.g. working area right edge 1920, combo at x
                    // 1700, list 400 wide: room is 220, so the list moves 180 pixels left.
                    left = rcParent.Left - (this.DropDownWidth - (workingArea.Right - diff));

                    SetWindowPos(m.LParam, IntPtr.Zero, left, top, 0, 0, SWP_NOSIZE);
                }
            }
            base.WndProc(ref m);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // The background is painted only over the top 25 pixels of the clip area, keeping its
            // location and width.
            pevent = new System.Windows.Forms.PaintEventArgs(pevent.Graphics, new
Rectangle(pevent.ClipRectangle.Location, new Size(pevent.ClipRectangle.Width, 25)));

            base.OnPaintBackground(pevent);
        }

        #endregion

        #region .Private Events.

        private void CrudeComboBox_DropDown(object sender, EventArgs e)
        {
            UpdateDropDownWidth();
        }

        #endregion

    }
}
