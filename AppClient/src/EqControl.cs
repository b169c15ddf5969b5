/*
 * A composite equalizer-band control: a vertical track bar, three numeric text fields for
 * frequency (Fc), gain and Q, and a bypass toggle button, all laid out by InitializeComponent.
 * ValueType picks which one of the three parameters the track bar edits; gain and Q are mapped to
 * the bar at 100 bar units per unit, while Fc is mapped through log10 at 100000 units per decade.
 * Dragging or wheeling the bar, typing in a field, or setting a public property each updates the
 * private backing field, the text field and, for the active parameter, the bar, so the three stay
 * in step. ValueChanged is raised from these handlers when the stored value actually differs, and
 * from every bypass toggle. Mouse-down, focus and clicks on the children set Activity, which the
 * track bar uses for its active look.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppClient
{
    public partial class EqControl : PictureBox
    {
        #region 内部类型声明
        /// <summary>
        /// Selects which band parameter the track bar is bound to; see ValueType.
        /// </summary>
        public enum ChangeType
        {
            Gain,
            Fc,
            Q,
        }
        #endregion

        #region 构造函数 Constructor
        /// <summary>
        /// Wires the designer-built children to this control's handlers and then overrides some
        /// designer settings. InitializeComponent must run before any of the subscriptions, because
        /// it creates the child controls they refer to.
        /// </summary>
        public EqControl()
        {
            // Set before the children are created; UpdateStyles below applies these flags so the
            // control paints double-buffered and can have a transparent back color.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            this.UpdateStyles();
            // Scroll drives the bar-to-field sync, and the wheel handler does its own stepping and
            // clamping; MouseUp and MouseMove are only re-raised as BarMouseUp and BarMouseMove.
            tBar.Scroll += new EventHandler(tBar_Scroll);
            tBar.MouseUp += new MouseEventHandler(tBar_MouseUp);
            tBar.MouseMove += new MouseEventHandler(tBar_MouseMove);
            tBar.MouseWheel += new MouseEventHandler(tBar_MouseWheel);
            btn_Bypass.Click += new EventHandler(btn_Bypass_Click);

            // Typed or stepped edits in each field flow back into the backing fields and, for the
            // active parameter, into the bar.
            upText_Fc.ValueChanged += new EventHandler(upText_Fc_ValueChanged);
            upText_Gain.ValueChanged += new EventHandler(upText_Gain_ValueChanged);
            upText_Q.ValueChanged += new EventHandler(upText_Q_ValueChanged);
            // The text fields sit inside the panels, so they are not direct children and the
            // mouse-down loop below does not reach them; focus is used to mark the control active
            // instead.
            upText_Fc.GotFocus += new EventHandler(upText_GotFocus);
            upText_Gain.GotFocus += new EventHandler(upText_GotFocus);
            upText_Q.GotFocus += new EventHandler(upText_GotFocus);

            upText_Fc.ForeColor = Color.White;
            upText_Gain.ForeColor = Color.White;
            upText_Q.ForeColor = Color.White;

            // Only direct children are visited here: the three panels, the track bar and the
            // bypass button. Each gets c_MouseDown, so a press on any of them activates this
            // control and raises its MouseDown.
            foreach (Control ctr in this.Controls)
            {
                ctr.MouseDown += new MouseEventHandler(c_MouseDown);
                // The bypass button matches this test, so its Click runs both btn_Bypass_Click
                // (subscribed earlier) and btn_Click, in that order.
                if (ctr is SelectButton)
                {
                    SelectButton tempbtn = ctr as SelectButton;
                    tempbtn.Click += new EventHandler(btn_Click);
                }
            }
            // These replace the designer's places and units: gain shows one decimal, Fc whole
            // hertz and Q two decimals, all with no unit text. The places also set the rounding
            // format used in tBar_Scroll and tBar_MouseWheel.
            upText_Gain.Places = 1;
            upText_Gain.Unit = "";
            upText_Fc.Places = 0;
            upText_Fc.Unit = "";
            upText_Q.Places = 2;
            upText_Q.Unit = "";

            tBar.TabStop = false;
        }
        #endregion

        #region 属性声明 Declare Property

        /// <summary>
        /// Gain by default, which matches the designer's bar range of -1500 to 1500, that is ±15 at
        /// 100 units per unit of gain.
        /// </summary>
        private EqControl.ChangeType _valuetype = EqControl.ChangeType.Gain;

        /// <summary>
        /// Frequency is kept as whole hertz; every write from a float passes through
        /// Convert.ToUInt32, which rounds to the nearest integer.
        /// </summary>
        private uint _fc = 20000u;

        private float _q = 0.27f;

        private float _gain = 0f;

        private float _mouseWheelIncrement = 0.2f;

        private float _leftRightKeyIncrement = 0.2f;

        private float _upDownKeyIncrement = 0.1f;

        private float _defaultValue = 0f;

        /// <summary>
        /// Caches for the range getters; the getters overwrite them from the active text field on
        /// every read.
        /// </summary>
        private float _maxValue = 0f;

        private float _minValue = -40f;

        private bool _activity = false;

        /// <summary>
        /// Switching the parameter re-ranges the bar and moves its thumb to that parameter's
        /// current field value. For example, a gain field of -15..15 at 2.5 gives bar -1500..1500
        /// at 250.
        /// </summary>
        public EqControl.ChangeType ValueType
        {
            get
            {
                return this._valuetype;
            }
            set
            {
                this._valuetype = value;
                switch (this._valuetype)
                {
                    case ChangeType.Gain:
                        tBar.Maximum = Convert.ToInt32(upText_Gain.MaxValue * 100f);
                        tBar.Minimum = Convert.ToInt32(upText_Gain.MinValue * 100f);
                        tBar.Value = Convert.ToInt32(upText_Gain.Value * 100f);
                        break;
                    case ChangeType.Fc:
                        // Fc goes through log10 rounded to five decimals, so equal ratios of
                        // frequency get equal bar travel: 20000 Hz gives 4.30103, bar 430103; 20
                        // Hz gives 1.30103, bar 130103; 1000 Hz gives bar 300000.
                        float tempmax = float.Parse(Math.Log10(upText_Fc.MaxValue).ToString("0.00000"));
                        tBar.Maximum = Convert.ToInt32(tempmax * 100000f);
                        float tempmin = float.Parse(Math.Log10(upText_Fc.MinValue).ToString("0.00000"));
                        tBar.Minimum = Convert.ToInt32(tempmin * 100000f);
                        float tempfc = float.Parse(Math.Log10(upText_Fc.Value).ToString("0.00000"));
                        tBar.Value = Convert.ToInt32(tempfc * 100000f);
                        break;
                    case ChangeType.Q:
                        tBar.Maximum = Convert.ToInt32(upText_Q.MaxValue * 100f);
                        tBar.Minimum = Convert.ToInt32(upText_Q.MinValue * 100f);
                        tBar.Value = Convert.ToInt32(upText_Q.Value * 100f);
                        break;
                }
                // Re-applies the current activity state so the bar picks it up and repaints after
                // its range changed.
                this.Activity = _activity;
            }
        }
        /// <summary>
        /// The range of the parameter chosen by ValueType; the getter reads the active text field,
        /// so setting ValueType first changes which range is seen or set.
        /// </summary>
        [Category("附加属性")]
        [Description("最大值")]
        public float MaxValue
        {
            get
            {
                switch (this._valuetype)
                {
                    case ChangeType.Gain:
                        _maxValue = upText_Gain.MaxValue;
                        break;
                    case ChangeType.Fc:
                        _maxValue = upText_Fc.MaxValue;
                        break;
                    case ChangeType.Q:
                        _maxValue = upText_Q.MaxValue;
                        break;
                }
                return this._maxValue;
            }
            set
            {
                this._maxValue = value;
                // Uses the same mapping as ValueType: log10 times 100000 for Fc, times 100 for
                // gain and Q.
                tBar.Maximum = this._valuetype == ChangeType.Fc
                    ? Convert.ToInt32(float.Parse(Math.Log10(_maxValue).ToString("0.00000")) * 100000f)
                    : Convert.ToInt32(_maxValue * 100f);
                switch (this._valuetype)
                {
                    // The stored value is clamped into the new range before it is pushed back to
                    // the field, so field and backing value agree. Only the active parameter's
                    // range is changed.
                    case ChangeType.Gain:
                        if (_gain > _maxValue)
                            _gain = _maxValue;
                        upText_Gain.MaxValue = _maxValue;
                        upText_Gain.Value = _gain;
                        break;
                    case ChangeType.Fc:
                        // Pulls the frequency down to the new maximum, rounded to whole hertz.
                        if (_fc > _maxValue)
                            _fc = Convert.ToUInt32(_maxValue);
                        upText_Fc.MaxValue = _maxValue;
                        upText_Fc.Value = _fc;
                        break;
                    case ChangeType.Q:
                        if (_q > _maxValue)
                            _q = _maxValue;
                        upText_Q.MaxValue = _maxValue;
                        upText_Q.Value = _q;
                        break;
                }
            }
        }
        /// <summary>
        /// Mirror of MaxValue for the lower bound: the getter reads the active field, and the
        /// setter re-maps tBar.Minimum and raises the active stored value up to the new minimum if
        /// it is below it.
        /// </summary>
        [Category("附加属性")]
        [Description("最小值")]
        public float MinValue
        {
            get
            {
                switch (this._valuetype)
                {
                    case ChangeType.Gain:
                        _minValue = upText_Gain.MinValue;
                        break;
                    case ChangeType.Fc:
                        _minValue = upText_Fc.MinValue;
                        break;
                    case ChangeType.Q:
                        _minValue = upText_Q.MinValue;
                        break;
                }
                return this._minValue;
            }
            set
            {
                this._minValue = value;
                tBar.Minimum = this._valuetype == ChangeType.Fc
                    ? Convert.ToInt32(float.Parse(Math.Log10(_minValue).ToString("0.00000")) * 100000f)
                    : Convert.ToInt32(_minValue * 100f);
                switch (this._valuetype)
                {
                    case ChangeType.Gain:
                        if (_gain < _minValue)
                            _gain = _minValue;
                        upText_Gain.MinValue = _minValue;
                        upText_Gain.Value = _gain;
                        break;
                    case ChangeType.Fc:
                        if (_fc < _minValue)
                            _fc = Convert.ToUInt32(_minValue);
                        upText_Fc.MinValue = _minValue;
                        upText_Fc.Value = _fc;
                        break;
                    case ChangeType.Q:
                        if (_q < _minValue)
                            _q = _minValue;
                        upText_Q.MinValue = _minValue;
                        upText_Q.Value = _q;
                        break;
                }
            }
        }
        /// <summary>
        /// Setting gain from code stores it first, then updates the field, and moves the bar only
        /// when gain is the active parameter. Because _gain already holds the new value, if the
        /// field raises ValueChanged for this assignment, upText_Gain_ValueChanged finds no
        /// difference and raises no ValueChanged.
        /// </summary>
        [Category("附加属性")]
        [Description("增益")]
        public float Gain
        {
            get
            {
                return this._gain;
            }
            set
            {
                this._gain = value;
                string strTemp = "0.".PadRight(upText_Gain.Places + 2, '0');

                upText_Gain.Value = _gain;
                if (ValueType == ChangeType.Gain)
                {
                    tBar.Value = Convert.ToInt32((this._gain) * 100);
                }
            }
        }
        /// <summary>
        /// Stores the whole-hertz frequency and shows it in the field; the bar moves only when Fc
        /// is the active parameter.
        /// </summary>
        [Category("附加属性")]
        [Description("频率值")]
        public uint Fc
        {
            get
            {
                return this._fc;
            }
            set
            {
                this._fc = value;
                upText_Fc.Value = _fc;
                if (ValueType == ChangeType.Fc)
                {
                    // Reads back the field's value and maps it with the same log10 times 100000
                    // rule used for the bar's range.
                    float temp = float.Parse(Math.Log10(upText_Fc.Value).ToString("0.00000"));
                    tBar.Value = Convert.ToInt32(temp * 100000f);
                }
            }
        }
        /// <summary>
        /// Same pattern as Gain: Q is stored, shown in the field, and moved onto the bar at 100
        /// units per unit only in Q mode, so 0.27 becomes 27.
        /// </summary>
        [Category("附加属性")]
        [Description("Q值")]
        public float Q
        {
            get
            {
                return this._q;
            }
            set
            {
                this._q = value;
                string strTemp = "0.".PadRight(upText_Q.Places + 2, '0');
                upText_Q.Value = _q;
                if (ValueType == ChangeType.Q)
                {
                    tBar.Value = Convert.ToInt32(this._q * 100);
                }
            }
        }
        /// <summary>
        /// Holds 1 for bypassed and 0 otherwise; any value other than 1 leaves the button
        /// unselected.
        /// </summary>
        private byte _bypass = 0;
        /// <summary>
        /// Setting this only changes the button's selected look; it raises no event. A click on the
        /// button toggles it and does raise events, see btn_Bypass_Click.
        /// </summary>
        [DefaultValue(typeof(bool))]
        [Category("附加属性")]
        [Description("指示当前是否联调模式")]
        public byte Bypass
        {
            get { return this._bypass; }
            set
            {
                this._bypass = value;
                btn_Bypass.Selected = this._bypass == 1;
            }
        }
        /// <summary>
        /// Zero or negative steps are ignored. The value is copied into the active field only, and
        /// the getter returns the last value accepted here rather than reading the field.
        /// </summary>
        [Description("鼠标滚轮滚动时的步进值")]
        [Category("附加属性")]
        public float MouseWheelIncrement
        {
            get
            {
                return this._mouseWheelIncrement;
            }
            set
            {
                if (value <= 0f)
                {
                    return;
                }
                this._mouseWheelIncrement = value;
                switch (this._valuetype)
                {
                    case EqControl.ChangeType.Gain:
                        upText_Gain.MouseWheelIncrement = this._mouseWheelIncrement;
                        break;
                    case EqControl.ChangeType.Fc:
                        upText_Fc.MouseWheelIncrement = this._mouseWheelIncrement;
                        break;
                    case EqControl.ChangeType.Q:
                        upText_Q.MouseWheelIncrement = this._mouseWheelIncrement;
                        break;
                }
            }
        }
        /// <summary>
        /// Like MouseWheelIncrement, but the getter reads the step back from the active field, so
        /// after a ValueType change it reports that field's own step.
        /// </summary>
        [Description("键盘左右键的步进值")]
        [Category("附加属性")]
        public float LeftRightKeyIncrement
        {
            get
            {
                switch (this._valuetype)
                {
                    case EqControl.ChangeType.Gain:
                        this._leftRightKeyIncrement = upText_Gain.LeftRightKeyIncrement;
                        break;
                    case EqControl.ChangeType.Fc:
                        this._leftRightKeyIncrement = upText_Fc.LeftRightKeyIncrement;
                        break;
                    case EqControl.ChangeType.Q:
                        this._leftRightKeyIncrement = upText_Q.LeftRightKeyIncrement;
                        break;
                }
                return this._leftRightKeyIncrement;
            }
            set
            {
                if (value <= 0f)
                {
                    return;
                }
                this._leftRightKeyIncrement = value;
                switch (this._valuetype)
                {
                    case EqControl.ChangeType.Gain:
                        upText_Gain.LeftRightKeyIncrement = this._leftRightKeyIncrement;
                        break;
                    case EqControl.ChangeType.Fc:
                        upText_Fc.LeftRightKeyIncrement = this._leftRightKeyIncrement;
                        break;
                    case EqControl.ChangeType.Q:
                        upText_Q.LeftRightKeyIncrement = this._leftRightKeyIncrement;
                        break;
                }
            }
        }
        /// <summary>
        /// Same rules as LeftRightKeyIncrement, applied to the up and down arrow keys.
        /// </summary>
        [Description("键盘上下键的步进值")]
        [Category("附加属性")]
        public float UpDownKeyIncrement
        {
            get
            {
                switch (this._valuetype)
                {
                    case EqControl.ChangeType.Gain:
                        this._upDownKeyIncrement = upText_Gain.UpDownKeyIncrement;
                        break;
                    case EqControl.ChangeType.Fc:
                        this._upDownKeyIncrement = upText_Fc.UpDownKeyIncrement;
                        break;
                    case EqControl.ChangeType.Q:
                        this._upDownKeyIncrement = upText_Q.UpDownKeyIncrement;
                        break;
                }
                return this._upDownKeyIncrement;
            }
            set
            {
                if (value <= 0f)
                {
                    return;
                }
                this._upDownKeyIncrement = value;
                switch (this._valuetype)
                {
                    case EqControl.ChangeType.Gain:
                        upText_Gain.UpDownKeyIncrement = this._upDownKeyIncrement;
                        break;
                    case EqControl.ChangeType.Fc:
                        upText_Fc.UpDownKeyIncrement = this._upDownKeyIncrement;
                        break;
                    case EqControl.ChangeType.Q:
                        upText_Q.UpDownKeyIncrement = this._upDownKeyIncrement;
                        break;
                }
            }
        }
        /// <summary>
        /// Handed to the bar at 100 units per unit, the scale used for gain and Q.
        /// </summary>
        [Description("双击鼠标时的复位值")]
        [Category("附加属性")]
        public float DefaultValue
        {
            get
            {
                return this._defaultValue;
            }
            set
            {
                this._defaultValue = value;
                tBar.DefaultValue = Convert.ToInt32(this._defaultValue * 100);
            }
        }

        private bool _peq = true;
        /// <summary>
        /// When turned off, the Fc and Q fields are disabled and drawn in a translucent grey, and
        /// the bar is forced back to gain. Turning it on again restores the fields' color but
        /// leaves ValueType unchanged.
        /// </summary>
        [Category("附加属性")]
        [Description("是否参量均衡模式")]
        public bool Peq
        {
            get
            {
                return this._peq;
            }
            set
            {
                this._peq = value;
                upText_Fc.Enabled = this._peq;
                upText_Q.Enabled = this._peq;
                upText_Fc.ForeColor = this._peq ? _valueForeColor : Color.FromArgb(100, 208, 208, 208);
                upText_Q.ForeColor = this._peq ? _valueForeColor : Color.FromArgb(100, 208, 208, 208);
                if (!this._peq)
                {
                    this.ValueType = EqControl.ChangeType.Gain;
                }
            }
        }
        /// <summary>
        /// Setting this redraws only the bar, since Invalidate(false) leaves child controls alone.
        /// </summary>
        [Description("指示控件是否获得焦点")]
        [Category("附加属性")]
        public bool Activity
        {
            get { return this._activity; }
            set
            {
                this._activity = value;
                tBar.Activity = _activity;
                tBar.Invalidate(false);
            }
        }

        private string _indexText = "";

        /// <summary>
        /// Storing a new text or font invalidates this control so it repaints.
        /// </summary>
        public string IndexText
        {
            get { return this._indexText; }
            set
            {
                this._indexText = value;
                this.Invalidate(false);
            }
        }
        private Font _textFont = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

        public Font TextFont
        {
            get { return this._textFont; }
            set
            {
                this._textFont = value;
                this.Invalidate(false);
            }
        }

        private Color _valueForeColor = SystemColors.WindowText;

        /// <summary>
        /// Applies to all three fields at once and is also the color Peq restores when switching
        /// back on.
        /// </summary>
        public Color ValueForeColor
        {
            get { return this._valueForeColor; }
            set
            {
                this._valueForeColor = value;
                upText_Fc.ForeColor = _valueForeColor;
                upText_Gain.ForeColor = _valueForeColor;
                upText_Q.ForeColor = _valueForeColor;
            }
        }
        [Category("附加属性")]
        [Description("指示推子轨道颜色")]
        public Color TrackBarColor
        {
            get { return tBar.TrackBarColor; }
            set { tBar.TrackBarColor = value; }
        }

        #endregion


        #region 事件声明 Declare event
        /// <summary>
        /// Backing delegate for BypassButtonClick; null while nobody is subscribed.
        /// </summary>
        private EventHandler BypassButtonClickHandler = null;

        /// <summary>
        /// The accessors add and remove handlers without a lock. Each pass combines or removes the
        /// delegate, then swaps it in only if the field still holds the delegate that was read; if
        /// another thread changed it meanwhile, the loop retries with the newer value.
        /// </summary>
        [Category("附加属性")]
        [Description("Bypass按钮事件")]
        public event EventHandler BypassButtonClick
        {
            add
            {
                EventHandler handler = this.BypassButtonClickHandler;
                while (true)
                {
                    EventHandler comparand = handler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.BypassButtonClickHandler, value2, comparand);
                    if (object.ReferenceEquals(handler, comparand))
                    {
                        break;
                    }
                }
            }
            remove
            {
                EventHandler handler = this.BypassButtonClickHandler;
                while (true)
                {
                    EventHandler comparand = handler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.BypassButtonClickHandler, value2, comparand);
                    if (object.ReferenceEquals(handler, comparand))
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Raises this control's Click, toggles Bypass between 0 and 1, then notifies
        /// BypassButtonClick and ValueChanged, in that order, so subscribers of both events already
        /// see the new Bypass value.
        /// </summary>
        private void btn_Bypass_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
            Bypass = _bypass == 1 ? (byte)0 : (byte)1;
            if (this.BypassButtonClickHandler != null)
                BypassButtonClickHandler(this, e);
            if (this.ValueChangedHandler != null)
                ValueChangedHandler(this, e);
        }
        /// <summary>
        /// Runs when the gain field changes. The backing value is read from the field, the bar is
        /// moved only in gain mode, and ValueChanged is raised only if the value differs from what
        /// was stored, so writes that already set _gain stay silent.
        /// </summary>
        private void upText_Gain_ValueChanged(object sender, EventArgs e)
        {
            float oldVal = _gain;
            this._gain = upText_Gain.Value;
            int tempValue = Convert.ToInt32((this._gain) * 100);
            if (ValueType == ChangeType.Gain)
            {
                tBar.Value = tempValue;
            }
            if (oldVal != this._gain)
            {
                if (this.ValueChangedHandler != null)
                    ValueChangedHandler(this, e);
            }
        }
        /// <summary>
        /// Same as the gain handler, but the field value is rounded to whole hertz first, and the
        /// bar position comes from log10, for example 1000 Hz giving 300000.
        /// </summary>
        private void upText_Fc_ValueChanged(object sender, EventArgs e)
        {
            float oldVal = _fc;
            // The change test below compares whole hertz, so a field change that rounds to the
            // same integer raises no ValueChanged.
            this._fc = Convert.ToUInt32(upText_Fc.Value);
            int tempValue = Convert.ToInt32((this._fc) * 100);
            if (ValueType == ChangeType.Fc)
            {
                float temp = float.Parse(Math.Log10(upText_Fc.Value).ToString("0.00000"));
                tBar.Value = Convert.ToInt32(temp * 100000f);
            }
            if (oldVal != this._fc)
            {
                if (this.ValueChangedHandler != null)
                    ValueChangedHandler(this, e);
            }
        }
        /// <summary>
        /// Same as the gain handler for Q: the field value is stored, the bar moves by 100 units
        /// per unit in Q mode, and ValueChanged is raised only on a real change.
        /// </summary>
        private void upText_Q_ValueChanged(object sender, EventArgs e)
        {
            float oldVal = _q;
            this._q = upText_Q.Value;
            int tempValue = Convert.ToInt32((this._q) * 100);
            if (ValueType == ChangeType.Q)
            {
                tBar.Value = tempValue;
            }
            if (oldVal != this._q)
            {
                if (this.ValueChangedHandler != null)
                    ValueChangedHandler(this, e);
            }
        }
        /// <summary>
        /// Raised from the field, bar, wheel and bypass handlers; never from the public property
        /// setters directly.
        /// </summary>
        private EventHandler ValueChangedHandler = null;

        [Category("附加属性")]
        [Description("控件的Value值改变时触发")]
        public event EventHandler ValueChanged
        {
            add
            {
                EventHandler handler = this.ValueChangedHandler;
                while (true)
                {
                    EventHandler comparand = handler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ValueChangedHandler, value2, comparand);
                    if (object.ReferenceEquals(handler, comparand))
                    {
                        break;
                    }
                }
            }
            remove
            {
                EventHandler handler = this.ValueChangedHandler;
                while (true)
                {
                    EventHandler comparand = handler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ValueChangedHandler, value2, comparand);
                    if (object.ReferenceEquals(handler, comparand))
                    {
                        break;
                    }
                }
            }
        }
        #region TrackBar事件
        /// <summary>
        /// Converts the bar position back into the active parameter, shows it in the field, and
        /// raises ValueChanged when it differs from what the field held before.
        /// </summary>
        private void tBar_Scroll(object sender, EventArgs e)
        {
            string strTemp = "0.0";
            float val = 0;
            float temp2;
            switch (ValueType)
            {
                case ChangeType.Gain:
                    // The bar value is rounded to the field's decimal places through a format
                    // string, so the stored value equals what the field shows: with one place the
                    // format is "0.0" and bar -350 gives -3.5.
                    strTemp = "0.".PadRight(upText_Gain.Places + 2, '0');
                    _gain = float.Parse((tBar.Value / 100f).ToString(strTemp));
                    val = upText_Gain.Value;
                    upText_Gain.Value = _gain;
                    if (val != _gain)
                    {
                        if (this.ValueChangedHandler != null)
                            ValueChangedHandler(this, e);
                    }
                    break;
                case ChangeType.Fc:
                    val = upText_Fc.Value;
                    // Inverse of the log mapping, rounded to 0.1 and then to whole hertz: bar
                    // 300000 gives 10^3, which is 1000 Hz.
                    temp2 = float.Parse(Math.Pow(10, tBar.Value / 100000f).ToString("0.0"));
                    _fc = Convert.ToUInt32(temp2);

                    upText_Fc.Value = _fc;
                    // The old field value is compared with the new whole-hertz value, so a scroll
                    // that rounds to the same frequency raises nothing.
                    if (val != _fc)
                    {
                        if (this.ValueChangedHandler != null)
                            ValueChangedHandler(this, e);
                    }
                    break;
                case ChangeType.Q:
                    strTemp = "0.".PadRight(upText_Q.Places + 2, '0');
                    _q = float.Parse((tBar.Value / 100f).ToString(strTemp));
                    val = upText_Q.Value;
                    upText_Q.Value = _q;
                    if (val != _q)
                    {
                        if (this.ValueChangedHandler != null)
                            ValueChangedHandler(this, e);
                    }
                    break;
            }
        }

        /// <summary>
        /// Backing delegate for BarMouseUp, maintained by the same lock-free accessor loop as the
        /// other events.
        /// </summary>
        private MouseEventHandler myMouseUpHandler = null;

        [Description("点击TrackBar上的画片松开鼠标时触发")]
        [Category("附加属性")]
        public event MouseEventHandler BarMouseUp
        {
            add
            {
                MouseEventHandler handler = this.myMouseUpHandler;
                while (true)
                {
                    MouseEventHandler comparand = handler;
                    MouseEventHandler value2 = (MouseEventHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<MouseEventHandler>(ref this.myMouseUpHandler, value2, comparand);
                    if (object.ReferenceEquals(handler, comparand))
                    {
                        break;
                    }
                }
            }
            remove
            {
                MouseEventHandler handler = this.myMouseUpHandler;
                while (true)
                {
                    MouseEventHandler comparand = handler;
                    MouseEventHandler value2 = (MouseEventHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<MouseEventHandler>(ref this.myMouseUpHandler, value2, comparand);
                    if (object.ReferenceEquals(handler, comparand))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises the bar's mouse-up with this control as sender; the event args, and so the
        /// coordinates, are the bar's own.
        /// </summary>
        private void tBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.myMouseUpHandler != null)
            {
                this.myMouseUpHandler(this, e);
            }
        }


        private MouseEventHandler myMouseMoveHandler = null;


        [Category("附加属性")]
        [Description("在TrackBar的滑片上滑动鼠标时触发")]
        public event MouseEventHandler BarMouseMove
        {
            add
            {
                MouseEventHandler handler = this.myMouseMoveHandler;
                while (true)
                {
                    MouseEventHandler comparand = handler;
                    MouseEventHandler value2 = (MouseEventHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<MouseEventHandler>(ref this.myMouseMoveHandler, value2, comparand);
                    if (object.ReferenceEquals(handler, comparand))
                    {
                        break;
                    }
                }
            }
            remove
            {
                MouseEventHandler handler = this.myMouseMoveHandler;
                while (true)
                {
                    MouseEventHandler comparand = handler;
                    MouseEventHandler value2 = (MouseEventHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<MouseEventHandler>(ref this.myMouseMoveHandler, value2, comparand);
                    if (object.ReferenceEquals(handler, comparand))
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Re-raises the bar's mouse-move with this control as sender, passing the bar's
        /// coordinates unchanged.
        /// </summary>
        private void tBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.myMouseMoveHandler != null)
            {
                this.myMouseMoveHandler(this, e);
            }
        }

        /// <summary>
        /// Steps the active parameter by its field's wheel increment, clamps to the bar's range,
        /// moves the bar, and then syncs field and backing value as tBar_Scroll does. Only the sign
        /// of Delta is used, so one notch and a fast multi-notch roll both make one step.
        /// </summary>
        private void tBar_MouseWheel(object sender, MouseEventArgs e)
        {
            int tempBarValue = tBar.Value;
            // The Fc step is taken in hertz from the field's current value, not in bar units,
            // because the bar position is logarithmic.
            float upTextval = upText_Fc.Value;
            float temp2;
            if (e.Delta > 0)
            {
                switch (ValueType)
                {
                    case ChangeType.Gain:
                        // Gain and Q step in bar units: a 0.2 increment adds 20, so gain 1.0 at
                        // bar 100 becomes bar 120, that is 1.2.
                        tempBarValue += Convert.ToInt32(upText_Gain.MouseWheelIncrement * 100f);
                        if (tempBarValue > tBar.Maximum)
                            tempBarValue = tBar.Maximum;
                        break;
                    case ChangeType.Fc:
                        // With a 2 Hz increment, 1000 Hz becomes 1002 Hz, whose log10 rounds to
                        // 3.00087, bar 300087; the clamp then keeps it at or below the log of the
                        // maximum.
                        upTextval += upText_Fc.MouseWheelIncrement;
                        temp2 = float.Parse(Math.Log10(upTextval).ToString("0.00000"));
                        tempBarValue = Convert.ToInt32(temp2 * 100000f);
                        if (tempBarValue > tBar.Maximum)
                            tempBarValue = tBar.Maximum;
                        break;
                    case ChangeType.Q:
                        tempBarValue += Convert.ToInt32(upText_Q.MouseWheelIncrement * 100f);
                        if (tempBarValue > tBar.Maximum)
                            tempBarValue = tBar.Maximum;
                        break;
                }
            }
            else
            {
                switch (ValueType)
                {
                    case ChangeType.Gain:
                        tempBarValue -= Convert.ToInt32(upText_Gain.MouseWheelIncrement * 100f);
                        if (tempBarValue < tBar.Minimum)
                            tempBarValue = tBar.Minimum;
                        break;
                    case ChangeType.Fc:
                        upTextval -= upText_Fc.MouseWheelIncrement;
                        temp2 = float.Parse(Math.Log10(upTextval).ToString("0.00000"));
                        tempBarValue = Convert.ToInt32(temp2 * 100000f);
                        if (tempBarValue < tBar.Minimum)
                            tempBarValue = tBar.Minimum;
                        break;
                    case ChangeType.Q:
                        tempBarValue -= Convert.ToInt32(upText_Q.MouseWheelIncrement * 100f);
                        if (tempBarValue < tBar.Minimum)
                            tempBarValue = tBar.Minimum;
                        break;
                }
            }
            // The clamped position is written first; the conversion below then reads it back, so
            // field and stored value follow the bar position rather than the raw step.
            tBar.Value = tempBarValue;
            float oldval = 0;
            String strTemp = "0.0";
            switch (ValueType)
            {
                case ChangeType.Gain:
                    strTemp = "0.".PadRight(upText_Gain.Places + 2, '0');
                    _gain = float.Parse((tBar.Value / 100f).ToString(strTemp));
                    oldval = upText_Gain.Value;
                    upText_Gain.Value = _gain;
                    if (oldval != _gain)
                    {
                        if (this.ValueChangedHandler != null)
                            ValueChangedHandler(this, e);
                    }
                    break;
                case ChangeType.Fc:
                    // Maps the new bar position back to hertz as in tBar_Scroll: bar 300087 gives
                    // about 1002.0 and so 1002 Hz.
                    temp2 = float.Parse(Math.Pow(10, tBar.Value / 100000f).ToString("0.0"));
                    _fc = Convert.ToUInt32(temp2);
                    oldval = upText_Fc.Value;
                    upText_Fc.Value = _fc;
                    if (oldval != _fc)
                    {
                        if (this.ValueChangedHandler != null)
                            ValueChangedHandler(this, e);
                    }
                    break;
                case ChangeType.Q:
                    strTemp = "0.".PadRight(upText_Q.Places + 2, '0');
                    _q = float.Parse((tBar.Value / 100f).ToString(strTemp));
                    oldval = upText_Q.Value;
                    upText_Q.Value = _q;
                    if (oldval != _q)
                    {
                        if (this.ValueChangedHandler != null)
                            ValueChangedHandler(this, e);
                    }
                    break;
            }
        }
        #endregion
        #endregion

        #region 自定义的事件处理函数 MyHandler

        /// <summary>
        /// Leaves painting to the base PictureBox; the children draw themselves.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        /// <summary>
        /// Shared by every direct child: marks this control active and raises its own MouseDown
        /// with the child's args, so the coordinates are relative to the child that was pressed.
        /// </summary>
        private void c_MouseDown(object sender, MouseEventArgs e)
        {
            this.Activity = true;
            base.OnMouseDown(e);
        }
        /// <summary>
        /// Does nothing if the control is already active, so GotFocus is raised here only when a
        /// field's focus moves the control from inactive to active.
        /// </summary>
        private void upText_GotFocus(object sender, EventArgs e)
        {
            if (_activity)
                return;
            this.Activity = true;
            this.OnGotFocus(e);
        }
        /// <summary>
        /// Attached to every SelectButton child, including the bypass button: activates this
        /// control and raises its Click.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            this.Activity = true;
            this.OnClick(e);
        }
        #endregion
    }
}
