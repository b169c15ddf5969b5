/*
 * A Label that can paint its text in a few styles (TextStyle): plain (Normal, None), at the left
 * edge (left), outlined by a pen of BorderSize in BorderColor (Border), or raised with a light and
 * a dark copy one pixel off (Outline3D). The outline styles draw the text as a path, anti-aliased.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AppControl
{
    public class MyLable : Label
    {
        private TextStyle _textStyle = TextStyle.Normal;
        private int _borderSize = 1;
        private Color _borderColor = Color.Black;

        [Category("附加属性"), DefaultValue(typeof(TextStyle), "Normal"), Description("文字样式")]
        public TextStyle TextStyle
        {
            get { return _textStyle; }
            set { _textStyle = value; Invalidate(); }
        }

        [Category("附加属性"), DefaultValue(1), Description("文字描边宽度")]
        public int BorderSize
        {
            get { return _borderSize; }
            set { _borderSize = value; Invalidate(); }
        }

        [Category("附加属性"), Description("文字描边颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_textStyle == TextStyle.Normal || _textStyle == TextStyle.None || string.IsNullOrEmpty(Text))
            {
                base.OnPaint(e);
                return;
            }
            Graphics g = e.Graphics;
            Rectangle rect = new Rectangle(Padding.Left, Padding.Top,
                ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
            Color fore = Enabled ? ForeColor : SystemColors.GrayText;
            if (_textStyle == TextStyle.left)
            {
                TextRenderer.DrawText(g, Text, Font, rect, fore,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                return;
            }
            using (StringFormat sf = new StringFormat())
            using (GraphicsPath path = new GraphicsPath())
            {
                sf.Alignment = Horizontal(TextAlign);
                sf.LineAlignment = Vertical(TextAlign);
                float emSize = g.DpiY * Font.SizeInPoints / 72f;
                path.AddString(Text, Font.FontFamily, (int)Font.Style, emSize, rect, sf);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                if (_textStyle == TextStyle.Border)
                {
                    using (Pen pen = new Pen(_borderColor, _borderSize * 2) { LineJoin = LineJoin.Round })
                    {
                        g.DrawPath(pen, path);
                    }
                }
                else
                {
                    using (Matrix m = new Matrix())
                    using (SolidBrush light = new SolidBrush(Color.FromArgb(160, Color.White)))
                    using (SolidBrush dark = new SolidBrush(Color.FromArgb(160, Color.Black)))
                    {
                        m.Translate(-1, -1);
                        path.Transform(m);
                        g.FillPath(light, path);
                        m.Reset();
                        m.Translate(2, 2);
                        path.Transform(m);
                        g.FillPath(dark, path);
                        m.Reset();
                        m.Translate(-1, -1);
                        path.Transform(m);
                    }
                }
                using (SolidBrush brush = new SolidBrush(fore))
                {
                    g.FillPath(brush, path);
                }
            }
        }

        private static StringAlignment Horizontal(ContentAlignment a)
        {
            if ((a & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0) return StringAlignment.Near;
            if ((a & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0) return StringAlignment.Far;
            return StringAlignment.Center;
        }

        private static StringAlignment Vertical(ContentAlignment a)
        {
            if ((a & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0) return StringAlignment.Near;
            if ((a & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0) return StringAlignment.Far;
            return StringAlignment.Center;
        }
    }
}
