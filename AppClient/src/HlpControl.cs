/*
 * Links a vertical slider and a numeric text field so that both show one frequency between 20 and
 * 20000, stored in _value as a whole number. The slider uses a log scale: its position is log10 of
 * the frequency times 100000. The constructor, the Value setter and the upText handler convert
 * frequency to position, and the scroll and wheel handlers convert position back with
 * 10^(position/100000). Dragging, the wheel, typing and the arrow keys each update _value and the
 * other view, then raise ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevOperate;
using AppControl;
using AppHelper;

namespace AppClient
{
    // 高低通滤波器控制子控件
    public class HlpControl : PictureBox
    {
        private SelectButton btn_Text;
        private MyNewTrackBar tBar;
        private UpDownText upText;
        private MyPanel myPanel1;
        private bool _activity = false;             // 激活状态
        /// <summary>
        /// This is the one frequency shared by all handlers; it starts at 20000 to match the slider
        /// at Maximum and the designer's upText value.
        /// </summary>
        private uint _value = 20000;        // 高低通频率设置参数(20-20000Hz)
        private IContainer components = null;

        // 绑定一个高低通滤波器
        public HlpControl()
        {
            InitializeComponent();

            // 设置推子调节范围
            float maxValue = float.Parse(Math.Log10(20000).ToString("0.00000"));
            // log10(20000) is rounded to 4.30103, so Maximum becomes 430103. Every
            // frequency-to-position conversion uses the same five-decimal rounding, so computed
            // positions line up with these limits.
            tBar.Maximum = Convert.ToInt32(maxValue * 100000);
            float minValue = float.Parse(Math.Log10(20).ToString("0.00000"));
            // log10(20) rounds to 1.30103, so Minimum becomes 130103.
            tBar.Minimum = Convert.ToInt32(minValue * 100000);
            // Puts the knob at the top so it agrees with the initial _value of 20000.
            tBar.Value = tBar.Maximum;
            // Handlers are attached after InitializeComponent, so the designer's assignments do
            // not fire them.
            tBar.Scroll += new EventHandler(tBar_Scroll);               // 绑定推子调节事件
            tBar.MouseUp +=new MouseEventHandler(tBar_MouseUp);         // 绑定推子鼠标跳起来事件
            tBar.MouseMove += new MouseEventHandler(tBar_MouseMove);    // 绑定推子上鼠标滑动事件
            tBar.MouseWheel+=new MouseEventHandler(tBar_MouseWheel);    // 绑定推子上鼠标滚动事件

            upText.ValueChanged += new EventHandler(upText_ValueChanged);   // 绑定upText值改变ValueChange事件

            // 绑定所有控件的鼠标按下事件
            foreach (Control c in this.Controls)
            {
                // Only the direct children get this handler: myPanel1, tBar and btn_Text. upText
                // sits inside myPanel1 and gets none.
                c.MouseDown += new MouseEventHandler(c_MouseDown);
                if (c is SelectButton)
                {
                    SelectButton btn = c as SelectButton;
                    btn.Click += new EventHandler(btn_Click);
                }
            }

            // Replaces the designer's "Hz" unit and one decimal place, so the text shows the whole
            // number held in _value.
            upText.Unit = "";
            upText.Places = 0;
        }

        #region myPanel + 轨道 自定义属性设置

        [Category("附加属性"),
            Description("指示推子轨道颜色")]
        public Color TrackBarColor
        {
            get { return tBar.TrackBarColor; }
            set { tBar.TrackBarColor = value; }
        }

        public string HlpText
        {
            get { return btn_Text.Text; }
            set
            {
                btn_Text.Text = value;
            }
        }

        public int BarLeft
        {
            get
            {
                return tBar.Left;
            }
            set
            {
                int offset = value - tBar.Left;
                tBar.Left = value;
                // Centres the button under the slider. With widths 31 and 16, (31-16)/2 is 7 in
                // integer division, so the button sits 7 pixels left of the slider.
                btn_Text.Left = tBar.Left - (btn_Text.Width - tBar.Width) / 2;
            }
        }

        #endregion 自定义属性设置

        [Category("附加属性"),
            Description("指示控件是否获得焦点")]
        public bool Activity
        {
            get { return _activity; }
            set
            {
                _activity = value;
                // Selected switches the button to its selected images, which is the only visible
                // sign of activity.
                btn_Text.Selected = _activity;
            }
        }

        [Description("频率值"),
            Category("附加属性")]
        public uint Value
        {
            get { return _value; }
            set
            {
                _value = value;
                upText.Value = _value;
                // Example: 1000 gives log10 3.00000 and position 300000. This setter raises no
                // ValueChanged itself.
                float p = float.Parse(Math.Log10(_value).ToString("0.00000"));
                tBar.Value = Convert.ToInt32(p * 100000);
            }
        }

        #region upText 事件

        // 响应upText值改变事件,更新推子控件值
        void upText_ValueChanged(object sender, EventArgs e)
        {
            // Runs when the text value changes. It stores the value, then finds the slider
            // position with the same log conversion.
            _value = Convert.ToUInt32(upText.Value);
            float p = float.Parse(Math.Log10(_value).ToString("0.00000"));
            int value1 = Convert.ToInt32(p * 100000);
            // The slider is moved and ValueChanged raised only when the computed position differs
            // from the current one.
            if (value1 != tBar.Value)
            {
                tBar.Value = value1;
                // 触发Value改变事件
                if (ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
            }
        }

        [Category("附加属性"),
            Description("控件的Value值改变时触发")]
        public event EventHandler ValueChanged;

        #endregion

        #region 推子 事件

        // 响应推子调节事件,修改upText值
        void tBar_Scroll(object sender, EventArgs e)
        {
            float value1 = 0;           // 保存原值用于比较
            value1 = _value;
            // Inverse of the log scale. Position 300000 gives 10^3 = 1000.0. The result is rounded
            // to one decimal, then Convert.ToUInt32 rounds it to the nearest whole number.
            float value = float.Parse(Math.Pow(10, tBar.Value / 100000f).ToString("0.0"));
            // value1 holds the previous frequency, so the event below fires only when the
            // whole-number frequency really changes.
            _value = Convert.ToUInt32(value);
            upText.Value = _value;
            // 值发生变化时，才发生后续操作
            if (value1 != _value)
            {
                // 触发Value改变事件
                if (ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
            }

        }

        [Category("附加属性"),
            Description("点击TrackBar上的画片松开鼠标时触发")]
        public event MouseEventHandler BarMouseUp;

        void tBar_MouseUp(object sender, MouseEventArgs e)
        {
            // The event is raised again with this control as sender, so listeners never see the
            // inner slider.
            if (BarMouseUp != null) BarMouseUp(this, e);
        }

        [Category("附加属性"),
            Description("在TrackBar的滑片上滑动鼠标时触发")]
        public event MouseEventHandler BarMouseMove;

        void tBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (BarMouseMove != null) BarMouseMove(this, e);
        }

        void tBar_MouseWheel(object sender, MouseEventArgs e)
        {
            int value = tBar.Value;
            // Each wheel notch moves the frequency by 2 Hz on the linear scale, then converts it
            // to a position and clamps that to the slider limits. Example: 19999+2 = 20001 gives
            // 430107, which is clamped to 430103.
            float p1 = (float)_value;
            if (e.Delta > 0)
            {
                p1 = p1 + 2;
                float gainTmp = float.Parse(Math.Log10(p1).ToString("0.00000"));
                value = Convert.ToInt32(gainTmp * 100000);
                if (value > tBar.Maximum)
                {
                    value = tBar.Maximum;
                }
            }
            else
            {
                p1 = p1 - 2;
                float gainTmp = float.Parse(Math.Log10(p1).ToString("0.00000"));
                value = Convert.ToInt32(gainTmp * 100000);
                if (value < tBar.Minimum)
                {
                    value = tBar.Minimum;
                }
            }


            tBar.Value = value;
            float Q1 = 0;
            // _value comes from the clamped position, not from p1, so a clamped step lands on 20
            // or 20000. Example: 10^4.30103 gives 20000.0, so the value becomes 20000.
            float value1 = float.Parse(Math.Pow(10, tBar.Value / 100000f).ToString("0.0"));
            Q1 = (float)_value;
            _value = Convert.ToUInt32(value1);
            upText.Value = _value;
            // 值发生变化时，才发生后续操作
            if (Q1 != _value)
            {
                // 触发Value改变事件
                if (ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
            }

        }

        #endregion 推子事件

        #region 控件获得焦点

        void c_MouseDown(object sender, MouseEventArgs e)
        {
            // 自已处理
            Activity = true;
            // base.OnMouseDown raises this control's own MouseDown with the child's event args, so
            // the coordinates are relative to the child that was pressed.
            base.OnMouseDown(e);
        }

        void btn_Click(object sender, EventArgs e)
        {
            // 自已处理
            Activity = true;
            // The button click is raised again as this control's Click, after the control is
            // marked active.
            base.OnClick(e);
        }
        #endregion 控件获得焦点

        #region 响应键盘键
        // 0x0100 = WM_KEYDOWN, 0x0104 = WM_SYSKEYDOWN
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {



            bool ret = true;
            float NiChange = 0;
            // Only key-down and system-key-down messages are handled. Every other message returns
            // true without reaching the base class.
            if ((msg.Msg == 0x0100) || (msg.Msg == 0x0104))
            {
                // Up and Down change the frequency by 1, Right and Left by 2. Each result is
                // clamped to the range 20 to 20000 and applied through the Value setter.
                switch (keyData){ 
                    case Keys.Down:
                        NiChange = (float)_value;
                        NiChange--;
                        if (NiChange < 20)
                        {
                            NiChange = 20;

                        }
                        this.Value = Convert.ToUInt32(NiChange );
                        // ValueChanged is raised here even when clamping leaves the value
                        // unchanged, because the Value setter raises no event.
                        if (this.ValueChanged != null) ValueChanged(this, new EventArgs());
                        break;
                    case Keys.Up:
                        NiChange = (float)_value;
                        NiChange++;
                        if (NiChange > 20000 )
                        {
                            NiChange = 20000;
                        }
                        this.Value = Convert.ToUInt32(NiChange);

                        if (this.ValueChanged != null) ValueChanged(this, new EventArgs());
                        break;
                    case Keys.Right :
                        NiChange = (float)_value;
                        NiChange = NiChange + 2;
                        if (NiChange > 20000 )
                        {
                            NiChange = 20000 ;
                        }
                        this.Value = Convert.ToUInt32(NiChange);
                        if (this.ValueChanged != null) ValueChanged(this, new EventArgs());
                        break;
                    case Keys.Left  :
                        NiChange = (float)_value;
                        NiChange = NiChange - 2;
                        if (NiChange < 20)
                        {
                            NiChange = 20;

                        }

                        this.Value = Convert.ToUInt32(NiChange);
                        if (this.ValueChanged != null) ValueChanged(this, new EventArgs());
                        break;
                    default:
                        // Any other key goes to the base class, and its result decides whether the
                        // key counts as handled.
                        ret = base.ProcessCmdKey(ref msg, keyData);
                        break;
                }
            } 
            return ret;
        }
        #endregion 响应键盘键

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it is not null and the call comes from Dispose
            // rather than a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Builds the three child controls and their images from the resources. The slider's
        /// Minimum, Maximum and Value, and upText's Unit and Places, are replaced afterwards by the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HlpControl));
            this.tBar = new MyNewTrackBar();
            this.myPanel1 = new MyPanel();
            this.upText = new UpDownText();
            this.btn_Text = new SelectButton();
            this.myPanel1.SuspendLayout();
            ((ISupportInitialize)(this.upText)).BeginInit();
            ((ISupportInitialize)(this.btn_Text)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tBar
            // 
            this.tBar.Activity = false;
            this.tBar.ActivityImage = ((Image)(resources.GetObject("tBar.ActivityImage")));
            this.tBar.BackColor = Color.Transparent;
            this.tBar.BorderColor = SystemColors.ActiveBorder;
            this.tBar.DefaultValue = 0;
            this.tBar.DoubleClickDefault = false;
            this.tBar.EnableImage = ((Image)(resources.GetObject("tBar.EnableImage")));
            this.tBar.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.tBar.ForeColor = Color.FromArgb(123, 125, 123);
            this.tBar.HideTrackLine = true;
            this.tBar.HoverImage = ((Image)(resources.GetObject("tBar.HoverImage")));
            this.tBar.IndentHeight = 0;
            this.tBar.IndentWidth = 0;
            this.tBar.Location = new Point(20, 23);
            this.tBar.Maximum = 20000;
            this.tBar.Minimum = 20;
            this.tBar.Name = "tBar";
            this.tBar.NormalImage = ((Image)(resources.GetObject("tBar.NormalImage")));
            this.tBar.Orientation = Orientation.Vertical;
            this.tBar.pressedImage = ((Image)(resources.GetObject("tBar.pressedImage")));
            this.tBar.Size = new Size(16, 90);
            this.tBar.SmallTickWidth = 4;
            this.tBar.TabIndex = 34;
            this.tBar.TabStop = false;
            this.tBar.TickColor = Color.FromArgb(148, 146, 148);
            this.tBar.TickMultiple = 1000;
            this.tBar.TrackBarColor = Color.FromArgb(128, 128, 255);
            this.tBar.TrackBorder = Color.FromArgb(39, 52, 68);
            this.tBar.TrackerColor = Color.FromArgb(24, 130, 198);
            this.tBar.TrackerImage = true;
            this.tBar.TrackerSize = new Size(13, 16);
            this.tBar.TrackInnerBorder = Color.Silver;
            this.tBar.TrackLineColor = Color.FromArgb(39, 52, 68);
            this.tBar.Value = 20;
            // 
            // myPanel1
            // 
            this.myPanel1.BackgroundImage = ((Image)(resources.GetObject("myPanel1.BackgroundImage")));
            this.myPanel1.Border3DStyle = MyPanel.BorderMode.Etched;
            this.myPanel1.BorderColor = Color.FromArgb(180, 180, 180);
            this.myPanel1.Controls.Add(this.upText);
            this.myPanel1.Location = new Point(2, 0);
            this.myPanel1.MouseWheelScroll = true;
            this.myPanel1.Name = "myPanel1";
            this.myPanel1.Padding = new Padding(0);
            this.myPanel1.Size = new Size(53, 21);
            this.myPanel1.TabIndex = 36;
            // 
            // upText
            // 
            this.upText.BackColor = Color.Transparent;
            this.upText.ButtonIncrement = 1F;
            this.upText.DownImage = ((Image)(resources.GetObject("upText.DownImage")));
            this.upText.DownPressImage = ((Image)(resources.GetObject("upText.DownPressImage")));
            this.upText.DrawImage = false;
            this.upText.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.upText.ForeColor = Color.White;
            this.upText.LeftRightKeyIncrement = 2F;
            this.upText.Lines = new string[] {
        "20000.0Hz"};
            this.upText.Location = new Point(0, 3);
            this.upText.Margin = new Padding(3, 4, 3, 4);
            this.upText.MaxValue = 20000F;
            this.upText.MinValue = 20F;
            this.upText.MouseWheelIncrement = 2F;
            this.upText.Name = "upText";
            this.upText.Places = 1;
            this.upText.ReadOnly = false;
            this.upText.ShowBorder = false;
            this.upText.ShowDownButton = false;
            this.upText.ShowUpDown = false;
            this.upText.Size = new Size(51, 15);
            this.upText.TabIndex = 35;
            this.upText.TabStop = false;
            this.upText.TextAlign = HorizontalAlignment.Center;
            this.upText.TextBoxBackColor = Color.FromArgb(95, 95, 95);
            this.upText.TextImage = ((Image)(resources.GetObject("upText.TextImage")));
            this.upText.Unit = "Hz";
            this.upText.UpDownKeyIncrement = 1F;
            this.upText.UpImage = ((Image)(resources.GetObject("upText.UpImage")));
            this.upText.UpPressImage = ((Image)(resources.GetObject("upText.UpPressImage")));
            this.upText.Value = 20000F;
            // 
            // btn_Text
            // 
            this.btn_Text.BackColor = Color.Transparent;
            this.btn_Text.DialogResult = DialogResult.None;
            this.btn_Text.DisEnableImage = null;
            this.btn_Text.Font = new Font("Calibri", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_Text.FontColor = Color.White;
            this.btn_Text.IsEnabled = true;
            this.btn_Text.Location = new Point(12, 136);
            this.btn_Text.Name = "btn_Text";
            this.btn_Text.NormalHoverImage = ((Image)(resources.GetObject("btn_Text.NormalHoverImage")));
            this.btn_Text.NormalImage = ((Image)(resources.GetObject("btn_Text.NormalImage")));
            this.btn_Text.OffsetY = 0;
            this.btn_Text.Selected = false;
            this.btn_Text.SelectedImage = ((Image)(resources.GetObject("btn_Text.SelectedImage")));
            this.btn_Text.SelectHoverImage = ((Image)(resources.GetObject("btn_Text.SelectHoverImage")));
            this.btn_Text.Size = new Size(31, 17);
            this.btn_Text.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btn_Text.TabIndex = 33;
            this.btn_Text.TabStop = false;
            this.btn_Text.Text = "HP";
            this.btn_Text.TextAlign = ContentAlignment.MiddleCenter;
            this.btn_Text.ToolTipText = null;
            // 
            // HlpControl
            // 
            this.Controls.Add(this.myPanel1);
            this.Controls.Add(this.tBar);
            this.Controls.Add(this.btn_Text);
            this.Size = new Size(55, 163);
            this.myPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.upText)).EndInit();
            ((ISupportInitialize)(this.btn_Text)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
