/*
 * Builds rounded-rectangle paths. correction takes one pixel off the width and height so that a
 * path used for an outline stays inside the rectangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AppControl
{
    public static class GraphicsPathHelper
    {
        public static GraphicsPath CreatePath(RectangleF rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            float c = correction ? 1 : 0;
            float w = rect.Width - c, h = rect.Height - c;
            // The diameter is capped at the shorter side. For 100×6 with correction, w=99, h=5,
            // and radius 4 gives d = min(8, 5) = 5.
            float d = System.Math.Min(radius * 2, System.Math.Min(w, h));
            bool top = style == RoundStyle.All || style == RoundStyle.Top;
            bool bottom = style == RoundStyle.All || style == RoundStyle.Bottom;
            // A zero diameter, or a style that is not All, Top or Bottom, gives a plain rectangle.
            if (d <= 0 || (!top && !bottom))
            {
                path.AddRectangle(new RectangleF(rect.X, rect.Y, w, h));
                return path;
            }
            float x = rect.X, y = rect.Y;
            // The figure runs clockwise from the top-left: arcs for the rounded sides, a straight
            // line for a flat side, and CloseFigure joins the end back to the start.
            if (top)
            {
                path.AddArc(x, y, d, d, 180, 90);
                path.AddArc(x + w - d, y, d, d, 270, 90);
            }
            else
            {
                path.AddLine(x, y, x + w, y);
            }
            if (bottom)
            {
                path.AddArc(x + w - d, y + h - d, d, d, 0, 90);
                path.AddArc(x, y + h - d, d, d, 90, 90);
            }
            else
            {
                path.AddLine(x + w, y + h, x, y + h);
            }
            path.CloseFigure();
            return path;
        }
    }
}
