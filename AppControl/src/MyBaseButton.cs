/*
 * A Button painted as a rounded block of BaseColor: lighter while the mouse is over it, darker
 * while it is pressed, grey when disabled. ShowNice adds a glass highlight on the upper half.
 * The corners follow RoundStyle and Radius; image and text are drawn over the block.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AppControl
{
    public class MyBaseButton : Button
    {
        private Color _baseColor = Color.FromArgb(51, 161, 224);
        private RoundStyle _roundStyle = RoundStyle.All;
        private int _radius = 4;
        private bool _showNice = true;
        private ControlState _state = ControlState.Normal;

        public MyBaseButton()
        {
            // UserPaint hands all painting to OnPaint; SupportsTransparentBackColor lets BackColor
            // be transparent.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            ForeColor = Color.White;
        }

        [Category("附加属性"), Description("按钮基色")]
        public Color BaseColor
        {
            get { return _baseColor; }
            set { _baseColor = value; Invalidate(); }
        }

        [Category("附加属性"), DefaultValue(typeof(RoundStyle), "1"), Description("圆角样式")]
        public RoundStyle RoundStyle
        {
            get { return _roundStyle; }
            set { _roundStyle = value; Invalidate(); }
        }

        [Category("附加属性"), DefaultValue(4), Description("圆角半径")]
        public int Radius
        {
            get { return _radius; }
            // Values below 1 become 1.
            set { _radius = value < 1 ? 1 : value; Invalidate(); }
        }

        [Category("附加属性"), DefaultValue(true), Description("是否绘制玻璃高光")]
        public bool ShowNice
        {
            get { return _showNice; }
            set { _showNice = value; Invalidate(); }
        }

        /// <summary>
        /// Every state change repaints, so the colour follows the mouse at once.
        /// </summary>
        private void SetState(ControlState state)
        {
            _state = state;
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            SetState(ControlState.Hover);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetState(ControlState.Normal);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button shows the pressed look; other buttons leave the state as it is.
            if (e.Button == MouseButtons.Left) SetState(ControlState.Pressed);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing over the button returns to Hover; releasing after dragging off it returns
            // to Normal.
            SetState(ClientRectangle.Contains(e.Location) ? ControlState.Hover : ControlState.Normal);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The parent's colour is painted first so the corners outside the rounded path match
            // what is behind. Without a parent this step is skipped.
            if (Parent != null)
            {
                using (SolidBrush back = new SolidBrush(Parent.BackColor))
                {
                    g.FillRectangle(back, ClientRectangle);
                }
            }
            Color color = _baseColor;
            // Disabled wins over any mouse state. Only Hover and Pressed change the colour; any
            // other state uses BaseColor.
            if (!Enabled) color = SystemColors.ControlDark;
            else if (_state == ControlState.Hover) color = RenderHelper.GetColor(_baseColor, 0, 25, 25, 25);
            else if (_state == ControlState.Pressed) color = RenderHelper.GetColor(_baseColor, 0, -35, -24, -9);
            Rectangle rect = ClientRectangle;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, _radius, _roundStyle, true))
            using (SolidBrush brush = new SolidBrush(color))
            using (Pen pen = new Pen(RenderHelper.GetColor(color, 0, -30, -30, -30)))
            {
                g.FillPath(brush, path);
                if (_showNice && rect.Height > 2)
                {
                    Rectangle glass = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height / 2);
                    // The glass covers the upper half. All becomes Top, so its lower corners stay
                    // square where it meets the body. Bottom becomes None, because the top corners
                    // are square then. Other styles are kept.
                    using (GraphicsPath gp = GraphicsPathHelper.CreatePath(glass, _radius, _roundStyle == RoundStyle.Bottom ? RoundStyle.None : (_roundStyle == RoundStyle.All ? RoundStyle.Top : _roundStyle), true))
                    using (LinearGradientBrush gb = new LinearGradientBrush(glass, Color.FromArgb(110, Color.White), Color.FromArgb(30, Color.White), LinearGradientMode.Vertical))
                    {
                        g.FillPath(gb, gp);
                    }
                }
                // The border is drawn after the glass, so it stays visible on top.
                g.DrawPath(pen, path);
            }
            // Image and text are laid out 1 px inside the border.
            Rectangle content = Rectangle.Inflate(rect, -1, -1);
            if (Image != null)
            {
                // 无文字时图片居中，有文字时图片在左、文字在其右侧
                Size s = Image.Size;
                // With no text the image is centred: content 98 wide and a 16 px image gives x = 1
                // + 41 = 42. With text it sits at the left.
                int x = string.IsNullOrEmpty(Text) ? content.X + (content.Width - s.Width) / 2 : content.X;
                g.DrawImage(Image, new Rectangle(x, content.Y + (content.Height - s.Height) / 2, s.Width, s.Height));
                // The text is then centred in the space to the right of the image.
                if (!string.IsNullOrEmpty(Text)) content = Rectangle.FromLTRB(x + s.Width, content.Y, content.Right, content.Bottom);
            }
            TextRenderer.DrawText(g, Text, Font, content, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
