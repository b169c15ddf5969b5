/*
 * Drawing of skin images and rounded shapes for the image-based controls.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// Both modes draw through Graphics.DrawImage; DrawNineSlice is also used by MenuRenderer for a
    /// menu bar background image.
    /// </summary>
    public static class DrawHelper
    {
        /// <summary>
        /// 把图片画到 rect 中。method 为 true 时按九宫格拉伸（四角保持原样），否则整张拉伸
        /// </summary>
        public static void RendererBackground(Graphics g, Rectangle rect, Image backgroundImage, bool method)
        {
            // A null image or an empty target draws nothing.
            if (backgroundImage == null || rect.Width <= 0 || rect.Height <= 0) return;
            int w = backgroundImage.Width, h = backgroundImage.Height;
            if (!method)
            {
                g.DrawImage(backgroundImage, rect, 0, 0, w, h, GraphicsUnit.Pixel);
                return;
            }
            // Each margin is a third of the image: a 30×24 image keeps 10 px at left and right and
            // 8 px at top and bottom unstretched.
            DrawNineSlice(g, rect, backgroundImage, new Padding(w / 3, h / 3, w / 3, h / 3));
        }

        /// <summary>
        /// 九宫格绘制：margin 为四边不拉伸的宽度
        /// </summary>
        internal static void DrawNineSlice(Graphics g, Rectangle rect, Image image, Padding margin)
        {
            int w = image.Width, h = image.Height;
            // Each margin is capped at half of the smaller of the image and the target, so
            // opposite margins never overlap. A left margin of 10 in a 12 px wide target becomes
            // min(10, 6) = 6.
            int l = System.Math.Min(margin.Left, System.Math.Min(w, rect.Width) / 2);
            int r = System.Math.Min(margin.Right, System.Math.Min(w, rect.Width) / 2);
            int t = System.Math.Min(margin.Top, System.Math.Min(h, rect.Height) / 2);
            int b = System.Math.Min(margin.Bottom, System.Math.Min(h, rect.Height) / 2);
            // dx/dy are the target grid edges and sx/sy the matching source edges. Corner cells
            // are copied 1:1, edge cells stretch one way, the centre both ways.
            int[] dx = { rect.X, rect.X + l, rect.Right - r, rect.Right };
            int[] dy = { rect.Y, rect.Y + t, rect.Bottom - b, rect.Bottom };
            int[] sx = { 0, l, w - r, w };
            int[] sy = { 0, t, h - b, h };
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Rectangle dest = Rectangle.FromLTRB(dx[i], dy[j], dx[i + 1], dy[j + 1]);
                    // Cells left empty, as when the margins take the whole width, are skipped.
                    if (dest.Width <= 0 || dest.Height <= 0 || sx[i + 1] <= sx[i] || sy[j + 1] <= sy[j]) continue;
                    g.DrawImage(image, dest, sx[i], sy[j], sx[i + 1] - sx[i], sy[j + 1] - sy[j], GraphicsUnit.Pixel);
                }
            }
        }

        /// <summary>
        /// 圆角矩形路径；ellipse 为 true 时为内切椭圆
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, bool ellipse)
        {
            if (ellipse)
            {
                GraphicsPath path = new GraphicsPath();
                // The radius is ignored here; the 1 px taken off keeps the ellipse outline inside
                // rect.
                path.AddEllipse(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                return path;
            }
            return GraphicsPathHelper.CreatePath(rect, radius, RoundStyle.All, true);
        }
    }
}
