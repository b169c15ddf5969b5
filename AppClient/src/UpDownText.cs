/*
 * Implements a numeric spin box drawn on a PictureBox. An embedded text box shows a float value
 * rounded to Places decimals with a unit suffix, and up/down arrow buttons or a single drop-down
 * button are painted beside it. SetSize positions the text box and computes the rectangles that
 * OnPaint and the mouse handlers share, while the ControlState fields carry hover and press state
 * from the mouse handlers into OnPaint. The value changes by arrow press, held-arrow repeat
 * through the timer, mouse wheel, arrow keys, or typed text committed by Enter or validation. Each
 * of these paths clamps to MinValue..MaxValue, assigns Value (which rounds and rewrites the text)
 * and then raises ValueChanged itself; the unit is stripped while the text box has focus and
 * re-appended when it loses focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AppControl;

namespace AppClient
{
    /// <summary>
    /// Hosts txt and the hidden tb as child controls and paints its own border and buttons around
    /// them.
    /// </summary>
    public class UpDownText : PictureBox
    {
        #region 变量
        #region 内部变量
        /// <summary>
        /// Never made visible but still added to Controls in the constructor; the Enter key handler
        /// selects and focuses it before sending Tab.
        /// </summary>
        private TextBox tb = new TextBox();
        /// <summary>
        /// Stamped on each left press in up-down mode; tm_Tick compares it with the current time to
        /// switch from slow to fast repeat.
        /// </summary>
        internal DateTime mouseDownTime;//鼠标按下时间
        /// <summary>
        /// The editor created in InitializeComponent that holds the displayed text; most of its
        /// events are forwarded to this control or drive value changes.
        /// </summary>
        private MyBaseTextBox txt;//内部使用的只能输入字符的文本框
        /// <summary>
        /// Text-area rectangle written by SetSize; used for hit testing in the mouse handlers and
        /// as the etched border in OnPaint.
        /// </summary>
        private Rectangle _rectText;
        /// <summary>
        /// Upper half of the button column; only the up-down layouts in SetSize write it.
        /// </summary>
        private Rectangle _rectUp;
        /// <summary>
        /// Starts at RectUp.Bottom so the two arrows stack without a gap.
        /// </summary>
        private Rectangle _rectDown;
        /// <summary>
        /// Written only by the drop-down layout without images; otherwise it keeps its default
        /// empty rectangle.
        /// </summary>
        private Rectangle _rectDropDown;
        /// <summary>
        /// Hover and press state per region, set by the mouse handlers and read by OnPaint;
        /// OnMouseLeave resets all four to Normal.
        /// </summary>
        private ControlState _textMouseState;
        private ControlState _upMouseState;
        private ControlState _downMouseState;
        private ControlState _dropMouseState;
        #endregion
        private Image _upimg = AppResource.AssemblyHelper.GetImage("L001.UControl.UpDownText.up.png");
        private Image _downimg = AppResource.AssemblyHelper.GetImage("L001.UControl.UpDownText.down.png");
        private Image _upPressimg = AppResource.AssemblyHelper.GetImage("L001.UControl.UpDownText.up.png");
        private Image _downPressimg = AppResource.AssemblyHelper.GetImage("L001.UControl.UpDownText.down.png");
        private Image _textimg = AppResource.AssemblyHelper.GetImage("L001.UControl.UpDownText.text.png");
        /// <summary>
        /// When true, OnPaint draws the five images instead of ControlPaint borders and buttons,
        /// and SetSize takes the button width from the up image.
        /// </summary>
        private bool _drawImage = false;
        /// <summary>
        /// Auto-repeat timer, enabled on each left press in up-down mode and disabled on mouse up
        /// or when txt loses focus; the interval starts at 200 ms.
        /// </summary>
        internal Timer tm = new Timer();//定时器
        /// <summary>
        /// Which arrow is held: 1 up, -1 down, 0 none. OnMouseDown sets it, OnMouseUp clears it,
        /// and tm_Tick reads it, so a held press outside both arrows repeats nothing.
        /// </summary>
        internal int _cbtn = 0;//鼠标点击按钮的编号
        /// <summary>
        /// Kept already rounded to _places decimals by the Value and Places setters, so equality
        /// checks against it compare rounded numbers.
        /// </summary>
        private float _value = 0;//当前值
        private bool _showDownButton = false;//是否显示下箭头
        private bool _showUpDown = true;//是否显示上下
        private bool _showBorder = true;//是否显示边框
        /// <summary>
        /// Also selects the editor's input mode in the Places setter: integer at 0, decimal
        /// otherwise.
        /// </summary>
        private int _places = 1;//保留的小数位数
        private float _buttonIncrement = (float)0.1;//点击按钮步进值
        private float _mouseWheelIncrement = (float)0.1;//鼠标滚轮步进值
        private float _leftRightKeyIncrement = (float)0.1;//左右键步进值
        private float _upDownKeyIncrement = (float)0.1;//上下键步进值
        /// <summary>
        /// With the -60 minimum below, the default range is -60..0; the MinValue setter checks
        /// against this field, so raise the maximum before the minimum.
        /// </summary>
        private float _maxValue = 0;//最大值
        private float _minValue = -60;//最小值
        private string _unit = "dB";//单位
        /// <summary>
        /// Shown only when _value equals _minValue exactly after rounding; an empty string turns
        /// the substitution off.
        /// </summary>
        private string _minValueText = "";//当值=MinValue时，显示的字符串替换了值的位置
        private bool _readOnly = false;//是否只读
        /// <summary>
        /// Invocation lists for the five events, built by the custom add/remove accessors and
        /// invoked directly by the handlers after a null check.
        /// </summary>
        private EventHandler _upDownClick=null;
        private EventHandler _dropDownClick=null;
        private EventHandler _upClick=null;
        private EventHandler _downClick=null;
        private EventHandler _valueChanged=null;
        #endregion

        #region 构造函数
        /// <summary>
        /// InitializeComponent must run before the event wiring because it creates txt; the lines
        /// after it would dereference a null txt if moved above the call.
        /// </summary>
        public UpDownText()
        {
            // UserPaint with AllPaintingInWmPaint and the double-buffer flags lets OnPaint draw
            // without flicker; ResizeRedraw repaints on every resize because the button rectangles
            // move with the width.
            this.SetStyle(ControlStyles.UserPaint |
                        ControlStyles.ResizeRedraw |
                        ControlStyles.SupportsTransparentBackColor |
                        ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.DoubleBuffer |
                        ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            this.UpdateStyles();
            // The Window background is copied to txt on the next line, but txt is set Transparent
            // at the end of the constructor.
            base.BackColor = SystemColors.Window;
            this.txt.BackColor = base.BackColor;
            // Text, focus, click, mouse-down and tab-stop events of the editor are raised again as
            // this control's own; the wheel, key and validation handlers change the value.
            this.txt.TextChanged += new EventHandler(this.txt_TextChanged);
            this.txt.SizeChanged += new EventHandler(this.txt_SizeChanged);
            this.txt.MouseWheel += new MouseEventHandler(this.txt_MouseWheel);
            this.txt.KeyDown += new KeyEventHandler(txt_KeyDown);
            this.txt.Validated += new EventHandler(txt_Validated);
            this.txt.GotFocus += new EventHandler(this.txt_GotFocus);
            this.txt.LostFocus += new EventHandler(this.txt_LostFocus);
            this.txt.Click += new EventHandler(this.txt_Click);
            this.txt.MouseDown += new MouseEventHandler(this.txt_MouseDown);
            this.txt.TabStopChanged += new EventHandler(this.txt_TabStopChanged);
            // 200 ms is the initial repeat delay; tm_Tick shortens it to 20 ms after 500 ms of
            // holding, and OnMouseUp restores 200.
            tm.Interval = 200;
            tm.Enabled = false;
            tm.Tick += new EventHandler(tm_Tick);
            txt.BackColor = Color.Transparent;
            // Hidden focus target used by the Enter key handler; it stays a child control even
            // though it is never shown.
            tb.Visible = false;
            this.Controls.Add(tb);
        }
        #endregion

        #region 属性
        /// <summary>
        /// 显示的位图，最好是按钮向上弹出的状态，和组合显示
        /// 
        /// Drawimage=True 时可设置此属性
        /// </summary>
        public Image UpImage
        {
            get
            {
                return _upimg;
            }
            // Image setters re-run SetSize because the arrow column width comes from _upimg and,
            // without arrows, the height from TextImage; Invalidate(false) repaints this control
            // but not its children.
            set
            {
                _upimg = value;
                SetSize();
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// 显示的位图，最好是按钮向下弹出的状态，和组合显示
        /// 
        /// Drawimage=True 时可设置此属性
        /// </summary>
        public Image DownImage
        {
            get
            {
                return _downimg;
            }
            set
            {
                _downimg = value;
                SetSize();
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// 显示的位图，最好是按钮向上弹出的按下的状态，和组合显示
        /// 
        /// Drawimage=True 时可设置此属性
        /// </summary>
        public Image UpPressImage
        {
            get
            {
                return _upPressimg;
            }
            set
            {
                _upPressimg = value;
                SetSize();
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// 显示的位图，最好是按钮向下弹出的按下状态，和组合显示
        /// 
        /// Drawimage=True 时可设置此属性
        /// </summary>
        public Image DownPressImage
        {
            get
            {
                return _downPressimg;
            }
            set
            {
                _downPressimg = value;
                SetSize();
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// 显示的位图，最好是文本框的状态，和组合显示
        /// 
        /// DrawImage=True 时可设置此属性
        /// </summary>
        public Image TextImage
        {
            get
            {
                return _textimg;
            }
            set
            {
                _textimg = value;
                SetSize();
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// 是否显示位图
        /// 
        /// 系统自带的位图 L001.UControl.UpDownText.text.png 
        ///                L001.UControl.UpDownText.up.png 
        ///                L001.UControl.UpDownText.down.png 
        /// </summary>
        public bool DrawImage
        {
            get
            {
                return _drawImage;
            }
            // Switching modes changes which layout SetSize uses, so the rectangles are rebuilt
            // before the repaint.
            set
            {
                _drawImage = value;
                SetSize();
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// Plain storage for the layout rectangles and states; SetSize and the mouse handlers write
        /// them and OnPaint reads them.
        /// </summary>
        internal Rectangle RectText
        {
            get { return _rectText; }
            set { _rectText = value; }
        }
        internal Rectangle RectUp
        {
            get { return _rectUp; }
            set { _rectUp = value; }
        }
        internal Rectangle RectDown
        {
            get { return _rectDown; }
            set { _rectDown = value; }
        }
        internal Rectangle RectDropDown
        {
            get { return _rectDropDown; }
            set { _rectDropDown =value; }
        }
        internal ControlState TextMouseState
        {
            get { return _textMouseState; }
            set { _textMouseState = value; }
        }
        internal ControlState UpMouseState
        {
            get { return _upMouseState; }
            set { _upMouseState = value; }
        }
        internal ControlState DownMouseState
        {
            get {return _downMouseState; }
            set { _downMouseState = value; }
        }
        internal ControlState DropMouseState
        {
            get { return _dropMouseState; }
            set { _dropMouseState = value; }
        }
        [Category("附加属性")]
        [Description("控件的实际值")]
        [DefaultValue(0)]
        public float Value
        {
            get { return _value; }
            // Rounds through a string. With _places 2 the format is "0.00", so 1.236 becomes
            // "1.24", then decimal 1.24, then float. Nothing is clamped here and no event is
            // raised; every handler clamps first and raises ValueChanged itself.
            set
            {
                // Saved so that a failed conversion leaves the old value in place.
                float tmpValue = _value;
                try
                {
                    _value = value;
                    //设置显示数组的格式
                    string format = "0.".PadRight(_places + 2, '0');
                    // Convert.ToDecimal parses with the current culture, the same culture ToString
                    // used; NaN or infinity formats to a non-numeric string, so the conversion
                    // throws and the catch runs.
                    _value = (float)Convert.ToDecimal(value.ToString(format));
                    // Exact comparison after rounding: with MinValue -60 and MinValueText set, any
                    // value that rounds to -60.0 shows that text instead of a number.
                    if (_value == _minValue && _minValueText != "")
                    {
                        txt.Text = _minValueText;
                    }
                    else
                    {
                        // While the user edits, the text stays a bare number that txt_Validated
                        // and the Enter handler can parse; the unit is appended only when the
                        // editor is unfocused.
                        if (txt.Focused)
                        {
                            txt.Text = _value.ToString(format) ;
                        }
                        else
                        {
                            txt.Text = _value.ToString(format) + _unit;
                        }
                    }
                }
                catch
                {
                    // The exception is thrown before txt.Text is written, so the text still
                    // matches the restored value.
                    _value = tmpValue;
                }
            }
        }
        [Category("附加属性")]
        [Description("文本框是否显示向下按钮")]
        public virtual bool ShowDownButton
        {
            get
            {
                return _showDownButton;
            }
            // Turning the drop-down button on turns the arrows off. Turning it off leaves
            // ShowUpDown unchanged, so both can be false, which gives a plain text box layout.
            set
            {
                if(value)
                {
                    _showUpDown = false;
                }
                _showDownButton = value;
                SetSize();
                this.Invalidate();
            }
        }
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
                // Mirror of ShowDownButton: arrows on forces the drop-down off, and arrows off
                // leaves it as it was.
                if (value)
                {
                    _showDownButton = false;
                }
                _showUpDown = value;
                SetSize();
                this.Invalidate();
            }
        }
        [Category("附加属性")]
        [DefaultValue(true)]
        [Description("是否显示控件的边框效果")]
        public bool ShowBorder
        {
            get
            {
                return _showBorder;
            }
            set
            {
                // Skips the relayout and repaint when the value is unchanged.
                if(_showBorder == value)return;
                _showBorder = value;
                SetSize();
                this.Invalidate(false);
            }
        }
        [Category("附加属性")]
        [Description("指定显示的小数位")]
        [DefaultValue(1)]
        public int Places
        {
            get
            {
                return _places;
            }
            set
            {
                // Negative counts are ignored and keep the previous setting.
                if (value < 0) return;
                _places = value;
                if (value == 0)
                {
                    this.txt.InputTypeSet = MyBaseTextBox.Inputtype.Integer;
                }
                else
                {
                    this.txt.InputTypeSet = MyBaseTextBox.Inputtype.Decimal;
                }
                // Rewrites _value and the text with the unit even while focused, and raises no
                // ValueChanged although rounding may change _value; for example, 1.26 becomes 1.3
                // when Places drops from 2 to 1.
                string format = "0.".PadRight(_places + 2, '0');
                _value = (float)Convert.ToDecimal(_value.ToString(format));
                if (_value == _minValue && _minValueText != "")
                {
                    txt.Text = _minValueText;
                }
                else
                {
                    txt.Text = _value.ToString(format) + _unit;
                }
            }
        }
        [Category("附加属性")]
        [Description("鼠标点击向上向下按钮时的步进值")]
        public float ButtonIncrement
        {
            get
            {
                return _buttonIncrement;
            }
            set
            {
                // Zero or negative steps are ignored and the previous step stays; the other three
                // increment setters use the same guard.
                if (value <= 0) return;
                _buttonIncrement = value;
            }
        }
        [Category("附加属性")]
        [Description("鼠标滚轮滚动时的步进值")]
        public float MouseWheelIncrement
        {
            get
            {
                return _mouseWheelIncrement;
            }
            set
            {
                if (value <= 0) return;
                _mouseWheelIncrement = value;
            }
        }
        [Category("附加属性")]
        [Description("键盘左右键的步进值")]
        public float LeftRightKeyIncrement
        {
            get
            {
                return _leftRightKeyIncrement;
            }
            set
            {
                if (value <= 0) return;
                _leftRightKeyIncrement = value;
            }
        }
        [Category("附加属性")]
        [Description("键盘上下键的步进值")]
        public float UpDownKeyIncrement
        {
            get
            {
                return _upDownKeyIncrement;
            }
            set
            {
                if (value <= 0) return;
                _upDownKeyIncrement = value;
            }
        }
        [Category("附加属性")]
        [DefaultValue(0)]
        [Description("最大值")]
        public float MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                // No check against _minValue is made here, and an existing _value outside the new
                // bound is not clamped.
                _maxValue = value;
            }
        }
        [Category("附加属性")]
        [DefaultValue(-60)]
        [Description("最小值")]
        public float MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                // Starting from the defaults, MinValue = 10 is rejected with a message box while
                // MaxValue is still 0, so assign MaxValue first. An equal minimum is accepted, and
                // _value is not re-clamped.
                if (value > _maxValue)
                {
                    MessageBox.Show("最小值不能大于最大值！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    _minValue = value;
            }
        }
        [Category("附加属性")]
        [DefaultValue("dB")]
        [Description("单位")]
        public string Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                // The text is rebuilt from _value, so the old suffix disappears at once, even
                // while focused; an empty unit makes the focus and parse handlers skip stripping.
                _unit = value;
                string format = "0.".PadRight(_places + 2, '0');
                if (_value == _minValue && _minValueText != "")
                {
                    txt.Text = _minValueText;
                }
                else
                {
                    txt.Text = _value.ToString(format) + _unit;
                }
            }
        }
        [DefaultValue("")]
        [Category("附加属性")]
        [Description("显示最小值时用来替换原文本的字符串")]
        public string MinValueText
        {
            get
            {
                return _minValueText;
            }
            set
            {
                // Rebuilds the text so that switching to or from the substitute string shows
                // immediately.
                _minValueText = value;
                string format = "0.".PadRight(_places + 2, '0');
                if (_value == _minValue && _minValueText != "")
                {
                    txt.Text = _minValueText;
                }
                else
                {
                    txt.Text = _value.ToString(format) + _unit;
                }
            }
        }
        [Category("附加属性")]
        [Description("指示应该如何对齐编辑控件的文本。")]
        public virtual System.Windows.Forms.HorizontalAlignment TextAlign
        {
            get
            {
                return this.txt.TextAlign;
            }
            set
            {
                this.txt.TextAlign = value;
            }
        }
        [Category("附加属性")]
        [Description("此组件的前景色，用于显示文本。")]
        public virtual Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // Copied to txt, which draws the digits; txt_LostFocus copies it again.
                base.ForeColor = value;
                this.txt.ForeColor = base.ForeColor;
            }
        }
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
                // Affects only the outer surface; the editor's own background is TextBoxBackColor,
                // which the constructor leaves Transparent.
                base.BackColor = value;
            }
        }
        [Category("附加属性")]
        [Description("文本框背景色")]
        public Color TextBoxBackColor
        {
            get { return this.txt.BackColor; }
            set { this.txt.BackColor = value; }
        }
        [Category("Appearance")]
        [Description("The font used to display text in the control.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
        [Category("附加属性")]
        [Description("多行编辑中的文本行，作为字符串值的数组。")]
        public virtual string[] Lines
        {
            get
            {
                return this.txt.Lines;
            }
            set
            {
                // Writes straight to the editor without going through Value, so _value changes
                // only when validation or Enter parses the text.
                this.txt.Lines = value;
            }
        }
        [Category("附加属性")]
        [Description("指示控件是否只读")]
        public bool ReadOnly
        {
            get { return _readOnly; }
            set 
            {   
                _readOnly = value; 
                // Also makes txt_Click skip its select-all.
                this.txt.ReadOnly = _readOnly;
            }
        }
        #endregion

        #region 重写方法
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // SetSize may assign Height, which comes back through this override once more and then
            // settles because the second pass sets the same height.
            SetSize();
        }
        /// <summary>
        /// Picks a layout from _showBorder, _drawImage, image availability, _showUpDown and
        /// _showDownButton, then positions txt and writes the rectangles used for painting and hit
        /// testing. Only some layouts write every rectangle; the others leave earlier values in
        /// place.
        /// </summary>
        private void SetSize()
        {
            if(_showBorder)
            {
                if(this._drawImage)
                {
                    if(this.UpImage == null || this.DownImage == null || this.TextImage == null)
                    {
                        // With any image null, the text box is inset 2 pixels and the control
                        // height matches it; no rectangles are updated.
                        this.txt.Left = 2;
                        this.Height = this.txt.Height ;
                        this.txt.Top = 0;
                        this.txt.Width = this.Width - 4;
                    }
                    else
                    {
                        if (_showUpDown)
                        {
                            // The arrows take the up image's width at the right, each half the
                            // control height, with the down arrow one pixel taller. With Width
                            // 121, image width 17 and Height 21: RectText is 104 wide, RectUp is
                            // (104,0,17,10) and RectDown is (104,10,17,11).
                            this.txt.Left = 4;
                            this.txt.Top = (this.Height - this.txt.Height) / 2;
                            this.txt.Width = this.Width - this._upimg.Width - 6;
                            RectText = new Rectangle(0, 0, this.Width - _upimg.Width, this.Height);
                            RectUp = new Rectangle(RectText.Width, 0, this._upimg.Width, this.Height / 2);
                            RectDown = new Rectangle(RectText.Width, RectUp.Bottom, this._downimg.Width, this.Height / 2 + 1);
                        }
                        else
                        {
                            // In image mode the drop-down layout returns early, keeping the
                            // current text box position and rectangles.
                            if (_showDownButton) return;
                            this.txt.Left = 4;
                            // The control height is taken from the text image, and the editor is
                            // centred vertically within it.
                            this.Height = this.TextImage.Height;
                            this.txt.Top = (this.Height - this.txt.Height) / 2;
                            this.txt.Width = this.Width - 6;
                            RectText =  new Rectangle(0, 0, this.Width , this.Height );
                        }
                    }
                }
                else
                {
                    if (_showUpDown)
                    {
                        // The control height is the editor height plus 6 and the arrow column is
                        // as wide as that height. With a 14-pixel editor and Width 121: Height 20,
                        // txt.Top 3, txt.Width 97, txt.Right 101, RectText (0,0,104,21), RectUp
                        // (104,0,17,10), RectDown (104,10,17,10).
                        this.txt.Left = 4;
                        this.Height = this.txt.Height + 6;
                        this.txt.Top = (this.Height - this.txt.Height) / 2;
                        this.txt.Width = this.Width - this.Height - 4;
                        RectText = new Rectangle(0, 0, this.txt.Right + 3, this.Height + 1);
                        RectUp = new Rectangle(this.txt.Right + 3, 0,
                            this.Width - this.txt.Right - 3, this.Height / 2);
                        RectDown = new Rectangle(this.txt.Right + 3, RectUp.Bottom,
                            this.Width - this.txt.Right - 3, this.Height - RectUp.Height);
                    }
                    else if (_showDownButton)
                    {
                        this.txt.Left = 4;
                        this.Height = this.txt.Height + 6;
                        this.txt.Top = (this.Height - this.txt.Height) / 2;
                        // The editor is one pixel narrower than in the arrow layout, and
                        // RectDropDown starts 2 pixels left of RectText's right edge. With a
                        // 14-pixel editor and Width 121: txt.Width 96, txt.Right 100, RectText
                        // (0,0,103,21), RectDropDown (101,0,20,20).
                        this.txt.Width = this.Width - this.Height-5;
                        RectText = new Rectangle(0, 0, this.txt.Right + 3, this.Height + 1);
                        RectDropDown = new Rectangle(this.txt.Right + 1,0, this.Width-this.txt.Right- 1, this.Height);
                    }
                    else
                    {
                        this.txt.Left = 4;
                        this.Height = this.txt.Height + 6;
                        this.txt.Top = (this.Height - this.txt.Height) / 2;
                        this.txt.Width = this.Width-6;
                        RectText = new Rectangle(0, 0, this.Width, this.Height);
                    }
                }
            }
            else
            {
                // Without a border, the editor fills the height and no rectangles change; OnPaint
                // draws nothing of its own in this mode.
                this.txt.Left = 4;
                this.Height = this.txt.Height;
                this.txt.Top = 0;
                this.txt.Width = this.Width - 6;
            }
        }
        [Category("附加属性")]
        [Description("控件三角形按钮被点击时触发")]
        public event EventHandler UpDownClick
        {
            // Reads the current list, combines, and swaps the result in only if the field still
            // holds what was read. CompareExchange returns the value actually found, and the loop
            // retries when another thread changed it in between; every remove accessor uses
            // Delegate.Remove the same way.
            add
            {
                EventHandler tmpDelegate;
                EventHandler currentDelegate = this._upDownClick;
                do
                {
                    tmpDelegate = currentDelegate;
                    EventHandler currentDelegate2 = (EventHandler)Delegate.Combine(tmpDelegate, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _upDownClick, currentDelegate2, tmpDelegate);
                }
                while (currentDelegate != tmpDelegate);
            }
            remove
            {
                EventHandler tmpDelegate;
                EventHandler currentDelegate = this._upDownClick;
                do
                {
                    tmpDelegate = currentDelegate;
                    EventHandler currentDelegate2 = (EventHandler)Delegate.Remove(tmpDelegate, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _upDownClick, currentDelegate2, tmpDelegate);
                }
                while (currentDelegate != tmpDelegate);
            }
        }
        /// <summary>
        /// Raised by OnMouseDown on each left press while the drop-down layout is active.
        /// </summary>
        [Category("附加属性")]
        [Description("控件三角形按钮被点击时触发")]
        public event EventHandler DropDownClick
        {
            add
            {
                EventHandler tmpDelegate;
                EventHandler currentDelegate = this._dropDownClick;
                do
                {
                    tmpDelegate = currentDelegate;
                    EventHandler currentDelegate2 = (EventHandler)Delegate.Combine(tmpDelegate, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _dropDownClick, currentDelegate2, tmpDelegate);
                }
                while (currentDelegate != tmpDelegate);
            }
            remove
            {
                EventHandler tmpDelegate;
                EventHandler currentDelegate = this._dropDownClick;
                do
                {
                    tmpDelegate = currentDelegate;
                    EventHandler currentDelegate2 = (EventHandler)Delegate.Remove(tmpDelegate, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _dropDownClick, currentDelegate2, tmpDelegate);
                }
                while (currentDelegate != tmpDelegate);
            }
        }
        /// <summary>
        /// Raised on each left press on the up arrow before the value changes, even when already at
        /// MaxValue; timer repeats do not raise it.
        /// </summary>
        [Category("附加属性")]
        [Description("控件三角形向上按钮被点击时触发")]
        public event EventHandler UpClick
        {
            add
            {
                EventHandler tmpDelegate;
                EventHandler currentDelegate = this._upClick;
                do
                {
                    tmpDelegate = currentDelegate;
                    EventHandler currentDelegate2 = (EventHandler)Delegate.Combine(tmpDelegate, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _upClick, currentDelegate2, tmpDelegate);
                }
                while (currentDelegate != tmpDelegate);
            }
            remove
            {
                EventHandler tmpDelegate;
                EventHandler currentDelegate = this._upClick;
                do
                {
                    tmpDelegate = currentDelegate;
                    EventHandler currentDelegate2 = (EventHandler)Delegate.Remove(tmpDelegate, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _upClick, currentDelegate2, tmpDelegate);
                }
                while (currentDelegate != tmpDelegate);
            }
        }
        /// <summary>
        /// Raised on each left press on the down arrow before the value changes, even at MinValue;
        /// timer repeats do not raise it.
        /// </summary>
        [Category("附加属性")]
        [Description("控件三角形向下按钮被点击时触发")]
        public event EventHandler DownClick
        {
            add
            {
                EventHandler tmpDelegate;
                EventHandler currentDelegate = this._downClick;
                do
                {
                    tmpDelegate = currentDelegate;
                    EventHandler currentDelegate2 = (EventHandler)Delegate.Combine(tmpDelegate, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _downClick, currentDelegate2, tmpDelegate);
                }
                while (currentDelegate != tmpDelegate);
            }
            remove
            {
                EventHandler tmpDelegate;
                EventHandler currentDelegate = this._downClick;
                do
                {
                    tmpDelegate = currentDelegate;
                    EventHandler currentDelegate2 = (EventHandler)Delegate.Remove(tmpDelegate, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _downClick, currentDelegate2, tmpDelegate);
                }
                while (currentDelegate != tmpDelegate);
            }
        }
        /// <summary>
        /// Raised by the press, timer, wheel, key and validation handlers only when the assigned
        /// value differs; setting Value or Places in code does not raise it. The sender is this
        /// control, and the args are whatever the raising handler received.
        /// </summary>
        [Category("附加属性")]
        [Description("控件的值改变时触发")]
        public event EventHandler ValueChanged
        {
            add
            {
                EventHandler tmpDelegate;
                EventHandler currentDelegate = this._valueChanged;
                do
                {
                    tmpDelegate = currentDelegate;
                    EventHandler currentDelegate2 = (EventHandler)Delegate.Combine(tmpDelegate, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _valueChanged, currentDelegate2, tmpDelegate);
                }
                while (currentDelegate != tmpDelegate);
            }
            remove
            {
                EventHandler tmpDelegate;
                EventHandler currentDelegate = this._valueChanged;
                do
                {
                    tmpDelegate = currentDelegate;
                    EventHandler currentDelegate2 = (EventHandler)Delegate.Remove(tmpDelegate, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _valueChanged, currentDelegate2, tmpDelegate);
                }
                while (currentDelegate != tmpDelegate);
            }
        }

        /// <summary>
        /// Only left presses act. In up-down mode the pressed region sets the states, an arrow
        /// press steps and clamps the value, and the timer starts; in drop-down mode only the
        /// states change and DropDownClick is raised.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            if (_showUpDown)
            {
                // Working copy, compared with _value afterwards so that events fire only on an
                // actual change.
                float newvalue = _value;
                if (this.RectUp.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Normal;
                    this.UpMouseState = ControlState.Pressed;
                    this.DownMouseState = ControlState.Normal;
                    // Clamp: a step that would pass MaxValue snaps to it. With max 0, value -0.1
                    // and step 0.5, -0.1 + 0.5 = 0.4 exceeds 0, so the new value is 0.
                    if (this.Value + _buttonIncrement <= _maxValue)
                    {
                        newvalue += _buttonIncrement;
                    }
                    else
                    {
                        newvalue = _maxValue;
                    }
                    // Marks the up arrow for tm_Tick; OnMouseUp clears it.
                    _cbtn = 1;
                    if (_upClick != null)
                    {
                        _upClick(this, e);
                    }
                }
                else if (this.RectDown.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Normal;
                    this.UpMouseState = ControlState.Normal;
                    this.DownMouseState = ControlState.Pressed;
                    // Mirror clamp: a step below MinValue snaps to it, so -59.95 minus 0.1 becomes
                    // -60 with the default minimum.
                    if (this.Value - _buttonIncrement >= _minValue)
                    {
                        newvalue -= _buttonIncrement;
                    }
                    else
                    {
                        newvalue = _minValue;
                    }
                    _cbtn = -1;
                    if (_downClick != null)
                    {
                        _downClick(this, e);
                    }
                }
                else if (this.RectText.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Pressed;
                    this.UpMouseState = ControlState.Normal;
                    this.DownMouseState = ControlState.Normal;
                }
                else
                {
                    this.TextMouseState = ControlState.Normal;
                    this.UpMouseState = ControlState.Normal;
                    this.DownMouseState = ControlState.Normal;
                }
                // Events follow the assignment so handlers read the new rounded Value;
                // ValueChanged comes before UpDownClick.
                if (newvalue != _value)
                {
                    this.Value = newvalue;
                    if (_valueChanged != null)
                    {
                        _valueChanged(this, e);
                    }
                    if (_upDownClick != null)
                    {
                        _upDownClick(this, e);
                    }
                }
                // The timer starts on every left press in this mode, including the text area;
                // while _cbtn is 0 its ticks change nothing.
                mouseDownTime = DateTime.Now;
                tm.Enabled = true;
            }
            else if (_showDownButton)
            {
                // RectText is tested first, so the 2-pixel strip where it overlaps RectDropDown
                // counts as text.
                if (this.RectText.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Pressed;
                    this.DropMouseState = ControlState.Normal;
                }
                else if (this.RectDropDown.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Pressed;
                    this.DropMouseState = ControlState.Pressed;
                }
                else
                {
                    this.TextMouseState = ControlState.Normal;
                    this.DropMouseState = ControlState.Normal;
                }
                // Raised for each left press in this mode, wherever it lands within the control.
                if (_dropDownClick != null)
                {
                    _dropDownClick(this, e);
                }
            }
            this.Invalidate(false);
        }
        /// <summary>
        /// Restores hover highlighting under the pointer and, in up-down mode, ends repeat: the
        /// timer stops, the interval returns to 200 ms, and _cbtn is cleared.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_showUpDown)
            {
                if (this.RectUp.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Normal;
                    this.UpMouseState = ControlState.Highlight;
                    this.DownMouseState = ControlState.Normal;
                }
                else if (this.RectDown.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Normal;
                    this.UpMouseState = ControlState.Normal;
                    this.DownMouseState = ControlState.Highlight;
                }
                else if (this.RectText.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Pressed;
                    this.UpMouseState = ControlState.Normal;
                    this.DownMouseState = ControlState.Normal;
                }
                else
                {
                    this.TextMouseState = ControlState.Normal;
                    this.UpMouseState = ControlState.Normal;
                    this.DownMouseState = ControlState.Normal;
                }
                tm.Enabled = false;
                tm.Interval = 200;
                _cbtn = 0;
            }
            else
            {
                if (this.RectText.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Pressed;
                    this.DropMouseState = ControlState.Normal;
                }
                else if (this.RectDropDown.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Pressed;
                    this.DropMouseState = ControlState.Highlight;
                }
                else
                {
                    this.TextMouseState = ControlState.Normal;
                    this.DropMouseState = ControlState.Normal;
                }
            }
            this.Invalidate(false);
        }
        /// <summary>
        /// Recomputes hover states on every move and repaints; the arrows are tested before the
        /// text area in up-down mode.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_showUpDown)
            {
                if (this.RectUp.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Normal;
                    this.UpMouseState = ControlState.Highlight;
                    this.DownMouseState = ControlState.Normal;
                }
                else if (this.RectDown.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Normal;
                    this.UpMouseState = ControlState.Normal;
                    this.DownMouseState = ControlState.Highlight;
                }
                else if (this.RectText.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Pressed;
                    this.UpMouseState = ControlState.Normal;
                    this.DownMouseState = ControlState.Normal;
                }
                else
                {
                    this.TextMouseState = ControlState.Normal;
                    this.UpMouseState = ControlState.Normal;
                    this.DownMouseState = ControlState.Normal;
                }
            }
            else
            {
                if (this.RectText.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Pressed;
                    this.DropMouseState = ControlState.Normal;
                }
                else if (this.RectDropDown.Contains(e.Location))
                {
                    this.TextMouseState = ControlState.Pressed;
                    this.DropMouseState = ControlState.Highlight;
                }
                else
                {
                    this.TextMouseState = ControlState.Normal;
                    this.DropMouseState = ControlState.Normal;
                }
            }
            this.Invalidate(false);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears every state so no button stays highlighted after the pointer leaves.
            this.TextMouseState = ControlState.Normal;
            this.UpMouseState = ControlState.Normal;
            this.DownMouseState = ControlState.Normal;
            this.DropMouseState = ControlState.Normal;
            this.Invalidate(false);
        }
        /// <summary>
        /// When the border is off, nothing beyond the base painting is drawn. Image mode draws
        /// arrow images by state, with Highlight drawn like Normal. ControlPaint mode maps
        /// Highlight to Flat, Normal to All and Pressed to Checked.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (!_showBorder) return;
            if (_drawImage)
            {
                // The text image covers the whole client area first, so the button images are
                // drawn on top of it.
                DrawHelper.RendererBackground(g, this.ClientRectangle, _textimg, true);
                if (_showUpDown)
                {
                    Rectangle upRect = this.RectUp;
                    Rectangle downRect = this.RectDown;
                    switch (this.UpMouseState)
                    {
                        case ControlState.Normal:
                            DrawHelper.RendererBackground(g, upRect, _upimg, false);
                            break;
                        case ControlState.Pressed:
                            DrawHelper.RendererBackground(g, upRect, _upPressimg, false);
                            break;
                        case ControlState.Highlight:
                        default:
                            DrawHelper.RendererBackground(g, upRect, _upimg, false);
                            break;
                    }

                    switch (this.DownMouseState)
                    {
                        case ControlState.Normal:
                            DrawHelper.RendererBackground(g, downRect, _downimg, false);
                            break;
                        case ControlState.Pressed:
                            DrawHelper.RendererBackground(g, downRect, _downPressimg, false);
                            break;
                        case ControlState.Highlight:
                        default:
                            DrawHelper.RendererBackground(g, downRect, _downimg, false);
                            break;
                    }
                }
                else if (_showDownButton)
                {
                    switch (this.DropMouseState)
                    {
                        case ControlState.Highlight:
                            ControlPaint.DrawComboButton(g, this.RectDropDown,
                                ButtonState.Flat);
                            break;
                        case ControlState.Normal:
                            ControlPaint.DrawComboButton(g, this.RectDropDown,
                                ButtonState.All);
                            break;
                        case ControlState.Pressed:
                            ControlPaint.DrawComboButton(g, this.RectDropDown,
                                ButtonState.Checked);
                            break;
                        default:
                            ControlPaint.DrawComboButton(g, this.RectDropDown,
                                ButtonState.All);
                            break;
                    }
                }
            }
            else
            {
                // Etched border around the text area only; the buttons are drawn beside it into
                // their own rectangles.
                ControlPaint.DrawBorder3D(g, this.RectText, Border3DStyle.Etched);
                if (_showUpDown)
                {
                    switch (this.UpMouseState)
                    {
                        case ControlState.Highlight:
                            ControlPaint.DrawScrollButton(g, this.RectUp,
                                ScrollButton.Up, ButtonState.Flat);
                            break;
                        case ControlState.Normal:
                            ControlPaint.DrawScrollButton(g, this.RectUp,
                                ScrollButton.Up, ButtonState.All);
                            break;
                        case ControlState.Pressed:
                            ControlPaint.DrawScrollButton(g, this.RectUp,
                                ScrollButton.Up, ButtonState.Checked);
                            break;
                        default:
                            ControlPaint.DrawScrollButton(g, this.RectUp,
                                ScrollButton.Up, ButtonState.Flat);
                            break;
                    }

                    switch (this.DownMouseState)
                    {
                        case ControlState.Highlight:
                            ControlPaint.DrawScrollButton(g, this.RectDown,
                                ScrollButton.Down, ButtonState.Flat);
                            break;
                        case ControlState.Normal:
                            ControlPaint.DrawScrollButton(g, this.RectDown,
                                ScrollButton.Down, ButtonState.All);
                            break;
                        case ControlState.Pressed:
                            ControlPaint.DrawScrollButton(g, this.RectDown,
                                ScrollButton.Down, ButtonState.Checked);
                            break;
                        default:
                            ControlPaint.DrawScrollButton(g, this.RectDown,
                                ScrollButton.Down, ButtonState.Flat);
                            break;
                    }
                }
                else if (_showDownButton)
                {
                    switch (this.DropMouseState)
                    {
                        case ControlState.Highlight:
                            ControlPaint.DrawComboButton(g, this.RectDropDown,
                                ButtonState.Flat);
                            break;
                        case ControlState.Normal:
                            ControlPaint.DrawComboButton(g, this.RectDropDown,
                                ButtonState.All);
                            break;
                        case ControlState.Pressed:
                            ControlPaint.DrawComboButton(g, this.RectDropDown,
                                ButtonState.Checked);
                            break;
                        default:
                            ControlPaint.DrawComboButton(g, this.RectDropDown,
                                ButtonState.All);
                            break;
                    }
                }
            }
        }
        #endregion

        #region 文本框事件
        /// <summary>
        /// The editor's height follows its font and SetSize derives the control height from it, so
        /// a font change re-lays out the control.
        /// </summary>
        private void txt_SizeChanged(object sender, EventArgs e)
        {
            SetSize();
        }
        /// <summary>
        /// Parses the edited text back into Value: it removes each occurrence of the unit, parses
        /// with float.Parse, falls back to the current value on failure, clamps, and assigns. With
        /// Places 1, unit dB and max 0, "-12.34dB" becomes -12.3 and "5" becomes 0.
        /// </summary>
        private void txt_Validated(object sender, EventArgs e)
        {
            string format = "0.".PadRight(_places + 2, '0');
            string txtStr = txt.Text;
            if (_unit != "")
            {
                txtStr = txtStr.Replace(_unit, "");
            }
            float tmpvalue = _value;
            try
            {
                // Any parse failure, such as empty text or a non-numeric MinValueText, keeps the
                // current value.
                tmpvalue = float.Parse(txtStr) ;
            }
            catch
            {
                tmpvalue = _value;
            }
            if (tmpvalue > _maxValue) tmpvalue = _maxValue;
            if (tmpvalue < _minValue) tmpvalue = _minValue;
            // The rounded current value serves as the baseline, so ValueChanged fires only when
            // the rounded result differs.
            float tmpv = float.Parse(_value.ToString(format));
            this.Value = tmpvalue;
            if (tmpv != this.Value)
            {
                if (_valueChanged != null)
                {
                    _valueChanged(this, e);
                }
            }
            // Forwarded as this control's Validated after the value is settled.
            this.OnValidated(e);
        }
        /// <summary>
        /// Removes the unit so the user edits a bare number, then forwards as this control's
        /// GotFocus.
        /// </summary>
        private void txt_GotFocus(object sender, EventArgs e)
        {
            if (_unit != "")
            {
                txt.Text = txt.Text.Replace(_unit, "");
            }
            this.OnGotFocus(e);
        }
        /// <summary>
        /// Stops any repeat, resets the select-all counter and re-appends the unit. Removing before
        /// appending keeps a single suffix, so "-3.0dB" stays "-3.0dB"; empty text is left empty.
        /// </summary>
        private void txt_LostFocus(object sender, EventArgs e)
        {
            tm.Enabled = false;
            this.txt.ForeColor = this.ForeColor;
            clickNum = 0;
            if (txt.Text != "")
            {
                if (_unit != "")
                {
                    txt.Text = txt.Text.Replace(_unit, "") + _unit;
                }
            }
            this.OnLostFocus(e);
        }
        /// <summary>
        /// Zero until the first click after the editor gains focus; txt_LostFocus resets it.
        /// </summary>
        private int clickNum = 0;
        /// <summary>
        /// The first click selects all the text so it can be overwritten; later clicks place the
        /// caret normally. Read-only mode skips both the selection and the forwarded Click.
        /// </summary>
        private void txt_Click(object sender, EventArgs e)
        {
            if (_readOnly) return;
            if (clickNum == 0)
            {
                txt.SelectAll();
                clickNum++;
            }
            this.OnClick(e);
        }
        /// <summary>
        /// Routes presses in the editor into OnMouseDown, so they update the states and, in up-down
        /// mode, start the timer as well.
        /// </summary>
        private void txt_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }
        /// <summary>
        /// Also fires for programmatic writes, including Value updates and the unit being stripped
        /// or re-appended.
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            this.OnTextChanged(e);
        }

        /// <summary>
        /// A positive delta steps up and zero or negative steps down by MouseWheelIncrement, with
        /// the same clamping as the arrows; raises ValueChanged but not UpDownClick.
        /// </summary>
        private void txt_MouseWheel(object sender, MouseEventArgs e)
        {
            float newvalue = _value;
            if (e.Delta > 0)
            {
                if (this.Value + _mouseWheelIncrement <= _maxValue)
                {
                    newvalue += _mouseWheelIncrement;
                }
                else
                {
                    newvalue = _maxValue;
                }

            }
            else
            {
                if (this.Value - _mouseWheelIncrement >= _minValue)
                {
                    newvalue -= _mouseWheelIncrement;
                }
                else
                {
                    newvalue = _minValue;
                }
            }
            if (newvalue != _value)
            {
                this.Value = newvalue;
                if (_valueChanged != null)
                {
                    _valueChanged(this, e);
                }
            }
        }
        /// <summary>
        /// KeyValue follows the Keys enumeration: 38 Up and 40 Down step by UpDownKeyIncrement with
        /// clamping, 37 Left and 39 Right send Shift+Tab or Tab to move focus, and 13 Enter commits
        /// the typed text.
        /// </summary>
        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            int keyValue = e.KeyValue;
            float newvalue = _value;
            switch (keyValue)
            {
                case 38:
                    if (this.Value + _upDownKeyIncrement <= _maxValue)
                    {
                        newvalue += _upDownKeyIncrement;
                    }
                    else
                    {
                        newvalue = _maxValue;
                    }
                    break;
                case 37:
                    SendKeys.Send("+{TAB}");
                    break;
                case 40:
                    if (this.Value - _upDownKeyIncrement >= _minValue)
                    {
                        newvalue -= _upDownKeyIncrement;
                    }
                    else
                    {
                        newvalue = _minValue;
                    }
                    break;
                case 39:
                    SendKeys.Send("{TAB}");
                    break;
                // Uses the same parse, fallback and clamp as txt_Validated and writes the text
                // without the unit, then focuses the hidden box and sends Tab; the value
                // assignment and event follow after the switch.
                case 13:
                    string format = "0.".PadRight(_places + 2, '0');
                    string txtStr = txt.Text;
                    if (_unit != "") txtStr = txtStr.Replace(_unit, "");
                    try
                    {
                        newvalue = float.Parse(txtStr) ;
                    }
                    catch
                    {
                        newvalue = _value;
                    }
                    if (newvalue > _maxValue) newvalue = _maxValue;
                    if (newvalue < _minValue) newvalue = _minValue;
                    txt.Text = newvalue.ToString(format);
                    this.tb.Select();
                    this.tb.Focus();
                    SendKeys.Send("{TAB}");
                    break;
            }
            // Shared tail: other keys leave newvalue equal to _value, so only the arrows and Enter
            // can raise ValueChanged here.
            if (newvalue != this._value)
            {
                this.Value = newvalue;
                if (_valueChanged != null)
                {
                    _valueChanged(this, e);
                }
            }
            // Raises this control's KeyDown with the same args after the value has been updated.
            base.OnKeyDown(e);
        }
        #endregion

        #region 定时器事件
        /// <summary>
        /// Auto-repeat while an arrow is held. After a press at 0 ms, the ticks near 200 and 400 ms
        /// are slow; the tick near 600 ms sees more than 500 ms elapsed and sets 20 ms, giving
        /// about 50 steps a second until OnMouseUp.
        /// </summary>
        private void tm_Tick(object sender, EventArgs e)
        {
            if (new TimeSpan(DateTime.Now.Ticks - mouseDownTime.Ticks).TotalMilliseconds > 500)
            {
                tm.Interval = 20;
            }
            float newvalue = _value;
            // Same step and clamp as OnMouseDown; once at a bound the value stops changing, so no
            // further events are raised.
            if (_cbtn == 1)
            {
                if (this.Value + _buttonIncrement <= _maxValue)
                {
                    newvalue += _buttonIncrement;
                }
                else
                {
                    newvalue = _maxValue;
                }
            }
            else if (_cbtn == -1)
            {
                if (this.Value - _buttonIncrement >= _minValue)
                {
                    newvalue -= _buttonIncrement;
                }
                else
                {
                    newvalue = _minValue;
                }
            }
            // Raises ValueChanged and then UpDownClick, but never UpClick or DownClick.
            if (newvalue != _value)
            {
                this.Value = newvalue;
                if (_valueChanged != null)
                {
                    _valueChanged(this, e);
                }
                if (_upDownClick != null)
                {
                    _upDownClick(this, e);
                }
            }
        }
        #endregion
        private void txt_TabStopChanged(object sender, EventArgs e)
        {
            // Forwards the editor's tab-stop change as this control's own event.
            this.OnTabStopChanged(e);
        }
        #region 窗体自动产生的方法
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Child controls, txt and tb included, are disposed through base.Dispose along with
            // the Controls collection.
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
            this.txt.BackColor = System.Drawing.Color.Transparent;
            this.txt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txt.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.Decimal;
            this.txt.Location = new System.Drawing.Point(16, 3);
            this.txt.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(89, 14);
            this.txt.TabIndex = 1;
            this.txt.WaterColor = System.Drawing.Color.DarkGray;
            this.txt.WaterText = "";
            this.Controls.Add(this.txt);
            this.Name = "UpDownText";
            this.Size = new System.Drawing.Size(121, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
