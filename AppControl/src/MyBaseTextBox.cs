/*
 * Shows a grey hint when the box is empty and unfocused, and filters typed characters according to
 * InputTypeSet. The hint is drawn in WndProc after the base control handles WM_PAINT. Filtering
 * runs in OnKeyPress before the base handler, so rejected keys never reach KeyPress subscribers.
 * Unlike the borderless variant, it leaves the native border alone and allows a transparent
 * background colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace AppControl
{
    /// <summary>
    /// 继承TextBox
    /// </summary>
    [ToolboxBitmap(typeof(TextBox))]
    public class MyBaseTextBox : TextBox
    {
        /// <summary>
        /// 限制输入的数据类型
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
            Datetime,
            /// <summary>
            /// 字母
            /// </summary>
            NumLetters,
            /// <summary>
            /// 不限制输入
            /// </summary>
            Normal,
            /// <summary>
            /// 不限制输入
            /// </summary>
            NoLimit,
            /// <summary>
            /// 不限制输入
            /// </summary>
            Char
        }


        private string _waterText = string.Empty;
        private Color _waterColor = Color.DarkGray;
        /// <summary>
        /// OnKeyPress reads this on every keystroke, so a change applies only to keys typed
        /// afterwards.
        /// </summary>
        Inputtype inputlx = Inputtype.Varchar;

        public MyBaseTextBox()
        {
            // Without this style, setting BackColor to a transparent colour raises an exception in
            // Windows Forms.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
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

        private void WmPaintWater(ref Message m)
        {
            using (Graphics g = Graphics.FromHwnd(Handle))
            {
                // The hint disappears as soon as the box gets focus or any text, and it always
                // uses the fixed 8.5-point font, whatever the control's Font is.
                if (this.Text.Length == 0 && !string.IsNullOrEmpty(_waterText) && !Focused)
                {
                    TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter;
                    if (this.RightToLeft == RightToLeft.Yes)
                        flags |= (TextFormatFlags.Right | TextFormatFlags.RightToLeft);

                    using (Font font = new Font("宋体", 8.5f))
                        TextRenderer.DrawText(g, _waterText, font,
                            ClientRectangle, _waterColor, flags);
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            //窗口过程，Windows传回的消息.
            base.WndProc(ref m);

            // Drawing after base.WndProc keeps the native repaint from covering the hint.
            if (m.Msg == 0x0F) //WM_PAINT 重绘消息
                WmPaintWater(ref m);
        }

        /// <summary>
        /// 根据输入类型限制允许输入的内容
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // A read-only box passes only code 3 (Ctrl+C) and never calls the base handler.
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
                    // The limit compares TextOpt.CalcBytesCount of the text with MaxLength; codes
                    // 2 and 8 (Backspace) are exempt so the user can still delete at the limit.
                    if (
                        TextOpt.CalcBytesCount(Text) >= this.MaxLength &&
                        i != 2 && i != 8
                        )
                        e.Handled = true;
                }
                else if (inputlx == Inputtype.Integer || inputlx == Inputtype.Datetime)
                {//只允许数字
                    // Codes 42–57 ('*' to '9'), plus 2, Backspace and Enter, are let through.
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
                        // Only one '.' is allowed: with "12.5" already present, a further '.' is
                        // swallowed while digits still pass.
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
