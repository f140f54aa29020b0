// Stand-in for the commercial FlexCell grid (FlexCell.Grid), which can't be had: a small working
// replacement with only the members ElvaRio calls. Cells, rows, columns, painting, selection,
// sorting and the Grid's own events live here; layout XML, printing and PDF in the other files.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FlexCell
{
    public enum CellTypeEnum { TextBox, CheckBox, ctProtectedWithFocusRect }
    public enum MaskEnum { None, Text, Numeric, NumericText, Digital }
    public enum AlignmentEnum { General, LeftTopNoWrap, LeftCentered, Centered, RightCentered }
    public enum SortIndicatorEnum { None, Ascending, Descending }
    public enum SelectionModeEnum { Cell, ByRow }
    public enum DrawModeEnum { Normal, OwnerDraw }

    internal class CellData { public string Text = ""; public AlignmentEnum? Align; public Font Font; public bool Wrap; }
    internal class RowData { public short Height; public bool Visible = true; public CellData[] Cells; }

    /// <summary>A handle on one cell; reads and writes the grid's storage.</summary>
    public class Cell
    {
        private readonly Grid _g;
        internal Cell(Grid g, int row, int col) { _g = g; Row = row; Col = col; }
        public int Row { get; private set; }
        public int Col { get; private set; }
        private CellData D { get { return _g.Data(Row, Col); } }
        private CellData P { get { return _g.RowAt(Row).Cells[Col]; } }
        public string Text { get { return P == null ? "" : P.Text; } set { D.Text = value ?? ""; _g.Invalidate(); } }
        public AlignmentEnum Alignment
        {
            get { return P != null && P.Align.HasValue ? P.Align.Value : _g.Column(Col).Alignment; }
            set { D.Align = value; _g.Invalidate(); }
        }
        public Font Font { get { return P != null && P.Font != null ? P.Font : _g.Font; } set { D.Font = value; _g.Invalidate(); } }
        public bool FontBold
        {
            get { return Font.Bold; }
            set { Font f = Font; Font = new Font(f, value ? f.Style | FontStyle.Bold : f.Style & ~FontStyle.Bold); }
        }
        public bool WrapText { get { return P != null && P.Wrap; } set { D.Wrap = value; _g.Invalidate(); } }
        /// <summary>Where the cell shows in the grid's client area; empty when it is scrolled out of view.</summary>
        public Rectangle Bounds { get { return _g.CellBounds(Row, Col); } }
        /// <summary>Makes the cell the active one and scrolls it into view.</summary>
        public void SetFocus() { _g.Select(Row, Col, false); }
    }

    public class Column
    {
        private readonly Grid _g;
        private short _width;
        internal Column(Grid g, short width) { _g = g; _width = width; }
        public short Width { get { return _width; } set { _width = value; _g.Changed(); } }
        public MaskEnum Mask { get; set; }
        public AlignmentEnum Alignment { get; set; }
        public CellTypeEnum CellType { get; set; }
        public SortIndicatorEnum UserSortIndicator { get; set; }
    }

    public class Row
    {
        private readonly Grid _g;
        private readonly int _r;
        internal Row(Grid g, int r) { _g = g; _r = r; }
        /// <summary>A row never given a height follows DefaultRowHeight.</summary>
        public short Height { get { return _g.RowHeight(_r); } set { _g.RowAt(_r).Height = value; _g.Changed(); } }
        public bool Visible { get { return _g.RowAt(_r).Visible; } set { _g.RowAt(_r).Visible = value; _g.Changed(); } }
    }

    public partial class Grid : Control
    {
        public delegate void DoubleClickEventHandler(object Sender, EventArgs e);
        public delegate void KeyPressEventHandler(object Sender, KeyPressEventArgs e);
        public delegate void KeyDownEventHandler(object Sender, KeyEventArgs e);
        public delegate void OwnerDrawCellEventHandler(object Sender, OwnerDrawCellEventArgs e);

        public class OwnerDrawCellEventArgs : EventArgs
        {
            internal OwnerDrawCellEventArgs(Graphics g, int row, int col, Rectangle bounds) { Graphics = g; Row = row; Col = col; Bounds = bounds; }
            /// <summary>Null while exporting to PDF.</summary>
            public Graphics Graphics { get; private set; }
            public int Row { get; private set; }
            public int Col { get; private set; }
            public Rectangle Bounds { get; private set; }
            /// <summary>True keeps the grid from drawing the cell's text.</summary>
            public bool Handled { get; set; }
        }

        public new event DoubleClickEventHandler DoubleClick;
        public new event KeyPressEventHandler KeyPress;
        public new event KeyDownEventHandler KeyDown;
        public event OwnerDrawCellEventHandler OwnerDrawCell;

        private readonly List<RowData> _rows = new List<RowData>();
        private readonly List<Column> _cols = new List<Column>();
        private readonly VScrollBar _vs = new VScrollBar { Dock = DockStyle.Right, Visible = false, TabStop = false };
        private readonly HScrollBar _hs = new HScrollBar { Dock = DockStyle.Bottom, Visible = false, TabStop = false };
        private int _fixedRows = 1, _fixedCols = 1, _ar, _ac, _sr, _sc, _sortCol = -1;
        private bool _sortAsc, _hitData, _extendLastCol;
        private short _defaultRowHeight = 20;
        private Color _backColor2 = Color.Empty, _backColorFixed = SystemColors.Control, _backColorFixedSel = SystemColors.ControlDark, _selectionBorderColor = Color.Black;
        private SelectionModeEnum _selectionMode = SelectionModeEnum.Cell;

        public Grid()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            MultiSelect = true;
            PageSetup = new PageSetup();
            ReportTitles = new ReportTitles();
            Controls.Add(_vs);
            Controls.Add(_hs);
            _vs.ValueChanged += delegate { Invalidate(); };
            _hs.ValueChanged += delegate { Invalidate(); };
            Cols = 1;
            Rows = 1;
        }

        #region .Properties.
        public int Rows
        {
            get { return _rows.Count; }
            set
            {
                if (_rows.Count > value) _rows.RemoveRange(value, _rows.Count - value);
                while (_rows.Count < value) _rows.Add(new RowData { Cells = new CellData[_cols.Count] });
                Changed();
            }
        }

        public int Cols
        {
            get { return _cols.Count; }
            set
            {
                if (_cols.Count > value) _cols.RemoveRange(value, _cols.Count - value);
                while (_cols.Count < value) _cols.Add(new Column(this, (short)(_cols.Count == 0 ? 20 : 64)));
                foreach (RowData d in _rows) Array.Resize(ref d.Cells, value);
                Changed();
            }
        }

        public int FixedRows { get { return _fixedRows; } set { _fixedRows = value; Changed(); } }
        public int FixedCols { get { return _fixedCols; } set { _fixedCols = value; Changed(); } }
        public short DefaultRowHeight { get { return _defaultRowHeight; } set { _defaultRowHeight = value; Changed(); } }
        /// <summary>Back colour of every second data row; empty means BackColor.</summary>
        public Color BackColor2 { get { return _backColor2; } set { _backColor2 = value; Invalidate(); } }
        public Color BackColorFixed { get { return _backColorFixed; } set { _backColorFixed = value; Invalidate(); } }
        /// <summary>Back colour of the fixed cells heading the active row and column.</summary>
        public Color BackColorFixedSel { get { return _backColorFixedSel; } set { _backColorFixedSel = value; Invalidate(); } }
        public Color SelectionBorderColor { get { return _selectionBorderColor; } set { _selectionBorderColor = value; Invalidate(); } }
        public SelectionModeEnum SelectionMode { get { return _selectionMode; } set { _selectionMode = value; Invalidate(); } }
        public bool ExtendLastCol { get { return _extendLastCol; } set { _extendLastCol = value; Invalidate(); } }
        /// <summary>Shift with a click or an arrow key extends the selection.</summary>
        public bool MultiSelect { get; set; }
        /// <summary>A click on a header cell sorts the data rows by that column, again reverses.</summary>
        public bool AllowUserSort { get; set; }
        public DrawModeEnum DrawMode { get; set; }
        /// <summary>Drawn in check-box cells; when null a box is drawn.</summary>
        public Image CheckedImage { get; set; }
        public Image UncheckedImage { get; set; }
        public Cell ActiveCell { get { return new Cell(this, _ar, _ac); } }
        public Form ParentForm { get { return FindForm(); } }
        #endregion

        public Cell Cell(int row, int col) { return new Cell(this, row, col); }
        public Column Column(int col) { return _cols[col]; }
        public Row Row(int row) { return new Row(this, row); }

        public void RemoveItem(int row)
        {
            _rows.RemoveAt(row);
            Changed();
        }

        #region .Storage and layout.
        internal RowData RowAt(int row) { return _rows[row]; }
        internal short RowHeight(int row) { return _rows[row].Height > 0 ? _rows[row].Height : _defaultRowHeight; }
        internal CellData Data(int row, int col) { CellData[] c = _rows[row].Cells; return c[col] ?? (c[col] = new CellData()); }
        internal bool IsChecked(string text)
        {
            bool b; double d;
            return bool.TryParse(text, out b) ? b : double.TryParse(text, out d) && d != 0;
        }

        /// <summary>Keeps the active cell inside the grid, refits the scroll bars and repaints.</summary>
        internal void Changed()
        {
            _ar = Math.Max(Math.Min(_ar, Rows - 1), Math.Min(_fixedRows, Rows - 1));
            _ac = Math.Max(Math.Min(_ac, Cols - 1), Math.Min(_fixedCols, Cols - 1));
            _sr = Math.Min(_sr, Rows - 1); _sc = Math.Min(_sc, Cols - 1);
            int fw = 0, tw = 0, fh = 0, th = 0, fit = 0;
            for (int c = 0; c < Cols; c++) if (c < _fixedCols) fw += _cols[c].Width; else tw += _cols[c].Width;
            for (int r = 0; r < Rows; r++) if (_rows[r].Visible) { if (r < _fixedRows) fh += RowHeight(r); else th += RowHeight(r); }
            Size cs = ClientSize;
            bool v = fh + th > cs.Height - (fw + tw > cs.Width ? _hs.Height : 0);
            bool h = fw + tw > cs.Width - (v ? _vs.Width : 0);
            _vs.Visible = v; _hs.Visible = h;
            int room = cs.Height - fh - (h ? _hs.Height : 0);
            for (int r = Rows - 1, y = 0; r >= _fixedRows; r--, fit++) if (_rows[r].Visible && (y += RowHeight(r)) > room) break;
            _vs.Maximum = Math.Max(0, Rows - _fixedRows - 1);
            _vs.LargeChange = Math.Max(1, fit);
            _vs.Value = Math.Max(0, Math.Min(_vs.Value, _vs.Maximum - _vs.LargeChange + 1));
            _hs.Maximum = Math.Max(0, tw - 1);
            _hs.LargeChange = Math.Max(1, cs.Width - fw - (v ? _vs.Width : 0));
            _hs.Value = Math.Max(0, Math.Min(_hs.Value, _hs.Maximum - _hs.LargeChange + 1));
            Invalidate();
        }

        private Rectangle View
        {
            get
            {
                Rectangle r = ClientRectangle;
                if (_vs.Visible) r.Width -= _vs.Width;
                if (_hs.Visible) r.Height -= _hs.Height;
                return r;
            }
        }

        /// <summary>On-screen columns as {col, x, width}, the fixed ones last so they paint over.</summary>
        private List<int[]> ScreenCols()
        {
            var list = new List<int[]>();
            int vw = View.Width;
            for (int c = 0, x = 0; c < Cols && x < vw; c++)
            {
                if (c == _fixedCols) x -= _hs.Value;
                int w = _cols[c].Width;
                if (_extendLastCol && c == Cols - 1 && x + w < vw) w = vw - x;
                if (x + w > 0 || c < _fixedCols) list.Add(new[] { c, x, w });
                x += w;
            }
            return list.OrderBy(a => a[0] < _fixedCols).ToList();
        }

        /// <summary>On-screen rows as {row, y, height}: the fixed rows, then data rows from the scroll position.</summary>
        private List<int[]> ScreenRows()
        {
            var list = new List<int[]>();
            int vh = View.Height, y = 0, f = Math.Min(_fixedRows, Rows), s = f + _vs.Value;
            foreach (int r in Enumerable.Range(0, f).Concat(Enumerable.Range(s, Math.Max(0, Rows - s))))
            {
                if (y >= vh) break;
                if (!_rows[r].Visible) continue;
                list.Add(new[] { r, y, RowHeight(r) });
                y += RowHeight(r);
            }
            return list;
        }

        internal Rectangle CellBounds(int row, int col)
        {
            int[] r = ScreenRows().FirstOrDefault(a => a[0] == row), c = ScreenCols().FirstOrDefault(a => a[0] == col);
            return r == null || c == null ? Rectangle.Empty : new Rectangle(c[1], r[1], c[2], r[2]);
        }

        private bool Hit(Point p, out int row, out int col)
        {
            int[] r = ScreenRows().FirstOrDefault(a => p.Y >= a[1] && p.Y < a[1] + a[2]);
            int[] c = ScreenCols().OrderBy(a => a[0] >= _fixedCols).FirstOrDefault(a => p.X >= a[1] && p.X < a[1] + a[2]);
            row = r == null ? -1 : r[0];
            col = c == null ? -1 : c[0];
            return r != null && c != null;
        }
        #endregion

        #region .Painting.
        private bool InSelection(int r, int c)
        {
            return r >= Math.Min(_sr, _ar) && r <= Math.Max(_sr, _ar) && r >= _fixedRows && c >= _fixedCols
                && (_selectionMode == SelectionModeEnum.ByRow || c >= Math.Min(_sc, _ac) && c <= Math.Max(_sc, _ac));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            var p = new GdiPainter(g);
            List<int[]> cols = ScreenCols();
            Rectangle sel = Rectangle.Empty, view = View;
            g.SetClip(view);
            foreach (int[] r in ScreenRows())
                foreach (int[] c in cols)
                {
                    var b = new Rectangle(c[1], r[1], c[2], r[2]);
                    DrawCell(p, g, r[0], c[0], b, true);
                    if (InSelection(r[0], c[0])) sel = sel.IsEmpty ? b : Rectangle.Union(sel, b);
                    if (Focused && r[0] == _ar && c[0] == _ac && _cols[_ac].CellType == CellTypeEnum.ctProtectedWithFocusRect)
                        ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(b, -2, -2));
                }
            if (!sel.IsEmpty)
                using (var pen = new Pen(_selectionBorderColor, 2)) g.DrawRectangle(pen, sel.X + 1, sel.Y + 1, sel.Width - 1, sel.Height - 1);
        }

        /// <summary>Draws one cell into b (grid pixels; the painter maps them onto screen, page or PDF).</summary>
        internal void DrawCell(Painter p, Graphics g, int r, int c, RectangleF b, bool screen)
        {
            bool fix = r < _fixedRows || c < _fixedCols;
            bool sel = screen && InSelection(r, c) && !(r == _ar && c == _ac && _selectionMode == SelectionModeEnum.Cell);
            Color back = fix ? (screen && (r < _fixedRows ? c == _ac : r == _ar) ? _backColorFixedSel : _backColorFixed)
                : sel ? SystemColors.Highlight : (r - _fixedRows) % 2 == 1 && !_backColor2.IsEmpty ? _backColor2 : BackColor;
            p.Fill(back, b);
            if (screen || PageSetup.PrintGridLines) p.Box(screen ? Color.Silver : Color.Black, b);
            if (DrawMode == DrawModeEnum.OwnerDraw && OwnerDrawCell != null)
            {
                var e = new OwnerDrawCellEventArgs(g, r, c, Rectangle.Round(p.Map(b)));
                OwnerDrawCell(this, e);
                if (e.Handled) return;
            }
            Cell cell = Cell(r, c);
            if (!fix && _cols[c].CellType == CellTypeEnum.CheckBox)
            {
                bool on = IsChecked(cell.Text);
                Image img = on ? CheckedImage : UncheckedImage;
                if (img != null && p.Image(img, b)) return;
                var box = new RectangleF(b.X + (b.Width - 13) / 2, b.Y + (b.Height - 13) / 2, 13, 13);
                p.Box(ForeColor, box);
                if (on)
                {
                    p.Line(ForeColor, box.X + 3, box.Y + 6, box.X + 5, box.Y + 10);
                    p.Line(ForeColor, box.X + 5, box.Y + 10, box.X + 10, box.Y + 3);
                }
                return;
            }
            var t = RectangleF.Inflate(b, -2, 0);
            p.Text(cell.Text, cell.Font, sel ? SystemColors.HighlightText : ForeColor, t, cell.Alignment, cell.WrapText);
            if (screen && r == _fixedRows - 1 && c == _sortCol && _cols[c].UserSortIndicator != SortIndicatorEnum.None)
                p.Text(_cols[c].UserSortIndicator == SortIndicatorEnum.Ascending ? "▲" : "▼", Font, Color.Gray, t, AlignmentEnum.RightCentered, false);
        }
        #endregion

        #region .Input.
        internal void Select(int r, int c, bool extend)
        {
            _ar = r; _ac = c;
            if (!extend) { _sr = r; _sc = c; }
            // Scroll so the active cell shows.
            if (r >= _fixedRows)
            {
                int top = r - _fixedRows;
                if (top < _vs.Value) _vs.Value = top;
                else if (top >= _vs.Value + _vs.LargeChange) _vs.Value = Math.Max(0, Math.Min(top - _vs.LargeChange + 1, _vs.Maximum - _vs.LargeChange + 1));
            }
            if (c >= _fixedCols)
            {
                int x = 0, fw = 0, vw = _hs.LargeChange;
                for (int i = 0; i < c; i++) if (i < _fixedCols) fw += _cols[i].Width; else x += _cols[i].Width;
                if (x < _hs.Value) _hs.Value = x;
                else if (x + _cols[c].Width > _hs.Value + vw) _hs.Value = Math.Max(0, Math.Min(x + _cols[c].Width - vw, _hs.Maximum - vw + 1));
            }
            Invalidate();
        }

        private void Sort(int col)
        {
            if (Rows <= _fixedRows) return;
            _sortAsc = !(_sortCol == col && _sortAsc);
            _sortCol = col;
            bool num = _cols[col].Mask != MaskEnum.None && _cols[col].Mask != MaskEnum.Text;
            bool asc = _sortAsc;
            var cmp = Comparer<string>.Create((a, b) =>
            {
                double x, y;
                int k = num && double.TryParse(a, out x) && double.TryParse(b, out y) ? x.CompareTo(y) : string.Compare(a, b, StringComparison.CurrentCulture);
                return asc ? k : -k;
            });
            List<RowData> data = _rows.Skip(_fixedRows).OrderBy(d => d.Cells[col] == null ? "" : d.Cells[col].Text, cmp).ToList();
            _rows.RemoveRange(_fixedRows, data.Count);
            _rows.AddRange(data);
            if (_cols[col].UserSortIndicator != SortIndicatorEnum.None)
                _cols[col].UserSortIndicator = asc ? SortIndicatorEnum.Ascending : SortIndicatorEnum.Descending;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int r, c;
            _hitData = false;
            if (e.Button != MouseButtons.Left || !Hit(e.Location, out r, out c)) return;
            if (r < _fixedRows)
            {
                if (AllowUserSort && e.Clicks == 1 && c >= _fixedCols) Sort(c);
                return;
            }
            _hitData = true;
            Select(r, Math.Max(c, Math.Min(_fixedCols, Cols - 1)), MultiSelect && (ModifierKeys & Keys.Shift) != 0);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (_hitData && DoubleClick != null) DoubleClick(this, e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            _vs.Value = Math.Max(0, Math.Min(_vs.Value - e.Delta / 40, _vs.Maximum - _vs.LargeChange + 1));
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
                case Keys.Home: case Keys.End: case Keys.PageUp: case Keys.PageDown: case Keys.Enter:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>Moves n visible data rows from r (down when n &gt; 0), stopping at the ends.</summary>
        private int Step(int r, int n)
        {
            int best = r, s = Math.Sign(n);
            for (int i = r + s; n != 0 && i >= _fixedRows && i < Rows; i += s)
                if (_rows[i].Visible) { best = i; n -= s; }
            return best;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (KeyDown != null) KeyDown(this, e);
            base.OnKeyDown(e);
            if (e.Handled || Rows <= _fixedRows) return;
            int r = _ar, c = _ac, page = _vs.LargeChange;
            switch (e.KeyCode)
            {
                case Keys.Up: r = Step(r, -1); break;
                case Keys.Down: r = Step(r, 1); break;
                case Keys.PageUp: r = Step(r, -page); break;
                case Keys.PageDown: r = Step(r, page); break;
                case Keys.Home: r = Step(r, -Rows); break;
                case Keys.End: r = Step(r, Rows); break;
                case Keys.Left: c = Math.Max(c - 1, _fixedCols); break;
                case Keys.Right: c = Math.Min(c + 1, Cols - 1); break;
                default: return;
            }
            e.Handled = true;
            Select(r, c, e.Shift && MultiSelect);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (KeyPress != null) KeyPress(this, e);
            base.OnKeyPress(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Changed();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
        #endregion
    }
}
