/*
 * A borderless form with a flat caption bar of its own (Windows 8 look). The caption is
 * CaptionHeight pixels of ColorTable.CaptionActive carrying the icon and the title in
 * ColorTable.CaptionText, the frame around the client area is BorderWidth pixels of the same
 * colour, and Padding keeps docked controls inside both. The caption moves the window; the
 * minimise, maximise and close buttons follow MinimizeBox, MaximizeBox and ControlBox and sit
 * ControlBoxOffset away from the top-right corner. With CanResize the right and bottom frame
 * edges resize it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AppControl
{
    public class Win8Form : Form
    {
        /// <summary>
        /// 标题栏颜色
        /// </summary>
        public class Win8ColorTable
        {
            public Color CaptionActive { get; set; } = ControlMess.AppColor;
            public Color CaptionText { get; set; } = Color.White;
        }

        private int _borderWidth = 8;
        private int _captionHeight = 25;
        private bool _canResize = true;
        private Point _controlBoxOffset = new Point(6, 0);
        private readonly Win8ColorTable _colorTable = new Win8ColorTable();

        // 拖动状态：0 无，1 移动，2 改变大小
        private int _dragMode;
        private Point _dragStart;
        private Rectangle _dragBounds;
        private Size _resizeEdge;
        private int _hoverBox = -1;
        private int _pressedBox = -1;

        public Win8Form()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            FormBorderStyle = FormBorderStyle.None;
            UpdatePadding();
        }

        [Category("附加属性"), DefaultValue(8), Description("边框宽度")]
        public int BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; UpdatePadding(); }
        }

        [Category("附加属性"), DefaultValue(25), Description("标题栏高度")]
        public int CaptionHeight
        {
            get { return _captionHeight; }
            set { _captionHeight = value; UpdatePadding(); }
        }

        [Category("附加属性"), DefaultValue(true), Description("是否可以改变窗口大小")]
        public bool CanResize
        {
            get { return _canResize; }
            set { _canResize = value; }
        }

        [Category("附加属性"), Description("控制按钮距右上角的偏移")]
        public Point ControlBoxOffset
        {
            get { return _controlBoxOffset; }
            set { _controlBoxOffset = value; Invalidate(); }
        }

        [Browsable(false)]
        public Win8ColorTable ColorTable
        {
            get { return _colorTable; }
        }

        private void UpdatePadding()
        {
            Padding = new Padding(_borderWidth, _captionHeight, _borderWidth, _borderWidth);
            Invalidate();
        }

        /// <summary>
        /// 控制按钮，从右往左：关闭(0)、最大化(1)、最小化(2)；不显示的按钮为空矩形
        /// </summary>
        private Rectangle[] ControlBoxRects()
        {
            Rectangle[] rects = new Rectangle[3];
            if (!ControlBox) return rects;
            int w = _captionHeight + 6, h = _captionHeight - 1;
            int x = ClientSize.Width - _controlBoxOffset.X - w;
            int y = _controlBoxOffset.Y;
            rects[0] = new Rectangle(x, y, w, h);
            if (MaximizeBox) { x -= w; rects[1] = new Rectangle(x, y, w, h); }
            if (MinimizeBox) { x -= w; rects[2] = new Rectangle(x, y, w, h); }
            return rects;
        }

        private int HitBox(Point p)
        {
            Rectangle[] rects = ControlBoxRects();
            for (int i = 0; i < rects.Length; i++)
            {
                if (!rects[i].IsEmpty && rects[i].Contains(p)) return i;
            }
            return -1;
        }

        private Size HitEdge(Point p)
        {
            if (!_canResize || WindowState != FormWindowState.Normal) return Size.Empty;
            int grip = Math.Max(_borderWidth, 4);
            return new Size(p.X >= ClientSize.Width - grip ? 1 : 0, p.Y >= ClientSize.Height - grip ? 1 : 0);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            _pressedBox = HitBox(e.Location);
            if (_pressedBox >= 0) { Invalidate(); return; }
            _resizeEdge = HitEdge(e.Location);
            if (_resizeEdge != Size.Empty) _dragMode = 2;
            else if (e.Y < _captionHeight && WindowState == FormWindowState.Normal) _dragMode = 1;
            _dragStart = Control.MousePosition;
            _dragBounds = Bounds;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point p = Control.MousePosition;
            int dx = p.X - _dragStart.X, dy = p.Y - _dragStart.Y;
            if (_dragMode == 1)
            {
                Location = new Point(_dragBounds.X + dx, _dragBounds.Y + dy);
                return;
            }
            if (_dragMode == 2)
            {
                Size = new Size(_dragBounds.Width + dx * _resizeEdge.Width, _dragBounds.Height + dy * _resizeEdge.Height);
                return;
            }
            Size edge = HitEdge(e.Location);
            Cursor = edge.Width == 1 && edge.Height == 1 ? Cursors.SizeNWSE
                : edge.Width == 1 ? Cursors.SizeWE : edge.Height == 1 ? Cursors.SizeNS : Cursors.Default;
            int hover = HitBox(e.Location);
            if (hover != _hoverBox) { _hoverBox = hover; Invalidate(new Rectangle(0, 0, ClientSize.Width, _captionHeight)); }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragMode = 0;
            int box = _pressedBox;
            _pressedBox = -1;
            Invalidate(new Rectangle(0, 0, ClientSize.Width, _captionHeight));
            if (box < 0 || box != HitBox(e.Location)) return;
            if (box == 0) Close();
            else if (box == 1) WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            else WindowState = FormWindowState.Minimized;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_hoverBox >= 0) { _hoverBox = -1; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate(new Rectangle(0, 0, ClientSize.Width, _captionHeight));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle all = ClientRectangle;
            using (SolidBrush frame = new SolidBrush(_colorTable.CaptionActive))
            using (SolidBrush back = new SolidBrush(BackColor))
            {
                g.FillRectangle(frame, all);
                g.FillRectangle(back, Rectangle.FromLTRB(_borderWidth, _captionHeight,
                    all.Right - _borderWidth, all.Bottom - _borderWidth));
            }
            int x = _borderWidth;
            if (ShowIcon && Icon != null && _captionHeight >= 16)
            {
                g.DrawIcon(Icon, new Rectangle(x, (_captionHeight - 16) / 2, 16, 16));
                x += 20;
            }
            Rectangle[] boxes = ControlBoxRects();
            int right = all.Right;
            foreach (Rectangle r in boxes) if (!r.IsEmpty) right = Math.Min(right, r.X);
            TextRenderer.DrawText(g, Text, Font, Rectangle.FromLTRB(x, 0, right, _captionHeight),
                _colorTable.CaptionText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            for (int i = 0; i < boxes.Length; i++)
            {
                if (boxes[i].IsEmpty) continue;
                DrawControlBox(g, boxes[i], i);
            }
        }

        private void DrawControlBox(Graphics g, Rectangle r, int kind)
        {
            if (_pressedBox == kind || _hoverBox == kind)
            {
                Color c = kind == 0 ? Color.FromArgb(232, 17, 35) : RenderHelper.GetColor(_colorTable.CaptionActive, 0, 30, 30, 30);
                if (_pressedBox == kind) c = RenderHelper.GetColor(c, 0, -35, -24, -9);
                using (SolidBrush b = new SolidBrush(c)) g.FillRectangle(b, r);
            }
            int s = Math.Max(r.Height / 3, 4);
            int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(_colorTable.CaptionText, 1.5f))
            {
                if (kind == 0)
                {
                    g.DrawLine(pen, cx - s / 2, cy - s / 2, cx + s / 2, cy + s / 2);
                    g.DrawLine(pen, cx - s / 2, cy + s / 2, cx + s / 2, cy - s / 2);
                }
                else if (kind == 1)
                {
                    g.DrawRectangle(pen, cx - s / 2, cy - s / 2, s, s);
                }
                else
                {
                    g.DrawLine(pen, cx - s / 2, cy + s / 2, cx + s / 2, cy + s / 2);
                }
            }
            g.SmoothingMode = old;
        }
    }
}
