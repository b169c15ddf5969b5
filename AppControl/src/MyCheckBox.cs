/*
 * Draws a check box entirely by hand. The caption is rendered to the right of a 17-pixel square
 * glyph, and the glyph is an image chosen from the current ControlMess.AppStyle by enabled state,
 * check state and the last mouse event. The mouse overrides record that event in MouseState, whose
 * setter invalidates the control, so every enter, press, release and leave leads to an OnPaint
 * that reads the state back to pick the normal or highlight image. When the box is enabled and
 * indeterminate, an extra image is painted over the normal or highlight glyph.
 */
using System; 
using System.ComponentModel;
using System.Drawing; 
using System.Windows.Forms;
using AppResource;

namespace AppControl
{
    [DefaultProperty("Checked")]
    [ToolboxBitmap(typeof(CheckBox))]
    [DefaultEvent("CheckedChanged")]
    public class MyCheckBox : CheckBox
    {
        /// <summary>
        /// Last mouse event seen; starts at Normal so the first paint uses the non-highlight
        /// images.
        /// </summary>
        private EMouseState _mouseState = EMouseState.Normal;

        public MyCheckBox()
        {
            // UserPaint hands all drawing to OnPaint, and the double-buffer flags paint off-screen
            // within WM_PAINT only, which avoids flicker when the glyph changes on each mouse
            // event.
            SetStyle(ControlStyles.UserPaint  | ControlStyles.ResizeRedraw | ControlStyles.Selectable| ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Not opaque, and with a transparent back colour, so the parent's background shows
            // around the glyph and text.
            SetStyle(ControlStyles.Opaque, false);
            UpdateStyles();
            this.BackColor = Color.Transparent;
        }

        internal Rectangle TextRect
        {
            // Text area starts after the 17-pixel glyph column and fills the rest of the control;
            // the VerticalCenter flag in OnPaint centres the text vertically within it.
            get { return new Rectangle(17, 0, Width - 17, Height); }
        }

        internal Rectangle ImageRect
        {
            // Glyph square is 17x17 at the left edge, centred vertically: for Height 23, y = (23 -
            // 17) / 2 = 3; for Height 12, y = -5 / 2 = -2 and the glyph overhangs the top.
            get { return new Rectangle(0, ((Height - 17) / 2), 17, 17); }
        }

        internal EMouseState MouseState
        {
            get { return _mouseState; }
            // Setting the state invalidates, so the glyph is redrawn for the new state; the mouse
            // overrides rely on this instead of calling Invalidate themselves.
            set
            {
                _mouseState = value;
                Invalidate();
            }
        }

        [DefaultValue("MyCheckBox")]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;//使绘图质量最高，即消除锯齿
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            TextFormatFlags txtFlags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;// 文字对齐格式
            // Disabled text is always drawn light grey, whatever ForeColor is.
            var fontColor = Enabled ? ForeColor : Color.LightGray;

            // Text is painted first, then the glyph image on top of it.
            TextRenderer.DrawText(e.Graphics, Text, Font, TextRect, fontColor, txtFlags);
            if (!Enabled)
            {
                switch (CheckState)
                {
                    case System.Windows.Forms.CheckState.Checked:
                        break;
                    case System.Windows.Forms.CheckState.Indeterminate:
                        break;
                    case System.Windows.Forms.CheckState.Unchecked:
                        using (var imageBox = AssemblyHelper.GetImage(ControlMess.AppStyle + ".CheckBox.normal.png"))
                        {
                            g.DrawImage(imageBox, ImageRect);
                        }
                        break;
                }
            }
            else
            {
                // Normal and Leave use the plain images; Move, Down and Up all use the highlight
                // images, so the glyph stays highlighted after a release until the pointer leaves.
                switch (_mouseState)
                {
                    case EMouseState.Normal:
                    case EMouseState.Leave:
                        if (Checked == true)
                            using (var imageBox = AssemblyHelper.GetImage(ControlMess.AppStyle + ".CheckBox.tick_normal.png"))
                            {
                                g.DrawImage(imageBox, ImageRect);
                            }
                        else
                            using (var imageBox = AssemblyHelper.GetImage(ControlMess.AppStyle + ".CheckBox.normal.png"))
                            {
                                g.DrawImage(imageBox, ImageRect);
                            }
                        break;
                    case EMouseState.Move:
                    case EMouseState.Down:
                    case EMouseState.Up:
                        if (Checked == true)
                            using (var imageBox = AssemblyHelper.GetImage(ControlMess.AppStyle + ".CheckBox.tick_highlight.png"))
                            {
                                g.DrawImage(imageBox, ImageRect);
                            }

                        else
                            using (var imageBox = AssemblyHelper.GetImage(ControlMess.AppStyle + ".CheckBox.hightlight.png"))
                            {
                                g.DrawImage(imageBox, ImageRect);
                            }

                        break;
                }
                // The indeterminate overlay is drawn over the glyph just painted; one overlay
                // image is used for Down or Move and the other for Normal, Leave and Up.
                if (CheckState == System.Windows.Forms.CheckState.Indeterminate)
                {
                    if (MouseState == EMouseState.Down || MouseState == EMouseState.Move)
                        using (var imageBox = AssemblyHelper.GetImage(ControlMess.AppStyle + ".CheckBox._tick_normal.png"))
                        {
                            g.DrawImage(imageBox, ImageRect);
                        }

                    else
                        using (var imageBox = AssemblyHelper.GetImage(ControlMess.AppStyle + ".CheckBox._tick_highlight.png"))
                        {
                            g.DrawImage(imageBox, ImageRect);
                        }
                }
            }
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            base.OnMouseEnter(eventargs);
            MouseState = EMouseState.Move;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            MouseState = EMouseState.Down;
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);
            MouseState = EMouseState.Leave;
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            MouseState = EMouseState.Up;
        }


    }
}
