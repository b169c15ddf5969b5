/*
 * A vertical level fader built on a PictureBox, made of a trackbar, a numeric text box inside a
 * panel, a title button and a mute toggle. The float level lives in _value. It is mirrored to tBar
 * as whole hundredths (‑12.3 becomes ‑1230) and to upDowTxt as a float. Trackbar scrolling, the
 * mouse wheel, arrow keys and text-box edits all write _value and raise ValueChanged only when it
 * actually changes. Mouse, click, key and focus events from the children are re-raised as this
 * control's own events, and the remaining properties forward appearance settings to the children.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppControl;

#endregion

namespace AppClient
{
    /// <summary>
    /// 推子控件
    /// </summary>
    public class LevelBar : PictureBox
    {
        #region 属性

        /// <summary>
        /// 点击文本框右边的上下按钮时触发
        /// </summary>
        [Category("附加属性")]
        [Description("点击文本框右边的上下按钮时触发")]
        public event EventHandler UpDowClick;

        /// <summary>
        /// 点击文本框右边的上下按钮时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void upDowTxt_Click(object sender, EventArgs e)
        {
            // Re-raises the text box's UpDownClick with this LevelBar as sender; with no
            // subscribers nothing happens.
            if (UpDowClick != null)
                UpDowClick(this, e);
        }

        /// <summary>
        /// The level in display units, which every input path reads and writes. tBar holds the same
        /// level times 100 as an integer, so the default -40 corresponds to -4000.
        /// </summary>
        private float _value = -40f;
        /// <summary>
        /// 控件滑块的值
        /// </summary>
        [Category("附加属性")]
        [Description("控件滑块的值")]
        public float Value
        {
            get { return _value; }
            // No clamping is done here; the arrow-key handler and the MaxValue and MinValue
            // setters keep the level inside the range before assigning it.
            set 
            {
                _value = value;
                tBar.Value = Convert.ToInt32(_value * 100);
                // tBar is updated before upDowTxt. If this assignment makes upDowTxt raise
                // ValueChanged, upDowTxt_ValueChanged then finds tBar already at the same
                // hundredths and raises nothing further.
                upDowTxt.Value = _value;
            }
        }
                
        private float _maxValue = 15;
        /// <summary>
        /// 最大值
        /// </summary>
        [Category("附加属性")]
        [Description("最大值")]
        public float MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                // The range is scaled by 100 like the value, so the default 15 gives a Maximum of
                // 1500.
                tBar.Maximum = Convert.ToInt32(_maxValue * 100);
                upDowTxt.MaxValue = _maxValue;
                // Lowering the maximum pulls the current level down with it: with Value 10 and
                // MaxValue set to 6, Value becomes 6 and tBar becomes 600.
                if (Value > _maxValue)
                {
                    Value = _maxValue;
                }
                Invalidate();
            }
        }

        private float _minValue = -40;
        /// <summary>
        /// 最小值
        /// </summary>
        [Category("附加属性")]
        [Description("最小值")]
        public float MinValue
        {
            get { return _minValue; }
            set 
            {
                _minValue = value;
                tBar.Minimum = Convert.ToInt32(_minValue * 100);
                upDowTxt.MinValue = _minValue;
                // Mirror of the maximum case: with Value -40 and MinValue set to -30, Value
                // becomes -30 and tBar becomes -3000.
                if (Value < _minValue)
                {
                    Value = _minValue;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// 推子条上显示文本
        /// </summary>
        [Category("附加属性")]
        [Description("文本")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set 
            {
                base.Text = value;
                // Copies base.Text so the title button shows the text that was stored.
                btn_Text.Text = base.Text;
            }
        }
        public int OffsetY
        {
            get { return btn_Text.OffsetY; }
            set { btn_Text.OffsetY = value; }
        }

        public bool TextEnable
        {
            get { return btn_Text.Enabled; }
            // This flag also decides whether Activity can highlight the title button.
            set { btn_Text.Enabled = value; }
        }

        public Size MuteSize
        {
            get { return btn_Mute.Size; }
            // Resizing the mute button fires btn_Mute_SizeChanged, which re-centres it under the
            // trackbar.
            set { btn_Mute.Size = value; }
        }

        /// <summary>
        /// 推子轨道颜色
        /// </summary>
        [Category("附加属性")]
        [Description("指示推子轨道颜色")]
        public Color TrackBarColor
        {
            get { return tBar.TrackBarColor; }
            set { tBar.TrackBarColor = value; }
        }


        private int _tickFrequency = 5;
        /// <summary>
        /// 刻度线间的位置数
        /// </summary>
        [Category("附加属性")]
        [Description("指示在TrackBar刻度线间的位置数")]
        public int TickFrequency
        {
            get { return _tickFrequency; }
            set 
            { 
                _tickFrequency = value;
                // Tick spacing is given in display units and scaled to trackbar positions: 5
                // becomes 500, one tick every 5 units.
                tBar.TickFrequency = Convert.ToInt32(_tickFrequency * 100);
            }
        }

        private int _smallTickFrequency = 2;
        /// <summary>
        /// 最小刻度线间的位置数
        /// </summary>
        [Category("附加属性")]
        [Description("指示在TrackBar 最小刻度线间的位置数")]
        public int SmallTickFrequency
        {
            get { return _smallTickFrequency; }
            set 
            {
                _smallTickFrequency = value;
                // Scaled by 100 like TickFrequency, so 2 becomes 200 positions.
                tBar.SmallTickFrequency = Convert.ToInt32(_smallTickFrequency * 100);
            }
        }

        private float _smallChange = 1;
        /// <summary>
        /// LevelBar 对键盘输入进行响应  增量
        /// </summary>
        [Category("附加属性")]
        [Description("滑块为响应键盘输入（箭头键）而移动的位置数")]
        public float SmallChange
        {
            get { return _smallChange; }
            set 
            { 
                _smallChange = value;
                // Unlike the other range setters, this passes the value without the ×100 scale.
                // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes
                // 2.
                tBar.SmallChange = Convert.ToInt32(_smallChange);
            }
        }

        private int _places = 1;
        /// <summary>
        /// 指定显示的小数位
        /// </summary>
        [DefaultValue(1)]
        [Category("附加属性")]
        [Description("指定显示的小数位")]    
        public virtual int Places
        {
            get { return _places; }
            set
            {
                // A negative count shows an error box and keeps the old value. The accepted count
                // also drives the rounding format in tBar_Scroll and tBar_MouseWheel.
                if (value < 0)
                {
                    MessageBox.Show("小数位显示不能小于0！", "错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return;
                }
                _places = value;
                upDowTxt.Places = _places;
            }
        }

        private int _tickLargeStep = 1;
        /// <summary>
        /// 刻度最大格步进值
        /// </summary>
        [Category("附加属性")]
        [Description("刻度最大格步进值")]
        [DefaultValue(1)]
        public int TickLargeStep
        {
            get { return _tickLargeStep; }
            set
            {
                _tickLargeStep = value;
                // One large step in display units becomes 100 trackbar positions per unit.
                tBar.LargeChange = _tickLargeStep * 100;
                Invalidate();
            }
        }

        private byte _muteValue = 0;

        [Category("附加属性")]
        [Description("指示当前是否静音模式")]
        [DefaultValue(typeof(byte))]
        public byte MuteValue
        {
            get
            {
                return _muteValue;
            }
            set
            {
                _muteValue = value;

                // Any nonzero byte selects the mute button, so 1 and 2 both show as muted.
                btn_Mute.Selected = Convert.ToBoolean(_muteValue);
            }
        }

        private float _mouseWheelIncrement = 0.2f;
        /// <summary>
        /// 鼠标滚轮滚动时的步进值
        /// </summary>
        [Category("附加属性")]
        [Description("鼠标滚轮滚动时的步进值")]
        public float MouseWheelIncrement
        {
            get { return _mouseWheelIncrement; }
            set
            {
                // Zero or negative steps are ignored silently. The accepted step is used by
                // tBar_MouseWheel and also forwarded to the text box.
                if (value <= 0) return;
                _mouseWheelIncrement = value;
                upDowTxt.MouseWheelIncrement = _mouseWheelIncrement;
            }
        }


        private float _leftRightKeyIncrement = 0.25f;
        /// <summary>
        /// 键盘左右键的步进值  控制滑块 左右移动时  响应的增量
        /// </summary>
        [Category("附加属性")]
        [Description("键盘左右键的步进值")]
        public float LeftRightKeyIncrement
        {
            get { return _leftRightKeyIncrement; }
            set
            {
                // Same rule as the wheel step; ProcessCmdKey reads this for Left and Right.
                if (value <= 0) return;
                _leftRightKeyIncrement = value;
                upDowTxt.LeftRightKeyIncrement = _leftRightKeyIncrement;
            }
        }

        private float _upDownKeyIncrement = 0.1f;
        /// <summary>
        /// 键盘上下键的步进值  控制滑块 上下移动时  响应的增量
        /// </summary>
        [Category("附加属性")]
        [Description("键盘上下键的步进值")]
        public float UpDownKeyIncrement
        {
            get { return _upDownKeyIncrement; }
            set
            {
                // Same rule again; ProcessCmdKey reads this for Up and Down.
                if (value <= 0) return;
                _upDownKeyIncrement = value;
                upDowTxt.UpDownKeyIncrement = _upDownKeyIncrement;
            }
        }

        /// <summary>
        /// 值的字体
        /// </summary>
        [Category("附加属性")]
        [Description("值的字体")]
        public Font ValueFont
        {
            get { return upDowTxt.Font; }
            set { upDowTxt.Font = value; }
        }

        private bool _activity = false;

        [Category("附加属性")]
        [Description("指示控件是否当前的活动控件")]
        [DefaultValue(false)]
        public bool Activity
        {
            get
            {
                return _activity;
            }
            set
            {
                _activity = value;
                // The flag is always stored, but the title highlight only follows it while
                // btn_Text is enabled. A disabled title keeps whatever highlight it had.
                if (btn_Text.Enabled)
                {
                    btn_Text.Selected = _activity;
                }
            }
        }

        [Category("附加属性")]
        [Description("控件中的TrackBar")]
        public MyNewTrackBar TkBar
        {
            get { return tBar; }
        }

        public int BarLeft
        {
            get { return tBar.Left; }
            set 
            {
                int offset_x = value - tBar.Left;
                tBar.Left = value;
                // Centres the mute button under the bar, using integer division. With the designer
                // sizes (bar 16 wide at 13, button 19 wide), the button's Left is 13 - (19-16)/2 +
                // 2 = 13 - 1 + 2 = 14.
                btn_Mute.Left = tBar.Left - (btn_Mute.Width - tBar.Width) / 2 + 2;
            }
        }

        public Size TrackerSize
        {
            get { return tBar.TrackerSize; }
            set { tBar.TrackerSize = value; }
        }
        
        public Font TilteFont
        {
            get { return btn_Text.Font; }
            set { btn_Text.Font = value; }
        }
        
        public Image SelectedImage
        {
            get { return btn_Mute.SelectedImage; }
            set { btn_Mute.SelectedImage = value; }
        }

        public Image SelectHoverImage
        {
            get { return btn_Mute.SelectHoverImage; }
            set { btn_Mute.SelectHoverImage = value; }
        }

        public Image NormalHoverImage
        {
            get { return btn_Mute.NormalHoverImage; }
            set { btn_Mute.NormalHoverImage = value; }
        }


        public Image NormalImage
        {
            get { return btn_Mute.NormalImage; }
            set { btn_Mute.NormalImage = value; }
        }
        #endregion

        #region 设计器生成的控件
        private MyNewTrackBar tBar;
        private ImageList img;
        private SelectButton btn_Text;
        private SelectButton btn_Mute;

        #endregion

        public LevelBar()
        {
            // The child controls exist only after this call, so every event subscription below has
            // to come after it.
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
              ControlStyles.SupportsTransparentBackColor |
              ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer |
              ControlStyles.OptimizedDoubleBuffer, true);
            //控件开始运行之前执行的操作
            tBar.Scroll += new EventHandler(tBar_Scroll);
            tBar.MouseUp += new MouseEventHandler(tBar_MouseUp);
            tBar.MouseMove += new MouseEventHandler(tBar_MouseMove);
            tBar.MouseWheel += new MouseEventHandler(tBar_MouseWheel);
     
            btn_Mute.Click += new EventHandler(btn_Mute_Click);
            this.upDowTxt.ValueChanged += new EventHandler(upDowTxt_ValueChanged);
            upDowTxt.UpDownClick += new EventHandler(upDowTxt_Click);
            upDowTxt.KeyPress += new KeyPressEventHandler(upDowTxt_KeyPress);
            upDowTxt.LostFocus += new EventHandler(upDowTxt_LostFocus);
            //注册子控件的鼠标事件
            foreach (Control c in this.Controls)
            {
                // Walks the direct children, which are myPanel1, btn_Mute, btn_Text and tBar;
                // upDowTxt sits inside myPanel1 and is not reached. Each child's MouseDown marks
                // this control active.
                c.MouseDown += new MouseEventHandler(c_MouseDown);

                // The mute button is left out of the Click relay, so toggling mute does not raise
                // this control's Click event.
                if (c.Name == "btn_Mute")
                    continue;
                c.Click += new EventHandler(c_Click);
            }

            tBar.BackColor = BackColor;
            SetControlSize();
            this.Refresh();
            // Overrides the designer's "dB" unit with an empty one, leaving only the number in the
            // text box.
            upDowTxt.ForeColor = Color.White;
            upDowTxt.Unit = "";
        }

        [Category("附加属性")]
        [Description("Mute按钮事件")]
        public event EventHandler MuteButtonClick;

        /// <summary>
        ///  Mute按钮触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Mute_Click(object sender, EventArgs e)
        {
            // Toggles between 0 and 1; any other nonzero value also becomes 1. The state is
            // updated before MuteButtonClick is raised, so handlers read the new MuteValue.
            if (MuteValue == 1)
            {
                MuteValue = 0;
            }
            else
            {
                MuteValue = 1;
            }
            if (MuteButtonClick != null)
            {
                MuteButtonClick(this, e);
            }
        }

        [Category("附加属性")]
        [Description("控件的Value值改变时触发")]
        public event EventHandler ValueChanged;

        /// <summary>
        /// 滑块滚动时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBar_Scroll(object sender, EventArgs e)
        {
            // Builds a custom numeric format with _places decimal digits: with 1 place,
            // "0.".PadRight(3,'0') gives "0.0".
            string pdps = "0.".PadRight(_places + 2, '0');
            float origin_value = _value;
            // The trackbar's hundredths are rounded to the display precision: tBar.Value -1234
            // gives -12.34, formatted as "-12.3" and parsed back as -12.3.
            _value = float.Parse((tBar.Value / 100f).ToString(pdps));
            upDowTxt.Value = _value;
            // The event fires only if rounding changed the stored level. A scroll step inside the
            // same displayed digit raises nothing.
            if(origin_value != _value)
                if (this.ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
        }


        [Category("附加属性")]
        [Description("点击TrackBar上的画片松开鼠标时触发")]
        public event MouseEventHandler BarMouseUp;

        /// <summary>
        /// 点TrackBar刻度槽上的滑块松开鼠标时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (BarMouseUp != null)
            {
                BarMouseUp(this, e);
            }
            
        }

        [Category("附加属性")]
        [Description("在TrackBar的滑片上滑动鼠标时触发")]
        public event MouseEventHandler BarMouseMove;
        /// <summary>
        /// 在TrackBar的滑片上滑动鼠标时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (BarMouseMove != null)
            {
                BarMouseMove(this, e);
            }
        }

        /// <summary>
        /// 鼠标滚轮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBar_MouseWheel(object sender, MouseEventArgs e)
        {
            //滑动经当前值增加   鼠标滚轮顺时针移动时
            int v = tBar.Value;
            // A positive Delta raises the level. Zero or negative Delta takes the lowering branch.
            if (e.Delta > 0)
            {//顺时针
                // The step is converted to trackbar positions, so a 0.2 wheel step moves 20
                // positions. The result is clamped to tBar's own Minimum and Maximum.
                v += Convert.ToInt32(_mouseWheelIncrement * 100);
                if (v > tBar.Maximum)
                {
                    v = tBar.Maximum;
                }
            }
            else
            {//逆时针
                v -= Convert.ToInt32(_mouseWheelIncrement * 100);
                if (v < tBar.Minimum)
                {
                    v = tBar.Minimum;
                }
            }
            // After writing tBar, the level is rounded and published the same way tBar_Scroll does
            // it.
            tBar.Value = v;//为滑块设值
            string pdps = "0.".PadRight(_places + 2, '0');
            float origin_value = _value;
            _value = float.Parse((tBar.Value / 100f).ToString(pdps));
            upDowTxt.Value = _value;
            if(origin_value!=_value)
                if (ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
            // Raises this control's own MouseWheel event after the level has been updated.
            base.OnMouseWheel(e);

        }

        /// <summary>
        /// 控制滑块移动
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //实现可以通过左右键控制 可以通过方正键
            bool returnValue = true;
            float originValue = _value;
            float startValue = _value;
            // Arrow handling runs only for these two message codes. For any other message
            // returnValue stays true, so the key is reported as handled without reaching the base
            // class.
            if (msg.Msg == 0x100 || msg.Msg == 0x104)
            {
                switch (keyData)
                {
                    // keyData includes modifier keys, so Shift+Down and similar combinations fall
                    // through to the default case. Example: at -39.95 with a 0.1 step, the level
                    // would be -40.05 and is clamped to MinValue -40.
                    case Keys.Down:
                        originValue -= _upDownKeyIncrement;
                        if (originValue < _minValue)
                        {
                            originValue = _minValue;
                        }
                        Value = originValue;
                        // startValue keeps the level from before the key, so pressing against the
                        // limit (already at -40) raises no event.
                        if (ValueChanged != null && _value != startValue)
                        {
                            ValueChanged(this, new EventArgs());
                        }
                        break;
                    case Keys.Up://上方向键
                        // Same as Down in the other direction, clamped to MaxValue.
                        originValue += _upDownKeyIncrement;
                        if (originValue > _maxValue)
                        {
                            originValue = _maxValue;
                        }
                        Value = originValue;//给当前值赋新值
                        if (ValueChanged != null && _value != startValue)
                        {
                            ValueChanged(this, new EventArgs());
                        }
                        break;
                    case Keys.Right://右方向键
                        // Uses the left/right step, which is normally coarser than the up/down
                        // step.
                        originValue += _leftRightKeyIncrement;
                        if (originValue > _maxValue)
                        {
                            originValue = _maxValue;
                        }
                        Value = originValue;
                        if (ValueChanged != null && _value != startValue)
                        {
                            ValueChanged(this, new EventArgs());
                        }
                        break;
                    case Keys.Left:
                        // Left lowers the level by the left/right step and clamps at MinValue.
                        originValue -= _leftRightKeyIncrement;
                        if (originValue < _minValue)
                        {
                            originValue = _minValue;
                        }
                        Value = originValue;
                        if (ValueChanged != null && _value != startValue)
                        {
                            ValueChanged(this, new EventArgs());
                        }
                        break;
                    default:
                        // Any other key gets the base behaviour, and its result is returned.
                        returnValue = base.ProcessCmdKey(ref msg, keyData);
                        break;
                }
            }
            return returnValue;
        }


        /// <summary>
        /// Set when the text box loses focus. It lets the next focus loss of this control through
        /// OnLostFocus.
        /// </summary>
        private bool _lostfocus = false;

        private void upDowTxt_ValueChanged(object sender, EventArgs e)
        {
            // Takes the text box as the source of truth and converts it to trackbar hundredths.
            // ValueChanged fires only when that moves tBar, so an edit landing on the same
            // hundredth raises nothing.
            _value = upDowTxt.Value;
            int v = Convert.ToInt32(_value * 100);
            if (v != tBar.Value)
            {
                tBar.Value = v;
                if (this.ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
            }
        }
        private void upDowTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Raises this control's KeyPress with the text box's event args unchanged.
            base.OnKeyPress(e);
        }

        private void upDowTxt_LostFocus(object sender, EventArgs e)
        {
            // Calls Control.OnLostFocus directly, bypassing the override below, so LostFocus is
            // raised at once and the flag stays set.
            _lostfocus = true;
            base.OnLostFocus(e);

        }
        /// <summary>
        /// This control's own focus loss raises LostFocus only if the text box has lost focus since
        /// the last pass-through. The flag is then cleared, so a second focus loss without a
        /// text-box focus loss in between is swallowed.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            //控件失去对屏幕的焦点时
            if (!_lostfocus) return;
            base.OnLostFocus(e);
            _lostfocus = false;
        }

        private void c_MouseDown(object sender, MouseEventArgs e)
        {
            // Nothing in this class ever sets Activity back to false.
            Activity = true;
            // Re-raises the child's MouseDown on this control with the same args, so the
            // coordinates stay relative to the child.
            this.OnMouseDown(e);
        }

        private void c_Click(object sender, EventArgs e)
        {
            // Raises this control's Click for clicks on every direct child except the mute button.
            base.OnClick(e);
        }

        private void SetControlSize()
        {
        }


        private void btn_Mute_SizeChanged(object sender, EventArgs e)
        {
            // Uses the same centring formula as BarLeft, so a size change through MuteSize keeps
            // the button centred under the bar.
            btn_Mute.Left = tBar.Left - (btn_Mute.Width - tBar.Width) / 2 + 2;
        }

        /// <summary>
        /// 清除所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the ImageList created in InitializeComponent, so disposing it
            // releases the images.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private MyPanel myPanel1;
        /// <summary>
        /// Hosted inside myPanel1 rather than directly in this control. For that reason its events
        /// are subscribed one by one in the constructor instead of through the child loop.
        /// </summary>
        private UpDownText upDowTxt;

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LevelBar));
            this.img = new System.Windows.Forms.ImageList(this.components);
            this.tBar = new AppControl.MyNewTrackBar();
            this.myPanel1 = new AppControl.MyPanel();
            this.upDowTxt = new AppClient.UpDownText();
            this.btn_Mute = new AppClient.SelectButton();
            this.btn_Text = new AppClient.SelectButton();
            this.myPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDowTxt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Mute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Text)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // img
            // 
            this.img.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img.ImageStream")));
            this.img.TransparentColor = System.Drawing.Color.Transparent;
            this.img.Images.SetKeyName(0, "unmutenor.png");
            this.img.Images.SetKeyName(1, "mutenor.png");
            // 
            // tBar
            // 
            this.tBar.Activity = false;
            this.tBar.ActivityImage = ((System.Drawing.Image)(resources.GetObject("tBar.ActivityImage")));
            this.tBar.BackColor = System.Drawing.Color.Transparent;
            this.tBar.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.tBar.DefaultValue = 0;
            this.tBar.DoubleClickDefault = false;
            this.tBar.EnableImage = ((System.Drawing.Image)(resources.GetObject("tBar.EnableImage")));
            this.tBar.Font = new System.Drawing.Font("微软雅黑", 7F);
            this.tBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(176)))), ((int)(((byte)(207)))));
            this.tBar.HideTrackLine = true;
            this.tBar.HoverImage = ((System.Drawing.Image)(resources.GetObject("tBar.HoverImage")));
            this.tBar.IndentHeight = 0;
            this.tBar.IndentWidth = 0;
            this.tBar.Location = new System.Drawing.Point(13, 51);
            this.tBar.Maximum = 1500;
            this.tBar.Minimum = -4000;
            this.tBar.Name = "tBar";
            this.tBar.NormalImage = ((System.Drawing.Image)(resources.GetObject("tBar.NormalImage")));
            this.tBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tBar.pressedImage = ((System.Drawing.Image)(resources.GetObject("tBar.pressedImage")));
            this.tBar.Size = new System.Drawing.Size(16, 88);
            this.tBar.SmallTickFrequency = 200;
            this.tBar.SmallTickWidth = 5;
            this.tBar.TabIndex = 1;
            this.tBar.TabStop = false;
            this.tBar.TickColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(176)))), ((int)(((byte)(207)))));
            this.tBar.TickFrequency = 600;
            this.tBar.TickMultiple = 100;
            this.tBar.TrackBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.tBar.TrackBorder = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(52)))), ((int)(((byte)(68)))));
            this.tBar.TrackerColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tBar.TrackerImage = true;
            this.tBar.TrackerSize = new System.Drawing.Size(13, 16);
            this.tBar.TrackInnerBorder = System.Drawing.Color.Silver;
            this.tBar.TrackLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(52)))), ((int)(((byte)(68)))));
            this.tBar.Value = 0;
            // 
            // myPanel1
            // 
            this.myPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myPanel1.BackgroundImage")));
            this.myPanel1.Border3DStyle = AppControl.MyPanel.BorderMode.FixedSingle;
            this.myPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.myPanel1.Controls.Add(this.upDowTxt);
            this.myPanel1.Location = new System.Drawing.Point(1, 26);
            this.myPanel1.MouseWheelScroll = false;
            this.myPanel1.Name = "myPanel1";
            this.myPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel1.Size = new System.Drawing.Size(42, 20);
            this.myPanel1.TabIndex = 40;
            // 
            // upDowTxt
            // 
            this.upDowTxt.BackColor = System.Drawing.Color.Transparent;
            this.upDowTxt.ButtonIncrement = 0.2F;
            this.upDowTxt.DownImage = ((System.Drawing.Image)(resources.GetObject("upDowTxt.DownImage")));
            this.upDowTxt.DownPressImage = ((System.Drawing.Image)(resources.GetObject("upDowTxt.DownPressImage")));
            this.upDowTxt.DrawImage = false;
            this.upDowTxt.Font = new System.Drawing.Font("Calibri", 8F);
            this.upDowTxt.ForeColor = System.Drawing.Color.White;
            this.upDowTxt.LeftRightKeyIncrement = 0.02F;
            this.upDowTxt.Lines = new string[] {
        "0.0dB"};
            this.upDowTxt.Location = new System.Drawing.Point(-1, 3);
            this.upDowTxt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.upDowTxt.MaxValue = 0F;
            this.upDowTxt.MinValue = -40F;
            this.upDowTxt.MouseWheelIncrement = 0.2F;
            this.upDowTxt.Name = "upDowTxt";
            this.upDowTxt.Places = 1;
            this.upDowTxt.ReadOnly = false;
            this.upDowTxt.ShowBorder = false;
            this.upDowTxt.ShowDownButton = false;
            this.upDowTxt.ShowUpDown = false;
            this.upDowTxt.Size = new System.Drawing.Size(41, 14);
            this.upDowTxt.TabIndex = 39;
            this.upDowTxt.TabStop = false;
            this.upDowTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.upDowTxt.TextBoxBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.upDowTxt.TextImage = ((System.Drawing.Image)(resources.GetObject("upDowTxt.TextImage")));
            this.upDowTxt.Unit = "dB";
            this.upDowTxt.UpDownKeyIncrement = 0.1F;
            this.upDowTxt.UpImage = ((System.Drawing.Image)(resources.GetObject("upDowTxt.UpImage")));
            this.upDowTxt.UpPressImage = ((System.Drawing.Image)(resources.GetObject("upDowTxt.UpPressImage")));
            this.upDowTxt.Value = 0F;
            // 
            // btn_Mute
            // 
            this.btn_Mute.BackColor = System.Drawing.Color.Transparent;
            this.btn_Mute.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Mute.DisEnableImage = null;
            this.btn_Mute.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Mute.FontColor = System.Drawing.Color.White;
            this.btn_Mute.IsEnabled = true;
            this.btn_Mute.Location = new System.Drawing.Point(21, 156);
            this.btn_Mute.Name = "btn_Mute";
            this.btn_Mute.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Mute.NormalHoverImage")));
            this.btn_Mute.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Mute.NormalImage")));
            this.btn_Mute.OffsetY = 0;
            this.btn_Mute.Selected = false;
            this.btn_Mute.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Mute.SelectedImage")));
            this.btn_Mute.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Mute.SelectHoverImage")));
            this.btn_Mute.Size = new System.Drawing.Size(19, 19);
            this.btn_Mute.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btn_Mute.TabIndex = 38;
            this.btn_Mute.TabStop = false;
            this.btn_Mute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Mute.ToolTipText = null;
            this.btn_Mute.SizeChanged += new System.EventHandler(this.btn_Mute_SizeChanged);
            // 
            // btn_Text
            // 
            this.btn_Text.BackColor = System.Drawing.Color.Transparent;
            this.btn_Text.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Text.DisEnableImage = null;
            this.btn_Text.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Text.FontColor = System.Drawing.Color.White;
            this.btn_Text.IsEnabled = true;
            this.btn_Text.Location = new System.Drawing.Point(1, 1);
            this.btn_Text.Name = "btn_Text";
            this.btn_Text.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Text.NormalHoverImage")));
            this.btn_Text.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Text.NormalImage")));
            this.btn_Text.OffsetY = 0;
            this.btn_Text.Selected = false;
            this.btn_Text.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Text.SelectedImage")));
            this.btn_Text.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Text.SelectHoverImage")));
            this.btn_Text.Size = new System.Drawing.Size(42, 20);
            this.btn_Text.TabIndex = 37;
            this.btn_Text.TabStop = false;
            this.btn_Text.Text = "CH 1";
            this.btn_Text.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Text.ToolTipText = null;
            // 
            // LevelBar
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.myPanel1);
            this.Controls.Add(this.btn_Mute);
            this.Controls.Add(this.btn_Text);
            this.Controls.Add(this.tBar);
            this.Size = new System.Drawing.Size(46, 192);
            this.myPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.upDowTxt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Mute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Text)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
