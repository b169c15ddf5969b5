/*
 * Builds a compound control that stacks a caption label, a knob and a value label vertically, with
 * `SetSize` rescaling all three from the control's width. Every value change ends in
 * `kob_ValueChanged` or `Udtext_ValueChanged`, which refresh the readout, mirror the value into
 * the inline editor if one is open, and raise `ValueChanged` to the host. Clicking the readout
 * creates a `MyUpDownText` named "Udtext" over the hidden label. Every other handler finds that
 * editor only through `Controls["Udtext"]`. Leaving the control, losing focus, or clicking the
 * knob, the caption or the background removes the editor and shows the label again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace AppControl
{
    public class MyKobValue : UserControl, IText
    {
        /// <summary>
        /// `InitializeComponent` must run before the handlers are attached, because it creates
        /// `kob`, `lbl_Value` and `lbl_Text`. Subscribing earlier would dereference null fields.
        /// </summary>
        public MyKobValue()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor,true);
            InitializeComponent();
            kob.ValueChanged += new EventHandler(kob_ValueChanged);
            lbl_Value.Click += new EventHandler(lbl_Value_Click);

            //通过点击其他元件消除反键盘反控件
            kob.Click += new EventHandler(c_Click);
            lbl_Text.Click += new EventHandler(c_Click);
        }
       
        #region 属性
        /// <summary>
        /// 旋钮的底色
        /// </summary>
        public Color BaseColor
        {
            get
            {
                return kob.BaseColor;
            }
            set
            {
                kob.BaseColor = value;
            }
        }
        /// <summary>
        /// 获取或设置旋转量程的上限
        /// </summary>
        public float MaxValue
        {
            get
            {
                return kob.MaxValue;
            }
            set
            {
                kob.MaxValue = value;
            }
        }
        /// <summary>
        /// 获取或设置旋钮量程的下限
        /// </summary>
        public float MinValue
        {
            get
            {
                return kob.MinValue;
            }
            set
            {
                kob.MinValue = value;
            }
        }
        /// <summary>
        /// 获取或设置旋钮当前值
        /// </summary>
        public float Value
        {
            get
            {
                return kob.Value;
            }
            set
            {
                // The readout is built from the value that was passed in, for example 12.5F plus
                // "dB" gives "12.5dB". The open editor, however, is given `kob.Value` read back
                // from the knob.
                kob.Value = value;
                lbl_Value.Text = value + _unit;

                // "Udtext" exists only while the inline editor is open, so null means there is
                // nothing to sync.
                Control ct = this.Controls["Udtext"];
                if (ct == null) return;
                MyUpDownText myupdown = ct as MyUpDownText;
                myupdown.Value = kob.Value;
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public override string Text
        {
            get
            {
                return lbl_Text.Text;
            }
            set
            {
                lbl_Text.Text = value;
            }
        }
        /// <summary>
        /// 字体
        /// </summary>
        public Font TextFont
        {
            get
            {
                return lbl_Text.Font;
            }
            set
            {
                lbl_Text.Font = value;
                SetSize();
            }
        }
        /// <summary>
        /// 字体颜色
        /// </summary>
        public Color TextColor
        {
            get
            {
                return lbl_Text.ForeColor;
            }
            set
            {
                lbl_Text.ForeColor = value;
            }
        }

        public Font ValueFont
        {
            get
            {
                return lbl_Value.Font;
            }
            set
            {
                lbl_Value.Font = value;
                SetSize();
            }
        }


        public Color ValueColor
        {
            get
            {
                return lbl_Value.ForeColor;
            }
            set
            {
                lbl_Value.ForeColor = value;
            }
        }
        

        string _unit = "";
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                _unit = value;
                // The text is rebuilt from the knob's current value so that a unit change shows at
                // once. Until `Value`, `Unit` or `Places` is set, or the knob moves, the designer
                // placeholder text remains.
                lbl_Value.Text = kob.Value + _unit;
            }
        }
        /// <summary>
        /// 浮点总长度+小数位数=占位长度
        /// </summary>
        public int Places
        {
            get
            {
                return kob.Places;
            }
            set
            {
                kob.Places = value;
                lbl_Value.Text = kob.Value + _unit;
            }
        }
        /// <summary>
        /// Within this control, this value is used only as the inline editor's
        /// `UpDownKeyIncrement`; it is never passed to the knob.
        /// </summary>
        float _ncrement = 1;
        /// <summary>
        /// 每做出一次转动后的值
        /// </summary>
        public float Increment
        {
            get
            {
                return _ncrement;
            }
            set
            {
                _ncrement = value;
            }
        }

        #endregion

        #region 实现接口方法
        /// <summary>
        /// 文本部分返回空
        /// </summary>
        /// <returns></returns>
        public string GetLableText()
        {
            return "";
        }
        /// <summary>
        /// 文本不执行任空何行为
        /// </summary>
        /// <param name="NameAndTexts"></param>
        public void SetLableText(string NameAndTexts)
        { 
        }
        #endregion

        #region  控件移动后自适应大小
        /// <summary>
        /// Everything is derived from `Width`: the knob is a square of `Width - 2`, and each
        /// label's height is its measured text height plus 8. For example, at width 62 with text
        /// 14.6 high, `lbl_Text` is 22 high and the knob is 60×60 at top 24. With a 22-high value
        /// label, the total height is 22+60+22+2 = 106.
        /// </summary>
        private void SetSize()
        { 
            //重新测量计算顶部高度
            Graphics gp = lbl_Text.CreateGraphics();
            SizeF size = gp.MeasureString(lbl_Text.Text, lbl_Text.Font);
            gp.Dispose();
            lbl_Text.Height = (int)size.Height + 8;
            lbl_Text.Width = this.Width;
            lbl_Text.Left = 0;
            kob.Width = this.Width - 2;
            kob.Height = kob.Width;
            kob.Left = 1;
            kob.Top = lbl_Text.Height + 2;

            //重新测量计算底部高度
            Graphics gp2 = lbl_Text.CreateGraphics();
            // The value string is measured with a Graphics taken from `lbl_Text`, but with
            // `lbl_Value`'s font.
            SizeF size2 = gp2.MeasureString(lbl_Value.Text, lbl_Value.Font);
            gp2.Dispose();
            lbl_Value.Height = (int)size2.Height + 8;
            lbl_Value.Width = this.Width;
            lbl_Value.Top = kob.Bottom;
            lbl_Value.Left = 0;

            //计算整体高度
            this.Height  = lbl_Text.Height + kob.Height + lbl_Value.Height + 2;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetSize();
        }
        #endregion
        #region  控件动跳内容显示及输入
        /// <summary>
        /// 当旋钮的值发生变化时
        /// </summary>
        [Description("当旋钮的值发生变化时")]
        public event EventHandler ValueChanged;

        /// <summary>
        /// 当kob发生值变化时做的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void kob_ValueChanged(object sender, EventArgs e)
        {
            //在下面的显示中显示
            lbl_Value.Text =kob.Value+_unit;

            //把Kob中的值也放到Udown中
            Control ct = this.Controls["Udtext"];
            if (ct != null)
            {
                MyUpDownText myupdown = ct as MyUpDownText;              
                myupdown.Value = kob.Value;
            }
            //执行调用myKobValue的方法
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }

        /// <summary>
        /// A new editor is created on every click and is configured from this control's range,
        /// places and increment. Its `Unit` is emptied so it shows only the number, and it is inset
        /// 5 pixels. It is centred vertically on the label: a 23-high label over a 20-high editor
        /// gives `Top = lbl.Top + 1`.
        /// </summary>
        void lbl_Value_Click(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            MyUpDownText myupDownText = new MyUpDownText();
            myupDownText.Name = "Udtext";
            myupDownText.Places = this.Places;
            myupDownText.MaxValue = this.MaxValue;
            myupDownText.MinValue = this.MinValue;
            myupDownText.UpDownKeyIncrement = _ncrement;
            myupDownText.Value = Value;
            myupDownText.ShowBorder = false;
            myupDownText.Width = lbl.Width - 5;
            myupDownText.Left = lbl.Left + 5;
            myupDownText.Unit = "";
            myupDownText.TextAlign = HorizontalAlignment.Center;
            myupDownText.Top = lbl.Top + (lbl.Height - myupDownText.Height) / 2;
            // The label is hidden so that the editor appears in its place and cannot be clicked
            // again until the editor is removed.
            lbl.Visible = false;
            myupDownText.ValueChanged += new EventHandler(Udtext_ValueChanged);
            myupDownText.LostFocus += new EventHandler(Udtext_LostFocus);
            // `LostFocus` and `Leave` are both handled so the editor closes on whichever arrives.
            // Removing a control that is no longer in `Controls` has no effect.
            myupDownText.Leave += new EventHandler(Udtext_Leave);
            this.Controls.Add(myupDownText);
            // Focus is moved to the editor so that typing and arrow keys reach it immediately.
            myupDownText.Focus();
        }

        void Udtext_ValueChanged(object sender, EventArgs e)
        {

            MyUpDownText myupDownText = sender as MyUpDownText;
            // Writing through the `Value` property updates the knob and the readout together
            // before the host is notified.
            Value = myupDownText.Value;
           
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
        void Udtext_LostFocus(object sender, EventArgs e)
        {
            MyUpDownText myupDownText = sender as MyUpDownText;
            lbl_Value.Visible = true;
            // Once removed, the editor is no longer reachable by the "Udtext" lookup. The next
            // click on the readout builds a fresh one.
            this.Controls.Remove(myupDownText);
            this.BeginInvoke(new MethodInvoker(myupDownText.Dispose));
        }

        void Udtext_Leave(object sender, EventArgs e)
        {
            MyUpDownText myupDownText = sender as MyUpDownText;
            lbl_Value.Visible = true;
            this.Controls.Remove(myupDownText);
            this.BeginInvoke(new MethodInvoker(myupDownText.Dispose));
        }
        /// <summary>
        /// Moving focus to another control on the form closes any open editor and restores the
        /// readout.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            Control ct = this.Controls["Udtext"];
            if (ct != null)
            {
                MyUpDownText myupdown = ct as MyUpDownText;
                lbl_Value.Visible = true;
                this.Controls.Remove(myupdown);
                myupdown.Dispose();
            }
            base.OnLeave(e);

        }
        protected override void OnLostFocus(EventArgs e)
        {
            Control ct = this.Controls["Udtext"];
            if (ct != null)
            {
                MyUpDownText myupdown = ct as MyUpDownText;
                lbl_Value.Visible = true;
                this.Controls.Remove(myupdown);
                myupdown.Dispose();
            }
            base.OnLostFocus(e);
        }
        void c_Click(object sender, EventArgs e)
        {
            Control ct = this.Controls["Udtext"];
            if (ct != null)
            {
                MyUpDownText myupdown = ct as MyUpDownText;
                lbl_Value.Visible = true;
                this.Controls.Remove(myupdown);
                myupdown.Dispose();
            }
         
        }
        /// <summary>
        /// Clicking empty space inside this control closes the editor, in the same way as the knob
        /// and caption clicks wired in the constructor.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Control ct = this.Controls["Udtext"];
            if (ct != null)
            {
                MyUpDownText myupdown = ct as MyUpDownText;
                lbl_Value.Visible = true;
                this.Controls.Remove(myupdown);
                myupdown.Dispose();
            }
            base.OnClick(e);
        }


        #endregion
        #region 代码生成器自动管理
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Designer defaults give a range of 0 to 20, no decimal places, and ticks every 5.
        /// "THRESH" and "-20dB" are only the initial label texts.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Value = new MyLable();
            this.lbl_Text = new MyLable();
            this.kob = new MyKnobButton();
            this.SuspendLayout();
            // 
            // lbl_Value
            // 
            this.lbl_Value.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Value.Location = new System.Drawing.Point(1, 94);
            this.lbl_Value.Name = "lbl_Value";
            this.lbl_Value.Size = new System.Drawing.Size(60, 23);
            this.lbl_Value.TabIndex = 2;
            this.lbl_Value.Text = "-20dB";
            this.lbl_Value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Value.TextStyle = AppControl.TextStyle.None;
            // 
            // lbl_Text
            // 
            this.lbl_Text.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Text.Location = new System.Drawing.Point(1, 4);
            this.lbl_Text.Name = "lbl_Text";
            this.lbl_Text.Size = new System.Drawing.Size(60, 23);
            this.lbl_Text.TabIndex = 1;
            this.lbl_Text.Text = "THRESH";
            this.lbl_Text.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Text.TextStyle = AppControl.TextStyle.None;
            // 
            // kob
            // 
            this.kob.BackColor = System.Drawing.Color.Transparent;
            this.kob.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(193)))), ((int)(((byte)(227)))), ((int)(((byte)(247)))));
            this.kob.Location = new System.Drawing.Point(1, 31);
            this.kob.MaxValue = 20F;
            this.kob.MinValue = 0F;
            this.kob.Name = "kob";
            this.kob.Places = 0;
            this.kob.ShowTick = true;
            this.kob.Size = new System.Drawing.Size(60, 60);
            this.kob.TabIndex = 0;
            this.kob.Text = "myKnobButton1";
            this.kob.TickFrequency = 5;
            this.kob.TickStep = 1;
            this.kob.Trackcolor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(193)))), ((int)(((byte)(227)))), ((int)(((byte)(247)))));
            this.kob.TrackWidth = 5;
            this.kob.Value = 0F;
            // 
            // MyKobValue
            // 
            this.Controls.Add(this.lbl_Value);
            this.Controls.Add(this.lbl_Text);
            this.Controls.Add(this.kob);
            this.Name = "MyKobValue";
            this.Size = new System.Drawing.Size(62, 121);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The knob holds the range, places and current value; the properties of this control read
        /// and write straight through to it.
        /// </summary>
        private MyKnobButton kob;
        private MyLable lbl_Text;
        private MyLable lbl_Value;
        #endregion
    }
}
