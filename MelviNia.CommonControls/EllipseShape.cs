/*
 * Builds a closed rounded-rectangle outline for a control of the given size. It adds four
 * 90-degree arcs, each inside an ellipseWidth by ellipseHeight box in one corner, and GDI+ joins
 * consecutive arcs with straight edges. For a 100 by 40 size and 20 by 20 boxes the arcs sit at
 * (0,0), (80,0), (80,20) and (0,20). Any exception is swallowed and the path built so far is
 * returned.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MelviNia.CommonControls
{
    public static class EllipseShape
    {
        public static GraphicsPath CreateRoundRectangle(Size controlSize, int ellipseWidth, int ellipseHeight)
        {
            GraphicsPath rrPath = new GraphicsPath();
            try
            {
                rrPath.StartFigure();
                int width = controlSize.Width;
                int height = controlSize.Height;
                rrPath.AddArc(new System.Drawing.Rectangle(0, 0, ellipseWidth, ellipseHeight), 180, 90);
                rrPath.AddArc(new System.Drawing.Rectangle(width - ellipseWidth, 0, ellipseWidth, ellipseHeight), -90, 90);
                rrPath.AddArc(new System.Drawing.Rectangle(width - ellipseWidth, height - ellipseHeight, ellipseWidth, ellipseHeight), 0, 90);
                rrPath.AddArc(new System.Drawing.Rectangle(0, height - ellipseHeight, ellipseWidth, ellipseHeight), 90, 90);
                rrPath.CloseFigure();
            }
            catch (Exception)
            { }
            return rrPath;
        }
    }
}
