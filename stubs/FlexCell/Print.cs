// Stand-in for the commercial FlexCell grid: page setup, report titles, Print/PrintPreview through
// System.Drawing.Printing and ExportToPDF through PDFsharp. Pages hold the titles (first page, or
// every page when asked), the fixed rows, then as many data rows as fit; columns shrink to the
// page width.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace FlexCell
{
    /// <summary>Margins are in centimetres; an empty PrinterName means the default printer.</summary>
    public class PageSetup
    {
        public bool PrintFixedColumn { get; set; }
        public bool PrintFixedRow { get; set; } = true;
        public bool PrintGridLines { get; set; } = true;
        public float TopMargin { get; set; } = 1;
        public float BottomMargin { get; set; } = 1;
        public float LeftMargin { get; set; } = 1;
        public float RightMargin { get; set; } = 1;
        /// <summary>Null means the printer's default paper (A4 for PDF).</summary>
        public PaperSize PaperSize { get; set; }
        public string PrinterName { get; set; } = "";
    }

    public class ReportTitle
    {
        /// <param name="printOnAllPages">false prints the title on the first page only.</param>
        /// <param name="spacing">Extra space in pixels below the title.</param>
        public ReportTitle(string text, Font font, HorizontalAlignment alignment, Color color, bool printOnAllPages, int spacing)
        {
            Text = text; Font = font; Alignment = alignment; Color = color; PrintOnAllPages = printOnAllPages; Spacing = spacing;
        }
        public string Text { get; set; }
        public Color Color { get; set; }
        public Font Font { get; private set; }
        public HorizontalAlignment Alignment { get; private set; }
        public bool PrintOnAllPages { get; private set; }
        public int Spacing { get; private set; }
    }

    /// <summary>Titles print top to bottom in the order added.</summary>
    public class ReportTitles : List<ReportTitle> { }

    public partial class Grid
    {
        public PageSetup PageSetup { get; private set; }
        public ReportTitles ReportTitles { get; private set; }

        public void Print()
        {
            using (PrintDocument d = Document()) d.Print();
        }

        public void PrintPreview()
        {
            using (PrintDocument d = Document())
            using (var dlg = new PrintPreviewDialog { Document = d, Width = 900, Height = 700 })
                dlg.ShowDialog(FindForm());
        }

        public void ExportToPDF(string path)
        {
            if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new FontFiles();
            var doc = new PdfDocument();
            doc.Info.Title = ReportTitles.Count > 0 ? ReportTitles[0].Text : Name;
            PaperSize ps = PageSetup.PaperSize;
            int next = _fixedRows;
            for (bool more = true, first = true; more; first = false)
            {
                PdfPage page = doc.AddPage();
                page.Width = XUnit.FromPoint(ps != null ? ps.Width * .72 : 595);
                page.Height = XUnit.FromPoint(ps != null ? ps.Height * .72 : 842);
                using (XGraphics xg = XGraphics.FromPdfPage(page))
                    more = RenderPage(new PdfPainter(xg), null, new SizeF((float)page.Width.Point, (float)page.Height.Point), 72, ref next, first);
            }
            doc.Save(path);
        }

        private PrintDocument Document()
        {
            var d = new PrintDocument { DocumentName = ReportTitles.Count > 0 ? ReportTitles[0].Text : Name };
            if (PageSetup.PrinterName.Length > 0) d.PrinterSettings.PrinterName = PageSetup.PrinterName;
            if (PageSetup.PaperSize != null) d.DefaultPageSettings.PaperSize = PageSetup.PaperSize;
            int next = 0;
            bool first = true;
            d.BeginPrint += delegate { next = _fixedRows; first = true; };
            d.PrintPage += (s, e) =>
            {
                // Previews draw in the default 1/100 inch, printers in points: mono places text
                // right only so (and .NET draws right in both).
                bool preview = d.PrintController.IsPreview;
                if (!preview) e.Graphics.PageUnit = GraphicsUnit.Point;
                float upi = preview ? 100 : 72;
                var page = new SizeF(e.PageBounds.Width * upi / 100, e.PageBounds.Height * upi / 100);
                e.HasMorePages = RenderPage(new GdiPainter(e.Graphics), e.Graphics, page, upi, ref next, first);
                first = false;
            };
            return d;
        }

        /// <summary>
        /// Draws one page (size in units, upi to the inch) starting at data row next; returns true
        /// while rows remain. A grid pixel is 1/96 inch, times the fit factor that brings the columns
        /// within the margins.
        /// </summary>
        private bool RenderPage(Painter p, Graphics g, SizeF page, float upi, ref int next, bool first)
        {
            float cm = upi / 2.54f;
            PageSetup ps = PageSetup;
            int c0 = ps.PrintFixedColumn ? 0 : Math.Min(_fixedCols, Cols);
            float total = 0, w = page.Width - (ps.LeftMargin + ps.RightMargin) * cm, y = 0;
            for (int c = c0; c < Cols; c++) total += _cols[c].Width;
            p.Fit = total > 0 ? Math.Min(1, w / (total * upi / 96)) : 1;
            p.K = upi / 96 * p.Fit;
            p.X0 = ps.LeftMargin * cm;
            p.Y0 = ps.TopMargin * cm;
            float height = (page.Height - (ps.TopMargin + ps.BottomMargin) * cm) / p.K;
            foreach (ReportTitle t in ReportTitles.Where(t => first || t.PrintOnAllPages))
            {
                float th = t.Font.GetHeight(96);
                AlignmentEnum a = t.Alignment == HorizontalAlignment.Left ? AlignmentEnum.LeftCentered
                    : t.Alignment == HorizontalAlignment.Right ? AlignmentEnum.RightCentered : AlignmentEnum.Centered;
                p.Text(t.Text, t.Font, t.Color, new RectangleF(0, y, w / p.K, th), a, false);
                y += th + t.Spacing;
            }
            if (ps.PrintFixedRow)
                for (int r = 0; r < _fixedRows && r < Rows; r++) y = PrintRow(p, g, r, c0, y);
            int row = next;
            for (bool any = false; row < Rows; row++)
            {
                if (!_rows[row].Visible) continue;
                if (any && y + RowHeight(row) > height) break;
                y = PrintRow(p, g, row, c0, y);
                any = true;
            }
            next = row;
            return row < Rows;
        }

        private float PrintRow(Painter p, Graphics g, int r, int c0, float y)
        {
            if (!_rows[r].Visible) return y;
            float x = 0;
            for (int c = c0; c < Cols; x += _cols[c++].Width)
                DrawCell(p, g, r, c, new RectangleF(x, y, _cols[c].Width, RowHeight(r)), false);
            return y + RowHeight(r);
        }
    }

    /// <summary>Draws in grid pixels, mapped by K (units per pixel) from the origin X0, Y0.</summary>
    internal abstract class Painter
    {
        public float K = 1, X0, Y0, Fit = 1;
        public RectangleF Map(RectangleF r) { return new RectangleF(X0 + r.X * K, Y0 + r.Y * K, r.Width * K, r.Height * K); }
        public abstract void Fill(Color c, RectangleF r);
        public abstract void Box(Color c, RectangleF r);
        public abstract void Line(Color c, float x1, float y1, float x2, float y2);
        public abstract void Text(string s, Font f, Color c, RectangleF r, AlignmentEnum a, bool wrap);
        public virtual bool Image(Image img, RectangleF r) { return false; }

        /// <summary>Horizontal and vertical alignment as 0 near, 1 centre, 2 far.</summary>
        protected static bool NoWrap(AlignmentEnum a, bool wrap, out int h, out int v)
        {
            string n = a.ToString();
            h = n.StartsWith("Right") ? 2 : n == "Centered" ? 1 : 0;
            v = n.Contains("Top") ? 0 : 1;
            return !wrap || n.EndsWith("NoWrap");
        }
    }

    internal class GdiPainter : Painter
    {
        private readonly Graphics _g;
        private readonly Dictionary<Font, Font> _fonts = new Dictionary<Font, Font>();
        public GdiPainter(Graphics g) { _g = g; }

        public override void Fill(Color c, RectangleF r) { using (var b = new SolidBrush(c)) _g.FillRectangle(b, Map(r)); }
        public override void Box(Color c, RectangleF r)
        {
            r = Map(r);
            using (var p = new Pen(c, K)) _g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
        }
        public override void Line(Color c, float x1, float y1, float x2, float y2)
        {
            using (var p = new Pen(c, 1.5f * K)) _g.DrawLine(p, X0 + x1 * K, Y0 + y1 * K, X0 + x2 * K, Y0 + y2 * K);
        }
        public override void Text(string s, Font f, Color c, RectangleF r, AlignmentEnum a, bool wrap)
        {
            int h, v;
            using (var sf = new StringFormat { Trimming = StringTrimming.EllipsisCharacter })
            using (var b = new SolidBrush(c))
            {
                if (NoWrap(a, wrap, out h, out v)) sf.FormatFlags = StringFormatFlags.NoWrap;
                sf.Alignment = (StringAlignment)h;
                sf.LineAlignment = (StringAlignment)v;
                // Pages size the font in page units, as K maps the cells (mono sizes a point font
                // at 96 dpi whatever the page unit).
                Font sized;
                if (K != 1 && !_fonts.TryGetValue(f, out sized)) _fonts[f] = new Font(f.FontFamily, f.SizeInPoints * K * 96 / 72, f.Style, GraphicsUnit.World);
                _g.DrawString(s, K != 1 ? _fonts[f] : f, b, Map(r), sf);
            }
        }
        public override bool Image(Image img, RectangleF r)
        {
            r = Map(r);
            float w = img.Width * K, h = img.Height * K;
            _g.DrawImage(img, r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h);
            return true;
        }
    }

    internal class PdfPainter : Painter
    {
        private readonly XGraphics _g;
        public PdfPainter(XGraphics g) { _g = g; }
        private static XColor X(Color c) { return XColor.FromArgb(c.ToArgb()); }
        private XRect R(RectangleF r) { r = Map(r); return new XRect(r.X, r.Y, r.Width, r.Height); }

        public override void Fill(Color c, RectangleF r) { _g.DrawRectangle(new XSolidBrush(X(c)), R(r)); }
        public override void Box(Color c, RectangleF r) { _g.DrawRectangle(new XPen(X(c), K), R(r)); }
        public override void Line(Color c, float x1, float y1, float x2, float y2)
        {
            _g.DrawLine(new XPen(X(c), 1.5 * K), X0 + x1 * K, Y0 + y1 * K, X0 + x2 * K, Y0 + y2 * K);
        }
        public override void Text(string s, Font f, Color c, RectangleF r, AlignmentEnum a, bool wrap)
        {
            if (string.IsNullOrEmpty(s)) return;
            int h, v;
            bool noWrap = NoWrap(a, wrap, out h, out v);
            // Devanagari text asks fontconfig for any face covering it (under mono f.Name is already
            // a substitute, which may not).
            string family = s.Any(ch => ch >= '\u0900' && ch <= '\u097F') ? ":lang=hi" : f.Name;
            var font = new XFont(family, f.SizeInPoints * Fit, (XFontStyleEx)(int)f.Style);
            XRect rect = R(r);
            var brush = new XSolidBrush(X(c));
            XGraphicsState state = _g.Save();
            _g.IntersectClip(rect);
            if (noWrap)
                _g.DrawString(s, font, brush, rect, new XStringFormat { Alignment = (XStringAlignment)h, LineAlignment = (XLineAlignment)v });
            else
                new XTextFormatter(_g) { Alignment = (XParagraphAlignment)(h + 1) }.DrawString(s, font, brush, rect, XStringFormats.TopLeft);
            _g.Restore(state);
        }
    }

    /// <summary>Finds font files for PDFsharp through fontconfig (fc-match), else the Windows fonts folder.</summary>
    internal class FontFiles : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            string pattern = familyName + (bold ? ":bold" : "") + (italic ? ":italic" : "");
            try
            {
                var psi = new ProcessStartInfo("fc-match", "-f %{file} \"" + pattern + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
                using (Process p = Process.Start(psi))
                {
                    string file = p.StandardOutput.ReadToEnd().Trim();
                    p.WaitForExit();
                    if (File.Exists(file)) return new FontResolverInfo(file);
                }
            }
            catch (System.ComponentModel.Win32Exception) { }
            string fonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            return new FontResolverInfo(Path.Combine(fonts, bold ? "arialbd.ttf" : "arial.ttf"));
        }

        public byte[] GetFont(string faceName) { return File.ReadAllBytes(faceName); }
    }
}
