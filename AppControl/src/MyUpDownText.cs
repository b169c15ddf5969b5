/*
 * A numeric entry box showing a float with a fixed number of decimals and a unit suffix, built
 * from a borderless MyBaseTextBox plus an etched border and either up/down scroll buttons or a
 * combo drop button that the control paints itself. SetSize derives the control height and the
 * hit/paint rectangles from the text box size; the mouse handlers hit-test those rectangles to set
 * per-region ControlState values that OnPaint reads. Button presses, a repeat timer, the mouse
 * wheel and arrow keys all step the value by their own increment, clamp it to MinValue..MaxValue,
 * assign it through Value and then raise ValueChanged themselves. The Value setter rounds to
 * Places and writes the text, with the unit appended unless the box has focus, or MinValueText
 * when the value equals the minimum. Focus handlers strip the unit while editing and put it back
 * afterwards, and validation parses the typed text back into the value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppHelper;

namespace AppControl
{
    public class MyUpDownText : UserControl
    {

        /// <summary>
        /// Styles are set before InitializeComponent and applied with UpdateStyles so the
        /// double-buffered, fully owner-painted surface is in place before layout starts. Input
        /// arrives at the child text box, so its events are hooked here and forwarded to this
        /// control's own On* methods.
        /// </summary>
        public MyUpDownText()
        {
            // 此调用是设计器所必需的。
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer |
                     ControlStyles.OptimizedDoubleBuffer
                     ,
                     true);
            InitializeComponent();
            // 在 InitializeComponent() 调用之后添加任何初始化。
            UpdateStyles();
            // The text box has no border of its own, so giving it the same background makes it
            // blend into the area the control paints.
            base.BackColor = SystemColors.Window;
            txt.BackColor = base.BackColor;
            txt.TextChanged += new EventHandler(txt_TextChanged);
            txt.SizeChanged += new EventHandler(txt_SizeChanged);
            txt.MouseWheel += new MouseEventHandler(txt_MouseWheel);
            txt.KeyDown += new KeyEventHandler(txt_KeyDown);
            txt.Validated += new EventHandler(txt_Validated);
            txt.GotFocus += new EventHandler(txt_GotFocus);
            txt.LostFocus += new EventHandler(txt_LostFocus);
            txt.Click += new EventHandler(txt_Click);
            // 200 ms is the initial repeat delay while a button is held; tm_Tick drops it to 20
            // ms, and OnMouseUp and txt_LostFocus put it back to 200.
            tm.Interval = 200;//设置计时器间隔200毫秒触发一次事件处理程序
            tm.Tick += new EventHandler(tm_Tick);//触发事件处理程序
        }

        /// <summary>
        /// Recorded on each left press in up/down mode; tm_Tick measures the hold time from it to
        /// decide when to speed up.
        /// </summary>
        internal System.DateTime mouseDownTime;

        private MyBaseTextBox txt;
        /// <summary>
        /// Hit-test and paint areas in client coordinates, written only by SetSize; each stays an
        /// empty rectangle until the matching mode has been laid out.
        /// </summary>
        private Rectangle _rectText = new Rectangle();
        private Rectangle _rectUp = new Rectangle();
        private Rectangle _rectDown = new Rectangle();
        private Rectangle _rectDropDown = new Rectangle();
        /// <summary>
        /// Per-region visual state set by the mouse handlers and read by OnPaint to pick a button
        /// style.
        /// </summary>
        private ControlState _textMouseState = new ControlState();
        private ControlState _upMouseState = new ControlState();
        private ControlState _downMouseState = new ControlState();
        private ControlState _dropMouseState = new ControlState();
        internal Timer tm = new Timer();
        /// <summary>
        /// 设置订阅触发被按下的左按钮是向上（1）还是向下（-1） 
        /// </summary>
        internal int _cbtn = 0;

        /// <summary>
        /// Defaults give a range of -60 to 0 shown with two decimals and the unit "dB", with every
        /// step size 0.1.
        /// </summary>
        private float _value = 0f;
        private bool _showDownButton = false;
        private bool _showUpDown = true;
        private bool _showBorder = true;
        private int _places = 2;
        private float _buttonIncrement = 0.1f;
        private float _mouseWheelIncrement = 0.1f;
        private float _leftRightKeyIncrement = 0.1f;
        private float _upDownKeyIncrement = 0.1f;
        private float _maxValue = 0f;
        private float _minValue = -60f;
        private string _unit = "dB";
        /// <summary>
        /// An empty string turns the substitution off, so the minimum is then shown as a number
        /// like any other value.
        /// </summary>
        private string _minValueText = "";
        /// <summary>
        /// Counts clicks since the box got focus; only the first one selects all the text, and
        /// txt_LostFocus sets it back to zero.
        /// </summary>
        private int clickNum = 0;
        /// <summary>
        /// Keeps the normal text colour, because focus paints the text red and txt_LostFocus
        /// restores this value.
        /// </summary>
        private Color _foreColor;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// UpDown文本框
        /// </summary>
        internal Rectangle RectText
        {
            get { return _rectText; }
            set { _rectText = value; }
        }

        /// <summary>
        /// UpDown文本框的向上按钮
        /// </summary>
        internal Rectangle RectUp
        {
            get { return _rectUp; }
            set { _rectUp = value; }
        }

        /// <summary>
        /// UpDown文本框的向下按钮
        /// </summary>
        internal Rectangle RectDown
        {
            get { return _rectDown; }
            set { _rectDown = value; }
        }

        /// <summary>
        /// DropDown按钮
        /// </summary>
        internal Rectangle RectDropDown
        {
            get { return _rectDropDown; }
            set { _rectDropDown = value; }
        }

        /// <summary>
        /// 文本显示部分的鼠标状态
        /// </summary>
        internal ControlState TextMouseState
        {
            get { return _textMouseState; }
            set { _textMouseState = value; }
        }
        /// <summary>
        /// 向上按钮的鼠标状态
        /// </summary>
        internal ControlState UpMouseState
        {
            get { return _upMouseState; }
            set { _upMouseState = value; }
        }
        /// <summary>
        /// 向下按钮的鼠标状态
        /// </summary>
        internal ControlState DownMouseState
        {
            get { return _downMouseState; }
            set { _downMouseState = value; }
        }

        /// <summary>
        /// 下拉按钮的鼠标状态
        /// </summary>
        internal ControlState DropMouseState
        {
            get { return _dropMouseState; }
            set { _dropMouseState = value; }
        }

        #region 属性

        [DefaultValue(0)]
        [Category("附加属性")]
        [Description("控件的实际值")]
        public float Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                // With Places 2 the format is "0.".PadRight(4,'0') = "0.00"; assigning 3.14159
                // formats to "3.14" and parses back to 3.14, so the stored value is always rounded
                // to Places. The setter neither clamps nor raises ValueChanged; the input handlers
                // clamp first and raise the event themselves.
                string str = "0.".PadRight(_places + 2, '0');
                _value = (float)Convert.ToDecimal(value.ToString(str));
                // Exact float comparison, so MinValueText replaces the number only when the
                // rounded value equals MinValue exactly, e.g. -60 with MinValue -60.
                if (_value == _minValue && _minValueText != "")
                {
                    txt.Text = _minValueText;
                }
                else
                {
                    // While the box has focus the unit is left off so the user edits only the
                    // number, matching what txt_GotFocus does.
                    if (txt.Focused)
                    {
                        txt.Text = _value.ToString(str);
                    }
                    else
                    {
                        txt.Text = _value.ToString(str) + _unit;
                    }
                }
            }
        }
        /// <summary>
        /// 获取或设置文本框是否显示向下按钮
        /// </summary>
        [Category("附加属性")]
        [Description("文本框是否显示向下按钮")]
        public virtual bool ShowDownButton
        {
            get
            {
                return _showDownButton;
            }
            set
            {
                // Showing the drop button turns the up/down buttons off; setting it false does not
                // turn them back on, so both can be off, which gives a plain bordered box.
                if (value)
                {
                    _showUpDown = false;
                }
                _showDownButton = value;
                SetSize();
                Invalidate();
            }
        }


        /// <summary>
        /// 获取或设置文本框是否显示UpDown类型
        /// </summary>
        [Category("附加属性")]
        [DefaultValue(true)]
        [Description("是否显示UpDown按钮")]
        public bool ShowUpDown
        {
            get
            {
                return _showUpDown;
            }
            set
            {
                // Mirror of ShowDownButton: turning the up/down buttons on hides the drop button.
                if (value)
                {
                    _showDownButton = false;
                }
                _showUpDown = value;
                SetSize();
                Invalidate();
            }
        }


        /// <summary>
        /// 获取或设置文本框是否显示边框效果
        /// </summary>
        [DefaultValue(true)]
        [Category("附加属性")]
        [Description("是否显示控件的边框效果")]
        public bool ShowBorder
        {
            get
            {
                return _showBorder;
            }
            set
            {
                // Returns early when nothing changes, avoiding a needless relayout and repaint.
                if (_showBorder == value)
                    return;
                _showBorder = value;
                SetSize();
                Invalidate(false);
            }
        }

        /// <summary>
        /// 获取或设置文本框显示的小数与整数分割位置（这里是小数位数）
        /// </summary>
        [Category("附加属性")]
        [Description("指定显示的小数位")]
        [DefaultValue(2)]
        public int Places
        {
            get { return _places; }
            set
            {
                // Negative values are ignored; 0 switches the text box to integer-only input and
                // any other count to decimal input.
                if (value < 0) return;
                _places = value;
                if (value == 0)
                {
                    txt.InputTypeSet = MyBaseTextBox.Inputtype.Integer;
                }
                else
                {
                    txt.InputTypeSet = MyBaseTextBox.Inputtype.Decimal;
                }
                string str = "0.".PadRight(_places + 2, '0');
                // Re-rounds the stored value to the new precision, e.g. 1.234 with Places 1
                // becomes 1.2, then rewrites the text with the unit even if the box has focus.
                _value = (float)Convert.ToDecimal(_value.ToString(str));
                if (_value == _minValue && _minValueText != "")
                {
                    txt.Text = _minValueText;
                }
                else
                {
                    txt.Text = _value.ToString(str) + _unit;
                }
            }
        }

        /// <summary>
        /// 使用鼠标点击上下按钮时的控件的值的步进大小
        /// </summary>
        [Category("附加属性")]
        [Description("鼠标点击向上向下按钮时的步进值")]
        public float ButtonIncrement
        {
            get { return _buttonIncrement; }
            set
            {
                // Non-positive steps are ignored, so the up direction always raises the value and
                // the down direction always lowers it.
                if (value <= 0) return;
                _buttonIncrement = value;
            }
        }
        /// <summary>
        /// 使用鼠标滚轮的时候控件的值的步进大小
        /// </summary>
        [Category("附加属性")]
        [Description("鼠标滚轮滚动时的步进值")]
        public float MouseWheelIncrement
        {
            get { return _mouseWheelIncrement; }
            set
            {
                if (value <= 0) return;
                _mouseWheelIncrement = value;
            }
        }
        /// <summary>
        /// 焦点在文本框内的时候使用键盘左右键的时候控件的值的步进大小
        /// </summary>
        [Description("键盘左右键的步进值")]
        [Category("附加属性")]
        public float LeftRightKeyIncrement
        {
            get { return _leftRightKeyIncrement; }
            set
            {
                if (value <= 0) return;
                _leftRightKeyIncrement = value;
            }
        }

        /// <summary>
        /// 焦点在文本框内的时候使用键盘上下键的时候控件的值的步进大小
        /// </summary>
        [Category("附加属性")]
        [Description("键盘上下键的步进值")]
        public float UpDownKeyIncrement
        {
            get { return _upDownKeyIncrement; }
            set
            {
                if (value <= 0) return;
                _upDownKeyIncrement = value;
            }
        }

        /// <summary>
        /// 控件的值的边界值
        /// </summary>
        [DefaultValue(0)]
        [Description("最大值")]
        [Category("附加属性")]
        public float MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                // Stored as given; it is not compared with MinValue, and the current value is not
                // re-clamped.
                _maxValue = value;
            }
        }
        /// <summary>
        /// 获取或设置控件的最小值
        /// </summary>
        [Description("最小值")]
        [DefaultValue(-60)]
        [Category("附加属性")]
        public float MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                // Only this setter checks the pair: a minimum above the current maximum shows an
                // error box and leaves MinValue unchanged, so when both bounds move up, MaxValue
                // has to be set first.
                if (value > _maxValue)
                {
                    MessageBox.Show("最小值不能大于最大值！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    _minValue = value;
            }
        }

        /// <summary>
        /// 控件的单位描述
        /// </summary>
        [Category("附加属性")]
        [Description("单位")]
        [DefaultValue("dB")]
        public string Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                _unit = value;
                // Rewrites the text at once with the new unit, using the minimum substitution rule
                // from the Value setter.
                string str = "0.".PadRight(_places + 2, '0');
                if (_value == _minValue && _minValueText != "")
                {
                    txt.Text = _minValueText;
                }
                else
                {
                    txt.Text = _value.ToString(str) + _unit;
                }
            }
        }
        /// <summary>
        /// 显示最小值时用来替换原文本的字符串
        /// </summary>
        [DefaultValue("")]
        [Description("显示最小值时用来替换原文本的字符串")]
        [Category("附加属性")]
        public string MinValueText
        {
            get
            {
                return _minValueText;
            }
            set
            {
                _minValueText = value;
                // Rewrites the text so a change takes effect immediately when the current value is
                // the minimum.
                string str = "0.".PadRight(_places + 2, '0');
                if (_value == _minValue && _minValueText != "")
                {
                    txt.Text = _minValueText;
                }
                else
                {
                    txt.Text = _value.ToString(str) + _unit;
                }
            }
        }
        /// <summary>
        /// 获取或设置与文本框控件关联的文本的对齐方式
        /// </summary>
        [Category("附加属性")]
        [Description("指示应该如何对齐编辑控件的文本。")]
        public virtual HorizontalAlignment TextAlign
        {
            get
            {
                return txt.TextAlign;
            }
            set
            {
                txt.TextAlign = value;
            }
        }
        /// <summary>
        /// 文本框前景色
        /// </summary>
        [Category("附加属性")]
        [Description("此组件的前景色，用于显示文本。")]
        public virtual Color ForeColor
        {
            // The getter reads the text box, which shows red while focused; the setter also
            // records the colour in _foreColor so that losing focus restores it instead of an
            // older one.
            get
            {
                return txt.ForeColor;
            }
            set
            {
                _foreColor = value;
                txt.ForeColor = value;
            }
        }
        /// <summary>
        /// 文本框背景色
        /// </summary>
        [Category("附加属性")]
        [Description("此组件的前景色，用于显示文本。")]
        public virtual Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Both the control surface and the text box take the colour so the painted area
                // and the edit area match.
                base.BackColor = value;
                txt.BackColor = base.BackColor;
            }
        }

        [Description("多行编辑中的文本行，作为字符串值的数组。")]
        [Category("附加属性")]
        public virtual string[] Lines
        {
            // Passes straight through to the inner text box.
            get
            {
                return txt.Lines;
            }
            set
            {
                txt.Lines = value;
            }
        }


        #endregion

        #region 方法

        /// <summary>
        /// Every resize re-runs the layout so the text box and the button rectangles follow the new
        /// width.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetSize();
        }
        /// <summary>
        /// The control height always follows the text box height. Example with txt.Height 14 and
        /// Width 121 in up/down mode: Height becomes 20, txt.Top 3, txt.Width 121-20-4 = 97,
        /// txt.Right 101, RectText (0,0,104,21), RectUp (104,0,17,10), RectDown (104,10,17,10).
        /// Setting Height or txt.Width here raises the size events again, which call back into this
        /// method, but the second pass computes the same sizes and settles.
        /// </summary>
        void SetSize()
        {
            if (_showBorder)
            {
                if (_showUpDown)
                {
                    txt.Left = 4;
                    Height = txt.Height + 6;
                    txt.Top = (Height - txt.Height) / 2;
                    txt.Width = Width - Height - 4;
                    RectText = new Rectangle(0, 0, txt.Right + 3, Height + 1);
                    RectUp = new Rectangle(txt.Right + 3, 0, Width - txt.Right - 3, Height / 2);
                    RectDown = new Rectangle(txt.Right + 3, RectUp.Bottom, Width - txt.Right - 3, Height - RectUp.Height);
                }
                else if (_showDownButton)
                {
                    txt.Left = 4;
                    Height = txt.Height + 6;
                    txt.Top = (Height - txt.Height) / 2;
                    txt.Width = Width - Height - 5;
                    RectText = new Rectangle(0, 0, txt.Right + 3, Height + 1);
                    // The drop button starts at txt.Right+1, overlapping RectText by 2 pixels; the
                    // mouse handlers test RectText first, so clicks in that strip count as the
                    // text area.
                    RectDropDown = new Rectangle(txt.Right + 1, 0, Width - txt.Right - 1, Height);
                }
                else
                {
                    txt.Left = 4;
                    Height = txt.Height + 6;
                    txt.Top = (Height - txt.Height) / 2;
                    txt.Width = Width - 6;
                    RectText = new Rectangle(0, 0, Width, Height);
                }
            }
            else
            {
                // Without a border the height equals the text box and no rectangles are
                // recomputed; OnPaint draws nothing in this mode.
                txt.Left = 4;
                Height = txt.Height;
                txt.Top = 0;
                txt.Width = Width - 6;
            }
        }

        #region 事件
        /// <summary>
        /// 向上按钮或是向下按钮被点击时触发的事件
        /// </summary>
        [Description("控件三角形按钮被点击时触发")]
        [Category("附加属性")]
        public event EventHandler UpDownClick = null;

        /// <summary>
        /// 向下按钮被点击时触发的事件
        /// </summary>
        [Category("附加属性")]
        [Description("控件三角形按钮被点击时触发")]
        public event EventHandler DropDownClick = null;

        /// <summary>
        /// 鼠标按钮被按下时执行，根据鼠标的位置决定交互效果
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button acts; other buttons still pass through base.OnMouseDown.
            if (e.Button != MouseButtons.Left)
                return;

            if (_showUpDown)
            {
                float v = _value;
                // Steps from the current value and clamps, e.g. Value -0.05 with MaxValue 0 and
                // step 0.1 gives -0.05+0.1 = 0.05 > 0, so v becomes 0.
                if (RectUp.Contains(e.Location))
                {
                    TextMouseState = ControlState.Normal;
                    UpMouseState = ControlState.Pressed;
                    DownMouseState = ControlState.Normal;
                    if (Value + _buttonIncrement <= _maxValue)
                    {
                        v += _buttonIncrement;
                    }
                    else
                    {
                        v = _maxValue;
                    }
                    _cbtn = 1;
                }
                else if (RectDown.Contains(e.Location))
                {
                    TextMouseState = ControlState.Normal;
                    UpMouseState = ControlState.Normal;
                    DownMouseState = ControlState.Pressed;
                    if (Value - _buttonIncrement >= _minValue)
                    {
                        v -= _buttonIncrement;
                    }
                    else
                    {
                        v = _minValue;
                    }
                    _cbtn = -1;
                }
                else if (RectText.Contains(e.Location))
                {
                    TextMouseState = ControlState.Hover;
                    UpMouseState = ControlState.Normal;
                    DownMouseState = ControlState.Normal;
                }
                else
                {
                    TextMouseState = ControlState.Normal;
                    UpMouseState = ControlState.Normal;
                    DownMouseState = ControlState.Normal;
                }
                // ValueChanged and UpDownClick are raised only when the value actually moved, so
                // pressing at a bound raises neither.
                if (v != _value)
                {
                    Value = v;
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, e);
                    }
                    if (UpDownClick != null)
                    {
                        UpDownClick(this, e);
                    }
                }
                // The timer starts on any left press in up/down mode, even over the text, but
                // tm_Tick only steps when _cbtn is 1 or -1.
                mouseDownTime = DateTime.Now;
                tm.Enabled = true;
            }
            else if (_showDownButton)
            {
                if (RectText.Contains(e.Location))
                {
                    TextMouseState = ControlState.Hover;
                    DropMouseState = ControlState.Normal;
                }
                else if (RectDropDown.Contains(e.Location))
                {
                    TextMouseState = ControlState.Hover;
                    DropMouseState = ControlState.Pressed;
                }
                else
                {
                    TextMouseState = ControlState.Normal;
                    DropMouseState = ControlState.Normal;
                }
                // DropDownClick fires on press, not release, and only when the press landed on the
                // drop button rectangle.
                if (DropDownClick != null && DropMouseState == ControlState.Pressed)
                {
                    DropDownClick(this, e);
                }
            }
            // Repaints without invalidating the child text box.
            Invalidate(false);
        }
        /// <summary>
        /// 鼠标按钮弹起时执行
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing restores hover states and stops auto-repeat by turning the timer off,
            // resetting its interval and clearing _cbtn.
            if (_showUpDown)
            {
                if (RectUp.Contains(e.Location))
                {
                    TextMouseState = ControlState.Normal;
                    UpMouseState = ControlState.Hover;
                    DownMouseState = ControlState.Normal;
                }
                else if (RectDown.Contains(e.Location))
                {
                    TextMouseState = ControlState.Normal;
                    UpMouseState = ControlState.Normal;
                    DownMouseState = ControlState.Hover;
                }
                else if (RectText.Contains(e.Location))
                {
                    TextMouseState = ControlState.Hover;
                    UpMouseState = ControlState.Normal;
                    DownMouseState = ControlState.Normal;
                }
                else
                {
                    TextMouseState = ControlState.Normal;
                    UpMouseState = ControlState.Normal;
                    DownMouseState = ControlState.Normal;
                }
                //计时器关闭
                tm.Enabled = false;
                //计时器时间隔恢复
                tm.Interval = 200;
                //按下的按键状态恢复
                _cbtn = 0;
            }
            else
            {
                // Covers drop-button mode and the plain mode with neither button shown.
                if (RectText.Contains(e.Location))
                {
                    TextMouseState = ControlState.Hover;
                    DropMouseState = ControlState.Normal;
                }
                else if (RectDropDown.Contains(e.Location))
                {
                    TextMouseState = ControlState.Hover;
                    DropMouseState = ControlState.Hover;
                }
                else
                {
                    TextMouseState = ControlState.Normal;
                    DropMouseState = ControlState.Normal;
                }
            }
            Invalidate(false);
        }
        /// <summary>
        /// 鼠标在控件上移动
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Hover tracking uses the same hit-test order as OnMouseDown so the highlighted region
            // matches the one a press would act on.
            if (_showUpDown)
            {
                if (RectUp.Contains(e.Location))
                {
                    TextMouseState = ControlState.Normal;
                    UpMouseState = ControlState.Hover;
                    DownMouseState = ControlState.Normal;
                }
                else if (RectDown.Contains(e.Location))
                {
                    TextMouseState = ControlState.Normal;
                    UpMouseState = ControlState.Normal;
                    DownMouseState = ControlState.Hover;
                }
                else if (RectText.Contains(e.Location))
                {
                    TextMouseState = ControlState.Hover;
                    UpMouseState = ControlState.Normal;
                    DownMouseState = ControlState.Normal;
                }
                else
                {
                    TextMouseState = ControlState.Normal;
                    UpMouseState = ControlState.Normal;
                    DownMouseState = ControlState.Normal;
                }
            }
            else
            {
                if (RectText.Contains(e.Location))
                {
                    TextMouseState = ControlState.Hover;
                    DropMouseState = ControlState.Normal;
                }
                else if (RectDropDown.Contains(e.Location))
                {
                    TextMouseState = ControlState.Hover;
                    DropMouseState = ControlState.Hover;
                }
                else
                {
                    TextMouseState = ControlState.Normal;
                    DropMouseState = ControlState.Normal;
                }
            }
            Invalidate(false);
        }
        /// <summary>
        /// 鼠标离开控件内
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving clears every region back to Normal so no button stays highlighted.
            TextMouseState = ControlState.Normal;
            UpMouseState = ControlState.Normal;
            DownMouseState = ControlState.Normal;
            DropMouseState = ControlState.Normal;
            Invalidate(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // With the border off, nothing is drawn beyond the base painting.
            if (!_showBorder)
                return;
            ControlPaint.DrawBorder3D(g, RectText, Border3DStyle.Etched);
            if (_showUpDown)
            {
                // Hover draws the button flat, Normal uses ButtonState.All, and Pressed uses
                // Checked; any other state falls back to flat.
                switch (UpMouseState)
                {
                    case ControlState.Hover:
                        ControlPaint.DrawScrollButton(g, RectUp, ScrollButton.Up, ButtonState.Flat);
                        break;
                    case ControlState.Normal:
                        ControlPaint.DrawScrollButton(g, RectUp, ScrollButton.Up, ButtonState.All);
                        break;
                    case ControlState.Pressed:
                        ControlPaint.DrawScrollButton(g, RectUp, ScrollButton.Up, ButtonState.Checked);
                        break;
                    default:
                        ControlPaint.DrawScrollButton(g, RectUp, ScrollButton.Up, ButtonState.Flat);
                        break;
                }
                switch (DownMouseState)
                {
                    case ControlState.Hover:
                        ControlPaint.DrawScrollButton(g, RectDown, ScrollButton.Down, ButtonState.Flat);
                        break;
                    case ControlState.Normal:
                        ControlPaint.DrawScrollButton(g, RectDown, ScrollButton.Down, ButtonState.All);
                        break;
                    case ControlState.Pressed:
                        ControlPaint.DrawScrollButton(g, RectDown, ScrollButton.Down, ButtonState.Checked);
                        break;
                    default:
                        ControlPaint.DrawScrollButton(g, RectDown, ScrollButton.Down, ButtonState.Flat);
                        break;
                }
            }
            else if (_showDownButton)
            {
                // Same state-to-style mapping for the combo button, except that unknown states
                // fall back to ButtonState.All.
                switch (DropMouseState)
                {
                    case ControlState.Hover:
                        ControlPaint.DrawComboButton(g, RectDropDown, ButtonState.Flat);
                        break;
                    case ControlState.Normal:
                        ControlPaint.DrawComboButton(g, RectDropDown, ButtonState.All);
                        break;
                    case ControlState.Pressed:
                        ControlPaint.DrawComboButton(g, RectDropDown, ButtonState.Checked);
                        break;
                    default:
                        ControlPaint.DrawComboButton(g, RectDropDown, ButtonState.All);
                        break;
                }
            }
        }


        private void txt_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the layout in step when the text box itself resizes, for example when its font
            // height changes.
            SetSize();
        }

        #region 方法
        /// <summary>
        /// 当控件的值改变的时候触发
        /// </summary>
        [Category("附加属性")]
        [Description("控件的值改变时触发")]
        public event EventHandler ValueChanged = null;
        #endregion

        /// <summary>
        /// 文本框当焦点离开时被触发
        /// </summary>
        private void txt_Validated(object sender, EventArgs e)
        {
            // Turns the typed text back into a value: every occurrence of the unit is removed,
            // text that does not parse (including a non-numeric MinValueText) keeps the current
            // value, and the result is clamped, e.g. "-70dB" gives -70 and then -60.
            string str = "0.".PadRight(_places + 2, '0');
            string ts = txt.Text;
            if (_unit != "")
            {
                ts = ts.Replace(_unit, "");
            }
            float tf;
            if (!Single.TryParse(ts, out tf))
            {
                tf = _value;
            }
            if (tf > _maxValue) tf = _maxValue;
            if (tf < _minValue) tf = _minValue;
            // tt is the old value in rounded form; comparing it with Value after the assignment
            // (which rounds too) raises ValueChanged only when the rounded value really changed.
            float tt = Single.Parse(_value.ToString(str));
            Value = tf;
            if (tt != Value)
            {
                if (ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
            }

            // Raises this control's own Validated event after the value has been committed.
            OnValidated(e);
        }
        /// <summary>
        /// 获得焦点的时候激发
        /// </summary>
        private void txt_GotFocus(object sender, EventArgs e)
        {
            // Saves the current colour before turning the text red, and strips the unit so only
            // the number is edited.
            _foreColor = txt.ForeColor;
            txt.ForeColor = Color.Red;
            if (_unit != "")
            {
                txt.Text = txt.Text.Replace(_unit, "");
            }
            OnGotFocus(e);
        }
        /// <summary>
        /// 失去焦点时激发
        /// </summary>
        private void txt_LostFocus(object sender, EventArgs e)
        {
            // Stops any auto-repeat left running and restores the saved colour, and resets
            // clickNum so the next click selects all again.
            tm.Enabled = false;
            tm.Interval = 200;
            txt.ForeColor = _foreColor;
            clickNum = 0;
            if (txt.Text != "")
            {
                if (_unit != "")
                {
                    // Removing the unit before appending it leaves exactly one suffix, e.g. "1.00"
                    // and "1.00dB" both become "1.00dB"; empty text is left empty.
                    txt.Text = txt.Text.Replace(_unit, "") + _unit;
                }
            }
            OnLostFocus(e);
        }

        private void txt_Click(object sender, EventArgs e)
        {
            // Only the first click after gaining focus selects all the text; later clicks place
            // the caret normally.
            if (clickNum == 0)
            {
                txt.SelectAll();
                clickNum += 1;
            }
            OnClick(e);
        }

        void txt_TextChanged(object sender, EventArgs e)
        {
            // Forwards the text box change as this control's TextChanged.
            OnTextChanged(e);
        }
        /// <summary>
        /// 当焦点在文本框内部的时候使用鼠标滚轮滚动
        /// </summary>
        void txt_MouseWheel(object sender, MouseEventArgs e)
        {

            float v = _value;
            // A positive delta steps up; zero or negative steps down. Wheel changes raise
            // ValueChanged but not UpDownClick.
            if (e.Delta > 0)
            {
                if (Value + _mouseWheelIncrement <= _maxValue)
                {
                    v += _mouseWheelIncrement;
                }
                else
                {
                    v = _maxValue;
                }
            }
            else
            {
                if (Value - _mouseWheelIncrement >= _minValue)
                {
                    v -= _mouseWheelIncrement;
                }
                else
                {
                    v = _minValue;
                }
            }

            if (v != _value)
            {
                Value = v;
                if (ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
            }
        }
        /// <summary>
        /// 当焦点在文本框内部的时候使用键盘左右键的时候
        /// </summary>
        void txt_KeyDown(object sender, KeyEventArgs e)
        {
            int a = e.KeyValue;
            float v = _value;
            // 键值 上:38  下:40  左:37  右:39
            switch (a)
            {
                // 38 is Up, adding the up/down step; 40 is Down, subtracting it.
                case 38:
                    {
                        if (Value + _upDownKeyIncrement <= _maxValue)
                        {
                            v += _upDownKeyIncrement;
                        }
                        else
                        {
                            v = _maxValue;
                        }
                        break;
                    }
                // As coded, Left (37) adds the left/right step and Right (39) subtracts it.
                case 37:
                    {
                        if (Value + _leftRightKeyIncrement <= _maxValue)
                        {
                            v += _leftRightKeyIncrement;
                        }
                        else
                        {
                            v = _maxValue;
                        }
                        break;
                    }
                case 40:
                    {
                        if (Value - _upDownKeyIncrement >= _minValue)
                        {
                            v -= _upDownKeyIncrement;
                        }
                        else
                        {
                            v = _minValue;
                        }
                        break;
                    }
                case 39:
                    {
                        if (Value - _leftRightKeyIncrement >= _minValue)
                        {
                            v -= _leftRightKeyIncrement;
                        }
                        else
                        {
                            v = _minValue;
                        }
                        break;
                    }
                // Enter (13) sends Tab so focus moves on, which in turn runs validation of the
                // typed text.
                case 13:
                    {
                        SendKeys.Send("{TAB}");
                        break;
                    }
            }

            if (v != _value)
            {
                Value = v;
                if (ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
            }
            // Every key, handled or not, is also raised as this control's KeyDown.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// 当鼠标一直按着向上或者向下按钮的时候加速
        /// </summary>
        void tm_Tick(object sender, EventArgs e)
        {
            // After the button has been held more than 500 ms the repeat rate goes from 200 ms to
            // 20 ms: ticks at about 200, 400 and 600 ms, then roughly 50 steps per second.
            if (new System.TimeSpan(System.DateTime.Now.Ticks - mouseDownTime.Ticks).TotalMilliseconds > 500)
            {
                tm.Interval = 20;
            }
            float v = _value;
            if (_cbtn == 1)
            {
                if (Value + _buttonIncrement <= _maxValue)
                {
                    v += _buttonIncrement;
                }
                else
                {
                    v = _maxValue;
                }
            }
            else if (_cbtn == -1)
            {
                if (Value - _buttonIncrement >= _minValue)
                {
                    v -= _buttonIncrement;
                }
                else
                {
                    v = _minValue;
                }
            }
            // Once the value sits at a bound, v equals _value and no events fire even though the
            // timer keeps ticking.
            if (v != _value)
            {
                Value = v;
                if (ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
                if (UpDownClick != null)
                {
                    UpDownClick(this, e);
                }
            }
        }
        #endregion
        #endregion

        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child controls such as txt are released by the base Control disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txt = new AppControl.MyBaseTextBox();
            this.SuspendLayout();
            // 
            // txt
            // 
            this.txt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txt.BackColor = System.Drawing.SystemColors.Window;
            this.txt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.Decimal;
            this.txt.Location = new System.Drawing.Point(16, 3);
            this.txt.Margin = new System.Windows.Forms.Padding(0);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(89, 14);
            this.txt.TabIndex = 1;
            this.txt.WaterColor = System.Drawing.Color.DarkGray;
            this.txt.WaterText = "";
            // 
            // UpDownText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txt);
            this.Name = "MyUpDownText";
            this.Size = new System.Drawing.Size(121, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
