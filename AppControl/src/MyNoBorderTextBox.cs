/*
 * Makes the box look borderless by painting over its single-line frame in its own background
 * colour. It shows a grey hint when it is empty and unfocused, and filters typed characters by a
 * chosen input kind. On each repaint WndProc lets the base control paint first, then draws the
 * hint over the client area, then covers the frame through the whole-window device context. Key
 * filtering runs in OnKeyPress before the base handler, so rejected keys never reach KeyPress
 * subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace AppControl
{
    /// <summary>
    /// 无边框文本输入框
    /// </summary>
    public class MyNoBorderTextBox : TextBox
    {
        /// <summary>
        /// 获取窗口DC
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);
        /// <summary>
        /// 释放DC
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        Image _borderImage = AppResource.AssemblyHelper.GetImage(ControlMess.AppStyle + ".TextBox.normal.png");//边框图片

        /// <summary>
        /// 限制允许输入的类型类型
        /// </summary>
        public new enum Inputtype
        {
            /// <summary>
            /// 可输入字符和数字
            /// </summary>
            Varchar,
            /// <summary>
            /// 只允许输入数字
            /// </summary>
            Integer,
            /// <summary>
            /// 只允许输入数字和小数点
            /// </summary>
            Decimal,
            /// <summary>
            /// 日期格式
            /// </summary>
            Datetime
        }
        /// <summary>
        /// OnKeyPress reads this on every keystroke, so a change affects only later keys; text
        /// already present is not rechecked.
        /// </summary>
        Inputtype inputlx = Inputtype.Varchar;

        private string _waterText = string.Empty;
        private Color _waterColor = Color.DarkGray;

        /// <summary>
        /// 创建控件的实例
        /// </summary>
        public MyNoBorderTextBox()
        {
            // Requesting a single-line frame gives WndProc a one-pixel border at the window edge
            // to paint over; under any other style that painting branch is skipped.
            base.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// 获取或设置簇数据输入框的边框类型
        /// </summary>
        /// <remarks>
        /// 文本框的边框类型。默认为固定的单行边框。
        /// </remarks>
        [Browsable(false)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; }
        }

        /// <summary>
        /// 设置获取限制的输入内容
        /// </summary>
        [Category("附加属性")]
        [Description("输入的数据类型")]
        public Inputtype InputTypeSet
        {
            get
            {
                return inputlx;
            }
            set
            {
                inputlx = value;
            }
        }

        /// <summary>
        /// 获得或设置输入框中文本为空时的水印文字
        /// </summary>
        [Category("自定义属性"), Description("水印文字")]
        public string WaterText
        {
            get { return _waterText; }
            set
            {
                _waterText = value;
                // Invalidate causes a WM_PAINT, so the new hint shows at once instead of at the
                // next repaint.
                Invalidate();
            }
        }

        /// <summary>
        /// 获得或设置输入框中文本为空时的水印文字的颜色
        /// </summary>
        [Category("自定义属性"), Description("水印的颜色")]
        public Color WaterColor
        {
            get { return _waterColor; }
            set
            {
                _waterColor = value;
                Invalidate();
            }
        }

        protected override void WndProc(ref Message m)
        {
            //窗口过程，Windows传回的消息.
            base.WndProc(ref m);

            // The hint is drawn after base painting so the native repaint of the empty edit area
            // does not erase it.
            if (m.Msg == 0x0F) //WM_PAINT 重绘消息
                WmPaintWater(ref m);

            if (m.Msg == 0x000F || m.Msg == 0x0133) //WM_PAINT || WM_CTLCOLOREDIT
            {
                // A window DC, unlike a client DC, covers the non-client frame where the border
                // lies; a zero handle means no DC was obtained, so nothing is painted.
                IntPtr hdc = GetWindowDC(m.HWnd);
                if (hdc.ToInt32() == 0) return;
                if (BorderStyle == BorderStyle.FixedSingle)
                {
                    using (Pen p = new Pen(BackColor, 0.0f))
                    {
                        Graphics g = Graphics.FromHdc(hdc);
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;//抗锯齿 

                        // Width - 1 and Height - 1 keep the rectangle on the outermost pixels,
                        // e.g. a 100 × 20 box gets a frame from (0,0) to (99,19), exactly over the
                        // border.
                        g.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
                        g.Dispose();
                        p.Dispose();
                    }
                }
                m.Result = IntPtr.Zero;
                // The DC obtained by GetWindowDC is handed back here on every path that got one.
                ReleaseDC(m.HWnd, hdc);
            }


        }
        /// <summary>
        /// 绘制水印文本
        /// </summary>
        private void WmPaintWater(ref Message m)
        {
            using (Graphics g = Graphics.FromHwnd(Handle))
            {
                // The hint appears only when there is no text, a hint is set and the box lacks
                // focus, so it vanishes as soon as the user clicks in.
                if (this.Text.Length == 0 && !string.IsNullOrEmpty(_waterText) && !Focused)
                {
                    TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter;
                    if (this.RightToLeft == RightToLeft.Yes)
                        flags |= (TextFormatFlags.Right | TextFormatFlags.RightToLeft);

                    using (Font waterFont = new Font("宋体", 8.5f))
                        TextRenderer.DrawText(g, _waterText, waterFont,
                            ClientRectangle, _waterColor, flags);
                }
            }
        }


        /// <summary>
        /// 根据输入类型限制允许输入的内容
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // In read-only mode only code 3 (Ctrl+C) passes, and the base handler is never called,
            // so no KeyPress subscriber sees any key.
            if (ReadOnly)
            {
                //屏蔽除拷贝之外的按键
                if ((int)e.KeyChar != 3)
                    e.Handled = true;
            }
            else
            {
                e.Handled = false;
                int i = Convert.ToInt32(e.KeyChar);
                if (inputlx == Inputtype.Varchar)
                {//字符和数字都允许
                    // Typing stops once TextOpt.CalcBytesCount of the current text reaches
                    // MaxLength; codes 2 and 8 (Backspace) still pass so text can be removed.
                    if (
                        TextOpt.CalcBytesCount(Text) >= this.MaxLength &&
                        i != 2 && i != 8
                        )
                        e.Handled = true;
                }
                else if (inputlx == Inputtype.Integer || inputlx == Inputtype.Datetime)
                {//只允许数字
                    // Accepted codes are 42–57, that is '*' through '9' including the digits and
                    // '.', plus 2, Backspace (8) and Enter (13); every other key is swallowed.
                    if (!(i >= 42 && i <= 57 || i == 2 || i == 8 || i == 13))
                        e.Handled = true;
                }
                else if (inputlx == Inputtype.Decimal)
                {//只允许数字和小数点
                    if (!(((i >= 48) && (i <= 57)) || (e.KeyChar == '.') || (e.KeyChar == '-') || (i == 2) || (i == 8) || (i == 13)))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        // A second '.' is rejected whenever the text already holds one, e.g.
                        // typing '.' into "3.5" is blocked.
                        if (Text.IndexOf('.') >= 0)
                            if (e.KeyChar == '.')
                                e.Handled = true;
                    }
                }
                if (!e.Handled)
                {
                    base.OnKeyPress(e);
                }
            }
            
        }
    }
}
