/*
 * Static rectangle helpers for layout: shrink a rectangle by a padding, test for zero or negative
 * size, and mirror a rectangle horizontally for right-to-left layout.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AppHelper
{
    public class LayoutUtils
    {
        // Methods
        public static Rectangle DeflateRect(Rectangle rect, Padding padding)
        {
            rect.X += padding.Left;
            rect.Y += padding.Top;
            rect.Width -= padding.Horizontal;
            rect.Height -= padding.Vertical;
            return rect;
        }

        public static bool IsEmptyRect(Rectangle rect)
        {
            return ((rect.Width <= 0) || (rect.Height <= 0));
        }

        /// <summary>
        /// Mirrors X inside the container width. With a container width of 100, X 10 and width 20,
        /// Right is 30, so X becomes 70.
        /// </summary>
        public static Rectangle RTLTranslate(Rectangle bounds, Rectangle withinBounds)
        {
            bounds.X = withinBounds.Width - bounds.Right;
            return bounds;
        }
    }

}
