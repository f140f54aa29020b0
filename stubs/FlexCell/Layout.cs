// Stand-in for the commercial FlexCell grid: LoadFromXMLString reads a grid layout in this
// stand-in's own plain XML format (not FlexCell's):
//
//   <grid rows="3" cols="8" fixedrows="2" fixedcols="1" rowheight="20" font="Tahoma,9" printgridlines="false">
//     <col index="1" width="50" align="RightCentered" mask="Digital" type="TextBox" />
//     <row index="0" height="24" visible="false" />
//     <cell row="1" col="1" align="Centered" font="Tahoma,10,Bold" wrap="true">Employee id</cell>
//   </grid>
//
// Every attribute is optional; indexes count from 0, sizes are pixels. grid: rows, cols,
// fixedrows, fixedcols, rowheight (DefaultRowHeight), font (the grid's font), printgridlines
// (PageSetup.PrintGridLines). col: width, align
// (AlignmentEnum: General, LeftTopNoWrap, LeftCentered, Centered, RightCentered), mask
// (MaskEnum), type (CellTypeEnum). row: height, visible. cell: its text is the element's text;
// align, font, wrap (true/false). A font is "Family,size[,Style[,Style]]" with FontStyle names
// (Bold, Italic, Underline, Strikeout). Loading sets the grid's size first, then clears every
// cell's text, font and alignment, then applies col, row and cell elements in document order.
// Column and row settings the layout does not name are kept.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace FlexCell
{
    public partial class Grid
    {
        public void LoadFromXMLString(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlElement g = doc.DocumentElement;
            if (Has(g, "cols")) Cols = Int(g, "cols");
            if (Has(g, "rows")) Rows = Int(g, "rows");
            if (Has(g, "fixedrows")) _fixedRows = Int(g, "fixedrows");
            if (Has(g, "fixedcols")) _fixedCols = Int(g, "fixedcols");
            if (Has(g, "rowheight")) _defaultRowHeight = (short)Int(g, "rowheight");
            if (Has(g, "font")) Font = ParseFont(g.GetAttribute("font"));
            if (Has(g, "printgridlines")) PageSetup.PrintGridLines = bool.Parse(g.GetAttribute("printgridlines"));
            foreach (RowData d in _rows) d.Cells = new CellData[Cols];
            foreach (XmlElement e in g.ChildNodes.OfType<XmlElement>())
            {
                if (e.Name == "col")
                {
                    Column c = Column(Int(e, "index"));
                    if (Has(e, "width")) c.Width = (short)Int(e, "width");
                    if (Has(e, "align")) c.Alignment = Enum<AlignmentEnum>(e, "align");
                    if (Has(e, "mask")) c.Mask = Enum<MaskEnum>(e, "mask");
                    if (Has(e, "type")) c.CellType = Enum<CellTypeEnum>(e, "type");
                }
                else if (e.Name == "row")
                {
                    Row r = Row(Int(e, "index"));
                    if (Has(e, "height")) r.Height = (short)Int(e, "height");
                    if (Has(e, "visible")) r.Visible = bool.Parse(e.GetAttribute("visible"));
                }
                else if (e.Name == "cell")
                {
                    Cell c = Cell(Int(e, "row"), Int(e, "col"));
                    c.Text = e.InnerText;
                    if (Has(e, "align")) c.Alignment = Enum<AlignmentEnum>(e, "align");
                    if (Has(e, "font")) c.Font = ParseFont(e.GetAttribute("font"));
                    if (Has(e, "wrap")) c.WrapText = bool.Parse(e.GetAttribute("wrap"));
                }
            }
            Changed();
        }

        private static bool Has(XmlElement e, string name) { return e.HasAttribute(name); }
        private static int Int(XmlElement e, string name) { return int.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture); }
        private static T Enum<T>(XmlElement e, string name) { return (T)System.Enum.Parse(typeof(T), e.GetAttribute(name), true); }

        private static Font ParseFont(string s)
        {
            string[] p = s.Split(new[] { ',' }, 3);
            FontStyle style = p.Length > 2 ? (FontStyle)System.Enum.Parse(typeof(FontStyle), p[2], true) : FontStyle.Regular;
            return new Font(p[0].Trim(), float.Parse(p[1], CultureInfo.InvariantCulture), style);
        }
    }
}
