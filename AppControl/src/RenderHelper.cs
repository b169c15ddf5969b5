/*
 * Colour arithmetic and the rounded, gradient background that ButtonItem paints its items with.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AppControl
{
    public static class RenderHelper
    {
        /// <summary>
        /// 在基色上加上各分量的偏移，结果限制在 0..255
        /// </summary>
        public static Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            return Color.FromArgb(Clamp(colorBase.A + a), Clamp(colorBase.R + r),
                Clamp(colorBase.G + g), Clamp(colorBase.B + b));
        }

        private static int Clamp(int v)
        {
            return v < 0 ? 0 : (v > 255 ? 255 : v);
        }

        /// <summary>
        /// 绘制渐变背景：baseColor 渐变到 borderColor，basePosition 为到达 borderColor 的位置（0..1），
        /// drawGlass 时在上半部加一层半透明高光，drawBorder 时用 innerBorderColor 描边
        /// </summary>
        public static void RenderBackgroundInternal(Graphics g, Rectangle rect, Color baseColor, Color borderColor,
            Color innerBorderColor, RoundStyle style, int roundWidth, float basePosition, bool drawBorder,
            bool drawGlass, LinearGradientMode mode)
        {
            if (rect.Width <= 0 || rect.Height <= 0) return;
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, baseColor, borderColor, mode))
            {
                brush.SetBlendTriangularShape(Math.Max(0f, Math.Min(1f, basePosition)));
                g.FillPath(brush, path);
                if (drawGlass)
                {
                    Rectangle glass = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height / 2);
                    using (GraphicsPath gp = GraphicsPathHelper.CreatePath(glass, roundWidth, style, false))
                    using (SolidBrush gb = new SolidBrush(Color.FromArgb(60, Color.White)))
                    {
                        g.FillPath(gb, gp);
                    }
                }
                if (drawBorder)
                {
                    using (GraphicsPath bp = GraphicsPathHelper.CreatePath(rect, roundWidth, style, true))
                    using (Pen pen = new Pen(innerBorderColor))
                    {
                        g.DrawPath(pen, bp);
                    }
                }
            }
            g.SmoothingMode = old;
        }
    }
}
