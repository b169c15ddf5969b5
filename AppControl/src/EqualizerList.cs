/*
 * Draws an equalizer graph as a WinForms control and lets the user edit it with the mouse. A
 * native filter library turns the main band array and one high/low-pass pair into a per-pixel
 * response. DrawCurveList scales that response around the zero-dB line, fills the area under it
 * and overlays any extra curves from PeqList and HLpList. Each band has a handle whose position
 * encodes frequency (log scale, 20 Hz to 20 kHz) and gain: dragging a handle writes the band, and
 * the Set* methods move the handle from values. Resizing or changing a margin runs
 * InlitDrawParameters, InitiPeq and InitiHlp in that order, which resizes buffers and resets all
 * bands and handles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// Band i of _mainPeqList and the handle whose EqIndex is i describe the same filter. Drags
    /// write the band from the handle position, and the Set* methods move the handle from the band
    /// values, so InitiPeq builds both together and the indexes must stay aligned.
    /// </summary>
    [DefaultEvent("SelectedIndexChanged"), DefaultProperty("Items")]
    public class EqualizerList : PictureBox, IText
    {
        /// <summary>
        /// Per-pixel magnitude in dB, written by FilterCurve with one value per drawing column. It
        /// is sized to _pixl by InlitDrawParameters and reused for the main curve and for every
        /// extra curve.
        /// </summary>
        private float[] _yOutList;
        /// <summary>
        /// Per-pixel phase written by FilterPhaseCurve; it is filled only while ShowPhase is true.
        /// </summary>
        private float[] _yPhaseOutList;
        /// <summary>
        /// Pixels per dB. It is TableHeight divided by the tick span; for example 110 px over a
        /// span of -18 to 18 dB gives about 3.06 px per dB.
        /// </summary>
        private float _ratio;
        /// <summary>
        /// Pixels per degree of phase, chosen so the full table height covers 360 degrees. For
        /// example 110 px gives about 0.306 px per degree, so +180 degrees reaches the top edge
        /// from the zero line.
        /// </summary>
        private float _phaseRatio;
        /// <summary>
        /// Screen points of whichever curve is being drawn. Extra curves overwrite it after the
        /// main curve has been drawn.
        /// </summary>
        private Point[] _eqPointList;
        private Point[] _phasePointList;
        /// <summary>
        /// Anchor for left-button drags. OnMouseDown sets it to the press point, and after each
        /// accepted move it becomes the handle centre.
        /// </summary>
        private PointF p;
        /// <summary>
        /// Anchor for right-button drags, which change Q. Only its X is read, and it advances with
        /// each move so that each step uses the latest delta.
        /// </summary>
        private PointF p1;
        /// <summary>
        /// Callers pass ref _yOutList[0], so the native side receives the address of the first
        /// buffer element. The buffer must hold at least pixel values, which InlitDrawParameters
        /// ensures by sizing it to _pixl. peq_size and hlp_size say how many entries of each array
        /// to use.
        /// </summary>
        [DllImport("filter.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void FilterCurve(Peq[] peq, int peq_size, Hlp[] hlp, int hlp_size, ref float y_Out, int pixel, float minHz, float maxHz);
        /// <summary>
        /// Same argument shape as FilterCurve, but the result goes into the separate phase buffer
        /// so the magnitude values stay intact.
        /// </summary>
        [DllImport("filter.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void FilterPhaseCurve(Peq[] peq, int peq_size, Hlp[] hlp, int hlp_size, ref float y_Out, int pixel, float minHz, float maxHz);

        /// <summary>
        /// Display strings keyed Gain, Num, Freq, Q, Bp, LockGain and LockFreq. DrawText, OnPaint
        /// and InlitMenu index these keys directly, and SetLableText only overwrites or adds
        /// entries, so the constructor's keys stay present.
        /// </summary>
        private Dictionary<string, string> _textList = new Dictionary<string, string>();

        public enum PointStyle
        {
            Inside,
            Outside,
            /// <summary>
            /// 与 Outside 一样画在点外（DrawOneItem 中非 Inside 即按 Outside 画）
            /// </summary>
            Circle
        }

        /// <summary>
        /// Inside draws filled handles with the label centred on them. Any other value draws an
        /// outline with the label outside.
        /// </summary>
        private PointStyle _pStyte = PointStyle.Inside;

        public PointStyle PStyte
        {
            get { return _pStyte; }
            set { _pStyte = value; }
        }

        public enum OprateType
        {
            Peq,
            Geq
        }

        /// <summary>
        /// In Geq mode MoveEqItem never changes frequency and right-drag never changes Q, so
        /// handles move only vertically in gain.
        /// </summary>
        private OprateType _eqType = OprateType.Peq;
        public OprateType EqType
        {
            get { return _eqType; }
            set { _eqType = value; }
        }

        /// <summary>
        /// Fifteen default handle colours, copied into _peqBtnColorList by the constructor. Handle
        /// i takes colour i % count, so the sixteenth band (EqIndex 15) reuses the first entry.
        /// </summary>
        Color[] colorlist = new Color[] { 
            Color.Gold, Color.FromArgb(56, 157, 2),  Color.FromArgb(193, 227, 247), 
            Color.FromArgb(191, 188, 132), Color.FromArgb(192, 0, 192), Color.Red,
            Color.FromArgb(103, 165, 216), Color.SpringGreen, Color.FromArgb(114,121,60),
            Color.FromArgb(233, 238, 238), Color.FromArgb(156, 116, 132), Color.FromArgb(145, 230, 232),
            Color.FromArgb(255, 192, 255), Color.FromArgb(185, 244, 45), Color.FromArgb(238, 106, 167)
        };

        public enum EqStyle
        {
            /// <summary>
            /// 精细化刻度
            /// </summary>
            Fine,
            /// <summary>
            /// 粗略刻度
            /// </summary>
            Rough,
        }

        private EqStyle _formStyle = EqStyle.Fine;

        public EqStyle FormStyle
        {
            get { return _formStyle; }
            set
            {
                _formStyle = value;
                this.Invalidate(false);
            }
        }

        public enum Select
        {
            Peq,
            Hp,
            Lp,
        }
        /// <summary>
        /// Decides which handle a left drag moves: the current EQ handle for Peq, or the selected
        /// high/low-pass handle otherwise. OnMouseDown sets it from what was hit.
        /// </summary>
        private Select _selectType = Select.Peq;

        public Select SelectType
        {
            get { return _selectType; }
            set { _selectType = value; }
        }

        private List<Color> _peqBtnColorList = new List<Color>();

        /// <summary>
        /// 颜色列表，当每个控点颜色不同时才会生效
        /// </summary>
        [Description("控点的颜色列表")]
        [Category("附加属性")]
        public List<Color> PeqBtnColorList
        {
            get { return _peqBtnColorList; }
            // A new list only triggers a repaint. Existing handles keep their BackColor until
            // InitiPeq or the ItemDiffColor setter assigns colours again, and both of those take a
            // modulo of the count, so the list must not be empty.
            set
            {
                _peqBtnColorList = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// Created lazily by the EqItems and HlpItems getters. Members that read the fields
        /// directly treat null as "no handles yet".
        /// </summary>
        private EqItemCollection _eqItems=null;
        private HlpItemCollection _hlpItems=null;

        private Size _eqItemSize = new Size(16, 16);

        private Size _hlpItemSize = new Size(18, 18);

        private float _tableLeft = 50;
        /// <summary>
        /// 画板-左边框 厚度
        /// </summary>
        public float TableLeft
        {
            get { return _tableLeft; }
            set { _tableLeft = value;
            // Changing a margin resizes the drawing buffers and then rebuilds every band and
            // handle. Current Fc, gain, Q and high/low-pass settings return to their defaults and
            // must be reapplied through the Set* methods.
            InlitDrawParameters();
            InitiPeq(_peqCount,_showNum);
            InitiHlp();
            this.Invalidate(false);
            }
        }

        private float _tableRight = 15;
        /// <summary>
        /// 画板-右边框 厚度
        /// </summary>
        public float TableRight
        {
            get { return _tableRight; }
            set { _tableRight = value;
            // Same rebuild as TableLeft, so band settings are reset here too.
            InlitDrawParameters();
            InitiPeq(_peqCount,_showNum);
            InitiHlp();
            this.Invalidate(false);
            }
        }
        private float _tableTop = 20;
        /// <summary>
        /// 画板-上边框 厚度
        /// </summary>
        public float TableTop
        {
            get { return _tableTop; }
            set { _tableTop = value;
            InlitDrawParameters();
            InitiPeq(_peqCount,_showNum);
            InitiHlp();
            this.Invalidate(false);
            }
        }

        private float _tableBottom = 20;
        /// <summary>
        /// 画板-下边框 厚度
        /// </summary>
        public float TableBottom
        {
            get { return _tableBottom; }
            set { _tableBottom = value;
            InlitDrawParameters();
            InitiPeq(_peqCount,_showNum);
            InitiHlp();
            this.Invalidate(false);
            }
        }

        /// <summary>
        /// Control width minus both side margins. It can drop to zero or below on a very narrow
        /// control.
        /// </summary>
        public float TableWidth
        {
            get { return this.Width - _tableLeft - _tableRight; }
        }

        public float TableHeight
        {
            get { return this.Height - _tableTop - _tableBottom; }
        }

        /// <summary>
        /// Pixels per frequency decade. 20 Hz sits at TableLeft and 20 kHz at TableLeft + 3 *
        /// OffsetX, which leaves 0.03 decade of space on the right. A 600 px control with the
        /// default margins has TableWidth 535 and OffsetX of about 176.6.
        /// </summary>
        public float OffsetX
        {
            get { return TableWidth / 3.03f; }
        }

        private int _decCount = 12;
        /// <summary>
        /// 纵向别分格数目
        /// </summary>
        public int DecCount
        {
            get { return _decCount; }
            set { _decCount = value; 
            this.Invalidate(false);
            }
        }

        /// <summary>
        /// Height of one of DecCount grid rows; for example 110 / 12 is about 9.17 px.
        /// </summary>
        public float OffsetY
        {
            get { return TableHeight / _decCount; }
        }

        /// <summary>
        /// Eq控点的集合
        /// </summary>
        [Description("Eq控点")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public EqItemCollection EqItems
        {
            get
            {
                if (_eqItems == null)
                {
                    _eqItems = new EqItemCollection(this);
                }
                return _eqItems;
            }
        }

        /// <summary>
        /// Hlp控点的集合
        /// </summary>
        [Description("Hlp控点")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HlpItemCollection HlpItems
        {
            get
            {
                if (_hlpItems == null)
                {
                    _hlpItems = new HlpItemCollection(this);
                }
                return _hlpItems;
            }
        }

        /// <summary>
        /// 控点的大小
        /// </summary>
        [Description("Eq控点 的大小")]
        public Size EqItemSize
        {
            get { return _eqItemSize; }
            set
            {
                _eqItemSize = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 控点的大小
        /// </summary>
        [Description("Eq控点 的大小")]
        public Size HlpItemSize
        {
            get { return _hlpItemSize; }
            set
            {
                _hlpItemSize = value;
                this.Invalidate(false);
            }
        }

        private int _currEqIndex = 0;
        private EqItem _currEqItem = null;
        /// <summary>
        /// 当前选中的Eq控点
        /// </summary>
        [Browsable(false), Description("当前选中的Eq控点")]
        public EqItem CurrEqItem
        {
            get
            {
                // Picks the handle at _currEqIndex only when nothing is cached, and returns null
                // while there are no handles. After that the cached reference is returned as is
                // until the CurrEqIndex setter or a mouse handler replaces it.
                if (_currEqItem == null && EqItems.Count != 0)
                {
                    _currEqItem = _eqItems[_currEqIndex];
                }
                return _currEqItem;
            }
        }

        /// <summary>
        /// 选中 Eq控点 的索引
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
                // Does nothing until the handle collection exists.
                if (_eqItems == null) return;

                // Values at or above Count are ignored silently. An accepted value makes the
                // matching handle the only one marked selected.
                if (value < _eqItems.Count)
                {
                    _currEqIndex = value;
                    _currEqItem = _eqItems[_currEqIndex];

                    foreach (EqItem i in EqItems)
                    {
                        if (i.EqIndex == _currEqIndex)
                        {
                            i.IsSelect = true;
                        }
                        else
                        {
                            i.IsSelect = false;
                        }
                    }

                    this.Invalidate(false); 
                }
            }
        }

        private int _selectedHlpIndex = 0;
        private HlpItem _selectedHlpItem = null;
        /// <summary>
        /// 当前选中的Hlp控点
        /// </summary>
        [Browsable(false), Description("当前选中的Eq控点")]
        public HlpItem SelectedHlpItem
        {
            get
            {
                // Falls back to the first high/low-pass handle, which InitiHlp always adds as the
                // H handle.
                if (_selectedHlpItem == null && HlpItems.Count != 0) _selectedHlpItem = HlpItems[0];
                return  _selectedHlpItem ;
            }
        }

        /// <summary>
        /// 选中 Hlp控点 的索引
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
                if (_hlpItems == null) return;

                // The value indexes the list, not HlpIndex. InitiHlp adds H and then L, so 0 is
                // the high-pass handle and 1 the low-pass handle.
                if (value < _hlpItems.Count)
                {
                    _selectedHlpIndex = value;
                    foreach (HlpItem i in _hlpItems)
                    {
                        i.IsSelect = false;
                    }
                    // Every handle was cleared first, so exactly one ends up selected.
                    _selectedHlpItem = _hlpItems[_selectedHlpIndex];
                    _hlpItems[_selectedHlpIndex].IsSelect = true;
                    this.Invalidate(false);
                }
            }
        }

        private Pen dPen = new Pen(Color.FromArgb(0, 127, 0), 1.0f);
        private Pen bPen = new Pen(Color.FromArgb(0, 255, 0), 1.0f);
        private Pen pen = new Pen(Color.FromArgb(0, 255, 0), 1.0f);
        private Pen curve_pen = new Pen(Color.FromArgb(255, Color.Red), 2.0f);
        private Pen phcurve_pen = new Pen(Color.FromArgb(255, 255, 128, 0), 2.0f);
        private SolidBrush fillBrush = new SolidBrush(Color.FromArgb(20, Color.Gainsboro));
        private Pen fill_pen = new Pen(Color.DimGray, 1f);

        private Font m_font = new Font("Arial", 8.0f);
        MyContextMenuStrip _ctextMenu = new MyContextMenuStrip();

        int _tickStept = 2;
        /// <summary>
        /// 纵向多少格画一度
        /// </summary>
        [Category("附加属性")]
        [Description("指示纵向多少格画一度数字")]
        public int TickStept
        {
            get { return _tickStept; }
            set
            {
                // Accepts 1 to DecCount / 2, so 1 to 6 with the default 12 rows. Other values are
                // dropped without error.
                if (value <= 0 || value > _decCount / 2) return;
                _tickStept = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 横向最大频率
        /// </summary>
        float _maxHz = 21800;

        /// <summary>
        /// 横向最小频率
        /// </summary>
        float _minHz = 20;

        Color _darkLineColor = Color.FromArgb(0, 127, 0);
        public Color DarkLineColor
        {
            get { return _darkLineColor; }
            set
            {
                _darkLineColor = value;
                // The pen keeps only a faint alpha of 30 of the chosen colour.
                dPen.Color = Color.FromArgb(30, _darkLineColor);
                this.Invalidate(false);
            }
        }

        Color _tickColor = Color.Yellow;
        public Color TickColor
        {
            get { return _tickColor; }
            set { _tickColor = value;
            this.Invalidate(false);
            }
        }

        Color _brightLineColor = Color.FromArgb(0, 255, 0);
        public Color BrightLineColor
        {
            get { return _brightLineColor; }
            set
            {
                _brightLineColor = value;
                // The bright grid pen uses alpha 30 and the solid pen alpha 150, both taken from
                // the same colour.
                bPen.Color = Color.FromArgb(30, _brightLineColor);
                pen.Color = Color.FromArgb(150, _brightLineColor);
                this.Invalidate(false);
            }
        }

        Color _itemColor= Color.FromArgb(199, 210, 216);
        /// <summary>
        /// 控点颜色
        /// </summary>
        [Description("控点颜色")]
        [Category("附加属性")]
        public Color ItemColor
        {
            get { return _itemColor; }
            set
            {
                // Equal values return early, which avoids a repaint.
                if (_itemColor == value) return;
                _itemColor = value;

                if (_eqItems == null) return;

                // When each handle shows its own palette colour the stored value is kept but no
                // handle is recoloured. Otherwise only unselected handles take the new colour.
                if (_itemDiffColor) return;

                foreach (EqItem i in _eqItems)
                {
                    if (!i.IsSelect)
                        i.BackColor = _itemColor;
                }
                this.Invalidate();
            }
        }

        Color _activeItemColor = Color.Yellow;
       /// <summary>
       /// 激活的控点颜色
       /// </summary>
        [Description("选中控点颜色")]
        [Category("附加属性")]
        public Color ActiveItemColor
        {
            get { return _activeItemColor; }
            set
            {
                if (_activeItemColor == value) return;
                _activeItemColor = value;

                if (_eqItems == null) return;

                // As with ItemColor, only selected handles are recoloured, and only when palette
                // colours are off.
                if (_itemDiffColor) return;

                foreach (EqItem i in _eqItems)
                {
                    if (i.IsSelect)
                        i.BackColor = _activeItemColor;
                }
                this.Invalidate();
              
            }
        }

        Color _mainCurveColor =Color.FromArgb(0,100,0);
        /// <summary>
        /// 可控线的颜色
        /// </summary>
        [Description("可控曲线颜色")]
        [Category("附加属性")]
        public Color MainCurveColor
        {
            get { return _mainCurveColor; }
            set
            {
                // DrawCurveList recolours curve_pen for the extra curves, so it sets this colour
                // again before each main curve.
                _mainCurveColor = value;
                curve_pen.Color = _mainCurveColor;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// Eight pixel offsets within one decade for 20, 30, … 90 (OffsetX * (log10(n) - 1)). Index
        /// 0 is the offset of 20, and frequency-to-x code subtracts it so that 20 Hz lands on
        /// TableLeft; with OffsetX 176.6 it is about 53.2 px.
        /// </summary>
        float[] _pStepList = new float[8];
        /// <summary>
        /// 小格的偏移量集
        /// </summary>
        [Description("小格的偏移量集")]
        [Category("附加属性")]
        public float[] pStepList
        {
            get { return _pStepList; }
        }

        /// <summary>
        /// Bottom of the drawn dB scale. The setter only repaints: the zero line and pixels-per-dB
        /// come from InlitDrawParameters and handle positions from InitiPeq, so they keep the old
        /// scale until the next resize or margin change.
        /// </summary>
        int _minTickGain = -18;
        /// <summary>
        /// 刻度最小增益
        /// </summary>
        [Category("附加属性")]
        [Description("刻度最小增益")]
        public int MinTickGain
        {
            get { return _minTickGain; }
            set { _minTickGain = value;
            this.Invalidate(false);
            }
        }

        /// <summary>
        /// Top of the drawn dB scale. The same note as MinTickGain applies: only a resize or margin
        /// change applies a new value to the zero line and handle positions.
        /// </summary>
        int _maxTickGain = 18;
        /// <summary>
        /// 刻度最大增益
        /// </summary>
        public int MaxTickGain
        {
            get { return _maxTickGain; }
            set { _maxTickGain = value;
            this.Invalidate(false);
            }
        }

        /// <summary>
        /// Lowest gain a drag can reach. MoveEqItem turns it into a lower pixel bound, and nothing
        /// is repainted when it changes.
        /// </summary>
        int _minGain = -15;
        /// <summary>
        /// 可控增益最小值
        /// </summary>
        public int MinGain
        {
            get { return _minGain; }
            set { _minGain = value; }
        }

        /// <summary>
        /// Highest gain a drag can reach. With the scale at 18 dB and this at 15 dB, the handle
        /// stops 3/36 of the table height below the top.
        /// </summary>
        int _maxGain = 15;
        /// <summary>
        /// 可控增益最大值
        /// </summary>
        public int MaxGain
        {
            get { return _maxGain; }
            set { _maxGain = value; }
        }

        int _steptGain = 3;
        /// <summary>
        /// 增益步进值
        /// </summary>
        [Category("附加属性")]
        [Description("增益步进值")]
        public int SteptGain
        {
            get { return _steptGain; }
            set
            {
                if (value <= 0)
                    return;
                _steptGain = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// Number of decimals kept when a dragged frequency is rounded. The format string is "0."
        /// padded with zeros, for example "0.00" for 2. Fc is stored as an integer afterwards, so
        /// this only affects the intermediate value.
        /// </summary>
        private byte _fcPlaces = 0;
        /// <summary>
        /// Fc保留的小数位
        /// </summary>
        [Description("频率保留的小数位")]
        [Category("附加属性")]
        public byte FcPlaces
        {
            get { return _fcPlaces; }
            set { _fcPlaces = value; }
        }

        /// <summary>
        /// Number of curve sample columns: TableWidth rounded to an integer. It sets the length of
        /// every per-pixel buffer.
        /// </summary>
        int _pixl = 0;//绘图像素点

        bool _showPhase = false;
        /// <summary>
        /// 是否显示相位
        /// </summary>
        [Category("附加属性")]
        [Description("是否显示相位曲线")]
        public bool ShowPhase
        {
            get { return _showPhase; }
            set { _showPhase = value;
            this.Invalidate(false);
            }
        }

        /// <summary>
        /// Only draws the bypass banner; the curve is still computed from the bands as they are.
        /// </summary>
        bool _allByPass = false;
        /// <summary>
        /// 均衡器是否全部旁通
        /// </summary>
        [Category("附加属性")]
        [Description("指示均衡器是否全部旁通")]
        public bool AllByPass
        {
            get { return _allByPass; }
            set { _allByPass = value;
            this.Invalidate(false);
            }
        }

        bool _allVisible = true;
        /// <summary>
        /// 隐藏所有控点
        /// </summary>
        [Description("隐藏所有控点")]
        [Category("附加属性")]
        public bool AllVisible
        {
            get { return _allVisible; }
            set
            {
                _allVisible = value;
                // Touches the first ShowNum handles by index, so EqItems must hold at least that
                // many.
                if (EqItems == null || EqItems.Count == 0) return;

                for (int i = 0; i < _showNum; ++i)
                {
                    EqItems[i].Visible = _allVisible;
                }

                this.Invalidate(false);
            }
        }

        int _peqCount = 31;
        /// <summary>
        /// Peq个数
        /// </summary>
        [Category("附加属性")]
        [Description("Peq段数")]
        [DefaultValue(31)]
        public int PeqCount
        {
            get { return _peqCount; }
            set
            {
                if (_peqCount == value)
                    return;
                _peqCount = value;
                // Values above 31 are stored without rebuilding the handles or resetting ShowNum.
                if (value <= 31)
                {
                    _showNum = _peqCount;
                    InitiPeq(_peqCount, _showNum); 
                    this.Invalidate(false);
                }
            }
        }

        /// <summary>
        /// Peq集合
        /// </summary>
        Dictionary<int, Peq[]> _peqList = new Dictionary<int, Peq[]>();
        /// <summary>
        /// Extra curves keyed by curve index. Callers place band arrays here, and each non-null
        /// array is drawn with ColorList under the same key.
        /// </summary>
        public Dictionary<int, Peq[]> PeqList
        {
            get
            {
                return _peqList;
            }
        }

        /// <summary>
        /// HLp集合
        /// </summary>
        Dictionary<int, Hlp[]> _hLpList = new Dictionary<int, Hlp[]>();
        /// <summary>
        /// High/low-pass pairs for the extra curves, keyed like PeqList. SetOtherHlp writes element
        /// 0 for H and element 1 for L, so each array needs two entries.
        /// </summary>
        public Dictionary<int, Hlp[]> HLpList
        {
            get
            {
                return _hLpList;
            }
        }

        int _curveCount = 1;
        /// <summary>
        /// 一共有多少条Eq曲线，最多10条
        /// </summary>
        [Description("Eq曲线条数，最多10条")]
        [DefaultValue(1)]
        [Category("附加属性")]
        public int CurveCount
        {
            get { return _curveCount; }
            set
            {
                // Only 1 to 10 is accepted. The dictionary is replaced with null entries for keys
                // 0 to n-1, which drops any band arrays assigned before.
                if (value < 1 || value > 10) return;
                _curveCount = value;
                _peqList = new Dictionary<int, Peq[]>();
                for (int i = 0; i < _curveCount; ++i)
                {
                    _peqList.Add(i, null);
                }
            }
        }


        /// <summary>
        /// Needs a colour for each key whose PeqList array is non-null; DrawCurveList looks the key
        /// up directly and throws when it is absent.
        /// </summary>
        Dictionary<int, Color> _colorList = new Dictionary<int, Color>();
        public Dictionary<int, Color> ColorList
        {
            get { return _colorList; }
            set { _colorList = value; }
        }

        #region PEQ

        /// <summary>
        /// The native filter functions receive arrays of this struct, so the order and types of the
        /// fields form the layout they read.
        /// </summary>
        public struct Peq
        {
            public uint Fc;
            public float Gain;
            public float Q;
            public byte Type;
            public byte Bypass;
        }

        /// <summary>
        /// One entry per band, created by InitiPeq with gain 0 and Q 1. It stays null until
        /// InitiPeq first runs, and painting and the Set* methods index it directly.
        /// </summary>
        Peq[] _mainPeqList = null;
        /// <summary>
        /// 主Peq集合
        /// </summary>
        public Peq[] MainPeqList
        {
            get { return _mainPeqList; }
        } 

        #endregion

        #region HLP

        /// <summary>
        /// Passed to the native functions alongside Peq. Fc is a ushort, so any frequency given
        /// here must fit 0 to 65535.
        /// </summary>
        public struct Hlp
        {
            public ushort Fc;
            public byte Type;
            public byte Slope;
            public byte Enable;
        }

        int _hLpCount = 1;
        /// <summary>
        /// 高低通对数，最多3对
        /// </summary>
        [DefaultValue(1)]
        [Category("附加属性")]
        [Description("高低通对数，最多3对")]
        public int HLpCount
        {
            get { return _hLpCount; }
            set
            {
                // Accepts 0 to 3. The pair dictionary is rebuilt with null entries and the main
                // pair is reset by InitiHlp, which builds only one H/L pair whatever the count.
                // Setting 0 hides the handles and leaves the pair out of the curve.
                if (value < 0 || value > 3) return;
                _hLpCount = value;
                _hLpList = new Dictionary<int, Hlp[]>();
                for (int i = 0; i < _hLpCount; ++i)
                {
                    _hLpList.Add(i, null);
                }
                InitiHlp();
                this.Invalidate(false);
            }
        }
        
        /// <summary>
        /// Exactly two entries from InitiHlp: index 0 is the high-pass (H handle, Fc 20) and index
        /// 1 the low-pass (L handle, Fc 20000).
        /// </summary>
        Hlp[] _mainHLpList = null;
        /// <summary>
        /// 主高低通集合
        /// </summary>
        public Hlp[] MainHLpList
        {
            get { return _mainHLpList; }
        }

        /// <summary>
        /// 指示Eq控点显示和计算数量
        /// </summary>
        int _showNum = 31;

        /// <summary>
        /// 指示Eq控点显示和计算数量
        /// </summary>
        [Category("附加属性")]
        [Description("显示段数")]
        [DefaultValue(31)]
        public int ShowNum
        {
            get { return _showNum; }
            set
            {
                // Clamped to PeqCount. ShowNum is also the band count passed to FilterCurve, so
                // hidden bands drop out of the response as well as off the screen.
                if (value > _peqCount)
                {
                    _showNum = _peqCount;
                }
                else
                {
                    _showNum = value;
                }
                // The loop indexes EqItems up to PeqCount, so the collection must match that
                // count.
                if (EqItems.Count == 0) return;
                for (int i = 0; i < _peqCount; ++i)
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
        #endregion

        private Font _btnTextFont = new Font("Calibri", 9.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
        /// <summary>
        /// 绘制控点上面文件的字体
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

        private Font _chnFont = new Font("Calibri", 15.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
        /// <summary>
        /// 绘制标题的字体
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

        private Color _fontColor = SystemColors.ControlText;
        /// <summary>
        /// 设置字体颜色
        /// </summary>
        [Description("字体颜色")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [Browsable(true)]
        public Color FontColor
        {
            get { return _fontColor; }
            set
            {
                if (_fontColor == value) return;
                _fontColor = value;
                this.Invalidate();
            }
        }

        private Color _chnColor = Color.White;
        /// <summary>
        /// 绘制中文标题的颜色
        /// </summary>
        public Color ChnFontColor
        {
            get { return _chnColor; }
            set 
            {
                if (_chnColor == value) return;
                _chnColor = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 绘制文本用的字体
        /// </summary>
        public Font TextFont
        {
            get { return m_font; }
            set
            {
                m_font = value;
                this.Invalidate(false);
            }
        }

        private bool _isDrawText = true;
        /// <summary>
        /// 是否绘制文本
        /// </summary>
        public bool IsDrawText
        {
            get { return _isDrawText; }
            set
            {
                _isDrawText = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// Exposed to the designer. OnPaint draws it as a faint title in the top-left corner of the
        /// table.
        /// </summary>
        [Description("The text associated with the control.")]
        [Category("Appearance")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        [Description("The font used to display text in the control.")]
        [Category("Appearance")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Font Font
        {
            // The parameter line and frequency labels are drawn with this font; handle labels use
            // BtnTextFont.
            get { return base.Font; }
            set { base.Font = value; }
        }

        /// <summary>
        /// 指示控点是否显示不同的颜色
        /// </summary>
        bool _itemDiffColor = true;

        /// <summary>
        /// 控点是否显示不同颜色
        /// </summary>
        [Category("附加属性")]
        [Description("控点是否显示不同的颜色")]
        public bool ItemDiffColor
        {
            get { return _itemDiffColor; }
            set
            {
                // Handles are recoloured from the palette (EqIndex % count) or set to ItemColor.
                // With the 15 default colours, band 17 (EqIndex 16) takes palette entry 1.
                if (_itemDiffColor == value) return;
                _itemDiffColor = value;
                if (_eqItems == null) return;

                foreach (EqItem item in _eqItems)
                {
                    int i = item.EqIndex % _peqBtnColorList.Count;
                    item.BackColor = _itemDiffColor ? _peqBtnColorList[i] : _itemColor;
                }

                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 指示右击菜单是否显示
        /// </summary>
        bool _showLockMenu = true;

        /// <summary>
        /// 右键控点是否显示菜单
        /// </summary>
        [Description("右键控点时是否显示锁定菜单")]
        [Category("附加属性")]
        public bool ShowLockMenu
        {
            get { return _showLockMenu; }
            set { _showLockMenu = value; }
        }

        /// <summary>
        /// The lock menu shown on right-click. Its two items are named after their _textList keys
        /// so that SetLableText can find them.
        /// </summary>
        MyContextMenuStrip CtextMenu = new MyContextMenuStrip();

        /// <summary>
        /// Turns on user painting with double buffering and copies the default palette. It does not
        /// build bands or buffers, so painting relies on OnSizeChanged or a margin setter having
        /// done so.
        /// </summary>
        public EqualizerList()
        {
            this.SetStyle(ControlStyles.UserPaint |
                                             ControlStyles.ResizeRedraw |
                                             ControlStyles.Selectable |
                                             ControlStyles.SupportsTransparentBackColor |
                                             ControlStyles.AllPaintingInWmPaint |
                                             ControlStyles.DoubleBuffer |
                                             ControlStyles.OptimizedDoubleBuffer, true);

            _peqBtnColorList = colorlist.ToList();
            _textList.Add("Gain", "Gain： ");
            _textList.Add("Num", "Num： ");
            _textList.Add("Freq", "Freq： ");
            _textList.Add("Q", "Q： ");
            _textList.Add("Bp", "EQ BYPASS");
            _textList.Add("LockGain", "Lock Gain");
            _textList.Add("LockFreq", "Lock Freq");
            // InlitMenu reads the LockGain and LockFreq strings, so it must run after those
            // entries are added.
            InlitMenu();

        }

        protected override Size DefaultSize
        {
            get { return new Size(600, 150); }
        }

        /// <summary>
        /// Paints in layers: the curve bitmap, then the handles, the parameter text, the drag
        /// frequency label, the title and finally the bypass banner. Each layer covers the ones
        /// before it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            StringFormat format = new StringFormat(StringFormatFlags.FitBlackBox);
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Far;
            int lineWid = (int)_formStyle == (int)EqStyle.Fine ? 1 : 2;
            dPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            dPen.DashPattern = new float[] { 3, 1 };
            bPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            bPen.DashPattern = new float[] { 3, 1 };

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Curves go first so that handles and text are drawn over them.
            DrawCurveList(g);
            DrawItems(g, format);

            if (_isDrawText)
                DrawText(g);
            DrawFcText(g);
            // DrawOneItem left both alignments at Center. Only the horizontal one is reset here,
            // so the title keeps centred line alignment within its measured rectangle.
            format.Alignment = StringAlignment.Near;
            SizeF size = g.MeasureString(this.Text, _chnFont);
            RectangleF rc = new RectangleF(_tableLeft + 10, _tableTop + 10, size.Width, size.Height);
            using (SolidBrush chnBrush = new SolidBrush(Color.FromArgb(50, _chnColor)))
                g.DrawString(this.Text, _chnFont, chnBrush, rc, format);
            format.Dispose();
            // The banner is centred horizontally in the table and placed one handle height below
            // its vertical middle.
            if (_allByPass)
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                using (Font bpFont = new Font("Calibri", 42, FontStyle.Bold))
                using (SolidBrush bpBrush = new SolidBrush(Color.White))
                {
                    SizeF size1 = g.MeasureString(_textList["Bp"], bpFont);
                    g.DrawString(_textList["Bp"], bpFont,
                        bpBrush, new PointF(_tableLeft + (TableWidth - size1.Width) / 2, TableTop + (TableHeight / 2 + _eqItemSize.Height)));
                }
            }
        }

        /// <summary>
        /// Runs the setup chain in the required order. Buffers and scale come first because
        /// InitiPeq and InitiHlp place handles from the same table size; all band values are reset
        /// in the process.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            InlitDrawParameters();
            InitiPeq(_peqCount, _showNum);
            InitiHlp();
        }

        /// <summary>
        /// 初始化画图参数
        /// </summary>
        public void InlitDrawParameters()
        {
            // Fills _pStepList with the offsets of 20 to 90 inside one decade.
            int num = 0;
            for (int i = 20; i < 100; i += 10)
            {
                _pStepList[num] = (float)(OffsetX * (Math.Log10(i) - 1));
                num++;
            }

            // Every per-pixel buffer gets the same length so that index i maps to column TableLeft
            // + i in all of them.
            _pixl = Convert.ToInt32(TableWidth);//曲线绘制点数
            _yOutList = new float[_pixl];
            _yPhaseOutList = new float[_pixl];
            _eqPointList = new Point[_pixl];//pixl:绘图像素点，eqPointList:EQ曲线点坐标集合

            // Worked values for the defaults and a 110 px table: dec = 36 and q1 = 18. The
            // controllable span is 110 * 30 / 36, about 91.7 px, and the zero line is 110 * 18 /
            // 36 + 20 = 75.
            float dec = Math.Abs(MaxTickGain - MinTickGain);
            float q1 = Math.Abs(MaxTickGain);
            float tableHeight = TableHeight * Math.Abs(_maxGain - _minGain) / dec;
            float yOffsetZero = TableHeight * q1 / dec + TableTop;//0刻度偏移

            // Dividing the controllable span by its own dB range gives TableHeight / dec, about
            // 3.06 px per dB in the example.
            _ratio = tableHeight / Math.Abs(_maxGain - _minGain);//算出每一图素对应的纵坐标dB

            _phasePointList = new Point[_pixl];
            // This works out to TableHeight / 360, so the phase trace spans one full turn over the
            // table height.
            _phaseRatio = tableHeight / (360.0f * Math.Abs(_maxGain - _minGain) / dec);//算出每一图素对应的纵坐标Phase

            // buttonleft is the integer left edge that converts column indexes to screen X. std_y
            // is the zero-dB row that DrawCurveList measures curve heights from.
            buttonleft = (int)TableLeft;
            float right = TableLeft + TableWidth;
            RCO_Y = this.Height;
            std_y = (int)yOffsetZero;//均衡零线位置
            FillY_out = new float[_pixl];
            FillPoints = new Point[_pixl];
            // Two more points than the curve, with the first and last fixed on the zero line at
            // the left and right edges of the table.
            Start_EndPoints = new Point[_pixl + 2];
            Start_EndPoints[0].X = (int)_tableLeft;
            Start_EndPoints[0].Y = (int)yOffsetZero;
            Start_EndPoints[_pixl + 1].X = (int)right;
            Start_EndPoints[_pixl + 1].Y = (int)yOffsetZero;

        }

        /// <summary>
        /// Rebuilds all bands and handles from scratch. Handles are spread evenly in pixels, which
        /// is even in log frequency, each band's Fc is derived from its handle position, and gain
        /// starts at 0 with Q 1. Existing settings are discarded.
        /// </summary>
        public void InitiPeq(int peqCount, int shownum)
        {
            // Simplifies to OffsetX * (3 - 2 * log10 2), about 2.398 * OffsetX; this is the width
            // over which handles are spread.
            float offsetX2 = TableLeft + OffsetX * 3 - ((float)Math.Log10(20) - 1) * OffsetX -
                                 (TableLeft + ((float)Math.Log10(20) - 1) * OffsetX);//总偏移量
            // Width split into peqCount + 1 gaps, so no handle sits on either edge. With 31 bands
            // each gap is about 0.0749 * OffsetX.
            float offsetItems = offsetX2 / (peqCount + 1);

            Peq[] peq1 = new Peq[_peqCount];
            float dec = Math.Abs(MaxTickGain - MinTickGain);
            float q1 = Math.Abs(MaxTickGain);
            // Here tableHeight is the distance from the top of the table to the zero-dB line, so
            // new handles start at 0 dB.
            float tableHeight = TableHeight * q1 / dec;
            
            EqItems.Clear();
            for (int i = 0; i < peqCount; ++i)
            {
                float x = TableLeft + offsetItems * (i + 1) - _eqItemSize.Width / 2f;
                float y = TableTop + tableHeight - _eqItemSize.Height / 2f;

                // Splits the centre's distance from TableLeft into whole decades (div) and a
                // remainder (temp), so the frequency becomes 20 * 10^(distance / OffsetX). With 31
                // bands the first handle gives about 24 Hz and the last about 4.2 kHz.
                int div = (int)((x + _eqItemSize.Width / 2f - TableLeft) / OffsetX);
                float temp = x + _eqItemSize.Width / 2f - TableLeft - OffsetX * div;
                float fcvalue = 2 * (float)Math.Pow(10, (temp / OffsetX + 1));
                // Each whole decade multiplies by ten. The default case leaves the value unscaled
                // and covers only positions beyond the three decades.
                switch (div)
                {
                    case 0:
                        break;
                    case 1:
                        fcvalue *= 10;
                        break;
                    case 2:
                        fcvalue *= 100;
                        break;
                    case 3:
                        fcvalue *= 1000;
                        break;
                    default:
                        break;
                }
                // Rounds to FcPlaces decimals before Convert.ToUInt32 rounds again to a whole
                // hertz.
                string s = "0.".PadRight(FcPlaces + 2, '0');
                fcvalue = Convert.ToSingle(fcvalue.ToString(s));
                peq1[i].Type = (byte)0;
                peq1[i].Gain = 0;
                peq1[i].Q = (float)1;
                peq1[i].Bypass = 0;
                peq1[i].Fc = Convert.ToUInt32(fcvalue);

                EqItem item = new EqItem();
                Rectangle rec = new Rectangle((int)x, (int)y, _eqItemSize.Width, _eqItemSize.Height);
                item.Rectangle = rec;
                // With palette colours on, handle colours cycle through the list by band index.
                if (_itemDiffColor)
                {
                    int j = i % _peqBtnColorList.Count;
                    item.BackColor = _peqBtnColorList[j];
                }
                else
                {
                    item.BackColor = _itemColor;
                }
                item.EqIndex = i;
                item.Name = i.ToString();
                item.Text = (i + 1).ToString();
                // Bands at or above ShowNum get a handle but are hidden.
                if (item.EqIndex >= shownum) item.Visible = false;
                EqItems.Add(item);
            }
            // Bands and handles are replaced together, which keeps indexes aligned.
            _mainPeqList = peq1;
        }

        /// <summary>
        /// Builds a single H/L handle pair with HlpIndex 0, and resets the main pair to a 20 Hz
        /// high-pass and a 20 kHz low-pass, both with Enable and Slope at 0.
        /// </summary>
        public void InitiHlp()
        {
            float dec = Math.Abs(MaxTickGain - MinTickGain);
            float q1 = Math.Abs(MaxTickGain);
            float tableHeight = TableHeight * q1 / dec;
            
            HlpItems.Clear();
            HlpItem item_H = new HlpItem();
            item_H.Name = 0 + "_H";
            item_H.HorL = "H";
            item_H.Text = "H";
            item_H.HlpIndex = 0;

            HlpItem item_L = new HlpItem();
            item_L.Name = 0 + "_L";
            item_L.HorL = "L";
            item_L.Text = "L";
            item_L.HlpIndex = 0;

            item_H.BackColor = _itemColor;
            item_L.BackColor = _itemColor;

            // Handles sit one EQ handle height below the zero line, with L a further handle height
            // lower so the two labels never overlap.
            int y = Convert.ToInt32(TableTop + tableHeight - _hlpItemSize.Height / 2f + _eqItemSize.Height);
            int leftX = Convert.ToInt32(TableLeft - _hlpItemSize.Width / 2f);
            // Puts the L handle at the 20 kHz position, TableLeft + 3 * OffsetX, and the H handle
            // at the 20 Hz edge.
            int rightX = Convert.ToInt32(TableLeft + OffsetX * 3 - _hlpItemSize.Width / 2f);
            RectangleF rec_H = new RectangleF(leftX, y, _hlpItemSize.Width, _hlpItemSize.Height);
            item_H.Rectangle = rec_H;
            RectangleF rec_L = new RectangleF(rightX, y + _hlpItemSize.Height, _hlpItemSize.Width, _hlpItemSize.Height);
            item_L.Rectangle = rec_L;

            _hlpItems.Add(item_H);
            _hlpItems.Add(item_L);

            // Index 0 must stay the H filter and index 1 the L filter, because the drag, label and
            // Set* code choose between them by that position.
            Hlp[] hlp = new Hlp[2];
            hlp[0].Type = 0;
            hlp[0].Enable = 0;
            hlp[0].Fc = 20;
            hlp[0].Slope = 0;

            hlp[1].Type = 1;
            hlp[1].Enable = 0;
            hlp[1].Fc = 20000;
            hlp[1].Slope = 0;

            _mainHLpList = hlp;
        }

        /// <summary>
        /// 绘制EqItem集合点
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="format"></param>
        private void DrawItems(Graphics graphics, StringFormat format)
        {
            // EQ handles are drawn first, so a high/low-pass handle lying over one appears on top.
            foreach (EqItem item in EqItems)
            {
                DrawOneItem(graphics, format, item);
            }

            // With HLpCount 0 the high/low-pass handles still exist but are not drawn.
            if (_hLpCount == 0) return;

            foreach (HlpItem item in _hlpItems)
            {
                DrawOneItem(graphics, format, item);
            }
        }

        /// <summary>
        /// 绘制一个图标及其上面的次数
        /// </summary>
        /// <param name="g"></param>
        /// <param name="format"></param>
        /// <param name="item"></param>
        private void DrawOneItem(Graphics g, StringFormat format, IItem item)
        {
            // Hidden handles are skipped entirely.
            if (item.Visible == false) return;
            
            Color inColor, outColor;
            // Picks fill (inColor) and outline (outColor) alpha by state. Selected handles use
            // 100/215 of their own colour, or of ActiveItemColor when palette colours are off.
            // Hover uses 100/225, Pressed 150/255, and Normal and any other state 50/200.
            if (item.IsSelect)
            {
                if (_itemDiffColor)
                {
                    inColor = Color.FromArgb(100, item.BackColor);
                    outColor = Color.FromArgb(215, item.BackColor);
                }
                else
                {
                    inColor = Color.FromArgb(100, _activeItemColor);
                    outColor = Color.FromArgb(215, _activeItemColor);
                }
            }
            else
            {
                switch (item.MouseState)
                {
                    case ControlState.Hover:
                        inColor = Color.FromArgb(100, item.BackColor);
                        outColor = Color.FromArgb(225, item.BackColor);
                        break;
                    case ControlState.Pressed:
                        inColor = Color.FromArgb(150, item.BackColor);
                        outColor = Color.FromArgb(255, item.BackColor);
                        break;
                    case ControlState.Normal:
                        inColor = Color.FromArgb(50, item.BackColor);
                        outColor = Color.FromArgb(200, item.BackColor);
                        break;
                    default:
                        inColor = Color.FromArgb(50, item.BackColor);
                        outColor = Color.FromArgb(200, item.BackColor);
                        break;
                }
            }
            // Inside style draws EQ handles as filled circles and high/low-pass handles as
            // hexagons, with the label centred and nudged 1 px.
            if (_pStyte == PointStyle.Inside)
            {
                if (item is EqItem)
                {
                    using (SolidBrush inBrush = new SolidBrush(inColor))
                        g.FillEllipse(inBrush, item.Rectangle);
                    using (Pen outPen = new Pen(outColor, 2))
                        g.DrawEllipse(outPen, item.Rectangle);
                }
                else
                {
                    DrawRegularPoly(g, (HlpItem)item, inColor, outColor);
                }

                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                SizeF size = g.MeasureString(item.Text, _btnTextFont);
                RectangleF rectangle = new RectangleF(item.Rectangle.X + (item.Rectangle.Width - size.Width) / 2 + 1,
                    item.Rectangle.Y + (item.Rectangle.Height - size.Height) / 2 + 1,
                    size.Width, size.Height);
                using (SolidBrush textBrush = new SolidBrush(outColor))
                    g.DrawString(item.Text, _btnTextFont, textBrush,
                        rectangle, format);
            }
            else
            {
                // Outside style draws EQ handles as rings with the label raised above, and
                // high/low-pass handles as solid disks with the label shifted down by half the
                // text height.
                Pen outPen = new Pen(outColor, 2);
                SolidBrush outBrush = new SolidBrush(outColor);
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                SizeF size = g.MeasureString(item.Text, _btnTextFont);
                if (item is EqItem)
                {
                    g.DrawEllipse(outPen, item.Rectangle);

                    RectangleF rectangle = new RectangleF(item.Rectangle.Left - (size.Width - item.Rectangle.Width) / 2 + 1,
                        item.Rectangle.Y - (size.Height - item.Rectangle.Height) / 2 - size.Height / 2 - 3,
                       size.Width, size.Height);
                    g.DrawString(item.Text, _btnTextFont, outBrush,
                           rectangle, format);
                }
                else
                {
                    g.FillEllipse(outBrush, item.Rectangle);

                    RectangleF rectangle = new RectangleF(item.Rectangle.Left - (size.Width - item.Rectangle.Width) / 2,
                        item.Rectangle.Y + size.Height / 2,
                       size.Width, size.Height);
                    g.DrawString(item.Text, _btnTextFont, outBrush,
                       rectangle, format);
                }
                outPen.Dispose();
                outBrush.Dispose();
            }
        }

        /// <summary>
        /// 绘制当前Eq控点的参数文本
        /// </summary>
        /// <param name="g"></param>
        private void DrawText(Graphics g)
        {
            // Shows Num, Freq, Q and Gain of the current band at fixed offsets along the top
            // margin. The gain value turns yellow above 6 dB and red above 10 dB of magnitude; for
            // example 7.5 dB is yellow and -12 dB is red.
            Color color0 = Color.FromArgb(0, 255, 0);
            Color color1 = Color.FromArgb(0, 255, 0);
            // An empty band array draws nothing.
            if (_mainPeqList.Length == 0) return;
            float q = _mainPeqList[_currEqIndex].Gain;
            if (Math.Abs(q) > 10)
            {
                color0 = Color.FromArgb(255, 0, 0);
            }
            else if (Math.Abs(q) > 6)
            {
                color0 = Color.FromArgb(255, 255, 0);
            }
            //绘制Num/Fc/Q/Gain/
            g.DrawString(_textList["Num"] + (_currEqIndex + 1), base.Font, new SolidBrush(color1), _tableLeft, 4f);
            g.DrawString(_textList["Freq"] + _mainPeqList[_currEqIndex].Fc + "Hz",
                      base.Font, new SolidBrush(color1), _tableLeft + 70, 4f);
            g.DrawString(_textList["Q"] + _mainPeqList[_currEqIndex].Q, base.Font, new SolidBrush(color1), _tableLeft + 180, 4f);
            g.DrawString(_textList["Gain"], base.Font, new SolidBrush(color1), _tableLeft + 270, 4f);
            g.DrawString(q + "dB", base.Font, new SolidBrush(color0), _tableLeft + 310, 4f);
        }

        /// <summary>
        /// 绘制频率和各种控点上面文本
        /// </summary>
        /// <param name="g"></param>
        private void DrawFcText(Graphics g)
        {
            // Draws the frequency of the dragged handle beside it, and only while a button is
            // held.
            if (_selectType == Select.Peq)
            {
                if (_currEqItem == null) return;
                if (!_isBtnDown) return;
                RectangleF rect = CurrEqItem.Rectangle;
                string str = _mainPeqList[CurrEqIndex].Fc + "Hz";

                SizeF size = g.MeasureString(str, base.Font);
                float x = rect.Right + 5;
                float y = rect.Y + (rect.Height - size.Height) / 2;
                // When the label would pass the right edge of the table it moves to the left side
                // of the handle.
                if ((x + size.Width) > (buttonleft + TableWidth)) x = rect.Left - size.Width + 5;
                Color color = Color.Yellow;
                g.DrawString(str, base.Font, new SolidBrush(color), x, y);
            }
            else
            {
                if (_selectedHlpItem == null) return;
                if (!_isBtnDown) return;

                // The L handle shows element 1 of the main pair and the H handle element 0.
                string str = _mainHLpList[1].Fc + "Hz";
                if (_selectedHlpItem.HorL == "H") str = _mainHLpList[0].Fc + "Hz";

                RectangleF rect = _selectedHlpItem.Rectangle;

                SizeF size = g.MeasureString(str, base.Font);
                float x = rect.Right + 5;
                float y = rect.Y + (rect.Height - size.Height) / 2;
                if ((x + size.Width) > (buttonleft + TableWidth)) x = rect.Left - size.Width + 5;
                Color color = Color.Yellow;
                g.DrawString(str, base.Font, new SolidBrush(color), x, y);
            }
        }

        /// <summary>
        /// 控制点移动
        /// </summary>
        [Description("鼠标拖动EQ控点时触发")]
        [Category("附加属性")]
        public event EventHandler PeqMoved;
        /// <summary>
        /// Moves the current EQ handle by the pointer's offset from anchor p and clamps it to the
        /// table width and the MinGain/MaxGain band. It then derives Fc from x on the log scale and
        /// gain from y, each unless locked, and raises PeqMoved only when the handle actually
        /// moved.
        /// </summary>
        private void MoveEqItem(EqItem item, MouseEventArgs e)
        {
            if (_isBtnDown == false) return;
            if (item.Visible == false) return;
            RectangleF rect = item.Rectangle;

            // Worked bounds for ±18 dB ticks, ±15 dB limits and a 110 px table at top 20: heiTop =
            // 20 + 110 * 3 / 36 ≈ 29.2 and heiBottom = 20 + 110 * 33 / 36 ≈ 120.8, which are the
            // rows for +15 dB and -15 dB.
            float widLeft = TableLeft;
            float widRight = TableLeft + OffsetX * 3.0f;
            float dec = Math.Abs(MaxTickGain - MinTickGain);
            float q = Math.Abs(MaxTickGain - MaxGain);
            float tableHeight = TableHeight * q / dec;
            float q1 = Math.Abs(MaxTickGain - MinGain);
            float tableHeight1 = TableHeight * q1 / dec;
            float heiTop = TableTop + tableHeight;
            float heiBottom = TableTop + tableHeight1;

            // This is the handle centre plus the pointer's move since p. After the first accepted
            // move p holds the handle centre, so x reduces to e.X and the centre follows the
            // pointer directly.
            float x = rect.X + e.X - p.X + rect.Width / 2;//p.X初始化为鼠标当前值
            float y = rect.Y + e.Y - p.Y + rect.Height / 2;

            if (x <= widLeft) x = widLeft;
            if (x >= widRight) x = widRight;

            if (y <= heiTop) y = heiTop;
            if (y >= heiBottom) y = heiBottom;

            // A frequency lock or Geq mode leaves both the X position and Fc unchanged.
            if (item.LockParameter != LockType.Fc && _eqType != OprateType.Geq)
            {
                rect.X = (float)Convert.ToInt32(x - rect.Width / 2);

                float fcvalue0 = x - widLeft;//Item中心与画板左边距离

                // A centre on the left edge maps to 20 Hz directly; this also avoids dividing by
                // zero below.
                if (fcvalue0 == 0)
                {
                    _mainPeqList[item.EqIndex].Fc = 20;
                }
                else
                {
                    // 2^(log2(1000) * d / (3 * OffsetX)) * 20 equals 20 * 10^(d / OffsetX). For
                    // example d = 1.5 * OffsetX gives about 632.5 Hz, stored as 632.
                    float q1_ = OffsetX * 3 / (fcvalue0);//算出Item中心每个对应单位频率的像素个数
                    float q2_ = (float)Math.Log(1000, 2);
                    float q3_ = (float)Math.Pow(2, (q2_ / q1_)) * 20;
                    string s_ = "0.".PadRight(FcPlaces + 2, '0');
                    q3_ = Convert.ToSingle(q3_.ToString(s_));
                    // x was clamped to three decades, so the result is already at most 20 kHz; the
                    // cap also absorbs rounding.
                    if (q3_ > 20000) q3_ = 20000;
                    _mainPeqList[item.EqIndex].Fc = Convert.ToUInt32(q3_);//通过下标更改Peq的Fc值
                }
            }
            // gain = MaxTickGain - (y - TableTop) / TableHeight * (MaxTickGain - MinTickGain),
            // rounded to 0.1 dB. For example y at the table's vertical middle with ±18 dB gives
            // 0.0.
            if (item.LockParameter != LockType.Gain)
            {
                rect.Y = (float)Convert.ToInt32(y - rect.Height / 2);

                float GAIN_MAX_ = MaxTickGain;
                float GAIN_MIN_ = MinTickGain;
                float hei_ = y - TableTop;
                float HEI__ = TableHeight;
                float q1_ = (hei_ / HEI__);
                float q2_ = (GAIN_MAX_ - GAIN_MIN_);
                float q3_ = q1_ * q2_;
                float q4_ = (MaxTickGain - q3_);
                _mainPeqList[item.EqIndex].Gain = Convert.ToSingle(q4_.ToString("0.0"));
            }

            // Fc and gain were already written above even if rounding leaves the position
            // unchanged; only the repaint, anchor update and event depend on an actual move.
            if (item.Rectangle.Location != rect.Location)
            {
                item.Rectangle = rect;
                this.Invalidate(false);
                // The anchor becomes the new handle centre, not the pointer position.
                p.X = rect.X + rect.Width / 2;
                p.Y = rect.Y + rect.Height / 2;
                if (PeqMoved != null)
                {
                    PeqMoved(this, e);
                }
            }
        }

        [Category("附加属性")]
        [Description("鼠标拖动高低通控点时触发")]
        public event EventHandler HlpMoved;
        /// <summary>
        /// Moves a high/low-pass handle horizontally only. H may not pass the L handle's centre and
        /// L may not pass H's, and the frequency is derived the same way as in MoveEqItem and
        /// stored as a ushort in the matching element of the main pair.
        /// </summary>
        private void MoveHlpItem(HlpItem item, MouseEventArgs e)
        {
            if (_isBtnDown == false) return;
            if (item.Visible == false) return;
            RectangleF rect = item.Rectangle;

            float widLeft = TableLeft;
            float widRight = TableLeft + OffsetX * 3.0f;

            float x = rect.X + e.X - p.X + rect.Width / 2;

            if (x <= widLeft) x = widLeft;
            if (x >= widRight) x = widRight;

            // The partner is found by name, swapping H and L in the handle's name ("0_H" pairs
            // with "0_L"), so the names from InitiHlp must keep that form.
            if (item.HorL == "H")
            {
                HlpItem other = null;
                foreach (var it in _hlpItems)
                {
                    HlpItem item1 = it as HlpItem;
                    if (item1.Name == item.Name.Replace("H", "L"))
                    {
                        other = item1;
                        break;
                    }
                }
                if (x > other.Rectangle.Left + rect.Width / 2)
                    x = other.Rectangle.Left + rect.Width / 2;
            }
            else if (item.HorL == "L")
            {
                HlpItem other = null;
                foreach (var it in _hlpItems)
                {
                    HlpItem item1 = it as HlpItem;
                    if (item1.Name == item.Name.Replace("L", "H"))
                    {
                        other = item1;
                        break;
                    }
                }
                if (x < other.Rectangle.Left + rect.Width / 2)
                    x = other.Rectangle.Left + rect.Width / 2;
            }

            rect.X = x - rect.Width / 2;

            #region 数据绑定

            // The default of 20 covers the left edge, where the log formula would divide by zero.
            float fcvalue = 20;//频率

            float fcvalue0 = x - widLeft;//获得项对应频率值

            if (fcvalue0 != 0)
            {
                float q1_ = OffsetX * 3 / (fcvalue0);
                float q2_ = (float)Math.Log(1000, 2);
                float q3_ = (float)Math.Pow(2, (q2_ / q1_)) * 20;
                string s_ = "0.".PadRight(FcPlaces + 2, '0');
                fcvalue = Convert.ToSingle(q3_.ToString(s_));
                if (fcvalue > 20000) fcvalue = 20000;
            }

            #endregion

            #region 存储数据绑定

            // H writes element 0 and L writes element 1, matching how InitiHlp laid out the pair.
            if (item.HorL == "H")
            {
                _mainHLpList[0].Fc = Convert.ToUInt16(fcvalue);
            }
            else
            {
                _mainHLpList[1].Fc = Convert.ToUInt16(fcvalue);
            }
            #endregion

            // HlpMoved is raised only when the rounded position actually changed.
            if (item.Rectangle.Location != rect.Location)
            {
                item.Rectangle = rect;
                this.Invalidate(false);

                p.X = rect.X + rect.Width / 2;
                p.Y = rect.Y + rect.Width / 2;
                if (HlpMoved != null)
                {
                    HlpMoved(this, e);
                }
            }
        }

        #region 右键菜单初始化

        /// <summary>
        /// 初始化右键菜单
        /// </summary>
        private void InlitMenu()
        {
            // Builds the two-item lock menu. The style colours come from the application colour,
            // and each item stores its LockType in Tag for item_Click and OnMouseUp to read.
            CtextMenu.RadiusStyle = RoundStyle.None;

            CtextMenu.ItemRadiusStyle = RoundStyle.None;
            CtextMenu.ItemAnamorphosis = false;
            Color color = ControlMess.AppColor;
            CtextMenu.ItemHover = RenderHelper.GetColor(color, 0, -35, -24, -9);
            CtextMenu.ItemPressed = color;
            CtextMenu.TitleColor = color;
            CtextMenu.ItemSplitter = CtextMenu.ItemHover;
            CtextMenu.ItemBorder = CtextMenu.ItemHover;

            ToolStripMenuItem item1 = new ToolStripMenuItem();
            item1.Text = _textList["LockGain"];
            item1.Name = "LockGain";
            // OnMouseUp compares this Tag with the handle's lock to decide the check mark, so each
            // Tag must be a LockType.
            item1.Tag = LockType.Gain;
            item1.TextAlign = ContentAlignment.MiddleCenter;
            item1.Click += item_Click;
            CtextMenu.Items.Add(item1);

            ToolStripMenuItem item2 = new ToolStripMenuItem();
            item2.Text = _textList["LockFreq"];
            item2.Name = "LockFreq";
            item2.Tag = LockType.Fc;
            item2.TextAlign = ContentAlignment.MiddleCenter;
            item2.Click += item_Click;
            CtextMenu.Items.Add(item2);
        }

        /// <summary>
        /// Toggles a lock on the current handle. Unchecking clears the lock entirely, while
        /// checking replaces any other lock because a handle holds only one LockType; the other
        /// item's check is synced again the next time the menu opens.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item.Checked)
            {
                item.Checked = false;
                CurrEqItem.LockParameter = LockType.None;
            }
            else
            {
                item.Checked = true;
                CurrEqItem.LockParameter = (LockType)item.Tag;
            }
        }
        #endregion

        /// <summary>
        /// Draws a hexagon inscribed in the handle rectangle, starting at the right-middle point
        /// and stepping 60 degrees, which runs clockwise on screen because Y points down.
        /// </summary>
        private void DrawRegularPoly(Graphics g, HlpItem item, Color backcolor,  Color bordercolor)
        {
            double perangle = 2 * Math.PI / 6;

            List<PointF> inpoins = new List<PointF>();
            for (int i = 0; i < 6; ++i)
            {
                double angle2 = perangle * i;
                PointF pans = new PointF();
                pans.X = (float)(item.Rectangle.X + item.Rectangle.Width / 2 + item.Rectangle.Width / 2 * Math.Cos(angle2));
                pans.Y = (float)(item.Rectangle.Y + item.Rectangle.Height / 2 + item.Rectangle.Height / 2 * Math.Sin(angle2));
                inpoins.Add(pans);
            }
            // The outline is drawn before the translucent fill, so the fill tints the inner half
            // of the border.
            using (Pen borderPen = new Pen(bordercolor, 2))
                g.DrawPolygon(borderPen, inpoins.ToArray());

            using (System.Drawing.Drawing2D.GraphicsPath shape1 = new System.Drawing.Drawing2D.GraphicsPath())
            using (SolidBrush backBrush = new SolidBrush(backcolor))
            {
                shape1.AddLines(inpoins.ToArray());  
                g.FillPath(backBrush, shape1);
            }
        }
        
        private float[] FillY_out;
        Point[] FillPoints;
        Point[] Start_EndPoints;
        /// <summary>
        /// Renders every curve into an off-screen bitmap the size of the table and draws it at the
        /// table origin. The main response is computed, clamped to the table and filled underneath;
        /// the phase trace, the main curve and then each extra curve follow. Coordinates are
        /// shifted from control space to bitmap space point by point.
        /// </summary>
        private void DrawCurveList(Graphics g)
        {
            // The native library is not called in the designer.
            if (this.DesignMode) return;

            Bitmap bitmap = new Bitmap(Convert.ToInt32(TableWidth), Convert.ToInt32(TableHeight));
            Graphics g1 = Graphics.FromImage(bitmap);
            g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Point T1 = new Point(0, 0);
            Point T2 = new Point(this.Width, 0);
            List<Point> pointer= new List<Point>();
            Point temp = new Point(0, 0);

            Peq[] peq0 = new Peq[1];
            peq0[0] = _mainPeqList[_currEqIndex];
            int listNumUse = 0;
            Hlp[] hlp = new Hlp[2];
            
            // With HLpCount 0 an empty pair is passed with count 0, so the high/low-pass filters
            // drop out of the response.
            if (_hLpCount > 0)
            {
                hlp = _mainHLpList;
                listNumUse = 2;
            }
            // ShowNum is passed as the band count, so only the visible bands shape the curve.
            FilterCurve(_mainPeqList, _showNum, hlp, listNumUse,
                           ref _yOutList[0], _pixl, _minHz, _maxHz);
            if (_showPhase)
            {
                FilterPhaseCurve(_mainPeqList, _showNum, hlp, listNumUse, ref _yPhaseOutList[0], _pixl, _minHz, _maxHz);
            }

            int TOP_ = Convert.ToInt32(_tableTop);
            int BOT_ = Convert.ToInt32(_tableTop + TableHeight);

            // Each column's row is std_y minus dB times _ratio, plus 1. Out-of-range values are
            // pushed one pixel past the top or bottom so the line leaves the bitmap, while temp is
            // clamped exactly to the edge for the fill outline.
            for (int i = 0; i < _pixl; i++)
            {
                _eqPointList[i].X = i + buttonleft;
                _eqPointList[i].Y = Convert.ToInt32(std_y - (_ratio * _yOutList[i])) + 1;
                temp = _eqPointList[i];
                if (_eqPointList[i].Y > BOT_)
                {
                    _eqPointList[i].Y = BOT_ + 1;
                    temp.Y = BOT_;
                }
                else if (_eqPointList[i].Y < TOP_)
                {
                    _eqPointList[i].Y = TOP_ - 1;
                    temp.Y = TOP_;
                }

                if (temp.Y <= BOT_)
                {
                    temp.X-= buttonleft;
                    temp.Y-= Convert.ToInt32(_tableTop);
                    pointer.Add(temp);
                }
                _eqPointList[i].X -= buttonleft;
                _eqPointList[i].Y -= Convert.ToInt32(_tableTop);
                if (_showPhase)
                {
                    _phasePointList[i].X = i + buttonleft;
                    _phasePointList[i].Y = Convert.ToInt32(std_y - (_phaseRatio * _yPhaseOutList[i])) + 1;
                    if (_phasePointList[i].Y > BOT_)
                    {
                        _phasePointList[i].Y = BOT_ + 1;
                    }
                    else if (_phasePointList[i].Y < TOP_)
                    {
                        _phasePointList[i].Y = TOP_ - 1;
                    }
                    _phasePointList[i].X -= buttonleft;
                    _phasePointList[i].Y -= Convert.ToInt32(_tableTop);
                }

            }

            // With no points there is nothing to fill or draw.
            if (pointer.Count == 0) return;
            T1 = pointer[0];
            T2 = pointer[pointer.Count - 1];

            // Adds vertical runs below the first and last curve points and points along the
            // bottom, so that the filled polygon covers the area under the curve.
            int T22 = BOT_ - T1.Y;
            for (int i = 0; i < T22; ++i)
            {
                pointer.Insert(0, new Point(T1.X, T1.Y + i));
            }
            int T23 = BOT_ - T2.Y;
            for (int i = 0; i < T23; ++i)
            {
                pointer.Add(new Point(T2.X, T2.Y + i));
            }

            int count = T2.X - T1.X;
            for (int i = 0; i < count; ++i)
            {
                pointer.Add(new Point(T1.X + 1, BOT_));
            }

            g1.FillPolygon(fillBrush, pointer.ToArray());

            // The phase trace is drawn before the main curve so that the main curve stays on top.
            if (_showPhase)
            {
                g1.DrawLines(phcurve_pen, _phasePointList);
            }
            curve_pen.Color = _mainCurveColor;
            g1.DrawLines(curve_pen, _eqPointList);

            // Extra curves reuse _yOutList and _eqPointList, which is safe only because the main
            // curve was drawn just above. Each curve uses its own high/low-pass pair only when
            // HLpList has a non-null entry for its key; otherwise the count is 0 and the hlp array
            // is ignored.
            foreach (int i in _peqList.Keys)
            {
                if (_peqList[i] == null) continue;
                peq0[0] = _peqList[i][0];
                listNumUse = 0;
                if (_hLpList.ContainsKey(i) && _hLpList[i] != null)
                {
                    hlp = _hLpList[i];
                    listNumUse = 2;
                }
                // Each extra array is passed with ShowNum as its band count, so it should hold at
                // least that many bands.
                FilterCurve(_peqList[i], _showNum, hlp, listNumUse,
                               ref _yOutList[0], _pixl, _minHz, _maxHz);
                for (int j = 0; j < _pixl; j++)
                {
                    _eqPointList[j].X = j + buttonleft;
                    _eqPointList[j].Y = Convert.ToInt32(std_y - (_ratio * _yOutList[j])) + 1;
                    if (_eqPointList[j].Y > BOT_)
                    {
                        _eqPointList[j].Y = BOT_ + 1;
                    }
                    else if (_eqPointList[j].Y < TOP_)
                    {
                        _eqPointList[j].Y = TOP_ - 1;
                    }
                    _eqPointList[j].X -= buttonleft;
                    _eqPointList[j].Y -= Convert.ToInt32(_tableTop);
                }

                // Extra curves use their ColorList colour at alpha 150, which is why the main
                // curve colour is set again on every paint.
                curve_pen.Color = Color.FromArgb(150, _colorList[i]);
                g1.DrawLines(curve_pen, _eqPointList);
            }

            g.DrawImage(bitmap, _tableLeft + 1.0f, _tableTop);

            g1.Dispose();
            bitmap.Dispose();
        }

        /// <summary>
        /// 指示鼠标是否按下
        /// </summary>
        bool _isBtnDown = false;

        /// <summary>
        /// RCO_Y holds the control height and std_y the zero-dB row, both set by
        /// InlitDrawParameters.
        /// </summary>
        int RCO_Y = 0;
        int std_y = 0;

        /// <summary>
        /// Integer left margin; adding it to a column index gives the screen X.
        /// </summary>
        int buttonleft = 0;

        /// <summary>
        /// Without a press it updates hover states. With the left button held it drags the current
        /// EQ handle or the selected high/low-pass handle according to SelectType. With the right
        /// button held on an EQ handle it changes that band's Q.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.DesignMode) return;
            Point point = e.Location;
            if (e.Button == MouseButtons.Left || (e.Button == MouseButtons.None && !_isBtnDown))
            {
                if (_isBtnDown == false)
                {

                    #region 根据位置，设置Item的状态

                    foreach (EqItem item in EqItems)
                    {
                        // The current and selected handles keep their state so their highlight is
                        // not overwritten by hover.
                        if (item == CurrEqItem) continue;

                        if (item.Rectangle.Contains(point))
                        {
                            item.MouseState = ControlState.Hover;
                        }
                        else
                        {
                            item.MouseState = ControlState.Normal;
                        }
                    }

                    foreach (HlpItem item in _hlpItems)
                    {
                        if (item == SelectedHlpItem) continue;

                        if (item.Rectangle.Contains(point))
                        {
                            item.MouseState = ControlState.Hover;
                        }
                        else
                        {
                            item.MouseState = ControlState.Normal;
                        }
                    }

                    #endregion
                    this.Invalidate(false);
                }
                else
                {
                    // SelectType was set on press, so the drag goes to whichever kind of handle
                    // was pressed.
                    if (_selectType == Select.Peq)
                    {
                        MoveEqItem(CurrEqItem, e);
                    }
                    else
                    {
                        MoveHlpItem(SelectedHlpItem, e);
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Q changes by 0.05 per pixel of horizontal movement since p1, clamped to 0.27 to
                // 15 and rounded to two decimals. For example Q 1.00 moved 10 px right becomes
                // 1.50.
                if (_isBtnDown == false) return;
                if (_eqType == OprateType.Geq) return;

                float Q = _mainPeqList[CurrEqItem.EqIndex].Q;
                float q1_ = (e.Location.X - p1.X) / 2 * 0.1f + Q;//当前鼠标与旧鼠标之间的Q差值

                p1.X = e.X;

                if (q1_ > 15) { q1_ = 15; }
                if (q1_ < 0.27) { q1_ = 0.27f; }

                _mainPeqList[CurrEqItem.EqIndex].Q = float.Parse(q1_.ToString("0.00"));
                this.Invalidate(false); 
                if (PeqMoved != null)
                {
                    PeqMoved(this, e);
                }
            }
        }

        /// <summary>
        /// Resets hover on every EQ handle except the current one; the high/low-pass handles keep
        /// their last state.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.DesignMode) return;
            foreach (EqItem item in EqItems)
            {
                if (item == CurrEqItem) continue;
                item.MouseState = ControlState.Normal;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 点击到Eq控点 或点击到空白的地方的时候 触发
        /// 
        /// 如果点击的Eq控点，需要先判断是不是当前控点的状态。然后继续处理
        /// </summary>
        [Description("在Eq控点上按下鼠标时触发"),Category("附加属性")]
        public event EventHandler EqPressed;

        /// <summary>
        /// 在高低通控点上按下鼠标时触发
        /// </summary>
        [Category("附加属性")]
        [Description("在高低通控点上按下鼠标时触发")]
        public event EventHandler HLpPressed;

        /// <summary>
        /// A left press first checks whether the already-current EQ handle or the already-selected
        /// high/low-pass handle was hit, which keeps the selection and starts a drag. Otherwise it
        /// selects whichever visible EQ handle is under the pointer and, failing that, a
        /// high/low-pass handle. A right press selects the EQ handle under the pointer for a Q
        /// drag.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.DesignMode) return;
            Point point = e.Location;

            bool isSelect = false;

            if (e.Button == MouseButtons.Left)
            {
                //判断是否按下 Eq控点
                bool isEqDown = false;
                bool isHlpDown = false;
                foreach (EqItem item in EqItems)
                {
                    if (item.Visible == false) continue;
                    // A hit on a visible handle other than the current one breaks out without a
                    // press, leaving its selection to the fallback loop below.
                    if (!item.Rectangle.Contains(point)) continue;
                    if (_currEqIndex != item.EqIndex) break;
                    isEqDown = true;
                    _isBtnDown = true;

                    p.X = e.X;
                    p.Y = e.Y;
                    break;
                }

                //再判断是否按下 高低通

                foreach (HlpItem item in _hlpItems)
                {
                    // Only a press on the handle of the same kind (H or L) as the selected one
                    // counts here.
                    if (!item.Rectangle.Contains(point)) continue;
                    if (_selectedHlpItem == null || _selectedHlpItem.HorL != item.HorL) continue;

                    isHlpDown = true;
                    _isBtnDown = true;

                    p.X = e.X;
                    p.Y = e.Y;
                    break;
                }

                //如果之前已经按下了选中的Eq控点
                if (_selectType == Select.Peq && isEqDown)
                {
                    // The current EQ handle was pressed again, so the selection is kept and only
                    // EqPressed is raised.
                    CurrEqItem.IsSelect = true;
                    _selectType = Select.Peq;
                    if (EqPressed != null)
                    {
                        EqPressed(this, e);
                    }
                }
                else if ((_selectType == Select.Hp && isHlpDown) || (_selectType == Select.Lp && isHlpDown))
                {
                    _selectedHlpItem.IsSelect = true;
                    if (HLpPressed != null)
                    {
                        HLpPressed(this, e);
                    }
                }
                else
                {
                    //按下其他地方
                    foreach (EqItem item in EqItems)
                    {
                        // Every EQ handle not under the pointer is deselected. A press that lands
                        // on a high/low-pass handle therefore also clears EQ selection.
                        if (item.Rectangle.Contains(point))
                        {
                            // A hidden handle under the pointer is skipped; it is neither selected
                            // nor reset.
                            if (!item.Visible) continue;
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

                            item.IsSelect = true;
                            _selectType = Select.Peq;
                            _isBtnDown = true;
                            p.X = e.X;
                            p.Y = e.Y;
                            isSelect = true;
                        }
                        else
                        {
                            item.IsSelect = false;
                            item.MouseState = ControlState.Normal;
                            this.Invalidate(false);                            
                        }
                    }

                    //是否按下了Eq控点
                    if (isSelect)
                    {
                        if (EqPressed != null)
                        {
                            EqPressed(this, e);
                        }
                    }
                    else
                    {
                        //是否按下了高低通控点
                        foreach (HlpItem item in _hlpItems)
                        {
                            // Reached only when no EQ handle was hit. SelectType follows the
                            // handle's HorL, so later drags move this handle.
                            if (item.Rectangle.Contains(point))
                            {
                                if (item != SelectedHlpItem)
                                {
                                    _selectedHlpItem = item;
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
                                _selectType = item.HorL == "H" ? Select.Hp : Select.Lp;
                                _isBtnDown = true;
                                p.X = e.X;
                                p.Y = e.Y;
                                isSelect = true;
                            }
                            else
                            {
                                item.IsSelect = false;
                                item.MouseState = ControlState.Normal;
                                this.Invalidate(false);
                            }
                        }

                        if (isSelect)
                        {
                            if (HLpPressed != null)
                            {
                                HLpPressed(this, e);
                            }
                        }
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A hidden handle under the pointer ends the handler at once. Otherwise the last
                // matching visible handle becomes current and p1 anchors the Q drag.
                foreach (EqItem item in EqItems)
                {
                    if (item.Rectangle.Contains(point))
                    {
                        if (!item.Visible ) return;
                        _selectType = Select.Peq;
                        _currEqItem = item;
                        _currEqIndex = item.EqIndex;
                        item.MouseState = ControlState.Pressed;
                        _isBtnDown = true;
                        p1.X = e.X;
                        p1.Y = e.Y;
                        isSelect = true;
                    }
                }

                if (isSelect)
                {
                    if (EqPressed != null)
                    {
                        EqPressed(this, e);
                    }
                }
            }
        }

        /// <summary>
        /// 鼠标高低通控点按下松开时触发
        /// </summary>
        [Description("鼠标高低通控点按下松开时触发")]
        [Category("附加属性")]
        public event EventHandler HlpMouseUp;

        /// <summary>
        /// 鼠标Eq控点按下松开时触发
        /// </summary>
        [Description("鼠标Eq控点按下松开时触发")]
        [Category("附加属性")]
        public event EventHandler EqMouseUp;

        /// <summary>
        /// Ends any drag, then refreshes hover and selection and raises EqMouseUp or HlpMouseUp for
        /// a release over a handle. A right release over the current EQ handle opens the lock menu
        /// with its check marks synced.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this.DesignMode) return;
            Point point = e.Location;
            bool isSelect = false;

            // Cleared before anything else, so DrawFcText stops drawing the drag label on the next
            // paint.
            _isBtnDown = false; //当前鼠标未按下

            if (e.Button == MouseButtons.Left)
            {
                foreach (EqItem item in EqItems)
                {
                    if (!item.Visible) continue;
                    if (item != CurrEqItem)
                    {
                        if (item.Rectangle.Contains(point))
                        {
                            item.MouseState = ControlState.Hover;
                            isSelect = true;
                        }
                        else
                        {
                            item.MouseState = ControlState.Normal;
                        }
                    }
                    else
                    {
                        // The current handle stays selected only if the release lands on it; after
                        // a fast drag that left the pointer outside, it is deselected.
                        if (item.Rectangle.Contains(point))
                        {
                            item.IsSelect = true;
                            isSelect = true;
                        }
                        else
                        {
                            item.IsSelect = false;
                        }
                    }
                }

                // Returns before base.OnMouseUp, so the control's MouseUp event is not raised for
                // a release over an EQ handle.
                if (isSelect)
                {
                    if (EqMouseUp != null)
                    {
                        EqMouseUp(this, e);
                    }
                    return;
                }

                foreach (HlpItem item in _hlpItems)
                {
                    if (item.Rectangle.Contains(point)) isSelect = true;
                }

                if (isSelect)
                {
                    if (HlpMouseUp != null)
                    {
                        HlpMouseUp(this, e);
                    }
                }

                base.OnMouseUp(e);
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Check marks are rebuilt from the handle's lock each time the menu opens, and a
                // handle with no lock leaves both items unchecked.
                if (CurrEqItem.Rectangle.Contains(e.Location))
                {

                    foreach (ToolStripItem item in CtextMenu.Items)
                    {
                        if (item is ToolStripMenuItem)
                        {
                            ToolStripMenuItem temp = item as ToolStripMenuItem;
                            if ((LockType)temp.Tag == CurrEqItem.LockParameter && CurrEqItem.LockParameter != LockType.None)
                            {
                                temp.Checked = true;
                            }
                            else
                            {
                                temp.Checked = false;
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
                    // _isBtnDown was cleared at the top of this method, so this test passes and
                    // the base handler runs.
                    if (!_isBtnDown)
                        base.OnMouseUp(e);
                }
            }

        }

        //根据字符参数获得集合中对用的高低通实例
        private HlpItem GetHlpItem(string HorL)
        {
            // Matches only pair 0, which is the only pair InitiHlp creates.
            if (_hlpItems == null) return null;
            foreach (HlpItem item in _hlpItems)
            {
                if (item.HlpIndex == 0 && item.HorL == HorL) return item;
            }
            return null;
        }

        /// <summary>
        /// 设置高低通的Fc
        /// </summary>
        /// <param name="HorL"></param>
        /// <param name="fc"></param>
        public void SetHlpFc(string HorL, float fc)
        {
            // Moves the H or L handle to x = TableLeft + OffsetX * log10(fc / 20) and stores fc in
            // the main pair. fc must be positive for the logarithm and fit a ushort. With OffsetX
            // 176.6, 1 kHz lands about 300 px right of TableLeft.
            HlpItem item = GetHlpItem(HorL);
            if (item == null) return;

            RectangleF rect = item.Rectangle;
            rect.X = _tableLeft + ((float)Math.Log10(fc) - 1) * OffsetX - _pStepList[0] - _hlpItemSize.Width / 2f;

            item.Rectangle = rect;


            if (HorL == "H")
            {
                _mainHLpList[0].Fc = Convert.ToUInt16(fc);
            }
            else
            {
                _mainHLpList[1].Fc = Convert.ToUInt16(fc);
            }

            this.Invalidate(false);
        }

        /// <summary>
        /// 设置高低通的 Slope
        /// </summary>
        /// <param name="HorL"></param>
        /// <param name="slope"></param>
        public void SetHlpSlope(string HorL, byte slope)
        {
            // Only the stored slope changes; the handle stays where it is.
            if (HorL == "H")
            {
                _mainHLpList[0].Slope = slope;
            }
            else
            {
                _mainHLpList[1].Slope = slope;
            }
            this.Invalidate(false);
        }

        /// <summary>
        /// 设置高低通的 ByPass
        /// </summary>
        /// <param name="HorL"></param>
        /// <param name="bypass"></param>
        public void SetHlpBypass(string HorL, byte bypass)
        {
            // The value is stored in the pair's Enable field.
            if (HorL == "H")
            {
                _mainHLpList[0].Enable = bypass;
            }
            else
            {
                _mainHLpList[1].Enable = bypass;
            }
            this.Invalidate(false);
        }

        /// <summary>
        /// 设置高低通的参数
        /// </summary>
        /// <param name="HorL"></param>
        /// <param name="fc"></param>
        /// <param name="slope"></param>
        /// <param name="bypass"></param>
        public void SetHlp(string HorL, float fc, byte slope, byte bypass)
        {
            // Combines SetHlpFc, SetHlpSlope and SetHlpBypass in one call with a single repaint.
            HlpItem item = GetHlpItem(HorL);
            if (item == null) return;

            RectangleF rect = item.Rectangle;
            rect.X = _tableLeft + ((float)Math.Log10(fc) - 1) * OffsetX - _pStepList[0] - _hlpItemSize.Width / 2f;

            item.Rectangle = rect;

            if (HorL == "H")
            {
                _mainHLpList[0].Fc = Convert.ToUInt16(fc);
                _mainHLpList[0].Slope = slope;
                _mainHLpList[0].Enable = bypass;
            }
            else
            {
                _mainHLpList[1].Fc = Convert.ToUInt16(fc);
                _mainHLpList[1].Slope = slope;
                _mainHLpList[1].Enable = bypass;
            }

            this.Invalidate(false);
        }

        /// <summary>
        /// 设置Eq控点的增益
        /// </summary>
        /// <param name="eqIndex"></param>
        /// <param name="gain"></param>
        public void SetEqGain(int eqIndex, float gain)
        {
            // Places the handle at y = TableTop + TableHeight * |MaxTickGain - gain| / span - half
            // the handle height - 0.5 and stores gain as given. Unlike dragging, the value is not
            // clamped to MinGain/MaxGain; for example 6 dB on a 110 px ±18 dB table sits 36.7 px
            // below the top before the offsets.
            EqItem item = _eqItems[eqIndex];
            float dec = Math.Abs(_maxTickGain - _minTickGain);
            float q = Math.Abs(_maxTickGain - gain);
            float per = q / dec;

            RectangleF rect = item.Rectangle;
            rect.Y = _tableTop + TableHeight * per - _eqItemSize.Height / 2f - 0.5f;

            _mainPeqList[eqIndex].Gain = gain;
            item.Rectangle = rect;
            this.Invalidate(false); 
        }

        /// <summary>
        /// 设置Eq控点的频率
        /// </summary>
        /// <param name="eqIndex"></param>
        /// <param name="fc"></param>
        public void SetEqFc(int eqIndex, float fc)
        {
            // Uses the same log placement as SetHlpFc with the EQ handle width, rounding X to
            // whole pixels. Fc is converted through a ushort, so fc must be positive and at most
            // 65535.
            EqItem item = _eqItems[eqIndex];

            RectangleF rect = item.Rectangle;
            rect.X = (float)Convert.ToInt32(_tableLeft + ((float)Math.Log10(fc) - 1) * OffsetX - _pStepList[0] - _eqItemSize.Width / 2f);

            _mainPeqList[eqIndex].Fc = Convert.ToUInt16(fc);
            item.Rectangle = rect;

            this.Invalidate(false);
        }

        /// <summary>
        /// 设置Eq控点的类型
        /// </summary>
        /// <param name="eqIndex"></param>
        /// <param name="type"></param>
        public void SetEqType(int eqIndex, byte type)
        {
            // Only the stored type changes; the repaint recomputes the curve with it.
            _mainPeqList[eqIndex].Type = type;
            this.Invalidate(false);
        }

        /// <summary>
        /// 设置Eq控点的Q值
        /// </summary>
        /// <param name="eqIndex"></param>
        /// <param name="Qvalue"></param>
        public void SetEqQ(int eqIndex, float Qvalue)
        {
            // Stores Q as given, without the 0.27 to 15 range that right-dragging enforces.
            _mainPeqList[eqIndex].Q = Qvalue;
            this.Invalidate(false);
        }

        /// <summary>
        /// 设置Eq控点旁通
        /// </summary>
        /// <param name="eqIndex"></param>
        /// <param name="bypass"></param>
        public void SetEqBypass(int eqIndex, byte bypass)
        {
            // Stores the band's bypass byte, which the native curve functions receive with the
            // band.
            _mainPeqList[eqIndex].Bypass = bypass;
            this.Invalidate(false);
        }

        /// <summary>
        /// 设置Eq控点
        /// </summary>
        /// <param name="eqIndex"></param>
        /// <param name="type"></param>
        /// <param name="fc"></param>
        /// <param name="gain"></param>
        /// <param name="Qvalue"></param>
        /// <param name="bypass"></param>
        public void SetEq(int eqIndex, byte type, float fc, float gain, float Qvalue, byte bypass)
        {
            // Sets every field of one band and places its handle in both axes with the formulas of
            // SetEqGain and SetEqFc, with a single repaint. X is not rounded here.
            EqItem item = _eqItems[eqIndex];
            RectangleF rect = item.Rectangle;
            float dec = Math.Abs(_maxTickGain - _minTickGain);
            float q = Math.Abs(_maxTickGain - gain);
            float per = q / dec;

            rect.Y = _tableTop + TableHeight * per - _eqItemSize.Height / 2f - 0.5f;
            rect.X = _tableLeft + ((float)Math.Log10(fc) - 1) * OffsetX - _pStepList[0] - _eqItemSize.Width / 2f;

            _mainPeqList[eqIndex].Gain = gain;
            _mainPeqList[eqIndex].Fc = Convert.ToUInt16(fc);
            _mainPeqList[eqIndex].Type = type;
            _mainPeqList[eqIndex].Q = Qvalue;
            _mainPeqList[eqIndex].Bypass = bypass;

            item.Rectangle = rect;

            this.Invalidate(false);
        }

        /// <summary>
        /// 设置其他曲线赋值
        /// </summary>
        /// <param name="index"></param>
        /// <param name="eqIndex"></param>
        /// <param name="type"></param>
        /// <param name="fc"></param>
        /// <param name="gain"></param>
        /// <param name="Qvalue"></param>
        /// <param name="bypass"></param>
        public void SetOtherEq(int index, int eqIndex, byte type, float fc, float gain, float Qvalue, byte bypass)
        {
            // Writes into an extra curve's band array. The key must map to a non-null array with
            // at least eqIndex + 1 bands; CurveCount alone stores only nulls, so callers must
            // first place arrays in PeqList.
            _peqList[index][eqIndex].Gain = gain;
            _peqList[index][eqIndex].Fc = Convert.ToUInt16(fc);
            _peqList[index][eqIndex].Type = type;
            _peqList[index][eqIndex].Q = Qvalue;
            _peqList[index][eqIndex].Bypass = bypass;

            this.Invalidate(false);
        }

        /// <summary>
        /// 设置其他曲线高低通
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="HorL"></param>
        /// <param name="fc"></param>
        /// <param name="slope"></param>
        /// <param name="bypass"></param>
        public void SetOtherHlp(int Index, string HorL, float fc, byte slope, byte bypass)
        {

            // A missing key returns quietly, but an existing key must also hold a two-element
            // array, because HLpCount stores null for each key.
            if (!_hLpList.ContainsKey(Index)) return;

            if (HorL == "H")
            {
                
                _hLpList[Index][0].Fc = Convert.ToUInt16(fc);
                _hLpList[Index][0].Slope = slope;
                _hLpList[Index][0].Enable = bypass;
            }
            else
            {
                
                _hLpList[Index][1].Fc = Convert.ToUInt16(fc);
                _hLpList[Index][1].Slope = slope;
                _hLpList[Index][1].Enable = bypass;
            }


            this.Invalidate(false);
        }

        /// <summary>
        /// Produces "key|text" pairs joined by ";", the same format SetLableText reads, so the
        /// result can be edited and passed back.
        /// </summary>
        public string GetLableText()
        {
            string str = "";
            str += "Gain" + "|" + _textList["Gain"] + ";";
            str += "Num" + "|" + _textList["Num"] + ";";
            str += "Freq" + "|" + _textList["Freq"] + ";";
            str += "Q" + "|" + _textList["Q"]  + ";";
            str += "Bp" + "|" + _textList["Bp"]  + ";";
            str += "LockGain" + "|" + _textList["LockGain"] + ";";
            str += "LockFreq" + "|" + _textList["LockFreq"]  ;

            return str;
        }

        /// <summary>
        /// 设置控件上面的文字信息
        /// </summary>
        /// <param name="NameAndTexts">以";"分隔的"类型|文本"列表，类型具体值如下
        /// value="Gain"             Gain：
        /// value="Num"              Num：
        /// value="Freq"             Freq：
        /// value="Q"                Q：
        /// value="Bp"               EQ BYPASS
        /// value="LockGain"         Lock Gain
        /// value="LockFreq"         Lock Freq
        ///</param>
        public void SetLableText(string NameAndTexts)
        {
            // Splits on ";" and then "|", skips pieces without a "|" and uses only the first two
            // parts. Unknown keys are added, and the two lock keys also rename their menu items.
            // Any exception is swallowed, keeping whatever was applied before it; texts containing
            // ";" or "|" cannot be expressed in this format.
            try
            {
                if (string.IsNullOrEmpty(NameAndTexts)) return;
                string[] strs = NameAndTexts.Split(';');
                foreach (string str in strs)
                {
                    string[] textValues = str.Split('|');
                    if (textValues.Length < 2) continue;
                    _textList[textValues[0]] = textValues[1];
                    if (textValues[0] == "LockGain" || textValues[0] == "LockFreq")
                    {
                        CtextMenu.Items[textValues[0]].Text = textValues[1];
                    }
                }
                this.Invalidate(false);
            }
            catch { }
        }
    }
}
