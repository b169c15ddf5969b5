/*
 * Draws a circular knob and turns left-button drags into a number between MinValue and MaxValue.
 * OnMouseDown starts a drag. OnMouseMove turns the pointer position into a clockwise bearing from
 * the top. ConRadToDeg keeps that bearing on the 270-degree arc, and getValueFromDegree maps it to
 * a value, which is rounded to Places decimals and stored through Value. OnPaint runs the mapping
 * in reverse to turn the white indicator dot. The isPassLtoR and isPassRtoL latches carry over
 * between move events and are cleared only by OnMouseUp or by the pointer coming back near an arc
 * end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
namespace AppControl
{
    /// <summary>
    /// 旋钮控件
    /// </summary>
    public class MyKnobButton : Control
    {
        /// <summary>
        /// Double buffering plus AllPaintingInWmPaint lets OnPaint redraw the whole knob on every
        /// Invalidate during a drag without flicker; ResizeRedraw repaints after the square resize
        /// in OnSizeChanged.
        /// </summary>
        public MyKnobButton()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true); //如果指定为 true，则控件将忽略 WM_ERASEBKGND 窗口消息以减少闪烁。 
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true); //如果指定为 true，则绘制在缓冲区进行，而不在屏幕上进行。 
        }

        #region 字段
        /// <summary>
        /// 旋钮的最大值
        /// </summary>
        private float _maxValue = 20;

        /// <summary>
        /// 旋钮的最小值
        /// </summary>
        private float _minValue = 0;

        /// <summary>
        /// 旋钮的值
        /// </summary>
        private float _value = 0;

        /// <summary>
        /// 指定值要保留的小数数量
        /// </summary>
        private int _places = 0;

        /// <summary>
        /// 用于通知旋钮开始旋转
        /// </summary>
        private bool isKnobRotating = false;

        /// <summary>
        /// Set when the pointer leaves the arc through the bottom gap on the minimum side; while it
        /// is set, ConRadToDeg pins the value to MinValue.
        /// </summary>
        private bool isPassRtoL = false;

        /// <summary>
        /// The matching latch for the maximum side of the gap; while it is set, the value is pinned
        /// to MaxValue.
        /// </summary>
        private bool isPassLtoR = false;

        /// <summary>
        /// 旋钮的背景颜色
        /// </summary>
        private Color _baseColor = Color.FromArgb(200, 193, 227, 247);

        /// <summary>
        /// 刻度颜色
        /// </summary>
        private Color _tickColor = Color.Black;

        /// <summary>
        /// 轨道颜色
        /// </summary>
        private Color _trackcolor = Color.FromArgb(200, 193, 227, 247);


        private int _tickStep = 1;

        private int _tickFrequency = 5;

        private int _trackWidth = 5;

        /// <summary>
        /// _tickWidth has no property; it only widens the insets in OnPaint when ShowTick is set.
        /// </summary>
        private int _tickWidth = 1;

        private bool _showTick = true;

        #endregion

        #region 属性

        /// <summary>
        /// 转动刻度盘上的值（弧线）的宽度
        /// </summary>
        public int TrackWidth
        {
            get
            {
                return _trackWidth;
            }
            set
            {
                _trackWidth = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 获取或设置旋钮的最大值  
        /// </summary>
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
                // Lowering the maximum pulls the current value down with it, so the painted angle
                // stays on the arc; ValueChanged is not raised here.
                if (value < _minValue) _minValue = value;
                _maxValue = value;
                if (_value > _maxValue)
                {
                    _value = _maxValue;
                }
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 获取或设置旋钮的最小值
        /// </summary>
        [Description("最小值")]
        [Category("附加属性")]
        public float MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                // Raising the minimum pushes the current value up with it; ValueChanged is not
                // raised here.
                if (value > _maxValue) _maxValue = value;
                _minValue = value;
                if (_value < _minValue)
                {
                    _value = _minValue;
                }
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// 获取或设置旋钮的值
        /// </summary>
        [Category("附加属性")]
        [Description("值")]
        public float Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Out-of-range values are dropped, not clamped, so the old value and drawing stay
                // and no ValueChanged is raised.
                if (value >= _minValue && value <= _maxValue)
                {
                    _value = value;
                    this.Invalidate(false);
                }
            }
        }

        /// <summary>
        /// 指定值要保留的小数数量
        /// </summary>
        [Category("附加属性")]
        [Description("保留小数位")]
        public int Places
        {
            get
            {
                return _places;
            }
            set
            {
                // No Invalidate here: Places only changes the rounding applied in OnMouseMove on
                // the next drag, not the stored value.
                _places = value;
            }
        }

        /// <summary>
        /// 获取或设置旋钮的基础颜色
        /// </summary>
        [Category("附加属性")]
        [Description("旋钮颜色")]
        public Color BaseColor
        {
            get
            {
                return _baseColor;
            }
            set
            {
                _baseColor = value;
                this.Invalidate(false);
            }
        }


        /// <summary>
        /// 获取或设置轨道颜色
        /// </summary>
        [Description("轨道颜色")]
        [Category("附加属性")]
        public Color Trackcolor
        {
            get
            {
                return _trackcolor;
            }
            set
            {
                _trackcolor = value;
                this.Invalidate(false);
            }
        }

        [Description("是否显示刻度")]
        [Category("附加属性")]
        public bool ShowTick
        {
            get
            {
                return _showTick;
            }
            set
            {
                _showTick = value;
                this.Invalidate(false);
            }
        }

        [Description("指示多少个间隔画一刻度（小格）")]
        [Category("附加属性")]
        public int TickStep
        {
            get
            {
                return _tickStep;
            }
            set
            {
                _tickStep = value;
                this.Invalidate(false);
            }
        }


        [Description("指示在多少个小格画一大格")]
        [Category("附加属性")]
        public int TickFrequency
        {
            get
            {
                return _tickFrequency;
            }
            set
            {
                _tickFrequency = value;
                this.Invalidate(false);
            }
        }
        #endregion

        /// <summary>
        /// Keeps the control square and at least 60 pixels wide. Setting Width or Height calls this
        /// method again, and the calls stop once the size is square. Example: 100x40 becomes 60x60,
        /// and 120x200 becomes 120x120.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            var widthFix = 60;
            if (Width < widthFix || Height < widthFix)
            {
                Width = widthFix;
            }
            Height = Width;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics gs = e.Graphics;
            // The angle runs from -45 at MinValue to 225 at MaxValue. The dot sits at the knob's
            // left edge and GDI+ rotates clockwise on screen, so -45 puts it at lower left and 225
            // at lower right. Example: for a range of 0 to 20, a value of 10 gives 270*10/20-45 =
            // 90, which puts the dot at the top.
            gs.SmoothingMode = SmoothingMode.AntiAlias;

            //底盘上的值跨度
            float valueSpan = _maxValue - _minValue;
            //当前旋钮头的角度
            float rotateAngle = (270 * (_value - _minValue) / valueSpan) - 45;

            Color c = _baseColor;
            // StepColor with 5 scales each RGB channel to 5 percent, giving a near-black partner
            // for the gradients; the default base (193,227,247) becomes (9,11,12), and its alpha
            // of 200 is kept.
            Color cc = StepColor(c, 5);

            Rectangle rect = this.ClientRectangle;
            // Without ticks, the knob is inset by the track width to leave room for the ring; cmd
            // is the 10x10 indicator dot, 4 pixels inside the knob's left edge at mid-height.
            RectangleF knob = new RectangleF(_trackWidth, _trackWidth, this.Width - _trackWidth * 2, this.Height - _trackWidth * 2);
            RectangleF cmd = new RectangleF(_trackWidth + 4, (this.Height / 2) - 5, 10, 10);
            PointF centerPoint = new PointF(this.Size.Width / 2, this.Size.Height / 2);
            knob.Inflate(-1, -1);
            PointF centerKnob = new PointF(knob.X + knob.Width / 2, knob.Y + knob.Height / 2);
            // With ticks, the outer ring is inset by the tick width and the knob by the tick width
            // plus the track width.
            if (_showTick)
            {
                rect = new Rectangle(_tickWidth, _tickWidth, this.Width - _tickWidth * 2, this.Height - _tickWidth * 2);
                var scaleWidth = _tickWidth + _trackWidth;
                knob = new RectangleF(scaleWidth, scaleWidth, this.Width - scaleWidth * 2, this.Height - scaleWidth * 2);
                cmd = new RectangleF(scaleWidth + 4, (this.Height / 2) - 5, 10, 10);
            }
            //circle
            rect.Inflate(-1, -1);

            //ligter circle
            using (GraphicsPath clight = CreatePath(rect))
            using (LinearGradientBrush blight = new LinearGradientBrush(rect, _trackcolor, cc, 225, true))
            {
                gs.FillPath(blight, clight);
            }

            // Shrinking by the track width and filling with BackColor hollows the gradient circle
            // into a ring exactly TrackWidth thick.
            rect.Inflate(-_trackWidth, -_trackWidth);
            //shadow circle
            using (GraphicsPath cs = CreatePath(rect))
            using (LinearGradientBrush bs = new LinearGradientBrush(rect, this.BackColor, this.BackColor, 45, true))
            {
                gs.FillPath(bs, cs);
            }

            //knob
            LinearGradientBrush bknob = new LinearGradientBrush(knob, c, cc, 45, true);
            gs.FillEllipse(bknob, knob);

            //cmd
            gs.TranslateTransform(centerKnob.X, centerKnob.Y);
            // With the translations on either side, this turns the dot around the knob centre
            // instead of the control origin; ResetTransform below keeps later drawing unrotated.
            gs.RotateTransform(rotateAngle);
            gs.TranslateTransform(-centerKnob.X, -centerKnob.Y);
            gs.FillEllipse(Brushes.White, cmd);
            gs.ResetTransform();
            bknob.Dispose();
        }

        /// <summary>
        /// Draws a bitmap the size of bounds through a color matrix: a level of -1 keeps RGB and
        /// multiplies alpha by 0.7, and any other level multiplies R, G and B by level, so 0.5
        /// halves brightness.
        /// </summary>
        private void DrawButton(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, float level)
        {
            Bitmap bitmap = new System.Drawing.Bitmap(bounds.Width, bounds.Height);

            using (ImageAttributes imageAttributes = new ImageAttributes())
            {
                ColorMatrix cm = new ColorMatrix();
                if (level == -1) //灰掉颜色
                {
                    cm.Matrix00 = 1f;
                    cm.Matrix11 = 1f;
                    cm.Matrix22 = 1f;
                    cm.Matrix33 = 0.7f;
                    cm.Matrix44 = 1f;
                }
                else
                {
                    cm.Matrix00 = level;
                    cm.Matrix11 = level;
                    cm.Matrix22 = level;
                    cm.Matrix33 = 1f;
                    cm.Matrix44 = 1f;
                }
                imageAttributes.SetColorMatrix(cm);

                g.DrawImage(bitmap, bounds, 0, 0,
                    bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, imageAttributes);
            }
        }

        /// <summary>
        /// alpha is a brightness percentage, clamped to 0..200 and turned into a factor of 1 +
        /// (alpha-100)/100, so 5 gives 0.05 and 150 gives 1.5. Blending against 0 multiplies each
        /// channel by that factor, capped at 255 by BlendColour. The color's own alpha is kept.
        /// </summary>
        public Color StepColor(Color clr, int alpha)
        {
            if (alpha == 100) return clr;

            byte A = clr.A;
            byte R = clr.R;
            byte G = clr.G;
            byte B = clr.B;

            float C = 0.0f;

            int DA = Math.Min(alpha, 200);
            DA = Math.Max(DA, 0);
            double p = (double)(DA - 100) / 100;
            if (p > 0)
            {
                C = 255;
                p = 1 - p;
            }
            else
            {
                C = 0;
                p = 1 + p;
            }



            R = (byte)BlendColour(R, C, p);
            G = (byte)BlendColour(G, C, p);
            B = (byte)BlendColour(B, C, p);

            return Color.FromArgb(A, R, G, B);
        }

        /// <summary>
        /// Linear blend bg + alpha*(fg-bg), clamped to 0..255 so the byte casts in StepColor cannot
        /// wrap.
        /// </summary>
        public double BlendColour(double fg, double bg, double alpha)
        {
            double result = bg + (alpha * (fg - bg));
            if (result < 0.0) result = 0.0;
            if (result > 255) result = 255;
            return result;

        }



        /// <summary>
        /// Always yields a circle: the diameter is the mean of width and height, and the square is
        /// recentred on rect's centre. Example: 100x80 at (0,0) becomes a 90x90 circle at (5,-5).
        /// </summary>
        private GraphicsPath CreatePath(Rectangle rect)
        {
            GraphicsPath p = new GraphicsPath();
            PointF cp = new PointF(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
            int d = ((rect.Width + rect.Height) / 2);
            rect.X = (int)cp.X - d / 2;
            rect.Y = (int)cp.Y - d / 2;
            rect.Width = d;
            rect.Height = d;
            p.AddEllipse(rect);
            p.CloseFigure();
            return p;
        }
        /// <summary>
        /// degree is a clockwise bearing from the top. Shifting it by -225 or +135 measures it
        /// clockwise from the arc's lower-left start, so 225 maps to MinValue, 0 (the top) to the
        /// midpoint and 135 to MaxValue. Example: for a range of 0 to 20, a degree of 0 gives
        /// 135*20/270 = 10.
        /// </summary>
        private float getValueFromDegree(double degree)
        {
            float value = 0;
            if (degree >= 225)
            {
                degree -= 225;
            }
            else
            {
                degree += 135;
            }
            value = (float)(degree * (MaxValue - MinValue)) / 270;
            value += MinValue;
            if (value > MaxValue) value = MaxValue;
            if (value < MinValue) value = MinValue;
            return value;
        }

        /// <summary>
        /// Returns the unshifted bearing when it lies on the arc, and otherwise 225 (minimum) or
        /// 135 (maximum); a fixDegree between 270 and 360 lies in the bottom gap between the arc
        /// ends.
        /// </summary>
        private float ConRadToDeg(double radians)
        {
            float degree = (float)(180 / Math.PI * radians);
            float fixDegree = 0;
            if (degree >= 225)
            {
                fixDegree = degree - 225;
            }
            else
            {
                fixDegree = degree + 135;
            }
            // Coming back into the first or last 45 degrees of the arc releases the matching latch
            // before the latches are tested, so the knob follows the pointer again on that same
            // move.
            if (fixDegree >= 0 && fixDegree <= 45)
            {
                isPassLtoR = false;
            }
            if (fixDegree >= 225 && fixDegree <= 270)
            {
                isPassRtoL = false;
            }
            // While a latch is set, every pointer position returns the pinned end, even positions
            // across the top, so dragging past MinValue through the gap cannot make the value jump
            // to MaxValue.
            if (isPassLtoR) return 225;
            else if (isPassRtoL) return 135;
            else if (fixDegree > 270 && fixDegree < 360)
            {

                // In the gap, the nearer arc end wins: a fixDegree of 350 is 10 from the start, so
                // the value is pinned to MinValue, while 280 pins it to MaxValue.
                if (Math.Abs(360 - fixDegree) <= Math.Abs(270 - fixDegree))
                {
                    isPassLtoR = true;
                    return 225;
                }
                else
                {
                    isPassRtoL = true;
                    return 135;
                }
            }
            else return degree;


        }


        #region 事件

        /// <summary>
        /// 当旋钮的值发生变化时触发。
        /// </summary>
        [Description("当旋钮的值发生变化时")]
        public event EventHandler ValueChanged;
        #endregion


        #region 重写事件
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (isKnobRotating)
                {
                    Cursor = Cursors.Hand;

                    Point p = new Point(e.X, e.Y);
                    // Atan2 gives a counterclockwise math angle measured from the right of the
                    // control centre; PI/2 minus that angle is a clockwise bearing from the top,
                    // from -90 up to 270 degrees.
                    double angleRadians = Math.Atan2(((this.Height / 2) - p.Y), (p.X - this.Width / 2));
                    // Builds a format such as "0.00" for Places 2; the value is rounded through
                    // that string and parsed back, both in the current culture.
                    string str = "0.".PadRight(this._places + 2, '0');
                    float fixedValue = getValueFromDegree(ConRadToDeg(Math.PI / 2 - angleRadians));
                    Value = (float)Convert.ToDecimal(fixedValue.ToString(str));
                    this.Invalidate(false);
                }
                // Raised on every move with the left button down, even when no drag is active or
                // the value did not change, and always with null event args.
                if (ValueChanged != null)
                {
                    ValueChanged(this, null);
                }
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Clears the latches so the next drag starts with no pinned end.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            Cursor = Cursors.Default;
            isKnobRotating = false;
            isPassLtoR = false;
            isPassRtoL = false;
            base.OnMouseUp(e);

        }

        /// <summary>
        /// Any mouse button starts a drag, but OnMouseMove only acts while the left button is down.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            isKnobRotating = true;
            Cursor = Cursors.Hand;
            base.OnMouseDown(e);
        }
        #endregion


    }
}
