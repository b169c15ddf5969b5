/*
 * Two picture-box based WinForms controls for a speaker switch. SpeakButton is a toggle button
 * that changes its displayed image according to two flags, Selected and Used. It shows separate
 * hover images while the mouse is over it, draws its own Text on top of the image and can show a
 * tooltip. SpeakControl combines a SelectButton switch with an UpDownText value box and places
 * them side by side or stacked according to its Align setting. It re-raises their click,
 * mouse-down, focus and value-change events as its own, and every size change reruns the layout so
 * its size always follows its children.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Media;

namespace AppClient
{
    /// <summary>
    /// Image button that implements IButtonControl. The shown image comes from a four-way table:
    /// selected and used shows SelectedImage, selected and unused shows UnUsedSelectImage,
    /// unselected and used shows UsedImage, and otherwise NormalImage.
    /// </summary>
    public class SpeakButton : PictureBox, IButtonControl
    {
        #region IButtonControl
        private DialogResult _DialogResult;

        public DialogResult DialogResult
        {
            get { return _DialogResult; }
            set
            {
                // Values outside the DialogResult enumeration, such as (DialogResult)99, are
                // ignored and the previous value is kept.
                if (Enum.IsDefined(typeof(DialogResult), value))
                {
                    _DialogResult = value;
                }
            }
        }

        /// <summary>
        /// State images. Each image setter below reapplies the selection table, so a new image
        /// appears at once if it matches the current state.
        /// </summary>
        private Image _usedImage;
        private Image _normalImage;
        private Image _usedHoverImage;
        private Image _normalHoverImage;

        private Image _selectedImage;   // 选中未使用态按钮
        private Image _unUsedSelectedImage; //选中使用态按钮

        public void PerformClick()
        {
            // Goes through OnClick, so a programmatic click also toggles Selected before Click
            // handlers run.
            OnClick(EventArgs.Empty);
        }

        private bool _used = false;

        [Description("Image to show when the button is DisEnable.")]
        [Category("Appearance")]
        public bool Used
        {
            get { return _used; }
            set
            {
                // Only Used is checked here, not Selected. A selected button therefore switches to
                // UsedImage or NormalImage until Selected is set again or a mouse leave reapplies
                // the full table.
                _used = value;

                if (_used)
                    base.Image = _usedImage;
                else
                    base.Image = _normalImage;
            }
        }

        private bool _selected = false;
        /// <summary>
        /// 鼠标沉陷
        /// </summary>
        [Description("Image to show when the button is DisEnable.")]
        [Category("Appearance")]
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // The full four-way choice. The image setters and OnMouseLeave repeat this same
                // table.
                if (_selected)
                {
                    if (_used)
                        base.Image = _selectedImage;
                    else
                        base.Image = _unUsedSelectedImage;
                }
                else
                {
                    if (_used)
                        base.Image = _usedImage;
                    else
                        base.Image = _normalImage;

                }
            }
        }


        [Category("Appearance")]
        [Description("Image to show when the button is depressed.")]
        public Image SelectedImage
        {
            get { return _selectedImage; }
            set
            {
                _selectedImage = value;
                if (_selected)
                {
                    if (_used)
                        base.Image = _selectedImage;
                    else
                        base.Image = _unUsedSelectedImage;
                }
                else
                {
                    if (_used)
                        base.Image = _usedImage;
                    else
                        base.Image = _normalImage;

                }
            }
        }

        [Category("Appearance")]
        [Description("Image to show when the button is depressed.")]
        public Image UsedImage
        {
            get { return _usedImage; }
            set
            {
                _usedImage = value;
                if (_selected)
                {
                    if (_used)
                        base.Image = _selectedImage;
                    else
                        base.Image = _unUsedSelectedImage;

                }
                else
                {
                    if (_used)
                        base.Image = _usedImage;
                    else
                        base.Image = _normalImage;

                }
            }
        }


        [Description("Image to show when the button is depressed.")]
        [Category("Appearance")]
        public Image UnUsedSelectImage
        {
            get { return _unUsedSelectedImage; }
            set
            {
                _unUsedSelectedImage = value;
                if (_selected)
                {
                    if (_used)
                        base.Image = _selectedImage;
                    else
                        base.Image = _unUsedSelectedImage;
                }
                else
                {
                    if (_used)
                        base.Image = _usedImage;
                    else
                        base.Image = _normalImage;

                }
            }
        }


        [Category("Appearance")]
        [Description("Image to show when the button is not in any other state.")]
        public Image NormalImage
        {
            get { return _normalImage; }
            set
            {
                _normalImage = value;
                // Unlike the other image setters, this one leaves the image untouched while
                // selected and writes through only when not selected.
                if (_selected)
                    return;
                if (_used)
                    Image = _usedImage;
                else
                    Image = _normalImage;
            }
        }

        /// <summary>
        /// Hover images are only stored here; OnMouseEnter is what shows them.
        /// </summary>
        public Image NormalHoverImage
        {
            get { return _normalHoverImage; }
            set { _normalHoverImage = value; }
        }

        public Image UsedHoverImage
        {
            get { return _usedHoverImage; }
            set { _usedHoverImage = value; }
        }

        #endregion

        #region "DrawText Property"
        /// <summary>
        /// Set by NotifyDefault when a form marks this as its default button, as IButtonControl
        /// requires.
        /// </summary>
        private bool _isDefault = false;
        private Color _fontColor = SystemColors.ControlText;
        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// One tooltip per button, released in Dispose.
        /// </summary>
        private ToolTip _toolTip = new ToolTip();
        public SpeakButton()
        {
            // The transparent back colour lets the parent show around the image. ResizeRedraw and
            // double buffering make the text drawn in OnPaint repaint as a whole when the control
            // is resized.
            BackColor = Color.Transparent;
            Size = new Size(75, 23);
            SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region "隐藏 值"
        /// <summary>
        /// Text and Font are overridden only to show and serialize them in the designer; OnPaint
        /// draws Text itself.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [Description("The text associated with the control.")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [Description("The font used to display text in the control.")]
        public override System.Drawing.Font Font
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

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Description("字体颜色")]
        public Color FontColor
        {
            get { return _fontColor; }
            set
            {
                // Equal values return early, so no repaint is queued. A real change invalidates
                // the control so OnPaint redraws with the new colour.
                if (_fontColor == value)
                    return;

                _fontColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Description("字体位置")]
        public ContentAlignment TextAlign
        {
            get { return _textAlign; }
            set
            {
                // Repaints only on an actual change. The value selects a case in OnPaint's
                // placement switch.
                if (_textAlign == value)
                    return;
                _textAlign = value;
                Invalidate();
            }
        }
        #endregion

        [Description("当鼠标放在控件可见处的提示文本")]
        public string ToolTipText
        {
            get { return _toolTip1Text; }
            set { _toolTip1Text = value; }
        }
        #endregion

        #region "Private property"

        /// <summary>
        /// These PictureBox image properties are hidden from the Properties window and from
        /// designer serialization. Image is still what every state setter writes, so a value
        /// assigned directly is replaced at the next state change or mouse event.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Image Image
        {
            get { return base.Image; }
            set { base.Image = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new string ImageLocation
        {
            get { return base.ImageLocation; }
            set { base.ImageLocation = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Image ErrorImage
        {
            get { return base.ErrorImage; }
            set { base.ErrorImage = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Image InitialImage
        {
            get { return base.InitialImage; }
            set { base.InitialImage = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new bool WaitOnLoad
        {
            get { return base.WaitOnLoad; }
            set { base.WaitOnLoad = value; }
        }

        /// <summary>
        /// 当鼠标放在控件可见处的提示文本
        /// </summary>

        private string _toolTip1Text = null;
        /// <summary>
        /// Plain values with no effect on drawing or behaviour inside this class.
        /// </summary>
        private byte _siteY;
        private byte _sideX;
        private byte _speaker;
        private string _channel;

        public byte SiteY { get => _siteY; set => _siteY = value; }
        public byte SideX { get => _sideX; set => _sideX = value; }
        public byte Speaker { get => _speaker; set => _speaker = value; }
        public string Channel { get => _channel; set => _channel = value; }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The tooltip is disposed only on explicit disposal, but the reference is cleared in
            // both paths.
            if (disposing)
            {
                if (_toolTip != null)
                    _toolTip.Dispose();
            }
            _toolTip = null;

            base.Dispose(disposing);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Hiding before showing resets the tooltip, so it shows the current text again on each
            // entry.
            if (ToolTipText != String.Empty)
            {
                HideToolTip();
                ShowTooTip(ToolTipText);
            }
            base.OnMouseEnter(e);
            // Hover ignores Selected: a selected button also shows NormalHoverImage or
            // UsedHoverImage, and gets its selected image back in OnMouseLeave.
            if (_used)
                base.Image = _usedHoverImage;
            else
                base.Image = _normalHoverImage;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Restores the image from the four-way table, which replaces the hover image.
            base.OnMouseLeave(e);
            if (_selected)
            {
                if (_used)
                    base.Image = _selectedImage;
                else
                    base.Image = _unUsedSelectedImage;

            }
            else
            {
                if (_used)
                    base.Image = _usedImage;
                else
                    base.Image = _normalImage;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);            
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        protected override void OnClick(EventArgs e)
        {
            // Toggling happens before base.OnClick raises Click, so handlers read the new Selected
            // value. The toggle also swaps the image, which replaces any hover image until the
            // mouse leaves.
            Selected = !_selected;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // Null or empty text draws nothing beyond the image.
            if (String.IsNullOrEmpty(Text))
                return;

            SizeF drawSize = pe.Graphics.MeasureString(Text, Font);
            PointF textPoint = new PointF();
            // With an image, positions are measured from the image's pixel size, not the
            // control's, with a 2-pixel edge margin; TopCenter uses 8 and TopRight 3 from the top.
            // Example, MiddleCenter with a 24x35 image and 20x12 text: x = 24/2 - 10 = 2 and y =
            // 35/2 - 6 = 17 - 6 = 11, because the image halves are integer divisions.
            if (base.Image != null)
            {
                switch (_textAlign)
                {
                    case ContentAlignment.BottomCenter:
                        textPoint = new PointF(base.Image.Width / 2 - drawSize.Width / 2, base.Image.Height - drawSize.Height - 2);
                        break;
                    case ContentAlignment.BottomLeft:
                        textPoint = new PointF(2, base.Image.Height - drawSize.Height - 2);
                        break;
                    case ContentAlignment.BottomRight:
                        textPoint = new PointF(base.Image.Width - drawSize.Width - 2, base.Image.Height - drawSize.Height - 2);
                        break;
                    case ContentAlignment.MiddleCenter:
                        textPoint = new PointF(base.Image.Width / 2 - drawSize.Width / 2, base.Image.Height / 2 - drawSize.Height / 2);
                        break;
                    case ContentAlignment.MiddleLeft:
                        textPoint = new PointF(2, base.Image.Height / 2 - drawSize.Height / 2);
                        break;
                    case ContentAlignment.MiddleRight:
                        textPoint = new PointF(base.Image.Width - drawSize.Width - 2, base.Image.Height / 2 - drawSize.Height / 2);
                        break;
                    case ContentAlignment.TopCenter:
                        textPoint = new PointF(base.Image.Width / 2 - drawSize.Width / 2, 8);
                        break;
                    case ContentAlignment.TopLeft:
                        textPoint = new PointF(2, 2);
                        break;
                    case ContentAlignment.TopRight:
                        textPoint = new PointF(base.Image.Width - drawSize.Width - 2, 3);
                        break;
                }
            }
            else
            {
                // Without an image, the text is centred in the control's own bounds whatever
                // TextAlign says.
                textPoint = new PointF(this.Width / 2 - drawSize.Width / 2, this.Height / 2 - drawSize.Height / 2);
            }
            // A new brush is created for each paint and disposed when drawing ends.
            using (SolidBrush _fontBrush = new SolidBrush(_fontColor))
            {
                pe.Graphics.DrawString(Text, Font, _fontBrush, textPoint);
            }
        }

        public void NotifyDefault(bool value)
        {
            if (_isDefault != value)
            {
                _isDefault = value;
            }
        }

        private void ShowTooTip(string toolTipText)
        {
            // Activates the tooltip and binds the text to this button. HideToolTip only
            // deactivates it and leaves the binding in place.
            _toolTip.Active = true;
            _toolTip.SetToolTip(this, toolTipText);
        }

        private void HideToolTip()
        {
            _toolTip.Active = false;
        }
    }

    /// <summary>
    /// Composite control made of a SelectButton switch and an UpDownText value box, which InitiSize
    /// sizes and positions.
    /// </summary>
    public class SpeakControl : PictureBox
    {
        #region 构造函数

        /// <summary>
        /// Backed by __EvtValueChanged and raised from upText's ValueChanged, with this control as
        /// the sender.
        /// </summary>
        [Category("附加属性")]
        [Description("控件的Value值改变时触发")]
        public event EventHandler ValueChanged 
        {
            add { __EvtValueChanged += value; }
            remove { __EvtValueChanged -= value; }
        }

        private SelectButton btn_Spk;

        private UpDownText upText;

        /// <summary>
        /// Where the value box sits relative to the switch. Top is handled by the fallback branch
        /// of InitiSize.
        /// </summary>
        public enum Align
        {
            /// <summary>
            ///文本在铃声左侧
            /// </summary>
            Left,
            /// <summary>
            ///文本在铃声右侧
            /// </summary>
            Right,
            /// <summary>
            ///文本在铃声上方
            /// </summary>
            Top,
            /// <summary>
            ///文本在铃声下方
            /// </summary>
            Bottom
        }
        /// <summary>
        /// Used is only a stored flag here; it is not passed on to btn_Spk.
        /// </summary>
        private bool _used = false;
        private bool _showText = true;
        private Align _textAlign = Align.Left;
        /// <summary>
        /// The MaxValue and MinValue setters keep these in step with upText. The defaults 20 and 0
        /// equal the range InitializeComponent gives upText.
        /// </summary>
        private float _maxValue = 20;
        private float _minValue = 0;
        private string _chn = "Out0";
        private string _unit = "ms";
        private byte _siteY;
        private byte _sideX;
        private byte _speaker;
        /// <summary>
        /// Pixel gap between the switch and the value box in InitiSize. Changing it has no visible
        /// effect until InitiSize runs again, for example on a size change or through the ShowText,
        /// TextAlign or image setters.
        /// </summary>
        private int _offset;
        private EventHandler __EvtValueChanged = null;
        private System.ComponentModel.IContainer components = null;

        public byte SiteY { get => _siteY; set => _siteY = value; }
        public byte SideX { get => _sideX; set => _sideX = value; }
        public byte Speaker { get => _speaker; set => _speaker = value; }
        public int Offset { get => _offset; set => _offset = value; }

        public SpeakControl()
        {
            // InitializeComponent runs first because the children must exist before handlers are
            // wired. The empty Unit assigned next replaces the "ms" it gave upText.
            InitializeComponent();
            upText.Unit = "";
            upText.GotFocus += new EventHandler(upText_GotFocus);

            upText.MouseDown += new MouseEventHandler(Other_MouseDown);
            upText.ValueChanged += new EventHandler(upText_ValueChanged);

            // After InitializeComponent this collection holds upText and btn_Spk. upText is
            // skipped because it was already subscribed above, so each child forwards MouseDown
            // exactly once.
            foreach (Control ctl in Controls)
            {
                if (ctl != upText)
                    ctl.MouseDown += new MouseEventHandler(Other_MouseDown);
            }
            // A click on the switch is re-raised as this control's Click.
            btn_Spk.Click += new EventHandler(btn_Spk_Click);

        }

        /// <summary>
        /// Hides PictureBox.SizeMode and applies the setting to the switch instead of this
        /// container.
        /// </summary>
        public new PictureBoxSizeMode SizeMode
        {
            get { return btn_Spk.SizeMode; }
            set { btn_Spk.SizeMode = value; }
        }
        #endregion

        #region 把值等公共属性注入在SpeakControl
        /// <summary>
        /// 此参考应答信号是否被管理使用
        /// </summary>
        public bool Used
        {
            get { return _used; }
            set { _used = value; }
        }
        /// <summary>
        /// 是否显示铃声文本
        /// </summary>
        public bool ShowText
        {
            get { return _showText; }
            set
            {
                // Visibility and layout change together; hiding the value box shrinks the control
                // to the switch's size.
                _showText = value;
                upText.Visible = _showText;
                this.InitiSize();
            }
        }
        /// <summary>
        /// 铃声的位置
        /// </summary>
        public Align TextAlign
        {
            get { return _textAlign; }
            set
            {
                _textAlign = value;
                this.InitiSize();
            }
        }
        /// <summary>
        /// 铃声开关没被按下时的前景图片
        /// </summary>
        public Image NormalImage
        {
            get { return btn_Spk.NormalImage; }
            set
            {
                this.btn_Spk.NormalImage = value;
                // Resizes the switch to the new image before the layout runs, so the container is
                // sized to the image.
                this.btn_Spk.Width = btn_Spk.NormalImage.Width;
                this.btn_Spk.Height = btn_Spk.NormalImage.Height;
                this.InitiSize();
            }
        }
        /// <summary>
        /// 铃声开关没被按下时鼠标在开关上的前景图片
        /// </summary>
        public Image NormalHoverImage
        {
            get { return btn_Spk.NormalHoverImage; }
            set { this.btn_Spk.NormalHoverImage = value; this.InitiSize(); }
        }
        /// <summary>
        /// 铃声开关被按下时的前景图片
        /// </summary>
        public Image SelectedImage
        {
            get { return btn_Spk.SelectedImage; }
            set
            {
                this.btn_Spk.SelectedImage = value;
                this.InitiSize();
            }
        }
        /// <summary>
        /// 铃声开关被按下时鼠标在开关上的前景图片
        /// </summary>
        public Image SelectHoverImage
        {
            get { return btn_Spk.SelectHoverImage; }
            set { this.btn_Spk.SelectHoverImage = value; this.InitiSize(); }
        }
        /// <summary>
        /// 表示发声开关是否被按下
        /// </summary>
        public bool Selected
        {
            get { return btn_Spk.Selected; }
            set { btn_Spk.Selected = value; }
        }

        /// <summary>
        /// 铃声文本框的值
        /// </summary>
        public float Value
        {
            // The value is held by upText; this control keeps no copy of its own.
            get { return upText.Value; }
            set { upText.Value = value; }
        }
        /// <summary>
        /// 响度增益的最大值
        /// </summary>
        public float MaxValue
        {
            get { return this._maxValue; }
            set
            {
                // upText gets the new bound first, then an out-of-range value is clamped; for
                // example, Value 15 with MaxValue set to 10 becomes 10. MinValue below works the
                // same way.
                _maxValue = value;
                upText.MaxValue = _maxValue;
                if (Value > _maxValue)
                    Value = _maxValue;
            }
        }
        /// <summary>
        /// 铃声最小值
        /// </summary>
        public float MinValue
        {
            get { return this._minValue; }
            set
            {
                _minValue = value;
                upText.MinValue = _minValue;
                if (Value < _minValue)
                    Value = _minValue;
            }
        }
        /// <summary>
        /// 铃声控件的通道值
        /// </summary>
        public String Channel
        {
            get { return _chn; }
            set { _chn = value; }
        }
        /// <summary>
        /// 铃声文本的单位
        /// </summary>
        public String Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        public String ToolTipText
        {
            get { return this.btn_Spk.ToolTipText; }
            set { this.btn_Spk.ToolTipText = value; }
        }

        /// <summary>
        ///加键和减键的变量的增加值
        /// </summary>
        public float UpDownKeyIncrement
        {
            get { return upText.UpDownKeyIncrement; }
            set { upText.UpDownKeyIncrement = value; }
        }

        /// <summary>
        /// 使用键盘来增加和减少用UpDown铃声控件显示的值
        /// </summary>
        public float LeftRightKeyIncrement
        {
            get { return upText.LeftRightKeyIncrement; }
            set { upText.LeftRightKeyIncrement = value; }
        }

        /// <summary>
        /// 使用鼠标滚轮来增加和减少用UpDown铃声控件显示的值时，该值的鼠标滚轮的增量
        /// </summary>
        public float MouseWheelIncrement
        {
            get { return upText.MouseWheelIncrement; }
            set { upText.MouseWheelIncrement = value; }
        }

        /// <summary>
        /// Derives this control's size from its children and positions them. Every branch sets
        /// Width and Height, which raises OnSizeChanged and re-enters this method with the same
        /// result, so any size set from outside is replaced. Example for Align.Left with a 24x35
        /// switch, a 55x14 value box and offset 0: Width 79, Height 35, upText at (0, (35-14)/2+2 =
        /// 12), switch at x 55.
        /// </summary>
        private void InitiSize()
        {
            if (this._showText)
            {
                //铃声文本控件位于左侧
                if (this._textAlign == Align.Left)
                {
                    this.Width = btn_Spk.Width + upText.Width + _offset;
                    this.Height = btn_Spk.Height;
                    upText.Left = 0;
                    // The +2 moves the box slightly below vertical centre, and integer division
                    // rounds the gap down.
                    upText.Top = (this.Height - upText.Height) / 2 + 2;
                    btn_Spk.Left = upText.Right + _offset;
                    btn_Spk.Top = 0;
                }
                //铃声文本控件位于右侧
                else if (this._textAlign == Align.Right)
                {
                    this.Width = btn_Spk.Width + upText.Width + _offset;
                    this.Height = btn_Spk.Height;
                    btn_Spk.Left = 0;
                    btn_Spk.Top = 0;
                    upText.Top = ((this.Height - this.upText.Height) / 2) + 2;
                    upText.Left = btn_Spk.Right + _offset;
                }
                //铃声文本控件位于下方
                else if (this._textAlign == Align.Bottom)
                {
                    // Stacked layouts take the value box's width and centre the switch within it;
                    // a switch wider than the box gets a negative Left. Example: box width 55 and
                    // switch width 24 give Left = (55-24)/2 = 15.
                    this.Width = upText.Width;
                    this.Height = btn_Spk.Height + upText.Height + _offset;
                    btn_Spk.Left = ((this.Width - btn_Spk.Width) / 2) + 0;
                    btn_Spk.Top = 0;
                    upText.Top = this.btn_Spk.Bottom + _offset;
                    upText.Left = 0;
                }
                else
                {
                    // Align.Top, and any other value, ends up here: value box on top, switch below
                    // it.
                    this.Width = upText.Width;
                    this.Height = btn_Spk.Height + upText.Height + _offset;
                    upText.Top = 0;
                    upText.Left = 0;
                    btn_Spk.Left = ((this.Width - btn_Spk.Width) / 2) + 0;
                    btn_Spk.Top = upText.Bottom + _offset;
                }
            }
            else
            {
                // Without text only the switch counts. upText keeps its last position, but the
                // ShowText setter has already hidden it.
                this.Width = btn_Spk.Width;
                this.Height = btn_Spk.Height;
                btn_Spk.Top = 0;
                btn_Spk.Left = 0;
            }
        }

        #region 内部控件的Value改变发生时对应的Speakontrol值改变事件绑定方法

        //内部控件的Value值改变时对应的Speakontrol值改变事件绑定方法
        private void upText_ValueChanged(object sender, EventArgs e)
        {
            // Raised only when a handler is attached; the sender is this control, not upText.
            if (__EvtValueChanged != null)
            {
                __EvtValueChanged(this, e);
            }
        }

        #endregion

        //对所有内部子控件进行事件（如:MouseDown...）的绑定在这个控件上
        private void Other_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse-downs on children are raised as this control's MouseDown, but the coordinates
            // in e are still relative to the child that was pressed.
            base.OnMouseDown(e);
        }

        //内部upText收到焦点时置此铃声控件为焦点
        private void upText_GotFocus(object sender, EventArgs e)
        {
            // Focus on the value box is reported as this control gaining focus.
            this.OnGotFocus(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Any resize, whether from the designer or a parent, is immediately replaced by the
            // size derived from the children.
            InitiSize();
        }

        private void btn_Spk_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
        }


        #region 自动添加内容组件代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. The child controls are released by the
            // base Control disposal as members of Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeakControl));
            this.upText = new AppClient.UpDownText();
            this.btn_Spk = new AppClient.SelectButton();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Spk)).BeginInit();
            this.SuspendLayout();
            // 
            // upText
            // 
            this.upText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(52)))), ((int)(((byte)(68)))));
            this.upText.ButtonIncrement = 0.021F;
            this.upText.DownImage = ((System.Drawing.Image)(resources.GetObject("upText.DownImage")));
            this.upText.DrawImage = false;
            this.upText.ForeColor = System.Drawing.Color.White;
            this.upText.LeftRightKeyIncrement = 0.021F;
            this.upText.Lines = new string[] {
        "0.000ms"};
            this.upText.Location = new System.Drawing.Point(27, 14);
            this.upText.MaxValue = 20F;
            this.upText.MinValue = 0F;
            this.upText.MouseWheelIncrement = 0.021F;
            this.upText.Name = "upText";
            this.upText.Places = 3;
            this.upText.ReadOnly = false;
            this.upText.ShowBorder = false;
            this.upText.ShowDownButton = false;
            this.upText.ShowUpDown = false;
            this.upText.Size = new System.Drawing.Size(55, 14);
            this.upText.TabIndex = 1;
            this.upText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.upText.TextImage = ((System.Drawing.Image)(resources.GetObject("upText.TextImage")));
            this.upText.Unit = "ms";
            this.upText.UpDownKeyIncrement = 0.021F;
            this.upText.UpImage = ((System.Drawing.Image)(resources.GetObject("upText.UpImage")));
            this.upText.Value = 0F;
            this.upText.Visible = false;
            // 
            // btn_Spk
            // 
            this.btn_Spk.BackColor = System.Drawing.Color.Transparent;
            this.btn_Spk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Spk.DisEnableImage = null;
            this.btn_Spk.FontColor = System.Drawing.SystemColors.ControlText;
            this.btn_Spk.IsEnabled = true;
            this.btn_Spk.Location = new System.Drawing.Point(3, 2);
            this.btn_Spk.Name = "btn_Spk";
            this.btn_Spk.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Spk.NormalHoverImage")));
            this.btn_Spk.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Spk.NormalImage")));
            this.btn_Spk.Selected = false;
            this.btn_Spk.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Spk.SelectedImage")));
            this.btn_Spk.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Spk.SelectHoverImage")));
            this.btn_Spk.Size = new System.Drawing.Size(24, 35);
            this.btn_Spk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btn_Spk.TabIndex = 0;
            this.btn_Spk.TabStop = false;
            this.btn_Spk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Spk.ToolTipText = null;
            // 
            // SpeakControl
            // 
            this.Controls.Add(this.upText);
            this.Controls.Add(this.btn_Spk);
            this.Name = "SpeakControl";
            this.Size = new System.Drawing.Size(85, 39);
            ((System.ComponentModel.ISupportInitialize)(this.btn_Spk)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
