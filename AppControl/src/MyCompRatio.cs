/*
 * Draws a square transfer graph on one dB scale from MinValue to MaxValue for both axes, with a
 * grid every SteptValue dB. Inlit turns the control width and the scale into pixel geometry.
 * drawCurve turns Threshold and Ratio into the three-point curve, the fill polygon and the
 * positions of the two draggable handles, "Thd" and "Rate". A drag runs through OnMouseDown (pick
 * a handle), OnMouseMove (new value, redrawn curve, ButtonThdMoved or ButtonRateMoved) and
 * OnMouseUp. OnPaint draws grid, labels, curve, the soft-knee arc from Knee and RexPd, the bypass
 * "OFF" and the handles last. Captions are exchanged through IText.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AppControl
{
    public class MyCompRatio : Control,IText
    {
        #region 字段
        /// <summary>
        /// Mouse position at the last drag step; each move is measured from it and then replaced by
        /// e.Location.
        /// </summary>
        private PointF p;
        /// <summary>
        /// Captions read by OnPaint and DrawArc under the keys Unit, Ratio and Thrd; only existing
        /// keys can be changed through SetLableText.
        /// </summary>
        private Dictionary<string, string> _textList = new Dictionary<string, string>();
        /// <summary>
        /// The two handles, looked up throughout by the literal keys "Thd" and "Rate".
        /// </summary>
        private Dictionary<string, CpRItem> BtnList = new Dictionary<string, CpRItem>();
        /// <summary>
        /// The curve: [0] the table's bottom-left corner, [1] the knee at the threshold, [2] the
        /// curve's end on the right edge.
        /// </summary>
        private PointF[] points;
        /// <summary>
        /// Fill polygon: bottom-left, bottom-right, the curve end, and the left edge at the curve
        /// end's height.
        /// </summary>
        private PointF[] Start_EndPoints;
        private bool _isBtnDown = false;
        #region 参数
        /// <summary>
        /// Margins in pixels between the control edge and the table.
        /// </summary>
        private float _tableLeft = 25;
        private float _tableRight = 15;
        private float _tableTop = 20;
        /// <summary>
        /// step is the pixel size of one SteptValue; pWidth and pHeight are the table size. Inlit
        /// replaces these defaults once the control has a width.
        /// </summary>
        private float step = 14, pWidth = 140, pHeight=140;
        /// <summary>
        /// row is the number of whole grid steps in the scale; offsetvalue is the leftover pixels
        /// at the top of the table.
        /// </summary>
        private int row = 0;
        private float offsetvalue = 0;
        private int _maxValue = 21, _minValue = -90;
        /// <summary>
        /// Band the Thd drag keeps the threshold in.
        /// </summary>
        private int _inMaxValue = 21, _inMinValue = -90;
        /// <summary>
        /// MaxRate bounds the ratio reached by dragging the Rate handle.
        /// </summary>
        private float _minRate = 1, _maxRate = 60;
        private int _steptValue = 15;
        private float _threshold = -90, _ratio = 1;
        private bool _byPass = false;
        private float _rexPd = 1, _knee = 0;
        private string _channelName = "";

        private int _btnWidth = 10;
        private Color _btnColor = Color.FromArgb(199, 210, 216);
        private Color _lineColor = Color.Green, _tickColor = Color.Yellow, _activeBtnColor = Color.Yellow, _curveColor = Color.FromArgb(255, 25, 172, 255);
        private Font _tickFont = new Font(SystemFonts.DefaultFont.Name, 8);
        private Font _btnFont = new Font(SystemFonts.DefaultFont.Name, 10);
        private bool _drawValueText = true;
        #endregion
        #endregion

        #region 构造函数
        public MyCompRatio()
        {
            SetStyle(ControlStyles.UserPaint| ControlStyles.ResizeRedraw| ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
            | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.Black;

            points = new PointF[3];
            Start_EndPoints = new PointF[4];
            CpRItem ItemT = new CpRItem();
            ItemT.Name = "Thd";
            ItemT.Text = "T";
            ItemT.BackColor = _btnColor;
            ItemT.Value = 0;
            BtnList.Add("Thd", ItemT);

            CpRItem ItemRatio = new CpRItem();
            ItemRatio.BackColor = _btnColor;
            ItemRatio.Name = "Rate";
            ItemRatio.Text = "R";
            ItemRatio.Value = 0;
            BtnList.Add("Rate", ItemRatio);

            _textList.Add("Unit", "Unit：dB");
            _textList.Add("Ratio", "Ratio：");
            _textList.Add("Thrd", "Thrd：");
        }
        #endregion

        #region 公共属性
        /// <summary>
        /// The three table margins only repaint. pWidth, step and the curve are recomputed by Inlit
        /// at the next size or scale change.
        /// </summary>
        public float TableLeft
        {
            set
            {
                if (_tableLeft == value) return;
                _tableLeft = value;
                Invalidate(false);
            }
            get { return _tableLeft;  }
        }
        public float TableRight
        {
            set
            {
                if (_tableRight == value) return;
                _tableRight = value;
                Invalidate(false);
            }
            get { return _tableRight;  }
        }
        public float TableTop
        {
            set
            {
                if (_tableTop == value) return;
                _tableTop = value;
                Invalidate(false);
            }
            get { return _tableTop;  }
        }
        /// <summary>
        /// 刻度最大值
        /// </summary>
        [Category("附加属性")]
        [Description("刻度最大值")]
        public int MaxValue
        {
            set
            {
                if (_maxValue == value) return;
                _maxValue = value;
                // A new scale needs Inlit to rebuild the grid and the curve before the repaint.
                Inlit();
                Invalidate();
            }
            get { return _maxValue; }
        }
        /// <summary>
        /// 刻度最小值
        /// </summary>
        [Category("附加属性")]
        [Description("刻度最小值")]
        public int MinValue
        {
            set
            {
                if (_minValue == value) return;
                _minValue = value;
                // The threshold is reset to the new minimum, which puts the knee at the table's
                // bottom-left.
                _threshold = _minValue;
                Inlit();
                Invalidate();

            }
            get { return _minValue; }
        }
        /// <summary>
        /// 输入最大值
        /// </summary>
        [Category("附加属性")]
        [Description("输入最大值")]
        public int InMaxValue
        {
            set
            {
                if (value == _inMaxValue) return;

                // Clamped to MaxValue as it stands now; a later change of MaxValue does not clamp
                // it again.
                if (value > _maxValue) _inMaxValue = _maxValue;
                else
                    _inMaxValue = value;

                Invalidate();
            }
            get { return _inMaxValue; }
        }
        /// <summary>
        /// 输入最小值
        /// </summary>
        [Category("附加属性")]
        [Description("输入最小值")]
        public int InMinValue
        {
            set
            {
                if (value == _inMinValue) return;

                // Clamped to MinValue as it stands now, in the same way.
                if (value < _minValue) _inMinValue = _minValue;
                else
                    _inMinValue = value;

                Invalidate();
            }
            get { return _inMinValue; }
        }
        /// <summary>
        /// 压缩比最小值
        /// </summary>
        [Category("附加属性")]
        [Description("压缩比最小值")]
        public float MinRate
        {
            set
            {
                _minRate = value;
            }
            get { return _minRate; }
        }
        /// <summary>
        /// 压缩比最大值
        /// </summary>
        [Category("附加属性")]
        [Description("压缩比最大值")]
        public float MaxRate
        {
            set
            {
                // Only the Rate drag is bounded by this; the Ratio setter accepts any value.
                _maxRate = value;
            }
            get { return _maxRate; }
        }
        /// <summary>
        /// 步进值
        /// </summary>
        [Category("附加属性")]
        [Description("步进值")]
        public int SteptValue
        {
            get
            {
                return _steptValue;
            }

            set
            {
                _steptValue = value;
                // The grid depends on the step, so Inlit runs again.
                Inlit();
                Invalidate();
            }
        }
        /// <summary>
        /// 启动电平
        /// </summary>
        [Category("附加属性")]
        [Description("启动电平")]
        public float Threshold
        {
            set
            {
                _threshold = value;
                // Not clamped to InMinValue..InMaxValue; drawCurve moves both handles to the new
                // curve.
                drawCurve(BtnList["Thd"], _threshold, _ratio);
                Invalidate();

            }
            get
            {
                // Reads back rounded to whole dB: an internal -46.4 returns -46, while the field
                // keeps the fraction.
                decimal temp = Convert.ToDecimal(_threshold.ToString("0"));
                float v = (float)temp;
                return v;
            }
        }
        /// <summary>
        ///  压缩比
        /// </summary>
        [Category("附加属性")]
        [Description("压缩比")]
        public float Ratio
        {
            set
            {
                _ratio = value;
                // The Rate handle is passed; drawCurve still moves it to the curve end, and the
                // threshold and the Thd handle stay where they were.
                drawCurve(BtnList["Rate"], _threshold, _ratio);
                Invalidate();

            }
            get
            {
                // Rounded to one decimal: 2.64 reads back as 2.6.
                decimal temp = Convert.ToDecimal(_ratio.ToString("0.0"));
                float v = (float)temp;
                return v;
            }
        }
        /// <summary>
        /// 旁通
        /// </summary>
        [Category("附加属性")]
        [Description("旁通")]
        public bool Bypass
        {
            set
            {
                // Bypass only adds the "OFF" overlay; the curve and handles are still drawn and
                // can still be dragged.
                _byPass = value;
                Invalidate();

            }
            get { return _byPass; }
        }
        /// <summary>
        /// 扩展比
        /// </summary>
        [Category("附加属性")]
        [Description("扩展比")]
        public float RexPd
        {
            set
            {
                // RexPd is the slope of the line below the knee in DrawArc, and so shapes the
                // soft-knee arc.
                _rexPd = value;
                Invalidate();
            }
            get { return _rexPd; }
        }
        /// <summary>
        /// 深度，即软拐点值(Knee)
        /// </summary>
        [Category("附加属性")]
        [Description("深度，即软拐点值(Knee)")]
        public float Knee
        {
            set
            {
                // Knee 0 turns the soft-knee arc off.
                _knee = value;
                Invalidate();
            }
            get { return _knee; }
        }
        /// <summary>
        /// 通道名称
        /// </summary>
        [Category("附加属性")]
        [Description("通道名称")]
        public string ChannelName
        {
            set
            {
                _channelName = value;
            }
            get { return _channelName; }
        }
        [Category("附加属性")]
        [Description("控点大小")]
        public int BtnWidt
        {
            get { return _btnWidth; }
            set
            {
                if (_btnWidth == value) return;
                _btnWidth = value;
                // Inlit gives both handles the new size.
                Inlit();
                Invalidate();
            }
        }
        [Category("附加属性")]
        [Description("控点颜色")]
        public Color BtnColor
        {
            get { return _btnColor; }
            set
            {
                if (_btnColor == value) return;
                _btnColor = value;

                // Both handles take the new colour.
                foreach (var item in BtnList.Keys)
                    BtnList[item].BackColor = _btnColor;

                Invalidate();
            }
        }
        [Category("附加属性")]
        [Description("线条颜色")]
        public Color LineColor
        {
            get { return _lineColor; }
            set
            {
                if (_lineColor == value) return;
                _lineColor = value;
                Invalidate();
            }
        }
        [Category("附加属性")]
        [Description("刻度颜色")]
        public Color TickColor
        {
            get { return _tickColor; }
            set
            {
                if (_tickColor == value) return;
                _tickColor = value;
                Invalidate();
            }
        }
        [Category("附加属性")]
        [Description("选中控点颜色")]
        public Color ActiveBtnColor
        {
            get { return _activeBtnColor; }
            set
            {
                if (_activeBtnColor == value) return;
                _activeBtnColor = value;
                Invalidate();
            }
        }
        [Category("附加属性")]
        [Description("曲线颜色")]
        public Color CurveColor
        {
            get { return _curveColor; }
            set
            {
                if (_curveColor == value) return;
                _curveColor = value;
                Invalidate();
            }
        }
        [Category("附加属性")]
        [Description("刻度颜色")]
        public Font TickFont
        {
            get { return _tickFont; }
            set
            {
                if (_tickFont == value) return;
                _tickFont = value;
                Invalidate();
            }
        }
        [Category("附加属性")]
        [Description("控点字体")]
        public Font BtnFont
        {
            get { return _btnFont; }
            set
            {
                if (_btnFont == value) return;
                _btnFont = value;
                Invalidate();
            }
        }
        [Category("附加属性")]
        [Description("是否显示值文本")]
        public bool DrawValueText
        {
            get { return _drawValueText; }
            set
            {
                if (_drawValueText == value) return;
                _drawValueText = value;
                Invalidate();
            }
        }
        #endregion

        #region 绘图
        protected override void OnPaint(PaintEventArgs e)
        {
            // Any exception while painting is caught below, and the rest of that frame is left
            // undrawn.
            try
            {
                Graphics g = e.Graphics;
                Pen p = new Pen(_lineColor, 1);
                string text = "";
                SizeF size = new SizeF();
                StringFormat format = new StringFormat(StringFormatFlags.FitBlackBox);
                SolidBrush tickBrush = new SolidBrush(_tickColor);
                format.Alignment = StringAlignment.Far;
                format.LineAlignment = StringAlignment.Far;
                // Outline of the square table.
                g.DrawLine(p, _tableLeft, _tableTop, _tableLeft + pWidth, _tableTop);
                g.DrawLine(p, _tableLeft, _tableTop + pHeight, _tableLeft + pWidth, _tableTop + pHeight);
                g.DrawLine(p, _tableLeft, _tableTop, _tableLeft, _tableTop + pHeight);
                g.DrawLine(p, _tableLeft + pWidth, _tableTop, _tableLeft + pWidth, _tableTop + pHeight);

                // Horizontal lines are placed from top + offsetvalue, so they fall on MinValue +
                // k·SteptValue counted up from the bottom. At width 180 with the defaults: pHeight
                // 140, row 111/15 = 7, step 140/7.4 ≈ 18.92, offsetvalue ≈ 7.57.
                for (int i = 0; i < row; i++)
                {
                    g.DrawLine(p, _tableLeft, _tableTop + offsetvalue + step * i, _tableLeft + pWidth, _tableTop + offsetvalue + step * i);
                    g.DrawLine(p, _tableLeft + step * (i + 1), _tableTop, _tableLeft + step * (i + 1), _tableTop + pHeight);
                }

                for (int i = 0; i <= row; i++)
                {
                    format.Alignment = StringAlignment.Far;
                    text = (_minValue + i * _steptValue).ToString("0");
                    size = g.MeasureString(text, _tickFont);
                    // Even i labels the left axis at MinValue + i·step. Odd i labels the bottom
                    // axis at the next value, (i+1). With the defaults the left axis shows -90,
                    // -60, -30, 0 and the bottom -60, -30, 0; 30 is skipped because it exceeds 21.
                    if (i % 2 == 0)
                    {
                        RectangleF rect = new RectangleF(_tableLeft - size.Width - 1f, _tableTop + pHeight - step * i - size.Height / 2f, size.Width, size.Height);
                        g.DrawString(text, _tickFont, tickBrush, rect, format);
                    }
                    else
                    {
                        format.Alignment = StringAlignment.Center;
                        float value = _minValue + (i + 1) * _steptValue;
                        if (value > _maxValue)
                            continue;
                        text = value.ToString("0");
                        RectangleF rect = new RectangleF(_tableLeft + step * (i + 1) - size.Width / 2f, _tableTop + pHeight + 2f, size.Width, size.Height);
                        g.DrawString(value.ToString("0"), _tickFont, tickBrush, rect, format);
                    }

                }
                #region 绘制边缘值
                // When |MaxValue| + |MinValue| is not a multiple of the step, MaxValue is written
                // at the top of the left axis and the right end of the bottom axis. The defaults
                // give 21 + 90 = 111, remainder 6, so "+21".
                if ((Math.Abs(_maxValue) + Math.Abs(_minValue)) % Math.Abs(_steptValue) > 0)
                {
                    string v = Math.Abs(_maxValue).ToString("0");
                    // The magnitude gets an explicit "+" or "-"; zero has no sign.
                    if (_maxValue > 0) v = "+" + v;
                    else if (_maxValue < 0) v = "-" + v;
                    format.Alignment = StringAlignment.Far;
                    size = g.MeasureString(v, _tickFont);
                    RectangleF rect = new RectangleF(_tableLeft - size.Width - 1f, _tableTop - size.Height / 2f, size.Width, size.Height);
                    g.DrawString(v, _tickFont, tickBrush, rect, format);

                    format.Alignment = StringAlignment.Center;
                    size = g.MeasureString(v, _tickFont);
                    rect = new RectangleF(_tableLeft + pWidth - size.Width / 2f, _tableTop + pHeight + 2f, size.Width, size.Height);
                    g.DrawString(v, _tickFont, tickBrush, rect, format);
                }
                #endregion
                #region  绘制top刻度单位
                string text_unit = _textList["Unit"];
                float unit_w = g.MeasureString(text_unit, _tickFont).Width;
                float unit_h = g.MeasureString(text_unit, _tickFont).Height;
                // The unit caption is centred over the table, inside the top margin.
                RectangleF unitrect = new RectangleF(_tableLeft + (pWidth - unit_w) / 2, (_tableTop - unit_h) / 2, unit_w, unit_h);
                g.DrawString(text_unit, _tickFont, tickBrush, unitrect, format);
                #endregion
                #region 绘制曲线/EQ
                Pen curvePen = new Pen(_curveColor, 2);
                SolidBrush fillBrush = new SolidBrush(Color.FromArgb(50, Color.White));
                g.SmoothingMode = SmoothingMode.HighQuality;
                // Curve first, then the translucent fill, then the soft-knee arc over both.
                g.DrawLines(curvePen, points);
                g.FillPolygon(fillBrush, Start_EndPoints);
                curvePen.Dispose();
                fillBrush.Dispose();
                DrawArc(g);
                #endregion
                format.Alignment = StringAlignment.Near;
                size = g.MeasureString(this.Text, this.Font);
                // Text is drawn faintly (alpha 100) near the table's top-left.
                RectangleF rf=new RectangleF(_tableLeft+10,
                    _tableTop+30, size.Width, size.Height);
                using (SolidBrush textBrush = new SolidBrush(Color.FromArgb(100, this.ForeColor)))
                    g.DrawString(this.Text, this.Font, textBrush, rf, format);

                #region 绘制阈、比信息
                if (_drawValueText)
                {
                    string sRatio = _textList["Ratio"];
                    Font f2 = new Font(SystemFonts.DefaultFont.Name, 8);
                    string valueRatio = sRatio + _ratio.ToString("0.0") + ":1";
                    float vw = g.MeasureString(valueRatio, f2).Width;
                    float vh = g.MeasureString(valueRatio, f2).Height;
                    // The ratio caption sits near the curve end, e.g. "Ratio：2.6:1" for a ratio of
                    // 2.64.
                    rf = new RectangleF(points[2].X - vw+4, points[2].Y-vw+40, vw, vh);
                    g.DrawString(valueRatio, f2, Brushes.White, rf, format);
                    f2.Dispose();
                }
                #endregion
                #region 旁通效果
                if(_byPass)
                {
                    Font f3 = new Font(SystemFonts.DefaultFont.Name,40,FontStyle.Bold);
                    string offString = "OFF";
                    float vw = g.MeasureString(offString, f3).Width;
                    float vh = g.MeasureString(offString, f3).Height;
                    // Large "OFF" centred over the table.
                    RectangleF bp_rf = new RectangleF(_tableLeft + (pWidth - vw) / 2, _tableTop + (pHeight - vh) / 2, vw, vh);
                    g.DrawString(offString, f3, Brushes.White, bp_rf, format);
                    f3.Dispose();
                }
                #endregion
                //绘制控点
                foreach (var item in BtnList.Keys)
                {
                    // Handles are drawn last so they stay above everything else.
                    DrawOneItem(g, format, BtnList[item]);
                }
                p.Dispose();
                tickBrush.Dispose();
                format.Dispose();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void Inlit()
        {
            // Before the control has a width there is nothing to lay out.
            if (Width == 0)
                return;
            // The table is square: 180 - 25 - 15 = 140 px each way.
            this.pWidth = this.pHeight = this.Width - _tableLeft - _tableRight;
            int yzMax = _maxValue - _minValue;
            this.row = yzMax / _steptValue;
            int steptem = yzMax % _steptValue;

            // step is pixels per grid step and offsetvalue the remainder: with 111 dB at 15 per
            // step, 140 / 7.4 ≈ 18.92 and 140 - 7·18.92 ≈ 7.57.
            this.step = pHeight / ((float)yzMax / (float)_steptValue);
            this.offsetvalue = pHeight - step * row;

            points[0].X = _tableLeft;
            points[0].Y = _tableTop + pHeight;
            Start_EndPoints[0] = points[0];
            Start_EndPoints[1].X = _tableLeft + pWidth;
            Start_EndPoints[1].Y = _tableTop + pHeight;
            // These positions are replaced by drawCurve below; this step only sets the handle
            // size.
            BtnList["Thd"].Rectangle = new RectangleF(Width - this._tableLeft - pWidth - _btnWidth / 2, _tableTop - _btnWidth / 2, _btnWidth, _btnWidth);
            BtnList["Rate"].Rectangle = new RectangleF(Width - this._tableLeft - pWidth - _btnWidth / 2, _tableTop - _btnWidth / 2, _btnWidth, _btnWidth);
            drawCurve(BtnList["Thd"], _threshold, _ratio);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The width is at least 180 and the height follows it. Setting either can raise this
            // handler again, and that nested call lays out the final size.
            if (Width < 180)
                Width = 180;
            Height = Width;
            Inlit();
            Invalidate(false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.DesignMode) return;
            if (e.Button != MouseButtons.Left) return;
            // The handle under the cursor becomes selected and pressed, and every other handle is
            // deselected; a press on empty space deselects both.
            foreach (var item in BtnList.Keys)
            {
                CpRItem cp = BtnList[item];
                if (cp.Rectangle.Contains(e.Location))
                {
                    // Hitting a hidden handle ends the loop, leaving later handles unchanged.
                    if (!cp.Visible) return;
                    cp.IsSelect = true;
                    cp.MouseState = ControlState.Pressed;
                    _isBtnDown = true;
                    // Drag start point for OnMouseMove.
                    p.X = e.X;
                    p.Y = e.Y;
                    Invalidate(false);
                }
                else
                {
                    cp.MouseState = ControlState.Normal;
                    cp.IsSelect = false;
                    Invalidate(false);
                }
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.DesignMode) return;
            if (e.Button != MouseButtons.Left) return;
            _isBtnDown = false;
            // The handle under the cursor shows Focused, the others Normal. IsSelect is kept, so
            // the selected colour stays until the next press.
            foreach (var item in BtnList.Keys)
            {
                CpRItem cp = BtnList[item];
                if (cp.Rectangle.Contains(e.Location))
                {
                    if (!cp.Visible) return;
                    cp.MouseState = ControlState.Focused;
                    Invalidate(false);
                }
                else
                {
                    cp.MouseState = ControlState.Normal;
                    Invalidate(false);
                }
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.DesignMode) return;
            if (e.Button != MouseButtons.Left) return;
            // Moves only count between a press on a handle and the release.
            if (!_isBtnDown) return;
            CpRItem item = null;
            // The first selected handle found is the one dragged.
            foreach (var cp in BtnList.Keys)
            {
                if (BtnList[cp].IsSelect)
                {
                    item = BtnList[cp];
                    break;
                }
            }
            if (item == null) return;
            //启动电平：最大等于压缩比控点且保持控点大小一致
            if (item.Name == "Thd")
            {
                RectangleF rf = item.Rectangle;
                float x = rf.Left + e.Location.X - p.X;
                float y = rf.Top + e.Location.Y - p.Y;

                // rx is the handle centre's height above the table bottom. x is then set so the
                // centre lies the same distance right of the left edge, keeping the handle on the
                // diagonal; only vertical motion counts. With top 20, pHeight 140 and a 10 px
                // handle, y = 100 gives rx = 55 and a centre at left + 55.
                float rx = _tableTop - _btnWidth / 2 + pHeight - y;//最大启动控点对应圆点的位置
                if ((x - (_tableLeft - _btnWidth / 2)) > rx || (x - (_tableLeft - _btnWidth / 2)) < rx) x = (_tableLeft - _btnWidth / 2 + rx);

                // The InMinValue and InMaxValue limits as fractions of the scale. With the
                // defaults, inMin = 0 and yMax = pHeight, inMax = 0 and yMin = 0, which is the
                // whole table.
                float inMin = Math.Abs(((float)_inMinValue - (float)_minValue) / ((float)_maxValue - (float)_minValue));
                float yMax = pHeight * (1- inMin);
                float inMax = Math.Abs(((float)_maxValue - (float)_inMaxValue) / ((float)_maxValue - (float)_minValue));
                float yMin = pHeight * inMax;

                if (x < _tableLeft - _btnWidth / 2 - pWidth*inMin) x = (_tableLeft - _btnWidth / 2 + pWidth * inMin);
                if (x > _tableLeft - _btnWidth / 2 + pWidth-yMin) x = (_tableLeft - _btnWidth / 2 + pWidth - yMin);
                // The top edge is held between the rows of InMaxValue and InMinValue.
                if (y < _tableTop - _btnWidth / 2+ yMin) y = _tableTop - _btnWidth / 2 + yMin;
                if (y > _tableTop - _btnWidth / 2+ yMax) y = _tableTop - _btnWidth / 2 + yMax;

                // Pixels are turned into dB: 55 px of 140 on a 111 dB scale gives 43.6, so the
                // threshold is -90 + 43.6 = -46.4.
                float ddd = (x - (_tableLeft - _btnWidth / 2)) / pHeight * ((float)_maxValue - (float)_minValue);
                float vTem = _minValue + ddd;
                // This last clamp keeps the threshold within InMinValue..InMaxValue, whatever x
                // became.
                if (vTem < _inMinValue) vTem = _inMinValue;
                if (vTem > _inMaxValue) vTem = _inMaxValue;
                _threshold = vTem;
                // The handle is placed by drawCurve from the value; x and y only served to compute
                // it.
                drawCurve(item, _threshold, _ratio);
                p = e.Location;

                //触发事件
                if (ButtonThdMoved != null)
                {
                    // The MouseEventArgs of the move is passed as the event's EventArgs.
                    ButtonThdMoved(this, e);
                }
            }
            //压缩比
            else
            {
                RectangleF rf = item.Rectangle;
                // The Rate handle stays on the right edge; only vertical motion counts.
                float x = _tableLeft + pWidth;
                float y = rf.Top + e.Location.Y - p.Y;
                if (y < _tableTop - _btnWidth / 2) y = _tableTop - _btnWidth / 2;
                if (y > _tableTop + pHeight - _btnWidth / 2) y = _tableTop + pHeight - _btnWidth / 2;

                // minTem is the lowest curve-end level allowed, the one where the ratio equals
                // MaxRate. Max 21, threshold -30 and MaxRate 60 give 51/60 - 30 = -29.15.
                float minTem = (_maxValue - _threshold) / _maxRate + _threshold;
                float ddd = (y - (_tableTop - _btnWidth / 2)) / pHeight * ((float)_maxValue - (float)_minValue);
                // zOT is the dB level at the handle centre. 40 px below the top on 140 px and 111
                // dB gives 31.71 dB down, so zOT ≈ -10.71.
                float zOT = _maxValue - ddd;
                if (zOT < minTem) zOT = minTem;

                // The ratio is (21 + 30) / (-10.71 + 30) ≈ 2.64. At the top it is 1; a zOT not
                // above the threshold keeps the old ratio.
                float rateTem = zOT > _threshold ? (_maxValue - _threshold) / (zOT - _threshold) : _ratio;
                _ratio = rateTem;
                drawCurve(item, _threshold, _ratio);
                p = e.Location;

                //触发事件
                if (ButtonRateMoved != null)
                {
                    ButtonRateMoved(this, e);
                }
            }
        }
        /// <summary>
        /// 鼠标拖动紫色（启动电平）控点时触发
        /// </summary>
        [Category("附加属性")]
        [Description("鼠标拖动紫色（启动电平）控点时触发")]
        public event EventHandler ButtonThdMoved;
        /// <summary>
        /// 鼠标拖动红色（压缩比）控点时触发
        /// </summary>
        [Category("附加属性")]
        [Description("鼠标拖动红色（压缩比）控点时触发")]
        public event EventHandler ButtonRateMoved;

        #endregion

        #region 私有方法
        private void DrawOneItem(Graphics g, StringFormat format, CpRItem item)
        {
            // Hidden handles are not drawn.
            if (!item.Visible) return;
            Color fillColor, edgeColor;
            // Selection overrides the mouse state and uses ActiveBtnColor; otherwise the state
            // sets the alpha of BackColor: 50/200 normal, 100/225 hover, 150/255 pressed.
            if (item.IsSelect)
            {
                fillColor = Color.FromArgb(100, _activeBtnColor);
                edgeColor = Color.FromArgb(215, _activeBtnColor);
            }
            else
            {
                switch (item.MouseState)
                {
                    case ControlState.Hover:
                        fillColor = Color.FromArgb(100, item.BackColor);
                        edgeColor = Color.FromArgb(225, item.BackColor);
                        break;
                    case ControlState.Pressed:
                        fillColor = Color.FromArgb(150, item.BackColor);
                        edgeColor = Color.FromArgb(255, item.BackColor);
                        break;
                    case ControlState.Normal:
                        fillColor = Color.FromArgb(50, item.BackColor);
                        edgeColor = Color.FromArgb(200, item.BackColor);
                        break;
                    default:
                        fillColor = Color.FromArgb(50, item.BackColor);
                        edgeColor = Color.FromArgb(200, item.BackColor);
                        break;
                }
            }


            using (SolidBrush fillBrush = new SolidBrush(fillColor)) g.FillEllipse(fillBrush, item.Rectangle);
            using (Pen edgePen = new Pen(edgeColor, 2)) g.DrawEllipse(edgePen, item.Rectangle);

            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            float w = g.MeasureString(item.Text, this.Font).Width;
            float h = g.MeasureString(item.Text, this.Font).Height;
            // The caption is centred in the circle, nudged 1 px right and down.
            RectangleF rectf = new RectangleF(item.Rectangle.X + (item.Rectangle.Width - w) / 2f + 1f, item.Rectangle.Y + (item.Rectangle.Height - h) / 2f + 1f, w, h);
            using (SolidBrush textBrush = new SolidBrush(edgeColor)) g.DrawString(item.Text, _btnFont, textBrush, rectf, format);
        }
        /// <summary>
        /// 绘制曲线
        /// </summary>
        public void drawCurve(CpRItem item, float thd, float rate)
        {
            // Being public, this also sets the threshold and ratio, without any clamping.
            _threshold = thd;
            _ratio = rate;

            // The knee sits on the 1:1 diagonal, w dB above MinValue. Threshold -30 on a 140 px,
            // 111 dB table gives w = 60 and tw ≈ 75.68 px.
            float w = Math.Abs(thd - _minValue);
            points[1].X = _tableLeft + w / _steptValue * step;
            float tw = w / _steptValue * step;
            points[1].Y = _tableTop + pHeight - tw;
            points[2].X = _tableLeft + pWidth;
            // Above the knee the rise is 1/ratio per pixel. Ratio 2 lifts the right end (140 -
            // 75.68)/2 + 75.68 ≈ 107.84 px; ratio 1 reaches the top corner.
            points[2].Y = _tableTop + pHeight - ((pWidth - tw) / _ratio + tw);

            Start_EndPoints[2] = points[2];
            Start_EndPoints[3].Y = points[2].Y; Start_EndPoints[3].X = _tableLeft;

            // The handle passed in goes to the knee. When that is the Rate handle, the next step
            // moves it on to the curve end, so the Thd handle keeps its old place.
            var rt = item.Rectangle;
            rt.X = points[1].X - _btnWidth / 2;
            rt.Y = points[1].Y - _btnWidth / 2;
            item.Rectangle = rt;

            // The Rate handle always ends at the curve end.
            var rtRate = BtnList["Rate"].Rectangle;
            rtRate.X = points[2].X - _btnWidth / 2;
            rtRate.Y = points[2].Y - _btnWidth / 2;
            BtnList["Rate"].Rectangle = rtRate;
            Invalidate();
        }
        /// <summary>
        /// 绘制拐点曲线
        /// </summary>
        private void DrawArc(Graphics g)
        {
            // DrawArc measures y upward from the control's bottom edge; a screen y is Height minus
            // that value.
            float w = Math.Abs(_threshold - _minValue);
            double bX = _tableLeft + w / _steptValue * step;
            float tmp = w / Math.Abs(_maxValue - _minValue) * pHeight;
            double bY = _tableTop + tmp;
            // bRate is the slope above the knee and bAlpha = RexPd the slope below; iw and wa are
            // the y-intercepts of those two lines through the knee.
            double bRate = 1 / _ratio;
            if (bRate == 1) return;//不存在拐点
            double bAlpha = _rexPd;
            double iw = bY - bRate * bX;
            double wa = bY - bAlpha * bX;

            // Knee 0 or ratio 1 means there is no arc.
            if (_knee == 0|| _ratio == 1) return;

            double x_a = 1 / (1 + Math.Sqrt(2 / (1 + Math.Pow(bRate, 2))));

            // The arc starts on the lower line, Knee·x_a left of the knee.
            double cx = bX - _knee * x_a;
            double cy = bAlpha * cx + wa;

            // kz is the squared distance from the knee to that start point. The quadratic finds
            // the point on the upper line at the same distance; the + root takes the solution to
            // the right.
            double kz = Math.Pow(bX - cx, 2) + Math.Pow(bY - cy, 2);
            double tama = 1 + Math.Pow(bRate, 2);
            double beta = 2 * (iw * bRate - bX - bY * bRate);
            double gama = Math.Pow(bX, 2) + Math.Pow(bY, 2) - 2 * bY * iw + Math.Pow(iw, 2) - kz;
            // Without a real solution nothing more is drawn.
            if (Math.Pow(beta, 2) - 4 * tama * gama < 0) return;
            double x3 = (-1 * beta + Math.Sqrt(Math.Pow(beta, 2) - 4 * tama * gama)) / (2 * tama);
            double y3 = bRate * x3 + iw;
            // The centre is where the perpendicular to the lower line at (cx, cy) meets the
            // perpendicular to the upper line at (x3, y3), so the circle touches both lines. With
            // bRate 0 the upper line is flat and its perpendicular is x = x3.
            double zxinShu = cy + cx / bAlpha;
            double zxcx = 0, zxcy = 0;
            if (bRate == 0)
            {
                zxcx = x3;
            }
            else
            {
                double zxxA = y3 + x3 / bRate;
                zxcx = bRate * bAlpha * (zxxA - zxinShu) / (bAlpha - bRate);
            }

            zxcy = -1 * zxcx / bAlpha + zxinShu;

            // r holds the squared radius.
            double r = Math.Pow(cx - zxcx, 2) + Math.Pow(cy - zxcy, 2);

            // One sample per pixel across the table: the lower line before cx, the upper half of
            // the circle up to x3, then the upper line.
            PointF[] curvepoints = new PointF[(int)pWidth];
            for (int i = 0; i < (int)pWidth; i++)
            {
                PointF pt = new PointF();
                pt.X = _tableLeft + i;
                float order = 0;
                if (pt.X < cx)
                {
                    order = (float)(bAlpha * pt.X + wa);
                }
                else if (pt.X <= x3)
                {
                    order = (float)(zxcy + Math.Sqrt(r - Math.Pow(pt.X - zxcx, 2)));
                }
                else
                {
                    order = (float)(bRate * pt.X + iw);
                }
                pt.Y = Height - order;
                curvepoints[i] = pt;
            }

            using (Pen redPen = new Pen(Color.Red, 2)) g.DrawCurve(redPen, curvepoints);
            using (SolidBrush yellowBrush = new SolidBrush(Color.Yellow))
            {
                // Yellow dots mark the two points where the arc meets the lines.
                g.FillEllipse(yellowBrush, (float)cx - 3, (float)(Height - cy - 3), 6, 6);
                g.FillEllipse(yellowBrush, (float)x3 - 3, (float)(Height - y3 - 3), 6, 6);
            }

            Pen dashPen = new Pen(Color.Red, 1);
            dashPen.DashStyle = DashStyle.Custom;
            dashPen.DashPattern = new float[] { 3, 3 };
            PointF pf_a, pf_b;
            pf_a = new PointF((float)cx, (float)(Height - cy));
            pf_b = new PointF((float)x3, (float)(Height - y3));
            // Dashed verticals through both points.
            g.DrawLine(dashPen, pf_a.X, pf_b.Y - 10, pf_a.X, pf_a.Y + 10);
            g.DrawLine(dashPen, pf_b.X, pf_b.Y - 10, pf_b.X, pf_a.Y + 10);
            dashPen.Dispose();

            //注释
            StringFormat format = new StringFormat(StringFormatFlags.FitBlackBox);
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Far;
            
            Font f=new Font(SystemFonts.DefaultFont.Name,8);
            string hText;
            hText = _knee.ToString("0.0") + "dB";
            float vw = g.MeasureString(hText, f).Width;
            float vh = g.MeasureString(hText, f).Height;
            float mg = 15;
            Pen p = new Pen(Color.Red, 1);
            AdjustableArrowCap cap = new AdjustableArrowCap(3, 3, true);
            p.DashStyle = DashStyle.Solid;
            p.CustomEndCap = cap;
            RectangleF rrf = new RectangleF(pf_a.X + mg, pf_a.Y - vh / 2, vw, vh);
            // The knee label goes between the dashed lines when it fits with 15 px to spare and x3
            // is inside the table. Otherwise it goes left of cx if there is room, else right of
            // x3.
            if (pf_b.X - pf_a.X - 15 >= vw && pf_b.X < _tableLeft + pWidth)
            {
                mg = (pf_b.X - pf_a.X - vw) / 2;
                rrf = new RectangleF(pf_a.X + mg, pf_a.Y - vh / 2, vw, vh);
                g.DrawLine(p, pf_a.X + mg, pf_a.Y, pf_a.X + 3, pf_a.Y);
                g.DrawLine(p, pf_b.X - mg, pf_a.Y, pf_b.X - 1, pf_a.Y);

            }
            else if (pf_a.X - 15 - _tableLeft > vw)
            {
                rrf = new RectangleF(pf_a.X - vw - 15, pf_a.Y - vh / 2, vw, vh);
                g.DrawLine(p, pf_a.X - 15, pf_a.Y, pf_a.X-3, pf_a.Y);
                g.DrawLine(p, pf_b.X + 15, pf_a.Y, pf_b.X+1, pf_a.Y);

            }
            else
            {
                rrf = new RectangleF(pf_b.X + 15, pf_a.Y - vh / 2, vw, vh);
                g.DrawLine(p, pf_a.X - 15, pf_a.Y, pf_a.X-3, pf_a.Y);
                g.DrawLine(p, pf_b.X+10, pf_a.Y, pf_b.X + 1, pf_a.Y);

            }
            if (_drawValueText)
            {
                SolidBrush whiteBrush = new SolidBrush(Color.White);
                g.DrawString(hText, f, whiteBrush, rrf, format);

                string v = _textList["Thrd"];
                vw = g.MeasureString(v , f).Width;
                vh = g.MeasureString(v, f).Height;
                // The Thrd caption sits just above the knee handle.
                rrf = new RectangleF(points[1].X - vw / 2, points[1].Y-vh-3, vw, vh);
                g.DrawString(v, f, whiteBrush, rrf, format);
                whiteBrush.Dispose();
            }
            p.Dispose();
            cap.Dispose();
            f.Dispose();
            format.Dispose();
        }
        #endregion

        public string GetLableText()
        {
            string s = "";

            foreach (string item in _textList.Keys)
            {
                // Each entry becomes name|text, joined with ';'.
                s = s + item + "|" + _textList[item] + ";";
            }
            // Trim drops the trailing ';', and any ';' at either end.
            return s.Trim(';');
        }
        public void SetLableText(string NameAndTexts)
        {
            try
            {
                // Null or empty input changes nothing.
                if (string.IsNullOrEmpty(NameAndTexts)) return;

                string[] strs1 = NameAndTexts.Split(';');

                foreach (string item in strs1)
                {
                    string[] strs2 = item.Split('|');

                    // A part without '|' is skipped. Only the text before a second '|' is kept,
                    // and a text with ';' gets split.
                    if (strs2.Length < 2)
                    {
                        continue;
                    }
                    // Unknown names are ignored, so no new captions are added.
                    if (_textList.ContainsKey(strs2[0]))
                    {
                        _textList[strs2[0]] = strs2[1];
                    }
                }

                // The new captions show at the next repaint; any exception here is swallowed.
                Invalidate(false);
            }
            catch { }
        }
    }
}
