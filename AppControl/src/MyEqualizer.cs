/*
 * Draws an interactive graphic-equalizer control with a logarithmic 10 Hz to 22 kHz frequency
 * grid, a gain scale, a filled response curve, round band handles and hexagonal high/low-pass
 * handles, and lets the user edit band and filter values with the mouse. Band values live in Peq
 * arrays keyed by curve index, and filter values in two-element Hlp arrays keyed by pair index.
 * Curve 0 is what the handles edit, and it is sent with filter pair 0 to the native FilterCurve
 * routine, which fills a per-pixel buffer that OnPaint draws. A resize runs InlitDrawParameters to
 * build the geometry and buffers, then InitiPeq and InitiHlp to rebuild the handles, then SetEq
 * and SetHlp to put the saved values back. Mouse-down picks a handle and stores an anchor point,
 * mouse-move drags it (left button for frequency and gain, right button for Q), and mouse-up ends
 * the drag and can open the lock menu. The public Set* methods keep handle rectangles and the
 * struct arrays in step, so both must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using AppControl;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Runtime.InteropServices.ComTypes;
using System.Security.AccessControl;

namespace AppControl
{
    /// <summary>
    /// 均衡器组件
    /// </summary>
    [DefaultProperty("Items")]
    [DefaultEvent("SelectedIndexChanged")]
    public class MyEqualizer : PictureBox, IText
    {
        #region Equalizer的基本数据结构

        /// <summary>
        /// One equalizer band in the layout the native filter routines receive. An array of these
        /// is passed whole to FilterCurve and FilterPhaseCurve, so fields must keep this order and
        /// these types. Element i of curve 0 belongs to the EqItem whose EqIndex is i.
        /// </summary>
        public struct Peq
        {
            /// <summary>
            /// Centre frequency in whole hertz. Dragging caps it at 22000, and the setters round
            /// the float they are given through Convert.ToUInt16.
            /// </summary>
            public UInt32 Fc;
            /// <summary>
            /// Gain in dB. A drag rounds it to one decimal, and the setters store the value exactly
            /// as given.
            /// </summary>
            public float Gain;
            /// <summary>
            /// Q factor. InitiPeq starts it at 1, and a right-button drag keeps it between 0.27 and
            /// 15 with two decimals; SetEqQ stores any value unchanged.
            /// </summary>
            public float Q;
            public byte Type;     //有 8种滤波器
            /// <summary>
            /// Byte flag passed through to the native routines; nothing in this control reads it
            /// back.
            /// </summary>
            public byte Bypass;

        }
        /// <summary>
        /// One high-pass or low-pass filter. Each pair is stored as a two-element array in which
        /// InitiHlp makes element 0 the high-pass (Type 0) and element 1 the low-pass (Type 1).
        /// MoveHlpItem and the Set*Hlp methods rely on that order.
        /// </summary>
        public struct Hlp
        {
            /// <summary>
            /// Cutoff in whole hertz, limited to 0 to 65535 by the type. Writes go through
            /// Convert.ToUInt16, which throws OverflowException for larger values.
            /// </summary>
            public UInt16 Fc;
            public byte Type;            //高低通滤波器
            /// <summary>
            /// Slope code stored and passed to the native routine without interpretation here.
            /// </summary>
            public byte Slope;
            public byte Enable;          //是否有效
        }

        #endregion

        #region 直接引用的CPP接口

        /// <summary>
        /// Native magnitude routine. The caller passes the first element of _yOutList by ref, so
        /// the native side gets the buffer's address, and afterwards DrawCurve reads _pixl values
        /// from it as gain in dB per pixel column. hlp_size is an element count: 0 when there are
        /// no filter pairs, otherwise 2.
        /// </summary>
        [DllImport("filter.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FilterCurve(Peq[] peq, int peq_size, Hlp[] hlp, int hlp_size, ref float y_Out, Int32 pixel, float minHz, float maxHz);
        /// <summary>
        /// Native phase routine with the same calling pattern. It writes into _yPhaseOutList, and
        /// DrawCurve scales each value by _phaseRatio.
        /// </summary>
        [DllImport("filter.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FilterPhaseCurve(Peq[] peq, int peq_size, Hlp[] hlp, int hlp_size, ref float y_Out, int pixel, float minHz, float maxHz);

        #endregion

        #region 变量存储

        /// <summary>
        /// Per-pixel magnitude values for the span from 10 Hz to 22 kHz, with length _pixl.
        /// InlitDrawParameters replaces the array on every geometry change, so no reference to it
        /// may be kept across resizes.
        /// </summary>
        private float[] _yOutList;
        /// <summary>
        /// Per-pixel phase values, the same length as _yOutList, filled only while ShowPhase is
        /// set.
        /// </summary>
        private float[] _yPhaseOutList;
        /// <summary>
        /// Pixels per dB on the vertical axis. With the defaults it is TableHeight / 36, about 3.06
        /// for a 110-pixel table.
        /// </summary>
        private float _ratio;
        /// <summary>
        /// Pixels per degree of phase, equal to TableHeight / 360, so a full 360 degrees fills the
        /// table height.
        /// </summary>
        private float _phaseRatio;
        /// <summary>
        /// Magnitude polyline in bitmap coordinates. DrawCurve rewrites it on each paint, and
        /// InlitDrawParameters reallocates it.
        /// </summary>
        private System.Drawing.Point[] _eqPointList;
        /// <summary>
        /// Phase polyline in bitmap coordinates, written only when ShowPhase is set.
        /// </summary>
        private System.Drawing.Point[] _phasePointList;

        private float[] FillY_out;
        private System.Drawing.Point[] FillPoints;
        private System.Drawing.Point[] Start_EndPoints;

        /// <summary>
        /// Display texts keyed by Gain, Num, Freq, Q, Bp, LockGain and LockFreq. DrawText, OnPaint
        /// and InlitMenu index these keys directly, so they must all exist; SetLableText only adds
        /// or overwrites entries and never removes one.
        /// </summary>
        Dictionary<string, string> _textList = new Dictionary<string, string>();
        /// <summary>
        /// The 15 default handle colours, copied into _peqBtnColorList by the constructor. Band i
        /// takes entry i modulo the list length, so band 15 (zero-based) uses the first colour
        /// again.
        /// </summary>
        Color[] colorlist = new Color[15]{Color.Gold, Color.FromArgb(56, 157, 2),
                                      Color.FromArgb(193, 227, 247), Color.FromArgb(191, 188, 132),
                                      Color.FromArgb(192, 0, 192), Color.Red,
                                      Color.FromArgb(103, 165, 216), Color.SpringGreen,
                                      Color.FromArgb(114, 121, 60), Color.FromArgb(233, 238, 238),
                                      Color.FromArgb(156, 116, 132), Color.FromArgb(145, 230, 232),
                                      Color.FromArgb(255, 192, 255), Color.FromArgb(185, 244, 45),
                                      Color.FromArgb(238, 106, 167)};
        /// <summary>
        /// 曲线形式，粗糙或精细
        /// </summary>
        private EqStyle _formStyle = EqStyle.Fine;
        /// <summary>
        /// Tells mouse drags which kind of handle to move. OnMouseDown sets it to Peq, Hp or Lp
        /// according to the handle hit.
        /// </summary>
        private Select _selectType = Select.Peq;

        /// <summary>
        /// Created on first read of EqItems. Private code that reads this field directly checks it
        /// for null first.
        /// </summary>
        private EqItemCollection _eqItems = null;
        /// <summary>
        /// Created on first read of HlpItems. InitiHlp's call to HlpItems.Clear() creates it, and
        /// DrawItems, OnMouseMove and OnMouseDown read the field directly after that.
        /// </summary>
        private HlpItemCollection _hlpItems = null;

        /// <summary>
        /// Colour source for handles, indexed with modulo Count. It must hold at least one colour
        /// whenever items are built or recoloured, or the modulo divides by zero.
        /// </summary>
        private List<Color> _peqBtnColorList = new List<Color>();

        /// <summary>
        /// 相等Items的大小
        /// </summary>
        private Size _eqItemSize = new Size(16, 16);
        /// <summary>
        /// Bounding box of each hexagonal high/low-pass handle, used both for drawing and for hit
        /// tests.
        /// </summary>
        private Size _hlpItemSize = new Size(18, 18);

        /// <summary>
        /// 当前选中的eq控点的索引
        /// </summary>
        private int _currEqIndex = 0;
        /// <summary>
        /// 当前选中的eq控点
        /// </summary>
        private EqItem _currEqItem = null;
        /// <summary>
        /// 当前选中的hlp控点
        /// </summary>
        private int _selectedHlpIndex = 0;
        /// <summary>
        /// Current high/low-pass handle. SelectedHlpItem fills it with the first handle when it is
        /// null.
        /// </summary>
        private HlpItem _selectedHlpItem = null;

        /// <summary>
        /// Pen for the fine grid lines and the row lines. DarkLineColor updates its colour.
        /// </summary>
        private System.Drawing.Pen dPen = new System.Drawing.Pen(Color.FromArgb(0, 127, 0), 1);
        /// <summary>
        /// Pen for the decade lines and the table frame. BrightLineColor updates its colour.
        /// </summary>
        private System.Drawing.Pen bPen = new System.Drawing.Pen(Color.FromArgb(0, 255, 0), 1);
        /// <summary>
        /// Pen for the magnitude curve. MainCurveColor replaces its colour.
        /// </summary>
        private System.Drawing.Pen curve_pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, System.Drawing.Color.Red), 2f);
        /// <summary>
        /// Pen for the phase curve.
        /// </summary>
        private System.Drawing.Pen phcurve_pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 255, 128, 0), 2f);
        /// <summary>
        /// Translucent brush for the area under the magnitude curve.
        /// </summary>
        private System.Drawing.SolidBrush fillBrush = new System.Drawing.SolidBrush(Color.FromArgb(70, System.Drawing.Color.Gainsboro));
        private System.Drawing.Pen fill_pen = new System.Drawing.Pen(Color.DimGray, 1);
        /// <summary>
        /// Font for the gain and frequency scale labels.
        /// </summary>
        private System.Drawing.Font m_font = new System.Drawing.Font("Arial", 8);

        private MyContextMenuStrip _ctextMenu = new MyContextMenuStrip();

        /// <summary>
        /// 走向左曲线的位置
        /// </summary>
        private float _tableLeft = 50;
        /// <summary>
        /// 走向右曲线的位置
        /// </summary>
        private float _tableRight = 15;
        /// <summary>
        /// 走向上曲线的位置
        /// </summary>
        private float _tableTop = 20;
        /// <summary>
        /// 走向下曲线的位置
        /// </summary>
        private float _tableBottom = 20;
        /// <summary>
        /// 增益画格子的个数
        /// </summary>
        private int _decCount = 12;
        /// <summary>
        /// 每个间隔几个画一个刻度线
        /// </summary>
        private int _tickStept = 2;
        /// <summary>
        /// 显示区边框的颜色
        /// </summary>
        private Color _darkLineColor = System.Drawing.Color.FromArgb(0, 127, 0);
        /// <summary>
        /// 刻度颜色
        /// </summary>
        private Color _tickColor = Color.Yellow;
        /// <summary>
        /// 显示区表格的颜色
        /// </summary>
        private Color _brightLineColor = System.Drawing.Color.FromArgb(0, 255, 0);
        /// <summary>
        /// Colour of the channel caption (the control's Text), which OnPaint draws at alpha 50 so
        /// it shows as a faint watermark.
        /// </summary>
        private Color _chnColor = System.Drawing.Color.White;

        /// <summary>
        /// Eight pixel offsets inside one decade for the 20 to 90 Hz steps. InlitDrawParameters
        /// fills them, and OnPaint reuses them for every decade.
        /// </summary>
        private float[] _pStepList = new float[8];

        /// <summary>
        /// Bottom and top of the gain scale. The range (36 dB by default) is mapped onto
        /// TableHeight for both drawing and hit geometry.
        /// </summary>
        private int _minTickGain = -18;
        private int _maxTickGain = 18;

        /// <summary>
        /// Drag limits for gain. MoveEqItem clamps handle Y to these, and InlitDrawParameters also
        /// uses their span; the span cancels out of _ratio.
        /// </summary>
        private int _minGain = -15;
        private int _maxGain = 15;

        /// <summary>
        /// 增益步进的刻度弧度，也就是每个格子增益增加几
        /// </summary>
        private int _steptGain = 3;

        /// <summary>
        /// Decimal places kept when a dragged frequency is rounded through its string form. The Fc
        /// field is an integer, so the stored value is rounded again when it is converted.
        /// </summary>
        private byte _fcPlaces = 0;

        /// <summary>
        /// Number of pixel columns from 10 Hz to 22 kHz, which is also the length of every curve
        /// buffer.
        /// </summary>
        private int _pixl = 0;

        /// <summary>
        /// 是否显示相位曲线
        /// </summary>
        private bool _showPhase = false;

        /// <summary>
        /// Number of bands and EqItems. PeqCount only rebuilds them for values up to 31.
        /// </summary>
        private int _peqCount = 31;

        /// <summary>
        /// Number of leading bands that are visible and passed to FilterCurve. The ShowNum setter
        /// keeps it no larger than _peqCount.
        /// </summary>
        private int _showNum = 31;

        private bool _isDrawText = true;

        private Font _btnTextFont = new System.Drawing.Font("Calibri",
                9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        /// <summary>
        /// 通道数据的字体
        /// </summary>
        private Font _chnFont = new System.Drawing.Font("Calibri",
                15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        private Color _fontColor = SystemColors.ControlText;

        /// <summary>
        /// 曲线颜色
        /// </summary>
        private Color _mainCurveColor = Color.FromArgb(0, 100, 0);
        /// <summary>
        /// 控制点的数据集
        /// </summary>

        private Dictionary<int, Peq[]> _peqList = new Dictionary<int, Peq[]>();
        /// <summary>
        /// Filter pairs keyed by pair index. HLpCount creates the keys with null values, and
        /// InitiHlp fills them with default arrays.
        /// </summary>
        private Dictionary<int, Hlp[]> _hLpList = new Dictionary<int, Hlp[]>();
        /// <summary>
        /// Curve colours keyed by curve index. Entry 0 always tracks MainCurveColor.
        /// </summary>
        private Dictionary<int, Color> _colorList = new Dictionary<int, Color>();

        /// <summary>
        /// 均衡器显示的曲线条数
        /// </summary>
        private int _curveCount = 1;

        /// <summary>
        /// 鼠标是否按下
        /// </summary>
        private bool _isBtnDown = false;

        /// <summary>
        /// 高低通的对数
        /// </summary>
        private int _hLpCount = 1;

        /// <summary>
        /// Only controls the large bypass caption drawn over the table. The data passed to
        /// FilterCurve is not changed by it.
        /// </summary>
        private bool _allByPass = false;

        /// <summary>
        /// Last value given to AllVisible.
        /// </summary>
        private bool _allVisible = true;

        /// <summary>
        /// 是否显示控点锁定菜单
        /// </summary>
        private bool _showLockMenu = true;
        /// <summary>
        /// Lock menu shown on right-button release over the current band. SetLableText finds its
        /// items by Name.
        /// </summary>
        private MyContextMenuStrip CtextMenu = new MyContextMenuStrip();

        #endregion

        #region 一些定位计算

        // Y轴基准线
        private int RCO_Y = 0;
        // Y轴标准点位置
        private int std_y = 0;
        /// <summary>
        /// 绘制的左边距
        /// </summary>
        private int RCO_X = 0;
        /// <summary>
        /// 绘制曲线的左边距
        /// </summary>
        private int buttonleft = 0;

        /// <summary>
        /// Anchor for left-button drags, in control coordinates. OnMouseDown sets it to the press
        /// position, and each move sets it to the handle's new centre.
        /// </summary>
        private System.Drawing.PointF p = new System.Drawing.PointF();
        /// <summary>
        /// Anchor for right-button Q drags. Only X is read.
        /// </summary>
        private System.Drawing.PointF p1 = new System.Drawing.PointF();

        #endregion
        /// <summary>
        /// Fill colour for unselected band handles when ItemDiffColor is false.
        /// </summary>
        private Color _itemColor = Color.FromArgb(199, 210, 216);
        /// <summary>
        /// Colour for the selected band handle when ItemDiffColor is false.
        /// </summary>
        private Color _activeItemColor = System.Drawing.Color.Yellow;
        /// <summary>
        /// When true, each handle takes its colour from _peqBtnColorList by index instead of the
        /// shared ItemColor.
        /// </summary>
        private bool _itemDiffColor = true;

        /// <summary>
        /// Runs before any size is applied. Handles and buffers are built later, by OnSizeChanged.
        /// </summary>
        public MyEqualizer()
        {
            //调整绘图，减少闪烁
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
                System.Windows.Forms.ControlStyles.ResizeRedraw
                | System.Windows.Forms.ControlStyles.Selectable
                | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor
                | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint
                | System.Windows.Forms.ControlStyles.DoubleBuffer
                | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);

            this.BackColor = Color.Black;
            // Copies the default colours so that a caller changing PeqBtnColorList does not touch
            // the colorlist array.
            _peqBtnColorList = this.colorlist.ToList<Color>();

            _textList.Add("Gain", "Gain： ");
            _textList.Add("Num", "Num： ");
            _textList.Add("Freq", "Freq： ");
            _textList.Add("Q", "Q： ");
            _textList.Add("Bp", "EQ BYPASS");
            _textList.Add("LockGain", "Lock Gain");
            _textList.Add("LockFreq", "Lock Freq");

            // Must follow the _textList additions, because InlitMenu reads the LockGain and
            // LockFreq texts by key.
            InlitMenu();

            // Seeds curve 0's colour so that _colorList[0] exists before MainCurveColor is ever
            // set.
            if (_colorList.Count == 0)
            {
                _colorList.Add(0, _mainCurveColor);
            }
        }

        #region 属性部分

        /// <summary>
        /// 控件显示的文本
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Description("The text associated with the control.")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Overridden only so the designer attributes above apply; the value goes straight
                // to the base class.
                base.Text = value;
            }
        }

        /// <summary>
        /// 控件显示文本的字体
        /// </summary>
        [Browsable(true), Category("Appearance"), Description("The font used to display text in the control."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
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

        /// <summary>
        /// 字体颜色
        /// </summary>
        [Description("字体颜色"), Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color FontColor
        {
            get
            {
                return _fontColor;
            }
            set
            {
                // Skips the repaint when the colour has not changed.
                if (_fontColor == value) return;

                _fontColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 刻度字体
        /// </summary>
        public Font TextFont
        {
            get { return m_font; }
            set
            {
                // The new font is used from the next paint on; the old font is not disposed here.
                m_font = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 通道文字的颜色
        /// </summary>
        public Color ChnFontColor
        {
            get
            {
                return _chnColor;
            }
            set
            {
                // Returns early on an equal colour so no repaint is queued.
                if (_chnColor == value) return;

                _chnColor = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 通道文字的字体
        /// </summary>
        public Font ChnFont
        {
            get { return _chnFont; }
            set
            {
                _chnFont = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 控点上文字字体
        /// </summary>
        public Font BtnTextFont
        {
            get { return _btnTextFont; }
            set
            {
                _btnTextFont = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 是否显示文字
        /// </summary>
        public bool IsDrawText
        {
            get
            {
                return _isDrawText;
            }
            set
            {
                // Controls only the top status line drawn by DrawText.
                _isDrawText = value;
                this.Invalidate(false);
            }
        }


        /// <summary>
        /// 窗体风格 粗糙或精细
        /// </summary>
        public EqStyle FormStyle
        {
            get { return _formStyle; }
            set
            {
                // Picks how dense the grid is in OnPaint; the handles and the curve are not
                // affected.
                _formStyle = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 走向左曲线的位置
        /// </summary>
        public float TableLeft
        {
            get { return _tableLeft; }
            set
            {
                _tableLeft = value;
                // Rebuilds geometry and handles with default band and filter values. Unlike
                // OnSizeChanged, this setter does not restore the previous values.
                InlitDrawParameters();
                InitiPeq(_peqCount, _showNum);
                InitiHlp();
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// 走向右曲线的位置
        /// </summary>
        public float TableRight
        {
            get { return _tableRight; }
            set
            {
                _tableRight = value;
                // Same rebuild as TableLeft: the previous band and filter values are replaced by
                // defaults.
                InlitDrawParameters();
                InitiPeq(_peqCount, _showNum);
                InitiHlp();
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 走向上曲线的位置
        /// </summary>
        public float TableTop
        {
            get { return _tableTop; }
            set
            {
                _tableTop = value;
                // Same rebuild as TableLeft, which also moves the 0 dB line used by the handles
                // and the curve.
                InlitDrawParameters();
                InitiPeq(_peqCount, _showNum);
                InitiHlp();
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// 走向下曲线的位置
        /// </summary>
        public float TableBottom
        {
            get { return _tableBottom; }
            set
            {
                _tableBottom = value;
                // Same rebuild as TableLeft; band and filter values go back to their defaults.
                InlitDrawParameters();
                InitiPeq(_peqCount, _showNum);
                InitiHlp();
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// 画板的长度
        /// </summary>
        public float TableWidth { get { return this.Width - _tableLeft - _tableRight; } }
        /// <summary>
        /// 画板的高度
        /// </summary>
        public float TableHeight { get { return this.Height - _tableTop - _tableBottom; } }
        /// <summary>
        /// x轴偏移
        /// </summary>
        public float OffsetX { get { return TableWidth / 3.39F; } }
        /// <summary>
        /// 增益画格子的个数
        /// </summary>
        public int DecCount
        {
            get { return _decCount; }
            set
            {
                // Only the row grid and the gain labels use this. The frequency labels stay below
                // row 12, and _ratio does not depend on it.
                _decCount = value;
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// y轴的偏移
        /// </summary>
        public float OffsetY { get { return TableHeight / _decCount; } }

        /// <summary>
        /// EQ控点集合
        /// </summary>
        [Description("Eq控点"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), EditorBrowsable(EditorBrowsableState.Always)]
        public EqItemCollection EqItems
        {
            // Created lazily with this control as owner, so reading the property never returns
            // null.
            get { if (_eqItems == null) { _eqItems = new EqItemCollection(this); } return _eqItems; }
        }

        /// <summary>
        /// HLP控点集合
        /// </summary>
        [Description("Hlp控点"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), EditorBrowsable(EditorBrowsableState.Always)]
        public HlpItemCollection HlpItems
        {
            // Lazily created in the same way as EqItems.
            get { if (_hlpItems == null) { _hlpItems = new HlpItemCollection(this); } return _hlpItems; }
        }

        /// <summary>
        /// eq控点的初始化大小
        /// </summary>
        [Description("Eq控点 的大小")]
        public Size EqItemSize
        {
            get { return _eqItemSize; }
            set
            {
                // The new size affects handles created later; InitiPeq reads it on the next
                // rebuild.
                _eqItemSize = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// hlp控点的初始化大小
        /// </summary>
        [Description("Eq控点 的大小")]
        public Size HlpItemSize
        {
            get { return _hlpItemSize; }
            set
            {
                // Used by InitiHlp and by the frequency mapping in MoveHlpItem, so rebuild the
                // handles after changing it.
                _hlpItemSize = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// EQ当前选中的控点
        /// </summary>
        [Description("当前选中的Eq控点"), Browsable(false)]
        public EqItem CurrEqItem
        {
            get
            {
                // When no band has been picked yet, resolves the item at _currEqIndex. This is the
                // first item unless the index was set earlier.
                if (_currEqItem == null && EqItems.Count != 0)
                {
                    _currEqItem = _eqItems[_currEqIndex];
                }
                return _currEqItem;
            }
        }
        /// <summary>
        /// eq选中的索引
        /// </summary>
        [Description("选中 Eq控点 的索引")]
        public int CurrEqIndex
        {
            get
            {
                return _currEqIndex;
            }
            set
            {
                // Does nothing if the items do not exist yet or the index is past the end.
                if (_eqItems == null) return;
                if (value >= _eqItems.Count) return;

                _currEqIndex = value;

                _currEqItem = _eqItems[_currEqIndex];

                // Marks exactly the item whose EqIndex matches, so selection follows the band
                // number and not the list position.
                foreach (EqItem eq in EqItems)
                {
                    if (eq.EqIndex == _currEqIndex)
                    {
                        eq.IsSelect = true;
                    }
                    else
                    {
                        eq.IsSelect = false;
                    }
                }

                this.Invalidate(false);
            }
        }

        /// <summary>
        /// hlp当前选中的控点
        /// </summary>
        [Browsable(false), Description("当前选中的Eq控点")]
        public HlpItem SelectedHlpItem
        {
            get
            {
                // Falls back to the first handle, which is pair 0's high-pass.
                if (_selectedHlpItem == null && HlpItems.Count != 0) _selectedHlpItem = HlpItems[0];
                return _selectedHlpItem;
            }
        }

        /// <summary>
        /// eq选中的索引
        /// </summary>
        [Description("选中 Hlp控点 的索引")]
        public int SelectedHlpIndex
        {
            get
            {
                return _selectedHlpIndex;
            }
            set
            {
                // The value is an index into HlpItems, which holds H then L for each pair, so
                // index 3 means pair 1's low-pass. Out-of-range values are ignored.
                if (_hlpItems == null) return;
                if (value >= _hlpItems.Count) return;

                _selectedHlpIndex = value;

                // Clears every handle first so that only the chosen one stays selected.
                foreach (HlpItem item in _hlpItems)
                {
                    item.IsSelect = false;
                }

                _selectedHlpItem = _hlpItems[_selectedHlpIndex];
                _hlpItems[_selectedHlpIndex].IsSelect = true;


                this.Invalidate(false);
            }
        }

        /// <summary>
        /// Eq控点颜色列表
        /// </summary>
        [Category("附加属性"), Description("控点的颜色列表")]
        public List<Color> PeqBtnColorList
        {
            get { return _peqBtnColorList; }
            set
            {
                // Existing handles keep their colours until they are rebuilt or ItemDiffColor
                // changes.
                _peqBtnColorList = value;
                this.Invalidate(false);
            }
        }


        /// <summary>
        /// 显示区边框的颜色
        /// </summary>
        public Color DarkLineColor
        {
            get { return _darkLineColor; }
            set
            {
                _darkLineColor = value;
                // Keeps the pen in step, because OnPaint draws with dPen and not with the colour
                // field.
                dPen.Color = _darkLineColor;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 刻度颜色
        /// </summary>
        public Color TickColor
        {
            get { return _tickColor; }
            set
            {
                _tickColor = value;
                // Read by OnPaint each time the scale labels are drawn.
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// EQ控点的颜色
        /// </summary>
        [Description("控点颜色"), Category("附加属性")]
        public Color ItemColor
        {
            get { return _itemColor; }
            set
            {
                if (_itemColor == value) return;

                _itemColor = value;
                // With per-index colours active, only the field changes; handles are recoloured
                // later when ItemDiffColor is switched off.
                if (_eqItems == null) return;
                if (_itemDiffColor) return;
                foreach (EqItem item in _eqItems)
                {
                    // Selected handles are skipped because their colour comes from
                    // ActiveItemColor.
                    if (item.IsSelect)
                        continue;
                    item.BackColor = _itemColor;
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// EQ控点按下后的颜色
        /// </summary>
        [Description("选中控点颜色"), Category("附加属性")]
        public Color ActiveItemColor
        {
            get { return _activeItemColor; }
            set
            {
                if (_activeItemColor == value) return;

                _activeItemColor = value;
                if (_eqItems == null) return;
                // With per-index colours active, DrawOneItem ignores this colour for selected
                // handles, so nothing is updated here.
                if (_itemDiffColor) return;
                foreach (EqItem item in _eqItems)
                {
                    if (!item.IsSelect)
                        continue;
                    item.BackColor = _activeItemColor;
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// 显示区表格的颜色
        /// </summary>
        public Color BrightLineColor
        {
            get { return _brightLineColor; }
            set
            {
                _brightLineColor = value;
                // Keeps bPen in step with the stored colour.
                bPen.Color = _brightLineColor;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 显示曲线条数颜色
        /// </summary>
        [Category("附加属性"), Description("可控曲线颜色")]
        public Color MainCurveColor
        {
            get { return _mainCurveColor; }
            set
            {
                _mainCurveColor = value;
                // Updates the drawing pen and also curve 0's entry in _colorList.
                curve_pen.Color = _mainCurveColor;
                if (_colorList.Count == 0)
                {
                    _colorList.Add(0, _mainCurveColor);
                }
                else
                {
                    _colorList[0] = _mainCurveColor;
                }
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 小格的偏移量集
        /// </summary>
        [Category("附加属性"), Description("小格的偏移量集")]
        public float[] pStepList
        {
            // Returns the live array, so writes through it change the grid until
            // InlitDrawParameters next refills it.
            get { return _pStepList; }
        }

        /// <summary>
        /// 刻度最小增益
        /// </summary>
        [Description("刻度最小增益"), Category("附加属性")]
        public int MinTickGain
        {
            get { return _minTickGain; }
            set
            {
                // Only repaints. _ratio, std_y and handle positions are computed in
                // InlitDrawParameters and InitiPeq, so they follow the new range after the next
                // resize or table-edge change.
                _minTickGain = value;
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// 刻度最大增益
        /// </summary>
        public int MaxTickGain
        {
            get { return _maxTickGain; }
            set
            {
                // Same as MinTickGain: the labels update at once, while the curve scale and
                // handles follow only after a rebuild.
                _maxTickGain = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 增益最小值
        /// </summary>
        public int MinGain
        {
            get { return _minGain; }
            // No repaint. The limit applies to the next drag and enters the next
            // InlitDrawParameters run.
            set { _minGain = value; }
        }

        /// <summary>
        /// 增益最大值
        /// </summary>
        public int MaxGain
        {
            get { return _maxGain; }
            set { _maxGain = value; }
        }
        /// <summary>
        /// 增益步进的刻度弧度，也就是每个格子增益增加几
        /// </summary>
        [Category("附加属性"), Description("增益步进值")]
        public int SteptGain
        {
            get { return _steptGain; }
            set
            {
                // Zero or negative steps are ignored.
                if (value <= 0) return;

                _steptGain = value;
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// 间隔几个画一个刻度线
        /// </summary>
        [Category("附加属性"), Description("指示纵向多少格画一度数字")]
        public int TickStept
        {
            get
            {
                return _tickStept;
            }
            set
            {
                // Accepts 1 to half of DecCount; with 12 rows that is 1 to 6. Larger steps would
                // leave fewer than three labels.
                if (value <= 0 || value > _decCount / 2) return;
                _tickStept = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 频率保留的小数位
        /// </summary>
        [Category("附加属性"), Description("频率保留的小数位")]
        public byte FcPlaces
        {
            get { return _fcPlaces; }
            // Takes effect on the next drag or rebuild that computes a frequency.
            set { _fcPlaces = value; }
        }

        /// <summary>
        /// 是否显示相位曲线
        /// </summary>
        [Category("附加属性"), Description("是否显示相位曲线")]
        public bool ShowPhase
        {
            get { return _showPhase; }
            set
            {
                // When set, DrawCurve also calls FilterPhaseCurve and draws the phase line.
                _showPhase = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 均衡器界面总旁通
        /// </summary>
        [Description("指示均衡器是否全部旁通"), Category("附加属性")]
        public bool AllByPass
        {
            get { return _allByPass; }
            set
            {
                // Only shows or hides the large bypass caption.
                _allByPass = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 所有Eq控点的可见
        /// </summary>
        [Description("隐藏所有控点"), Category("附加属性")]
        public bool AllVisible
        {
            get { return _allVisible; }
            set
            {
                _allVisible = value;

                // Changes only the first ShowNum handles, so hidden trailing bands stay hidden.
                if (EqItems == null || EqItems.Count == 0)
                    return;

                for (int i = 0; i < _showNum; i++)
                {
                    EqItems[i].Visible = _allVisible;
                }
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// Peq数据结构
        /// </summary>
        public Dictionary<int, Peq[]> PeqList
        {
            get { return _peqList; }
        }
        /// <summary>
        /// Hlp数据结构
        /// </summary>
        public Dictionary<int, Hlp[]> HLpList
        {
            get { return _hLpList; }
        }

        /// <summary>
        /// Eq曲线的条数，最多10条
        /// </summary>
        [Category("附加属性"), Description("Eq曲线条数，最多10条"), DefaultValue(1)]
        public int CurveCount
        {
            get { return _curveCount; }
            set
            {
                // Values outside 1 to 10 are ignored.
                if (value < 1 || value > 10) return;
                _curveCount = value;

                //重置PeqList
                Dictionary<int, Peq[]> oldPeqList = _peqList;
                // Builds a new dictionary with keys 0 to CurveCount-1. Arrays for keys that
                // already existed are kept, new keys start as null, and keys past the new count
                // are dropped.
                _peqList = new Dictionary<int, Peq[]>();
                for (int i = 0; i < _curveCount; i++)
                {
                    // SetOtherEq needs the array for its index to be non-null, so null entries
                    // must be filled before it is called for them.
                    _peqList.Add(i, oldPeqList.ContainsKey(i) ? oldPeqList[i] : null);
                }
            }
        }

        /// <summary>
        ///  Peq的段数
        /// </summary>
        [Category("附加属性"), Description("Peq段数"), DefaultValue(31)]
        public int PeqCount
        {
            get { return _peqCount; }
            set
            {
                // Returns early for an unchanged value, so re-assigning the same count does not
                // reset the bands.
                if (_peqCount == value) return;

                _peqCount = value;

                // Counts above 31 are stored, but ShowNum and the handles are left as they were.
                if (value > 31) return;

                _showNum = _peqCount;

                // Rebuilding resets every band of curve 0 to the defaults made by InitiPeq.
                InitiPeq(_peqCount, _showNum);

                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 高低通对数
        /// </summary>
        [Category("附加属性"), Description("高低通对数，最多3对"), DefaultValue(1)]
        public int HLpCount
        {
            get { return _hLpCount; }
            set
            {
                // Accepts 0 to 3 pairs; other values are ignored.
                if (value < 0 || value > 3) return;

                _hLpCount = value;

                // Any previous filter values are discarded. Each key starts null, and InitiHlp
                // fills it with a default pair.
                _hLpList = new Dictionary<int, Hlp[]>();
                for (int i = 0; i < _hLpCount; i++)
                {
                    _hLpList.Add(i, null);
                }

                InitiHlp();
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 显示段数
        /// </summary>
        [Category("附加属性"), Description("显示段数"), DefaultValue(31)]
        public int ShowNum
        {
            get { return _showNum; }
            set
            {
                // Clamps to PeqCount; for example, 40 with 31 bands becomes 31.
                if (value > _peqCount)
                {
                    _showNum = _peqCount;
                }
                else
                {
                    _showNum = value;
                }

                if (EqItems.Count == 0)
                    return;

                // Expects one item per band in EqItems, as InitiPeq creates, because it indexes up
                // to PeqCount-1.
                for (int i = 0; i < _peqCount; i++)
                {
                    EqItem item = EqItems[i];
                    if (item.EqIndex >= _showNum)
                    {
                        item.Visible = false;
                    }
                    else
                    {
                        item.Visible = true;
                    }
                }
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 是否每个控点显示不同的颜色
        /// </summary>
        [Description("控点是否显示不同的颜色"), Category("附加属性")]
        public bool ItemDiffColor
        {
            get { return _itemDiffColor; }
            set
            {
                if (_itemDiffColor == value) return;
                _itemDiffColor = value;
                if (_eqItems == null) return;
                foreach (EqItem item in _eqItems)
                {
                    // Recolours every handle, selected ones included, using the same modulo rule
                    // as InitiPeq.
                    int index = item.EqIndex % _peqBtnColorList.Count;
                    item.BackColor = _itemDiffColor ? _peqBtnColorList[index] : _itemColor;
                }
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 是否显示菜单
        /// </summary>
        [Description("右键控点时是否显示锁定菜单"), Category("附加属性")]
        public bool ShowLockMenu
        {
            get { return _showLockMenu; }
            set { _showLockMenu = value; }
        }

        protected override Size DefaultSize
        {
            get
            {
                // Initial size 600 x 150. With the default table margins this gives a 535 x 110
                // table, which the worked examples in this file use.
                return new Size(600, 150);
            }
        }
        /// <summary>
        /// 选中的高低通或peq控点
        /// </summary>
        public Select SelectType
        {
            get { return _selectType; }
            // Setting this changes which handle the next left drag moves, without changing any
            // selection flags.
            set { _selectType = value; }
        }

        /// <summary>
        /// 曲线颜色
        /// </summary>
        public Dictionary<int, Color> ColorList
        {
            get
            {
                return _colorList;
            }
            set
            {
                _colorList = value;
            }
        }
        #endregion

        /// <summary>
        /// eq的样式枚举
        /// </summary>
        public enum EqStyle
        {
            /// <summary>
            /// Fine draws every grid row and the eight 20 to 90 Hz lines in each decade; Rough
            /// draws every second row and only the 20 and 50 Hz lines.
            /// </summary>
            Fine = 0,
            Rough = 1
        }

        #region 初始化需要绘制的东西

        /// <summary>
        /// 初始化绘制用的一些参数
        /// </summary>
        public void InlitDrawParameters()
        {
            // Must run before painting, because it allocates the _pixl-sized buffers that
            // DrawCurve fills and reads.
            int i = 0;
            //初始化小格子的偏移量
            for (int step = 20; step < 100; step += 10)
            {
                // For step 20 this is OffsetX * log10(2) ≈ 0.301 * OffsetX, about 47.5 px with the
                // default 157.8 px decade.
                this._pStepList[i] = (float)(this.OffsetX * (Math.Log10((double)step) - 1));
                i++;
            }

            //求画曲线的个数
            _pixl = System.Convert.ToInt32(this.OffsetX * 3 + ((float)Math.Log10((double)22) - 1) * this.OffsetX);
            //创建足够的坐标数组内存
            _yOutList = new float[_pixl];
            // _pixl is the pixel width from 10 Hz to 22 kHz, (3 + log10(2.2)) * OffsetX ≈ 3.342 *
            // 157.8 ≈ 527 columns, and every curve buffer gets that length.
            _yPhaseOutList = new float[_pixl];
            _eqPointList = new Point[_pixl];

            //计算比例尺
            float peqPos = Math.Abs(this.MaxTickGain - this.MinTickGain);
            float maxOffset = Math.Abs(this.MaxTickGain);
            float a = Math.Abs(this._maxGain - this._minGain);
            // n is the height of the MinGain to MaxGain band: 110 * 30 / 36 ≈ 91.7 px with the
            // defaults.
            float n = TableHeight * a / peqPos;
            // Y of the 0 dB line: 110 * 18 / 36 + 20 = 75 with the defaults.
            float stdYPos = TableHeight * maxOffset / peqPos + TableTop;

            //求一度刻度偏移量
            _ratio = n / (Math.Abs(this._maxGain - this._minGain));

            _phasePointList = new Point[_pixl];

            // Works out to TableHeight / 360; 110 / 360 ≈ 0.306 px per degree with the defaults.
            _phaseRatio = n / (360f * a / peqPos);

            //计算Y轴基准线
            this.RCO_Y = this.Height;
            // std_y is the line that DrawCurve subtracts scaled dB values from.
            this.std_y = (int)stdYPos;

            // Uses log10(10) - 1 = 0, so the curve starts at TableLeft, the 10 Hz position. This
            // matches the 10f minimum passed to FilterCurve.
            buttonleft = (int)(this.TableLeft + ((float)Math.Log10((double)10) - 1) * this.OffsetX);
            // X of 22 kHz: TableLeft + 3.342 * OffsetX, about 577 px with the defaults.
            float ButtonRight = this.TableLeft + this.OffsetX * 3 + ((float)Math.Log10((double)22) - 1) * this.OffsetX;

            FillY_out = new float[_pixl];
            FillPoints = new Point[_pixl];
            Start_EndPoints = new Point[_pixl + 2];

            Start_EndPoints[0].X = (int)_tableLeft;
            Start_EndPoints[0].Y = (int)stdYPos;

            Start_EndPoints[_pixl + 1].X = (int)ButtonRight;
            Start_EndPoints[_pixl + 1].Y = (int)stdYPos;
        }

        /// <summary>
        /// 初始化Peq控点，生成对应peq段数控点数
        /// </summary>
        /// <param name="peqCount"></param>
        public void InitiPeq(int peqCount, int shownum)
        {
            // Width of the span from 20 Hz to 22 kHz, (3.342 - 0.301) * OffsetX, about 480 px by
            // default.
            float a = this.TableLeft + this.OffsetX * 3 + ((float)Math.Log10((double)22) - 1) * this.OffsetX - (this.TableLeft + ((float)Math.Log10((double)20) - 1) * this.OffsetX);
            // Equal spacing in pixels means equal spacing in log frequency. With 31 bands each
            // step is about 15 px, and no band sits on either end.
            float X = a / (peqCount + 1);

            Peq[] parray = new Peq[_peqCount];

            //定位计算
            float peqPos = Math.Abs(this.MaxTickGain - this.MinTickGain);
            float maxOffset = Math.Abs(this.MaxTickGain);
            float peqPopOffset = this.TableHeight * maxOffset / peqPos;

            //清缓存中的已有控点
            this.EqItems.Clear();

            // Rebuilds all items and curve 0 from scratch; any previous band values are not
            // carried over.
            for (int i = 0; i < peqCount; i++)
            {
                float x = this.TableLeft + ((float)Math.Log10((double)20) - 1) * this.OffsetX +
                    (X * (i + 1)) - this._eqItemSize.Width / 2f;

                // Centres every new handle on the 0 dB line, matching the default gain of 0.
                float y = TableTop + peqPopOffset - _eqItemSize.Height / 2f;

                //根据x获取频率
                int index = (int)((x + _eqItemSize.Width / 2f - this.TableLeft) / OffsetX);
                // iOffset is the pixel distance into the decade that index selects. Index 0 is 10
                // to 100 Hz, and index 3 runs up to 22 kHz.
                float iOffset = x + _eqItemSize.Width / 2f - this.TableLeft - OffsetX * index;

                // Example: a centre 1.5 decades right of TableLeft gives index 1 and iOffset 0.5 *
                // OffsetX, so 10^1.5 ≈ 31.6, times 10 gives ≈ 316 Hz.
                float frequency = (float)Math.Pow(10, iOffset / this.OffsetX + 1);
                switch (index)
                {
                    case 0:
                        break;
                    case 1:
                        frequency *= 10;
                        break;
                    case 2:
                        frequency *= 100;
                        break;
                    case 3:
                        frequency *= 1000;
                        break;
                }
                // FcPlaces 0 gives the format "0." with no decimals, and FcPlaces 2 gives "0.00".
                string places = "0.".PadRight(this.FcPlaces + 2, '0');
                //字符转浮点能更准确转换
                frequency = (float)System.Convert.ToDecimal(frequency.ToString(places));

                //设置默认值
                parray[i].Type = (byte)0;
                parray[i].Gain = 0;
                parray[i].Q = 1;
                parray[i].Bypass = 0;
                // Convert.ToUInt32 rounds again to a whole number, so decimals kept by the format
                // do not reach the struct.
                parray[i].Fc = Convert.ToUInt32(frequency);

                EqItem item = new EqItem();
                RectangleF rect = new RectangleF();
                rect.X = (int)x;
                rect.Y = (int)y;
                rect.Width = this._eqItemSize.Width;
                rect.Height = this._eqItemSize.Height;
                item.Rectangle = rect;

                // Colour choice follows ItemDiffColor, the same rule its setter applies later.
                if (_itemDiffColor)
                {
                    int index2 = i % _peqBtnColorList.Count;
                    item.BackColor = _peqBtnColorList[index2];
                }
                else
                {
                    item.BackColor = _itemColor;
                }
                item.EqIndex = i;
                item.Name = i.ToString();
                item.Text = (i + 1).ToString();

                // Bands at or beyond shownum are created hidden, so every band keeps an item and
                // later ShowNum changes just toggle Visible.
                if (item.EqIndex >= shownum)
                    item.Visible = false;

                this.EqItems.Add(item);

            }
            // Only curve 0 is replaced; other curves in _peqList keep whatever they held.
            _peqList[0] = parray;
        }

        /// <summary>
        /// 初始化高低通控点
        /// </summary>
        public void InitiHlp()
        {
            // Guards a null dictionary. Every key from 0 to HLpCount-1 must exist, because the
            // loop assigns by index.
            if (this._hLpList == null) return;

            //定位计算
            float peqPos = Math.Abs(this.MaxTickGain - this.MinTickGain);
            float maxOffset = Math.Abs(this.MaxTickGain);
            float peqPopOffset = this.TableHeight * maxOffset / peqPos;

            // Reading HlpItems here also creates _hlpItems the first time, which later code that
            // reads the field directly depends on.
            this.HlpItems.Clear();
            //每个高低通做个
            for (int i = 0; i < this._hLpCount; i++)
            {
                HlpItem hItem = new HlpItem();
                // The names "0_H" and "0_L" differ only in H or L, and MoveHlpItem finds a
                // handle's partner by swapping that letter.
                hItem.Name = i + "_H";
                hItem.HorL = "H";
                hItem.Text = "H";
                hItem.HlpIndex = i;
                HlpItem lItem = new HlpItem();
                lItem.Name = i + "_L";
                lItem.HorL = "L";
                lItem.Text = "L";
                lItem.HlpIndex = i;

                // Both handles of one pair share a colour, taken from the band colour list by pair
                // index.
                int pi = i % this._peqBtnColorList.Count;
                hItem.BackColor = _peqBtnColorList[pi];
                lItem.BackColor = _peqBtnColorList[pi];

                // Both handles of the pair sit on the 0 dB line; they only ever move sideways.
                int y = Convert.ToInt32(TableTop + peqPopOffset - _hlpItemSize.Height / 2f);
                //H_X
                int x = Convert.ToInt32(TableLeft + ((float)Math.Log10((double)20) - 1) * OffsetX - _hlpItemSize.Width / 2f);
                //L_X
                int x2 = Convert.ToInt32(TableLeft + OffsetX * 3 + ((float)Math.Log10((double)22) - 1) * OffsetX - _hlpItemSize.Width / 2f);

                RectangleF hrect = new RectangleF(x, y, _hlpItemSize.Width, _hlpItemSize.Height);
                hItem.Rectangle = hrect;
                RectangleF lrect = new RectangleF(x2, y, _hlpItemSize.Width, _hlpItemSize.Height);
                lItem.Rectangle = lrect;
                this._hlpItems.Add(hItem);
                this._hlpItems.Add(lItem);

                // Defaults place the high-pass at 20 Hz and the low-pass at 22000 Hz, matching
                // where the two handles were just put, with Enable and Slope 0.
                Hlp[] h_l = new Hlp[2];
                h_l[0].Type = (byte)0;
                h_l[0].Enable = (byte)0;
                h_l[0].Fc = (UInt16)20;
                h_l[0].Slope = (byte)0;
                h_l[1].Type = (byte)1;
                h_l[1].Enable = (byte)0;
                h_l[1].Fc = (UInt16)22000;
                h_l[1].Slope = (byte)0;
                this._hLpList[i] = h_l;
            }

        }

        #region 画Item

        /// <summary>
        /// 绘制单个控点
        /// </summary>
        /// <param name="g"></param>
        private void DrawOneItem(Graphics g, StringFormat format, IItem item)
        {
            // Hidden handles are neither drawn nor labelled.
            if (!item.Visible)
                return;

            //按鼠标后的背景和边框色
            Color backColor, borderColor;

            // Selection outranks hover and press. It uses alpha 100 and 215, taken from the
            // handle's own colour or from ActiveItemColor depending on ItemDiffColor.
            if (item.IsSelect)
            {
                if (_itemDiffColor)
                {
                    backColor = Color.FromArgb(100, item.BackColor);
                    borderColor = Color.FromArgb(215, item.BackColor);
                }
                else
                {
                    backColor = Color.FromArgb(100, _activeItemColor);
                    borderColor = Color.FromArgb(215, _activeItemColor);
                }
            }
            else
            {
                // Unselected handles get stronger alpha as they go from Normal (50/200) to Hover
                // (100/225) to Pressed (150/255).
                switch (item.MouseState)
                {
                    case ControlState.Hover:
                        backColor = Color.FromArgb(100, item.BackColor);
                        borderColor = Color.FromArgb(225, item.BackColor);
                        break;
                    case ControlState.Pressed:
                        backColor = Color.FromArgb(150, item.BackColor);
                        borderColor = Color.FromArgb(255, item.BackColor);
                        break;
                    case ControlState.Normal:
                        backColor = Color.FromArgb(50, item.BackColor);
                        borderColor = Color.FromArgb(200, item.BackColor);
                        break;
                    default:
                        backColor = Color.FromArgb(50, item.BackColor);
                        borderColor = Color.FromArgb(200, item.BackColor);
                        break;
                }
            }

            // Band handles are circles; anything else is drawn as a hexagon and must be an HlpItem
            // for the cast to succeed.
            if (item is EqItem)
            {
                using (SolidBrush backBrush = new System.Drawing.SolidBrush(backColor))
                using (Pen borderPen = new Pen(borderColor, 2))
                {
                    g.FillEllipse(backBrush, item.Rectangle);
                    g.DrawEllipse(borderPen, item.Rectangle);
                }
            }
            else
            {
                DrawRegularPoly(g, (HlpItem)item, backColor, borderColor);
            }

            // Changes the caller's StringFormat; OnPaint resets Alignment before it draws the
            // channel caption.
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            //写文字
            SizeF size = g.MeasureString(item.Text, this._btnTextFont);
            // Centres the measured text box in the handle, shifted 1 px right and down.
            RectangleF borderRect = new RectangleF(item.Rectangle.X + (item.Rectangle.Width - size.Width) / 2 + 1,
                item.Rectangle.Y + (item.Rectangle.Height - size.Height) / 2 + 1, size.Width, size.Height);
            using (SolidBrush textBrush = new System.Drawing.SolidBrush(borderColor))
            {
                g.DrawString(item.Text, this._btnTextFont, textBrush, borderRect, format);
            }

        }

        /// <summary>
        /// 描绘所有Eq控点
        /// </summary>
        private void DrawItems(Graphics g, StringFormat format)
        {
            //画Eq
            foreach (EqItem item in EqItems)
            {
                // Band handles are drawn first, so the filter handles appear on top where they
                // overlap.
                DrawOneItem(g, format, item);
            }
            // Reads the field directly, so InitiHlp must have run beforehand.
            foreach (HlpItem item in _hlpItems)
            {
                DrawOneItem(g, format, item);
            }
        }
        #endregion

        #region 画文字

        /// <summary>
        /// 绘制文本
        /// </summary>
        /// <param name="g"></param>
        private void DrawText(Graphics g)
        {
            Color widhtargb = Color.FromArgb(0, 255, 0);
            Color targb = Color.FromArgb(0, 255, 0);

            // Also needs _peqList[0] to be non-null and to contain _currEqIndex.
            if (_peqList.Keys.Count == 0)
                return;
            //selectedEq index 
            float _gain = _peqList[0][_currEqIndex].Gain;
            // The gain value is coloured by size: above 10 dB red, above 6 dB yellow, otherwise
            // green. -8 dB shows yellow.
            if (Math.Abs(_gain) > 10)
            {
                widhtargb = Color.FromArgb(255, 0, 0);
            }
            else if (Math.Abs(_gain) > 6)
            {
                widhtargb = Color.FromArgb(255, 255, 0);
            }
            // The five parts sit at fixed pixel offsets from TableLeft, so long texts set through
            // SetLableText may overlap.
            g.DrawString(_textList["Num"] + (_currEqIndex + 1), this.Font, new System.Drawing.SolidBrush(targb), _tableLeft, 4F);
            g.DrawString(_textList["Freq"] + _peqList[0][_currEqIndex].Fc + "Hz", this.Font, new System.Drawing.SolidBrush(targb), _tableLeft + 70, 4F);
            g.DrawString(_textList["Q"] + _peqList[0][_currEqIndex].Q, this.Font, new System.Drawing.SolidBrush(targb), _tableLeft + 180, 4F);
            g.DrawString(_textList["Gain"], this.Font, new System.Drawing.SolidBrush(targb), _tableLeft + 270, 4F);
            g.DrawString(_gain + "dB", this.Font, new System.Drawing.SolidBrush(widhtargb), _tableLeft + 310, 4F);
        }
        #endregion

        #endregion

        #region Eq控点 MOVE

        /// <summary>
        /// Eq控点拖动完触发的事件
        /// </summary>
        [Category("附加属性"), Description("鼠标拖动EQ控点时触发")]
        public event EventHandler PeqMoved;

        /// <summary>
        /// 移动Eq控点
        /// </summary>
        /// <param name="item"></param>
        /// <param name="e"></param>
        private void MoveEqItem(EqItem item, MouseEventArgs e)
        {
            // Only runs during a left-button drag started by OnMouseDown.
            if (!_isBtnDown)
                return;

            if (!item.Visible)
                return;
            RectangleF itemRect = item.Rectangle;

            //计算最小位置
            float fcMinPosX = TableLeft + OffsetX * (float)(Math.Log10((double)20) - 1) - item.Rectangle.Width / 2;

            //计算最大位置
            float fcMaxPosX = TableLeft + OffsetX * 3 + ((float)Math.Log10((double)22) - 1) * OffsetX - itemRect.Width / 2;

            //计算最大和最小位置 增益
            float peqPos = Math.Abs(this.MaxTickGain - this.MinTickGain);
            float minoffset = Math.Abs(this.MaxTickGain - this.MaxGain);
            // Top limit for the handle box, at MaxGain. With the defaults that is 20 + 110 * 3 /
            // 36 - 8 ≈ 21.2 px.
            float gainMaxPosY = this.TableHeight * minoffset / peqPos - itemRect.Height / 2;
            float maxoffset = Math.Abs(this.MaxTickGain - this._minGain);
            // Bottom limit, at MinGain: 20 + 110 * 33 / 36 - 8 ≈ 112.8 px.
            float gainMinPosY = this.TableHeight * maxoffset / peqPos - itemRect.Height / 2;
            gainMaxPosY = TableTop + gainMaxPosY;
            gainMinPosY = TableTop + gainMinPosY;

            //计算鼠标移动的坐标
            float mouseMovementLeftX = itemRect.X + e.X - p.X;
            // The new position is the old box moved by the mouse distance from the anchor p.
            float mouseMovementTopY = itemRect.Y + e.Y - p.Y;

            //对位置的限定
            if (mouseMovementLeftX < fcMinPosX)
                mouseMovementLeftX = fcMinPosX;
            // Clamps X between 20 Hz and 22 kHz and Y between MaxGain and MinGain, so a fast drag
            // past the table edge stops the handle at the boundary.
            if (mouseMovementLeftX > fcMaxPosX)
                mouseMovementLeftX = fcMaxPosX;
            if (mouseMovementTopY < gainMaxPosY)
                mouseMovementTopY = gainMaxPosY;
            if (mouseMovementTopY > gainMinPosY)
                mouseMovementTopY = gainMinPosY;

            // A handle locked on frequency keeps its X and its Fc.
            if (item.LockParameter != LockType.Fc)
            {
                itemRect.X = Convert.ToInt32(mouseMovementLeftX);
                //计算位置
                int tempIndex = (int)((mouseMovementLeftX + itemRect.Width / 2 - TableLeft) / OffsetX);
                // This uses the same pixel-to-frequency mapping as InitiPeq, applied to the handle
                // centre.
                float xOffset2 = mouseMovementLeftX + itemRect.Width / 2 - TableLeft - OffsetX * tempIndex;
                // Example: a centre 2.5 decades right of TableLeft gives index 2 and 10^1.5 ≈
                // 31.6, times 100 gives ≈ 3162 Hz.
                float pFrequency = (float)Math.Pow(10, xOffset2 / OffsetX + 1);
                switch (tempIndex)
                {
                    case 0:
                        break;
                    case 1:
                        pFrequency *= 10;
                        break;
                    case 2:
                        pFrequency *= 100;
                        break;
                    case 3:
                        pFrequency *= 1000;
                        break;
                }
                string places = "0.".PadRight(this.FcPlaces + 2, '0');
                //花整
                pFrequency = (float)System.Convert.ToDecimal(pFrequency.ToString(places));

                // The right clamp sits at 22 kHz, so this cap only catches rounding just above it.
                if (pFrequency > 22000)
                    pFrequency = 22000;

                //赋值给点
                _peqList[0][item.EqIndex].Fc = Convert.ToUInt32(pFrequency);
            }

            // A handle locked on gain keeps its Y and its Gain.
            if (item.LockParameter != LockType.Gain)
            {

                itemRect.Y = Convert.ToInt32(mouseMovementTopY);
                float tempMaxTick = this.MaxTickGain;
                float tempMinTick = this.MinTickGain;
                float tempOffsetY = mouseMovementTopY + itemRect.Width / 2 - TableTop;
                float tempFcOffset = tempOffsetY / TableHeight * (tempMaxTick - tempMinTick);
                // Gain falls linearly from MaxTickGain at the top edge. A centre halfway down the
                // table gives 18 - 18 = 0 dB.
                float tempNewGain = this.MaxTickGain - tempFcOffset;
                // Rounds to one decimal through the string form.
                _peqList[0][item.EqIndex].Gain = (float)Convert.ToDecimal(tempNewGain.ToString("0.0"));
            }

            // When the box has not moved, the handler returns before repainting and before
            // PeqMoved is raised.
            if (item.Rectangle.Location == itemRect.Location)
                return;

            item.Rectangle = itemRect;
            this.Invalidate(false);
            // Moves the anchor to the handle centre, so the next move is measured from the handle
            // rather than from the original press point.
            p.X = itemRect.X + itemRect.Width / 2;
            p.Y = itemRect.Y + itemRect.Width / 2;

            // Raised with the MouseEventArgs, so listeners read the new values from PeqList and
            // not from the arguments.
            if (PeqMoved != null)
            {
                PeqMoved(this, e);
            }
        }
        #endregion

        #region Hlp控点Move
        /// <summary>
        /// Hlp控点拖动完触发的事件
        /// </summary>
        [Category("附加属性"), Description("鼠标拖动高低通控点时触发")]
        public event EventHandler HlpMoved;

        /// <summary>
        /// 移动HLP控点
        /// </summary>
        /// <param name="item"></param>
        /// <param name="e"></param>
        private void MoveHlpItem(HlpItem item, MouseEventArgs e)
        {
            // Only runs during a left-button drag; a filter handle moves sideways only.
            if (!_isBtnDown)
                return;

            if (!item.Visible)
                return;
            RectangleF itemRect = item.Rectangle;
            //计算最小位置
            float fcMinPosX = TableLeft + OffsetX * (float)(Math.Log10((double)20) - 1) - itemRect.Width / 2;

            //计算最大位置
            float fcMaxPosX = TableLeft + OffsetX * 3 + ((float)Math.Log10((double)22) - 1) * OffsetX - itemRect.Width / 2;

            //计算鼠标移动的坐标
            float mouseMovementLeftX = itemRect.Left + e.X - p.X;

            //对位置的限定
            if (mouseMovementLeftX < fcMinPosX)
                mouseMovementLeftX = fcMinPosX;
            if (mouseMovementLeftX > fcMaxPosX)
                mouseMovementLeftX = fcMaxPosX;

            HlpItem other = null;
            // A high-pass handle may not pass its low-pass partner's left edge, so the high-pass
            // cutoff never exceeds the low-pass cutoff.
            if (item.HorL == "H")
            {
                foreach (HlpItem i in _hlpItems)
                {
                    // Finds the partner by name, for example "1_H" becomes "1_L".
                    if (i.Name == item.Name.Replace("H", "L"))
                    {
                        other = i;
                        break;
                    }
                }

                // Expects the partner to exist; InitiHlp always creates both handles of a pair.
                if (mouseMovementLeftX > other.Rectangle.Left)
                    mouseMovementLeftX = other.Rectangle.Left;
            }
            else if (item.HorL == "L")
            {
                HlpItem _h = null;
                foreach (HlpItem i in _hlpItems)
                {
                    if (i.Name == item.Name.Replace("L", "H"))
                    {
                        _h = i;
                        break;
                    }
                }

                // A low-pass handle may not move left of its high-pass partner.
                if (mouseMovementLeftX < _h.Rectangle.Left)
                    mouseMovementLeftX = _h.Rectangle.Left;
            }

            itemRect.X = mouseMovementLeftX;
            //计算位置
            int tempIndex = (int)((itemRect.Left + this._hlpItemSize.Width / 2f - TableLeft) / OffsetX);
            // Same decade mapping as band drags, using the configured filter handle width for the
            // centre.
            float xoffset2 = itemRect.Left + this._hlpItemSize.Width / 2f - TableLeft - OffsetX * tempIndex;
            float pFrequency = (float)Math.Pow(10, xoffset2 / OffsetX + 1);
            switch (tempIndex)
            {
                case 0:
                    break;
                case 1:
                    pFrequency *= 10;
                    break;
                case 2:
                    pFrequency *= 100;
                    break;
                case 3:
                    pFrequency *= 1000;
                    break;
            }
            string places = "0.".PadRight(this.FcPlaces + 2, '0');
            //花整
            pFrequency = (float)System.Convert.ToDecimal(pFrequency.ToString(places));

            // Keeps the value at 22 kHz, within the UInt16 range of the field.
            if (pFrequency > 22000)
                pFrequency = 22000;

            //赋值给点
            if (item.HorL == "H")
            {
                // Writes the high-pass entry (element 0) of the pair given by HlpIndex.
                this._hLpList[item.HlpIndex][0].Fc = Convert.ToUInt16(pFrequency);
            }
            else
            {
                this._hLpList[item.HlpIndex][1].Fc = Convert.ToUInt16(pFrequency);
            }

            // Repaint, anchor update and the HlpMoved event happen only when the handle actually
            // moved.
            if (item.Rectangle.Location == itemRect.Location)
                return;

            item.Rectangle = itemRect;
            this.Invalidate(false);
            p.X = itemRect.X + itemRect.Width / 2;
            p.Y = itemRect.Y + itemRect.Width / 2;

            if (HlpMoved != null)
            {
                HlpMoved(this, e);
            }
        }

        #endregion

        #region 右键菜单
        /// <summary>
        /// 初始化右键菜单
        /// </summary>
        private void InlitMenu()
        {
            //菜单外观设定
            CtextMenu.RadiusStyle = RoundStyle.None;
            CtextMenu.ItemRadiusStyle = RoundStyle.None;
            CtextMenu.ItemAnamorphosis = false;
            // Menu colours come from the shared application colour.
            Color appColor = ControlMess.AppColor;
            CtextMenu.ItemHover = RenderHelper.GetColor(appColor, 0, -35, -24, -9);
            CtextMenu.ItemPressed = appColor;
            CtextMenu.TitleColor = appColor;
            CtextMenu.ItemSplitter = CtextMenu.ItemHover;
            CtextMenu.ItemBorder = CtextMenu.ItemHover;
            //菜单项设定
            ToolStripMenuItem toolGain = new ToolStripMenuItem();
            // Text is taken from _textList, and the Name lets SetLableText find this item later.
            toolGain.Text = _textList["LockGain"];
            toolGain.Name = "LockGain";
            // The Tag holds the LockType that item_Click assigns to the current band.
            toolGain.Tag = LockType.Gain;
            toolGain.TextAlign = ContentAlignment.MiddleCenter;
            toolGain.Click += new EventHandler(item_Click);
            CtextMenu.Items.Add(toolGain);

            ToolStripMenuItem toolFreq = new ToolStripMenuItem();
            toolFreq.Text = _textList["LockFreq"];
            toolFreq.Name = "LockFreq";
            // The second item locks frequency. Both items share the item_Click handler.
            toolFreq.Tag = LockType.Fc;
            toolFreq.TextAlign = ContentAlignment.MiddleCenter;
            toolFreq.Click += new EventHandler(item_Click);
            CtextMenu.Items.Add(toolFreq);
        }

        /// <summary>
        /// 菜单项按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void item_Click(object sender, EventArgs e)
        {
            //锁定
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            // Toggles the clicked item. Checking stores its LockType on the current band, and
            // unchecking clears the lock. The other item's check mark is not changed here, but
            // OnMouseUp rebuilds both check marks from the band's lock before showing the menu.
            if (menuItem.Checked)
            {
                menuItem.Checked = false;
                CurrEqItem.LockParameter = LockType.None;
            }
            else
            {
                menuItem.Checked = true;
                CurrEqItem.LockParameter = (LockType)menuItem.Tag;
            }
        }
        #endregion

        #region Draw
        /// <summary>
        /// 绘制多边形
        /// </summary>
        /// <param name="g"></param>
        /// <param name="item"></param>
        /// <param name="backcolor"></param>
        /// <param name="bordercolor"></param>
        private void DrawRegularPoly(Graphics g, HlpItem item, Color backcolor, Color bordercolor)
        {
            // Six vertices 60 degrees apart on the ellipse inside the box. Angle 0 is the
            // rightmost point, so the hexagon has flat top and bottom edges.
            double fg = Math.PI / 3.0;
            List<PointF> plist = new List<PointF>();
            for (int i = 0; i < 6; i++)
            {
                double angle = fg * i;
                PointF p = new PointF();
                p.X = (float)(item.Rectangle.X + item.Rectangle.Width / 2 + (item.Rectangle.Width / 2) * Math.Cos(angle));
                p.Y = (float)(item.Rectangle.Y + item.Rectangle.Height / 2 + (item.Rectangle.Height / 2) * Math.Sin(angle));
                plist.Add(p);
            }
            // The border is drawn before the translucent fill, which is then painted over it.
            using (Pen borderPen = new Pen(bordercolor, 2f))
                g.DrawPolygon(borderPen, plist.ToArray());
            using (var path = new GraphicsPath())
            using (SolidBrush backBrush = new System.Drawing.SolidBrush(backcolor))
            {
                path.AddLines(plist.ToArray());
                g.FillPath(backBrush, path);
            }
        }

        #region 画曲线

        /// <summary>
        /// 画曲线
        /// </summary>
        /// <param name="g"></param>
        private void DrawCurve(Graphics g)
        {
            // Skipped in the designer, where the native library is not called.
            if (DesignMode)
                return;

            // Draws into an off-screen bitmap the size of the table, so the curve is clipped to
            // the table edges. Needs a positive table width and height.
            Bitmap bmp = new Bitmap(Convert.ToInt32(TableWidth), Convert.ToInt32(TableHeight));
            Graphics backgraphics = Graphics.FromImage(bmp);

            Point leftBtn = new Point(0, 0);
            Point rightBtn = new Point(Width, 0);
            List<Point> pList = new List<Point>();
            Point pl = new Point(0, 0);

            //计算曲线
            Peq[] eqs = new Peq[1];
            eqs[0] = this._peqList[0][_currEqIndex];

            int hplsize = 0;
            // Without filter pairs, an empty two-element array is passed with a size of 0.
            Hlp[] hlps = new Hlp[2];

            if (_hLpCount > 0)
            {
                // Only pair 0 reaches the native routine, even when HLpCount is 2 or 3.
                hlps = _hLpList[0];
                hplsize = 2;
            }

            // Sends curve 0's first ShowNum bands. _yOutList must hold at least one element,
            // because its first element is passed by ref.
            FilterCurve(_peqList[0], _showNum, hlps, hplsize, ref _yOutList[0], _pixl, 10f, 22000f);

            if (_showPhase)
            {
                FilterPhaseCurve(_peqList[0], _showNum, hlps, hplsize, ref _yPhaseOutList[0], _pixl, 10f, 22000f);
            }

            // Table top and bottom in control coordinates, used to clamp the curve.
            int tableTop = Convert.ToInt32(_tableTop);
            int tableButtom = Convert.ToInt32(_tableTop + TableHeight);

            //获取点集合
            for (int i = 0; i < _pixl; i++)
            {
                // Column i is x = TableLeft + i, matching the pixel mapping of the curve buffer.
                _eqPointList[i].X = RCO_X + i + buttonleft;
                // Example: +6 dB with ratio 3.06 and std_y 75 gives round(75 - 18.3) + 1 = 58.
                _eqPointList[i].Y = Convert.ToInt32(std_y - _ratio * _yOutList[i]) + 1;
                pl = _eqPointList[i];
                // The line point is pushed 1 px outside the table so it runs off the clipped edge,
                // while the fill point pl stays on the edge.
                if (_eqPointList[i].Y > tableButtom)
                {
                    _eqPointList[i].Y = tableButtom + 1;
                    pl.Y = tableButtom;
                }
                else if (_eqPointList[i].Y < tableTop)
                {
                    _eqPointList[i].Y = tableTop - 1;
                    pl.Y = tableTop;
                }

                if (pl.Y <= tableButtom)
                {
                    pl.X -= buttonleft;
                    pl.Y -= Convert.ToInt32(_tableTop);

                    pList.Add(pl);
                }
                // Shifts into bitmap coordinates by subtracting the table's left and top offsets.
                _eqPointList[i].X -= buttonleft;
                _eqPointList[i].Y -= Convert.ToInt32(_tableTop);


                if (_showPhase)
                {

                    // Phase points use the same baseline and clamping, scaled in degrees.
                    _phasePointList[i].X = RCO_X + i + buttonleft;
                    _phasePointList[i].Y = Convert.ToInt32(std_y - _phaseRatio * _yPhaseOutList[i]) + 1;
                    if (_phasePointList[i].Y > tableButtom)
                    {
                        _phasePointList[i].Y = tableButtom + 1;
                    }
                    else if (_phasePointList[i].Y < tableTop)
                    {
                        _phasePointList[i].Y = tableTop - 1;
                    }

                    _phasePointList[i].X -= buttonleft;
                    _phasePointList[i].Y -= Convert.ToInt32(_tableTop);
                }
            }


            // With no fill points nothing is drawn, not even the curve line.
            if (pList.Count == 0)
                return;

            leftBtn = pList[0];
            rightBtn = pList[pList.Count - 1];

            // Adds a vertical run of points from the first curve point down toward the table
            // bottom, inserted at the front so the outline closes on the left.
            int num = tableButtom - leftBtn.Y;
            for (int i = 0; i < num; i++)
            {
                pList.Insert(0, new Point(leftBtn.X, leftBtn.Y + i));
            }

            // The matching run on the right side is appended after the last curve point.
            int num2 = tableButtom - rightBtn.Y;
            for (int i = 0; i < num2; i++)
            {
                pList.Add(new Point(rightBtn.X, rightBtn.Y + i));
            }

            // Bottom points close the outline back toward the left, so FillPolygon shades the area
            // under the curve.
            int num3 = rightBtn.X - leftBtn.X;
            for (int i = 0; i < num3; i++)
            {
                pList.Add(new Point(leftBtn.X + 1, tableButtom));
            }
            // The fill goes down first, and the lines are drawn over it with phase under
            // magnitude.
            backgraphics.FillPolygon(fillBrush, pList.ToArray());
            if (_showPhase)
            {
                backgraphics.DrawLines(phcurve_pen, _phasePointList);
            }

            backgraphics.DrawLines(curve_pen, _eqPointList);

            // Offset 1 px right so the bitmap does not cover the table's left frame line.
            g.DrawImage(bmp, _tableLeft + 1, _tableTop);
            backgraphics.Dispose();
            bmp.Dispose();
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            // Drawing order is grid, scale labels, curve, handles, status text, channel caption,
            // then the bypass caption, so later items overlap earlier ones.
            Graphics graph = e.Graphics;

            graph.SmoothingMode = SmoothingMode.AntiAlias;

            // Fine draws every row line, Rough every second one.
            int division = (this._formStyle == EqStyle.Fine) ? 1 : 2;
            //增益表格-横线
            for (int i = division; i < _decCount; i += division)
            {
                graph.DrawLine(this.dPen, this._tableLeft, this._tableTop + this.OffsetY * i, this._tableLeft + this.TableWidth, this._tableTop + this.OffsetY * i);
            }
            //增益表格-竖线
            for (int i = 1; i < 4; i++)
            {
                // The three brighter lines are the 100 Hz, 1 kHz and 10 kHz decade lines.
                graph.DrawLine(this.bPen, this._tableLeft + this.OffsetX * i, this._tableTop, this._tableLeft + this.OffsetX * i, this._tableTop + this.OffsetY * this._decCount);
            }

            if (_formStyle == EqStyle.Fine)
            {
                // Eight lines per decade for the 20 to 90 Hz, 200 to 900 Hz and 2 to 9 kHz steps.
                for (int i = 0; i < 8; i++)
                {
                    graph.DrawLine(this.dPen, this._tableLeft + this._pStepList[i], this._tableTop, this._tableLeft + this._pStepList[i], this._tableTop + this.OffsetY * this._decCount);
                    graph.DrawLine(this.dPen, this._tableLeft + this.OffsetX + this._pStepList[i], this._tableTop, this._tableLeft + this.OffsetX + this._pStepList[i], this._tableTop + this.OffsetY * this._decCount);
                    graph.DrawLine(this.dPen, this._tableLeft + this.OffsetX * 2 + this._pStepList[i], this._tableTop, this._tableLeft + this.OffsetX * 2 + this._pStepList[i], this._tableTop + this.OffsetY * this._decCount);

                }

                // Marks the 22 kHz right end of the curve span.
                graph.DrawLine(this.dPen, this._tableLeft + this.OffsetX * 3 + ((float)Math.Log10((double)22) - 1) * this.OffsetX, this._tableTop, this._tableLeft + this.OffsetX * 3 + ((float)Math.Log10((double)22) - 1) * this.OffsetX, this._tableTop + this.OffsetY * this._decCount);
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {

                    // Rough style draws only the entries for 20 and 50 in each decade.
                    if (i == 0 || i == 3)
                    {
                        graph.DrawLine(this.dPen, this._tableLeft + this._pStepList[i], this._tableTop, this._tableLeft + this._pStepList[i], this._tableTop + this.OffsetY * this._decCount);
                        graph.DrawLine(this.dPen, this._tableLeft + this.OffsetX + this._pStepList[i], this._tableTop, this._tableLeft + this.OffsetX + this._pStepList[i], this._tableTop + this.OffsetY * this._decCount);
                        graph.DrawLine(this.dPen, this._tableLeft + this.OffsetX * 2 + this._pStepList[i], this._tableTop, this._tableLeft + this.OffsetX * 2 + this._pStepList[i], this._tableTop + this.OffsetY * this._decCount);
                    }
                }
            }
            // The 20 kHz line, drawn in both styles.
            graph.DrawLine(this.dPen, this._tableLeft + this.OffsetX * 3 + this._pStepList[0], this._tableTop, this._tableLeft + this.OffsetX * 3 + this._pStepList[0], this._tableTop + this.OffsetY * this._decCount);
            // The four frame lines in the brighter pen.
            graph.DrawLine(this.bPen, this._tableLeft, this._tableTop, this._tableLeft + this.TableWidth, this._tableTop);
            graph.DrawLine(this.bPen, this._tableLeft, this._tableTop + this.OffsetY * this._decCount, this._tableLeft + this.TableWidth, this._tableTop + this.OffsetY * this._decCount);
            graph.DrawLine(this.bPen, this._tableLeft, this._tableTop, this._tableLeft, this._tableTop + this.OffsetY * this._decCount);
            graph.DrawLine(this.bPen, this._tableLeft + this.TableWidth, this._tableTop, this._tableLeft + this.TableWidth, this._tableTop + this.OffsetY * this._decCount);

            //中等常规的文本格式
            StringFormat format = new StringFormat(StringFormatFlags.FitBlackBox);
            // Gain labels are right-aligned against the left edge of the table.
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Far;

            //画文字
            for (int i = 0; i <= _decCount; i += _tickStept)
            {
                // With the defaults, rows 0, 2, …, 12 read +18, +12, +6, 0dB, -6, -12, -18; only
                // the zero label carries the unit.
                int ygain = (int)(_maxTickGain - _steptGain * i);
                string ygaintext = ygain.ToString();
                if (ygain != 0)
                {
                    ygaintext = (ygain > 0) ? ("+" + ygain) : ygaintext;
                }
                else
                {
                    ygaintext = ygain + "dB";
                }

                float fontHeight = graph.MeasureString(ygaintext, m_font).Height;
                // The label box ends 6 px left of the table and is centred on the row line.
                RectangleF layoutRectangle = new RectangleF(0, _tableTop + OffsetY * i - fontHeight / 2, this._tableLeft - 6, fontHeight);

                graph.DrawString(ygaintext, m_font, new SolidBrush(this._tickColor), layoutRectangle, format);
            }

            // Frequency labels sit 3 px below row 12 and are placed from the same decade offsets
            // as the grid lines.
            graph.DrawString("20Hz", this.m_font, new System.Drawing.SolidBrush(this._tickColor), new Point((int)(this._tableLeft + this._pStepList[0]) - 15, (int)(this._tableTop + this.OffsetY * 12 + 3)));
            graph.DrawString("50Hz", this.m_font, new SolidBrush(this._tickColor), new Point((int)(this._tableLeft + this._pStepList[3]) - 14, (int)(this._tableTop + this.OffsetY * 12 + 3)));
            graph.DrawString("100Hz", this.m_font, new SolidBrush(this._tickColor), new Point((int)(this._tableLeft + (1) * this.OffsetX) - 16, (int)(this._tableTop + this.OffsetY * 12 + 3)));
            graph.DrawString("200Hz", this.m_font, new SolidBrush(this._tickColor), new Point((int)(this._tableLeft + (1) * this.OffsetX + this._pStepList[0]) - 16, (int)(this._tableTop + this.OffsetY * 12 + 3)));
            graph.DrawString("500Hz", this.m_font, new SolidBrush(this._tickColor), new Point((int)(this._tableLeft + (1) * this.OffsetX + this._pStepList[3]) - 15, (int)(this._tableTop + this.OffsetY * 12 + 3)));
            graph.DrawString("1kHz", this.m_font, new SolidBrush(this._tickColor), new Point((int)(this._tableLeft + (2) * this.OffsetX) - 13, (int)(this._tableTop + this.OffsetY * 12 + 3)));
            graph.DrawString("2kHz", this.m_font, new SolidBrush(this._tickColor), new Point((int)(this._tableLeft + (2) * this.OffsetX + this._pStepList[0]) - 14, (int)(this._tableTop + this.OffsetY * 12 + 3)));
            graph.DrawString("5kHz", this.m_font, new SolidBrush(this._tickColor), new Point((int)(this._tableLeft + (2) * this.OffsetX + this._pStepList[3]) - (int)graph.MeasureString("50kHz", this.m_font).Width / 3, (int)(this._tableTop + this.OffsetY * 12 + 3)));
            graph.DrawString("10kHz", this.m_font, new SolidBrush(this._tickColor), new Point((int)(this._tableLeft + (3) * this.OffsetX) - (int)graph.MeasureString("10kHz", this.m_font).Width / 2, (int)(this._tableTop + this.OffsetY * 12 + 3)));
            graph.DrawString("20kHz", this.m_font, new SolidBrush(this._tickColor), new Point((int)(this._tableLeft + (3) * this.OffsetX + this._pStepList[0]) - (int)graph.MeasureString("20kHz", this.m_font).Width / 2, (int)(this._tableTop + this.OffsetY * 12 + 3)));

            // The curve is drawn before the handles, so handles stay visible on top of it.
            DrawCurve(graph);

            DrawItems(graph, format);

            if (_isDrawText)
            {
                DrawText(graph);
            }

            // Resets the alignment that DrawOneItem changed, so the caption is left-aligned.
            format.Alignment = StringAlignment.Near;
            SizeF chnsize = graph.MeasureString(this.Text, this._chnFont);
            RectangleF _chnRect = new RectangleF(this._tableLeft + 10, this._tableTop+30, chnsize.Width, chnsize.Height);
            // The channel text is drawn at alpha 50 as a faint watermark inside the table.
            graph.DrawString(this.Text, _chnFont, new SolidBrush(Color.FromArgb(50, this._chnColor)), _chnRect, format);

            format.Dispose();

            //写Bypass
            if (_allByPass)
            {
                // Antialiased text is set only for the large caption, which sits slightly below
                // the table's middle.
                graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                using (Font bpFont = new Font("Calibri", 42F, FontStyle.Bold))
                using (SolidBrush bpBrush = new SolidBrush(System.Drawing.Color.White))
                {
                    SizeF size = graph.MeasureString(this._textList["Bp"], bpFont);
                    graph.DrawString(this._textList["Bp"], bpFont, bpBrush, new PointF(this._tableLeft + (this.TableWidth - size.Width) / 2, (this.TableTop + (this.TableHeight / 2 + this._eqItemSize.Height))));
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Every resize rebuilds geometry, handles and default data, then restores the saved
            // values.
            base.OnSizeChanged(e);

            // InitiPeq swaps in a new array, so this reference keeps the old band values intact.
            Peq[] oldPeq = _peqList.ContainsKey(0) ? _peqList[0] : null;
            // A shallow copy of the dictionary is enough, because InitiHlp stores new arrays
            // instead of changing the old ones.
            Dictionary<int, Hlp[]> oldHlp = new Dictionary<int, Hlp[]>(_hLpList);

            // Geometry first, because InitiPeq and InitiHlp use the new OffsetX and TableHeight.
            InlitDrawParameters();
            InitiPeq(_peqCount, _showNum);
            InitiHlp();

            if (oldPeq != null)
            {
                // Re-applies each saved band through SetEq, which also moves its handle to the
                // position for the new size.
                for (int i = 0; i < oldPeq.Length && i < EqItems.Count; i++)
                {
                    SetEq(i, oldPeq[i].Type, oldPeq[i].Fc, oldPeq[i].Gain, oldPeq[i].Q, oldPeq[i].Bypass);
                }
            }
            // Null entries come from pairs that were never initialised and are skipped.
            foreach (KeyValuePair<int, Hlp[]> kv in oldHlp)
            {
                if (kv.Value == null) continue;
                SetHlp(kv.Key, "H", kv.Value[0].Fc, kv.Value[0].Slope, kv.Value[0].Enable);
                SetHlp(kv.Key, "L", kv.Value[1].Fc, kv.Value[1].Slope, kv.Value[1].Enable);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (DesignMode)
                return;

            Point pt = e.Location;

            // Runs on left drags and on plain hovering; a move with no button while _isBtnDown is
            // still set is ignored.
            if (e.Button == System.Windows.Forms.MouseButtons.Left || (e.Button == System.Windows.Forms.MouseButtons.None && !_isBtnDown))
            {
                if (!_isBtnDown)
                {
                    //高亮按钮
                    foreach (EqItem item in this.EqItems)
                    {
                        // The current band keeps its state, so hovering never overrides its look.
                        if (item == this.CurrEqItem)
                            continue;

                        if (!item.Rectangle.Contains(pt))
                        {
                            item.MouseState = ControlState.Normal;
                        }
                        else
                        {
                            item.MouseState = ControlState.Hover;
                        }

                    }
                    // Same hover highlight for the filter handles, skipping the selected one.
                    foreach (HlpItem item in this._hlpItems)
                    {
                        if (item == this.SelectedHlpItem)
                            continue;

                        if (!item.Rectangle.Contains(pt))
                        {
                            item.MouseState = ControlState.Normal;
                        }
                        else
                        {
                            item.MouseState = ControlState.Hover;
                        }
                    }
                    this.Invalidate(false);
                }
                else
                {
                    //拖拽按钮
                    if (this._selectType == Select.Peq)
                    {
                        // The drag goes to the current band or the selected filter handle,
                        // according to the kind chosen on mouse-down.
                        this.MoveEqItem(this.CurrEqItem, e);
                    }
                    else
                    {
                        this.MoveHlpItem(this.SelectedHlpItem, e);
                    }
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Right-button moves change the current band's Q only after a right press on a
                // handle set _isBtnDown.
                if (!_isBtnDown)
                    return;
                float old_Q = this._peqList[0][this.CurrEqItem.EqIndex].Q;
                // Each 2 px of horizontal travel changes Q by 0.1; moving 10 px right from Q 1
                // gives 1.5.
                float value = (e.Location.X - p1.X) / 2 * 0.1f + old_Q;
                p1.X = e.X;
                if (value > 15)
                {
                    value = 15;
                }
                if (value < 0.27f)
                {
                    value = 0.27f;
                }
                // Clamped to 0.27 to 15, rounded to two decimals, and PeqMoved is raised as for a
                // left drag.
                _peqList[0][this.CurrEqItem.EqIndex].Q = float.Parse(value.ToString("0.00"));

                this.Invalidate(false);

                if (this.PeqMoved != null)
                {
                    PeqMoved(this, e);
                }
            }
        }


        protected override void OnMouseLeave(EventArgs e)
        {
            // Resets hover on every band except the current one. Filter handles keep their last
            // state.
            base.OnMouseLeave(e);
            if (DesignMode)
                return;
            foreach (EqItem item in this.EqItems)
            {
                if (item != this.CurrEqItem)
                {
                    item.MouseState = ControlState.Normal;
                    this.Invalidate(false);
                }
            }
        }

        /// <summary>
        /// Eq控点鼠标按下时触发的事件
        /// </summary>
        [Category("附加属性"), Description("在Eq控点上按下鼠标时触发")]
        public event EventHandler EqPressed;

        /// <summary>
        /// 高低通控点鼠标按下时触发的事件
        /// </summary>
        [Category("附加属性"), Description("在高低通控点上按下鼠标时触发")]
        public event EventHandler HLpPressed;


        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A left press that hits the already-current handle starts a drag. A press elsewhere
            // re-selects, first among bands, then among filter handles. A right press on a band
            // starts a Q drag.
            base.OnMouseDown(e);
            if (DesignMode)
                return;
            Point pInt = e.Location;
            bool isHandled = false;
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                //获取按下的控点索引
                bool eqPressed = false, hlpPressed = false;
                // First pass: only a press on the current band counts. Hitting another band stops
                // this pass and leaves the choice to the re-selection branch.
                foreach (EqItem item in EqItems)
                {
                    if(item.Visible==false)
                        continue;
                    if (!item.Rectangle.Contains(pInt))
                    {
                        continue;
                    }
                    if (_currEqIndex != item.EqIndex)
                    {
                        break;
                    }

                    eqPressed = true;
                    this._isBtnDown = true;
                    p.X = e.X;
                    p.Y = e.Y;
                    break;
                }
                // The same check for the selected filter handle, which sets the drag anchor.
                foreach (HlpItem item in _hlpItems)
                {
                    if (!item.Rectangle.Contains(pInt))
                    {
                        continue;
                    }
                    if (item != SelectedHlpItem)
                    {
                        continue;
                    }

                    hlpPressed = true;
                    this._isBtnDown = true;
                    p.X = e.X;
                    p.Y = e.Y;
                    break;
                }

                // Keeps the current selection when the hit matches the kind already selected.
                if ((_selectType == Select.Peq) && eqPressed)
                {
                    CurrEqItem.IsSelect = true;
                    this._selectType = Select.Peq;
                    if (_isBtnDown)
                    {
                        if (this.EqPressed != null)
                        {
                            EqPressed(this, e);
                        }
                    }

                }
                else if ((_selectType == Select.Hp && hlpPressed) || _selectType == Select.Lp && hlpPressed)
                {
                    // The selected filter handle stays selected and HLpPressed is raised.
                    _selectedHlpItem.IsSelect = true;
                    if (_isBtnDown)
                    {
                        if (this.HLpPressed != null)
                        {
                            HLpPressed(this, e);
                        }
                    }

                }
                else
                {
                    // Re-selection makes the band under the pointer current and clears selection
                    // and state on every other band, even when the press misses all bands.
                    foreach (EqItem item in EqItems)
                    {
                        if (item.Rectangle.Contains(pInt))
                        {
                            if (item.Visible == false)
                                continue;
                            if (item != CurrEqItem)
                            {
                                _currEqItem = item;
                                _currEqIndex = item.EqIndex;
                                item.MouseState = ControlState.Pressed;
                                this.Invalidate(false);
                            }
                            else
                            {
                                item.MouseState = ControlState.Pressed;
                                this.Invalidate(false);
                            }
                            // Starts a band drag from this press, with the anchor at the mouse
                            // position.
                            item.IsSelect = true;
                            this._selectType = Select.Peq;
                            this._isBtnDown = true;
                            p.X = e.X;
                            p.Y = e.Y;
                            isHandled = true;
                        }
                        else
                        {
                            item.IsSelect = false;
                            item.MouseState = ControlState.Normal;
                            this.Invalidate(false);
                        }
                    }

                    if (isHandled)
                    {
                        if (this.EqPressed != null)
                        {
                            EqPressed(this, e);
                        }
                    }
                    else
                    {
                        //选中HlpItem
                        foreach (HlpItem item in _hlpItems)
                        {
                            // Reached only when no band was hit. The filter handle under the
                            // pointer becomes selected, and all others are cleared.
                            if (item.Rectangle.Contains(pInt))
                            {
                                if (item != SelectedHlpItem)
                                {
                                    _selectedHlpItem = item;
                                    // Stores the pair index here, while the SelectedHlpIndex
                                    // setter takes a list index.
                                    _selectedHlpIndex = item.HlpIndex;
                                    item.MouseState = ControlState.Pressed;
                                    this.Invalidate(false);
                                }
                                else
                                {
                                    item.MouseState = ControlState.Pressed;
                                    this.Invalidate(false);
                                }

                                item.IsSelect = true;
                                // The letter on the handle decides whether later drags act as Hp
                                // or Lp.
                                this._selectType = item.HorL == "H" ? Select.Hp : Select.Lp;
                                this._isBtnDown = true;
                                p.X = e.X;
                                p.Y = e.Y;
                                isHandled = true;
                            }
                            else
                            {
                                item.IsSelect = false;
                                item.MouseState = ControlState.Normal;
                                this.Invalidate(false);
                            }
                        }

                        if (isHandled)
                        {
                            if (this.HLpPressed != null)
                            {
                                HLpPressed(this, e);
                            }
                        }
                    }
                }
            }

            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                #region 右键
                // A right press on a visible band makes it current and sets p1 as the anchor for
                // Q. A hidden band under the pointer ends the handler at once.
                foreach (EqItem item in EqItems)
                {
                    if (item.Rectangle.Contains(pInt))
                    {
                        if (item.Visible == false)
                            return;
                        this._selectType = Select.Peq;
                        _currEqItem = item;
                        _currEqIndex = item.EqIndex;
                        item.MouseState = ControlState.Pressed;
                        this._isBtnDown = true;
                        p1.X = e.X;
                        p1.Y = e.Y;
                        isHandled = true;
                    }
                }

                if (isHandled)
                {
                    if (this.EqPressed != null)
                    {
                        EqPressed(this, e);
                    }
                }

                #endregion
            }

        }


        /// <summary>
        /// 高低通控点鼠标松开的时触发的事件
        /// </summary>
        [Category("附加属性"), Description("鼠标高低通控点按下松开时触发")]
        public event EventHandler HlpMouseUp;

        /// <summary>
        /// Eq控点鼠标松开的时触发的事件
        /// </summary>
        [Category("附加属性"), Description("鼠标Eq控点按下松开时触发")]
        public event EventHandler EqMouseUp;

        /// <summary>
        /// 按钮指针抬起事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Clears the drag flag before anything else, so every release ends any drag.
            if (DesignMode)
                return;
            Point pInt = e.Location;
            bool isHandled = false;
            this._isBtnDown = false;
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                foreach (EqItem item in EqItems)
                {
                    if (item.Visible == false)
                        continue;
                    // Other bands switch to hover or normal depending on whether the pointer is
                    // over them.
                    if (item != CurrEqItem)
                    {
                        if (item.Rectangle.Contains(pInt))
                        {
                            item.MouseState = ControlState.Hover;
                            isHandled = true;
                        }
                        else
                        {
                            item.MouseState = ControlState.Normal;
                        }
                    }
                    else
                    {
                        // The current band stays selected only if the release happens over it.
                        if (item.Rectangle.Contains(pInt))
                        {
                            item.IsSelect = true;
                            isHandled = true;
                        }
                        else
                        {
                            item.IsSelect = false;
                        }
                    }
                }
                if (isHandled)
                {
                    if (EqMouseUp != null)
                    {
                        EqMouseUp(this, e);
                    }
                }
                else
                {
                    // Reached when no band is under the pointer; the filter handles are checked
                    // next, and only this path calls the base handler.
                    foreach (HlpItem item in this._hlpItems)
                    {
                        if (item.Rectangle.Contains(pInt))
                            isHandled = true;
                    }
                    if (isHandled)
                    {
                        if (HlpMouseUp != null)
                        {
                            HlpMouseUp(this, e);
                        }
                    }
                    base.OnMouseUp(e);
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // The lock menu only opens for a release over the current band.
                if (CurrEqItem.Rectangle.Contains(e.Location))
                {
                    foreach (ToolStripItem item in CtextMenu.Items)
                    {
                        if (item is ToolStripMenuItem)
                        {
                            ToolStripMenuItem menuitem = item as ToolStripMenuItem;
                            // Check marks are rebuilt from the band's lock, so at most the
                            // matching item is shown as checked.
                            if ((LockType)menuitem.Tag == CurrEqItem.LockParameter && CurrEqItem.LockParameter != LockType.None)
                            {
                                menuitem.Checked = true;
                            }
                            else
                            {
                                menuitem.Checked = false;
                            }
                        }
                    }
                    if (_showLockMenu)
                    {
                        CtextMenu.Show(this, e.Location);
                    }
                }
                else
                {
                    // _isBtnDown was cleared at the start of this handler, so the base handler
                    // always runs here.
                    if (!_isBtnDown)
                        base.OnMouseUp(e);
                }
            }
        }
        #endregion

        /// <summary>
        /// Linear search by pair index and letter ("H" or "L"). Returns null when the handles have
        /// not been built or nothing matches.
        /// </summary>
        private HlpItem GetHlpItem(int Index, string HorL)
        {
            if (_hlpItems == null) return null;
            foreach (HlpItem item in _hlpItems)
            {
                if (item.HlpIndex == Index && item.HorL == HorL)
                    return item;
            }
            return null;
        }

        #region 设置Hlp的值

        /// <summary>
        /// 设置Hlp的值(FC)
        /// </summary>
        /// <param name="Index">数据的索引</param>
        /// <param name="HorL">H/L</param>
        /// <param name="fc">fc</param>
        public void SetHlpFc(int Index, string HorL, float fc)
        {
            // Missing handles are ignored here, but the pair's data array must still exist for the
            // write below.
            HlpItem item = GetHlpItem(Index, HorL);

            if (item == null)
                return;

            RectangleF rect = item.Rectangle;

            // Same log mapping as the grid: 1000 Hz gives log10(1000) - 1 = 2, which centres the
            // handle on the 1 kHz line.
            rect.X = _tableLeft + ((float)Math.Log10((double)fc) - 1) * OffsetX - _hlpItemSize.Width / 2f;
            item.Rectangle = rect;

            if (HorL == "H")
            {
                // Convert.ToUInt16 rounds fc and throws for values above 65535. Unlike a drag,
                // nothing clamps to 22 kHz or keeps H left of L.
                this._hLpList[Index][0].Fc = Convert.ToUInt16(fc);
            }
            else
            {
                this._hLpList[Index][1].Fc = Convert.ToUInt16(fc);
            }
            this.Invalidate(false);
        }

        /// <summary>
        /// 设置Hlp的值(Slope)
        /// </summary>
        /// <param name="Index">数据的索引</param>
        /// <param name="HorL">H/L</param>
        /// <param name="slope">斜率值</param>
        public void SetHlpSlope(int Index, string HorL, byte slope)
        {
            // Changes data only; the handle does not move. Index must name an initialised pair.
            if (HorL == "H")
            {
                this._hLpList[Index][0].Slope = slope;
            }
            else
            {
                this._hLpList[Index][1].Slope = slope;
            }
            this.Invalidate(false);
        }
        /// <summary>
        /// 设置Hlp的值(byPass)
        /// </summary>
        /// <param name="Index">数据的索引</param>
        /// <param name="HorL">H/L</param>
        /// <param name="bypass">旁通值0或1</param>
        public void SetHlpBypass(int Index, string HorL, byte bypass)
        {
            // Writes the given byte into the Enable field.
            if (HorL == "H")
            {
                this._hLpList[Index][0].Enable = bypass;
            }
            else
            {
                this._hLpList[Index][1].Enable = bypass;
            }
            this.Invalidate(false);
        }

        /// <summary>
        /// 设置Hlp的值(FC,SLOPE,BYPASS)
        /// </summary>
        /// <param name="Index">数据的索引</param>
        /// <param name="HorL">H/L</param>
        /// <param name="fc">FC值</param>
        /// <param name="slope">斜率值</param>
        /// <param name="bypass">旁通值0或1</param>
        public void SetHlp(int Index, string HorL, float fc, byte slope, byte bypass)
        {
            // Moves the handle and writes all three values; OnSizeChanged uses it to restore saved
            // pairs.
            HlpItem item = GetHlpItem(Index, HorL);

            if (item == null)
                return;

            RectangleF rect = item.Rectangle;

            rect.X = _tableLeft + ((float)Math.Log10((double)fc) - 1) * OffsetX - _hlpItemSize.Width / 2f;

            item.Rectangle = rect;

            if (HorL == "H")
            {
                this._hLpList[Index][0].Fc = Convert.ToUInt16(fc);
                this._hLpList[Index][0].Slope = slope;
                this._hLpList[Index][0].Enable = bypass;

            }
            else
            {
                this._hLpList[Index][1].Fc = Convert.ToUInt16(fc);
                this._hLpList[Index][1].Slope = slope;
                this._hLpList[Index][1].Enable = bypass;
            }

            this.Invalidate(false);
        }


        #endregion

        #region 设置Eq的值

        /// <summary>
        /// 设置Eq的值(Gain)
        /// </summary>
        /// <param name="eqIndex">eq索引</param>
        /// <param name="gain">增益值</param>
        public void SetEqGain(int eqIndex, float gain)
        {
            //Eq控点
            EqItem pItem = _eqItems[eqIndex];

            // Changes only the Y position and the gain. The gain is not clamped to MinGain or
            // MaxGain.
            float a = Math.Abs(_maxTickGain - _minTickGain);
            float b = Math.Abs(_maxTickGain - gain);

            RectangleF rect = pItem.Rectangle;
            // Example: 6 dB gives 20 + 110 * 12 / 36 - 8 - 0.5 ≈ 48.2 px for the top of the
            // handle.
            rect.Y = _tableTop + TableHeight * (b / a) - _eqItemSize.Height / 2f - 0.5f;
            _peqList[0][eqIndex].Gain = gain;
            pItem.Rectangle = rect;
            this.Invalidate(false);
        }

        /// <summary>
        /// 设置Eq的值(Fc)
        /// </summary>
        /// <param name="eqIndex">eq索引</param>
        /// <param name="fc">fc值</param>
        public void SetEqFc(int eqIndex, float fc)
        {
            //Eq控点
            EqItem pItem = _eqItems[eqIndex];

            RectangleF rect = pItem.Rectangle;
            // X comes from the same log mapping, rounded to whole pixels.
            rect.X = Convert.ToInt32(_tableLeft + ((float)Math.Log10((double)fc) - 1) * OffsetX - _eqItemSize.Width / 2f);
            // The value is rounded through Convert.ToUInt16, so values above 65535 throw.
            _peqList[0][eqIndex].Fc = Convert.ToUInt16(fc);
            pItem.Rectangle = rect;
            this.Invalidate(false);

        }

        /// <summary>
        /// 设置Eq的值(Type)
        /// </summary>
        /// <param name="eqIndex">eq索引</param>
        /// <param name="Type">type值</param>
        public void SetEqType(int eqIndex, byte type)
        {
            // Changes only the data; the handle stays where it is.
            _peqList[0][eqIndex].Type = type;
            this.Invalidate(false);
        }

        /// <summary>
        /// 设置Eq的值(Q值)
        /// </summary>
        /// <param name="eqIndex">eq索引</param>
        /// <param name="Qvalue">Q值</param>
        public void SetEqQ(int eqIndex, float Qvalue)
        {
            // Stored without the 0.27 to 15 limit that right-drags apply.
            _peqList[0][eqIndex].Q = Qvalue;
            this.Invalidate(false);
        }

        /// <summary>
        /// 设置Eq的值(bypass值)
        /// </summary>
        /// <param name="eqIndex">eq索引</param>
        /// <param name="bypass">bypass值</param>
        public void SetEqBypass(int eqIndex, byte bypass)
        {
            // Only the data changes; drawing uses this value only through FilterCurve.
            _peqList[0][eqIndex].Bypass = bypass;
            this.Invalidate(false);
        }

        /// <summary>
        /// 设置Eq的值(Type,fc,Gain,q,bypass)
        /// </summary>
        /// <param name="eqIndex">eq索引</param>
        /// <param name="Qvalue">Q值</param>
        public void SetEq(int eqIndex, byte type, float fc, float gain, float Qvalue, byte bypass)
        {
            //Eq控点
            EqItem pItem = _eqItems[eqIndex];
            // Sets gain and frequency position and all five values in one call, with the same math
            // as SetEqGain and SetEqFc.
            RectangleF rect = pItem.Rectangle;

            float a = Math.Abs(_maxTickGain - _minTickGain);
            float b = Math.Abs(_maxTickGain - gain);
            rect.Y = _tableTop + TableHeight * (b / a) - _eqItemSize.Height / 2f - 0.5f;

            // The X position here is not rounded to whole pixels, unlike in SetEqFc.
            rect.X = _tableLeft + ((float)Math.Log10((double)fc) - 1) * OffsetX - _eqItemSize.Width / 2f;

            _peqList[0][eqIndex].Gain = gain;
            _peqList[0][eqIndex].Fc = Convert.ToUInt16(fc);

            _peqList[0][eqIndex].Type = type;
            _peqList[0][eqIndex].Q = Qvalue;
            _peqList[0][eqIndex].Bypass = bypass;

            pItem.Rectangle = rect;
            this.Invalidate(false);
        }

        /// <summary>
        /// 设置Eq的值(Type,fc,Gain,q,bypass)
        /// </summary>
        /// <param name="eqIndex">eq索引</param>
        /// <param name="Qvalue">Q值</param>
        public void SetOtherEq(int index, int eqIndex, byte type, float fc, float gain, float Qvalue, byte bypass)
        {
            // Writes into any curve without moving handles. The curve's array must already exist,
            // and DrawCurve only sends curve 0 to the native routine.
            _peqList[index][eqIndex].Gain = gain;
            _peqList[index][eqIndex].Fc = Convert.ToUInt16(fc);

            _peqList[index][eqIndex].Type = type;
            _peqList[index][eqIndex].Q = Qvalue;
            _peqList[index][eqIndex].Bypass = bypass;
            this.Invalidate(false);
        }
        #endregion

        /// <summary>
        /// 设置Hlp的值(Index,Fc,Slope,Enable)
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="HorL"></param>
        /// <param name="fc"></param>
        /// <param name="slope"></param>
        /// <param name="bypass"></param>
        public void SetOtherHlp(int Index, string HorL, float fc, byte slope, byte bypass)
        {
            // Like SetHlp, but without a handle lookup or move; the pair's array must exist.
            if (HorL == "H")
            {
                this._hLpList[Index][0].Fc = Convert.ToUInt16(fc);
                this._hLpList[Index][0].Slope = slope;
                this._hLpList[Index][0].Enable = bypass;
            }
            else
            {
                this._hLpList[Index][1].Fc = Convert.ToUInt16(fc);
                this._hLpList[Index][1].Slope = slope;
                this._hLpList[Index][1].Enable = bypass;
            }
            this.Invalidate(false);
        }

        #region 获取设置Label
        /// <summary>
        /// 获取label数据集
        /// </summary>
        /// <returns></returns>
        public string GetLableText()
        {
            // Builds "key|text" pairs joined by semicolons, in a fixed order with no trailing
            // separator, in the form SetLableText reads back.
            string jj = "";//Gain|Gain： ;
            jj += "Gain|" + _textList["Gain"] + ";";
            //Num|Num：
            jj += "Num|" + _textList["Num"] + ";";
            //Freq|Freq：
            jj += "Freq|" + _textList["Freq"] + ";";
            //Q|Q：
            jj += "Q|" + _textList["Q"] + ";";
            //Bp|EQ BYPASS
            jj += "Bp|" + _textList["Bp"] + ";";
            //LockGain|Lock Gain
            jj += "LockGain|" + _textList["LockGain"] + ";";
            //LockFreq|Lock Freq
            jj += "LockFreq|" + _textList["LockFreq"];

            // Example start: "Gain|Gain： ;Num|Num： ;…", ending with the LockFreq pair.
            return jj;
        }
        /// <summary>
        /// 设置label数据集	
        /// </summary>
        /// <param name="NameAndTexts"></param>
        public void SetLableText(string NameAndTexts)
        {
            // Any exception is swallowed, so a bad entry can leave the earlier entries applied and
            // the later ones skipped.
            try
            {
                if (string.IsNullOrEmpty(NameAndTexts))
                    return;

                // Entries are split on ';' and key from text on '|'. A text that itself contains
                // either character is cut off at that point.
                string[] list = NameAndTexts.Split(';');
                foreach (string item in list)
                {
                    string[] nvp = item.Split('|');
                    // Entries without a '|' are skipped, including an empty piece after a trailing
                    // semicolon.
                    if (nvp.Length < 2)
                        continue;
                    // Unknown keys are added as well; only the known keys are ever displayed.
                    _textList[nvp[0]] = nvp[1];
                    if (nvp[0] == "LockGain" || nvp[0] == "LockFreq")
                    {
                        // The lock menu items were given these names in InlitMenu, so their texts
                        // update along with the table.
                        CtextMenu.Items[nvp[0]].Text = nvp[1];
                    }
                }
                this.Invalidate(false);
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Kind of handle that mouse drags act on; Hp and Lp both route to MoveHlpItem.
        /// </summary>
        public enum Select { Peq = 0, Hp = 1, Lp = 2 }

    }
}
