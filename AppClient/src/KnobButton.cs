/*
 * Draws a round knob whose value is set by dragging with the left mouse button. It also reports
 * the value through an event as it moves. The mouse handlers work as a sequence: mouse-down arms
 * rotation, each move turns the pointer position into an angle, and mouse-up disarms rotation and
 * clears the wrap-prevention flags. OnMouseMove calls ConRadToDeg and then getValueFromDegree, and
 * assigns the result to Value, which repaints. OnPaint maps the value back onto a 270-degree sweep
 * that runs clockwise from lower left through the top to lower right. It draws the track ring, the
 * knob, a white indicator dot rotated to that angle, and the value text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace AppClient
{
    /// <summary>
    /// 类KnobButton，继承System.Windows.Forms.Control，表示自定义的上下左右音量旋钮控件。
    /// </summary>
    /// <remarks>该型控件，采用C#编写。</remarks>
    public class KnobButton : System.Windows.Forms.Control
    {
        private float _maxValue = 20;//旋钮最大值
        private float _minValue = 0;//旋钮最小值
        private float _value = 0;//旋钮当前指示的值
        private int _places = 0;//保留小数位
        private bool isKnobRotating = false;//判断旋钮是否正在旋转
        private Color _baseColor = Color.FromArgb(200, 193, 227, 247);//旋钮的填充色
        private Color _tickColor = Color.Black;//刻度的颜色
        private Color _trackcolor = Color.FromArgb(200, 193, 227, 247);//轨道的颜色
        private int _tickStep = 1;//间距
        private int _tickFrequency = 5;//频率
        private string _unit = "dB";//单位
        private int _trackWidth = 5;//轨道的宽度
        private int _tickWidth = 1;//刻度的宽度
        private bool _showTick = true;//是否显示刻度
        /// <summary>
        /// These two latch flags are set by ConRadToDeg when the pointer enters the dead zone at
        /// the bottom of the dial. They hold the value pinned at one end until the pointer comes
        /// back near that end, and OnMouseUp clears them.
        /// </summary>
        private bool isPassRtoL = false;//跳过由左至右的值
        private bool isPassLtoR = false;//跳过由右至左的值

        public KnobButton()//构造函数
        {
            // AllPaintingInWmPaint with OptimizedDoubleBuffer keeps the repaint on every drag step
            // from flickering, and ResizeRedraw repaints the whole knob when its size changes.
            SetStyle(ControlStyles.UserPaint         //   控件将自行绘制，而不是通过操作系统来绘制.
                     | ControlStyles.ResizeRedraw   //   在调整控件大小时重绘控件.
                     | ControlStyles.SupportsTransparentBackColor //   控件接受的 BackColor 具有 alpha 分量.
                     | ControlStyles.AllPaintingInWmPaint    //   忽略 WM_ERASEBKGND 窗口消息以减少闪烁.
                     | ControlStyles.OptimizedDoubleBuffer   //   双缓冲、绘图操作不直接到屏幕上，而是绘制到内存中，完成后才呈现在屏幕上.
                    , true);//   为 true 则启用指定的样式，否则禁用.
        }

        /// <summary>
        /// 获取或设置轨道的粗细
        /// </summary>
        public int TrackWidth
        {
            get => _trackWidth;
            set { _trackWidth = value; Invalidate(false); }
        }

        /// <summary>
        /// 获取或设置旋钮的最大值
        /// </summary>
        [Category("附加属性"), Description("最大值")]
        public float MaxValue
        {
            get => _maxValue;
            set
            {
                if (value < _minValue)
                    _minValue = value;
                _maxValue = value;
                // After the new maximum is stored, the current value is pulled down to it, so
                // Value stays within range without raising ValueChanged.
                if (_value > _maxValue)
                {
                    _value = _maxValue;
                }
                Invalidate(false);//重绘控件.
            }
        }

        /// <summary>
        /// 获取或设置旋钮的最小值
        /// </summary>
        [Category("附加属性"), Description("最小值")]
        public float MinValue
        {
            get => _minValue;
            set
            {
                if (value > _maxValue)
                    _maxValue = value;
                _minValue = value;
                // The current value is raised to the new minimum if it falls below it, which
                // mirrors the MaxValue setter.
                if (_value < _minValue)
                {
                    _value = _minValue;
                }
                Invalidate(false);
            }
        }

        /// <summary>
        /// 获取或设置旋钮的值
        /// </summary>
        [Category("附加属性"), Description("值")]
        public float Value
        {
            get => _value;
            set
            {
                // Values outside MinValue..MaxValue are ignored without error, so the control
                // keeps its old value and does not repaint.
                if (value >= _minValue && value <= _maxValue)
                {
                    _value = value;
                    Invalidate(false);
                }
            }
        }

        /// <summary>
        /// 获取或设置获取或设置保留小数位
        /// </summary>
        [Description("保留小数位"), Category("附加属性")]
        public int Places
        {
            get => _places;
            // Places is read only in OnMouseMove to round dragged values, so setting it does not
            // repaint.
            set { _places = value; }
        }

        /// <summary>
        /// 获取或设置旋钮的颜色
        /// </summary>
        [Category("附加属性"), Description("旋钮颜色")]
        public Color BaseColor
        {
            get => _baseColor;
            set { _baseColor = value; Invalidate(false); }
        }

        /// <summary>
        /// 获取或设置轨道的颜色
        /// </summary>
        [Category("附加属性"), Description("轨道颜色")]
        public Color Trackcolor
        {
            get => _trackcolor;

            set { _trackcolor = value; Invalidate(false); }
        }

        /// <summary>
        /// 获取或设置是否显示刻度
        /// </summary>
        [Category("附加属性"), Description("是否显示刻度")]
        public bool ShowTick
        {
            get => _showTick;

            set { _showTick = value; Invalidate(false); }
        }

        /// <summary>
        /// 获取或设置指示多少个间隔画一刻度（小格）
        /// </summary>
        [Category("附加属性"), Description("指示多少个间隔画一刻度（小格）")]
        public int TickStep
        {
            get => _tickStep;

            set { _tickStep = value; Invalidate(false); }
        }

        /// <summary>
        /// 获取或设置指示在多少个小格画一大格
        /// </summary>
        [Category("附加属性"), Description("指示在多少个小格画一大格")]
        public int TickFrequency
        {
            get => _tickFrequency;

            set { _tickFrequency = value; Invalidate(false); }
        }

        /// <summary>
        /// 当旋钮的值发生变化时
        /// </summary>
        [Description("当旋钮的值发生变化时")]
        public event EventHandler ValueChanged;

        /// <summary>
        ///  当控件的大小发生变化时
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Keeps the control square with a 60-pixel minimum width, because the drawing code
            // assumes Width equals Height. If either side is below 60, Width becomes 60 and Height
            // is then forced to match Width.
            int minWidth = 60;
            if (Width < minWidth || Height < minWidth)
            {
                Width = minWidth;
            }
            Height = Width;
        }

        /// <summary>
        /// 绘制旋钮
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // With MinValue 0 and MaxValue 20 this span is 20, so Value 10 gives 270*10/20-45 = 90
            // degrees, which points the dot straight up. Value 0 gives -45 degrees, lower left.
            float var = _maxValue - _minValue;
            float degree = 270f * (_value - _minValue) / (var) - 45f;

            //第一个范围
            Color c1 = _baseColor;
            // StepColor(c1, 5) scales each RGB channel to 5 percent, so the default 193,227,247
            // becomes roughly 9,11,12 and the gradients shade from the base colour toward
            // near-black.
            Color c2 = StepColor(c1, 5);

            Rectangle ClientRect = ClientRectangle;
            RectangleF imageRect = new RectangleF(_trackWidth, _trackWidth, Width - _trackWidth * 2, Height - _trackWidth * 2);
            // The dot sits just inside the left edge at mid-height, so at rotation 0 it points
            // west. The rotation by degree swings it around the knob centre.
            RectangleF ToggleRect = new RectangleF(_trackWidth + 4, Height / 2 - 5, 10, 10);
            PointF center = new PointF(Size.Width / 2, Size.Height / 2);
            imageRect.Inflate(-1, -1);
            PointF imageCenter = new PointF(imageRect.X + imageRect.Width / 2f, imageRect.Y + imageRect.Height / 2f);

            //是否绘制刻度
            if (_showTick)
            {
                // When ticks are shown, every rectangle shrinks by the tick width. For Width 100,
                // trackWidth 5 and tickWidth 1, the knob is (6,6,88,88) and the dot is at (10,45).
                ClientRect = new Rectangle(_tickWidth, _tickWidth, this.Width - _tickWidth * 2, this.Height - _tickWidth * 2);
                float location = _tickWidth + _trackWidth;
                imageRect = new RectangleF(location, location, this.Width - location * 2, this.Height - location * 2);
                ToggleRect = new RectangleF(location + 4, Height / 2 - 5, 10, 10);
            }

            //绘制轨道的背景
            ClientRect.Inflate(-1, -1);
            using (GraphicsPath ellipse = CreatePath(ClientRect))
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRect, _trackcolor, c2, 225, true))
            {
                g.FillPath(brush, ellipse);
            }

            //绘制轨道前景
            ClientRect.Inflate(-_trackWidth, -_trackWidth);
            using (GraphicsPath ellipse = CreatePath(ClientRect))
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRect, BackColor, BackColor, 45, true))
            {
                g.FillPath(brush, ellipse);
            }

            //绘制背景
            using (LinearGradientBrush brush2 = new LinearGradientBrush(imageRect, c1, c2, 45, true))
            {
                g.FillEllipse(brush2, imageRect);
            }

            //旋转之后的样子
            g.TranslateTransform(imageCenter.X, imageCenter.Y);//先平移，然后再旋转 
            g.RotateTransform(degree);//角度
            g.TranslateTransform(-imageCenter.X, -imageCenter.Y);//后平移

            //绘制旋钮头部的亮点
            g.FillEllipse(Brushes.White, ToggleRect);
            // The transform is reset before the text is drawn, so the value label stays upright.
            g.ResetTransform();

            //绘制数值
            string text = _value.ToString("0.0") + _unit;
            SizeF sf = g.MeasureString(text, this.Font);
            // The text is centred by measuring it and offsetting by half the leftover width and
            // height.
            RectangleF textArea = new RectangleF((Width - sf.Width) / 2, (Height - sf.Height) / 2, sf.Width, sf.Height);
            using (SolidBrush textBrush = new SolidBrush(ForeColor))
            {
                g.DrawString(text, Font, textBrush, textArea);
            }
        }

        private void DrawButton(Graphics g, Rectangle bounds, float level)
        {
            Bitmap bmp = new Bitmap(bounds.Width, bounds.Height);
            using (ImageAttributes ia = new ImageAttributes())
            {
                ColorMatrix matrix = new ColorMatrix();
                if (level == -1.0f)
                {
                    matrix.Matrix00 = 1.0f;
                    matrix.Matrix11 = 1.0f;
                    matrix.Matrix22 = 1.0f;
                    matrix.Matrix33 = 0.7f;
                    matrix.Matrix44 = 1.0f;
                }
                else
                {
                    matrix.Matrix00 = level;
                    matrix.Matrix11 = level;
                    matrix.Matrix22 = level;
                    matrix.Matrix33 = 1.0f;
                    matrix.Matrix44 = 1.0f;
                }
                ia.SetColorMatrix(matrix);
                g.DrawImage(bmp, bounds, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, ia);
            }
        }

        /// <summary>
        /// 颜色转换
        /// </summary>
        /// <param name="clr"></param>
        /// <param name="alpha"></param>
        /// <returns></returns>
        public Color StepColor(Color clr, int alpha)
        {
            // Outside 100, alpha is clamped to 0..200 and moved to -1..1, and the else branch
            // gives a factor of 1 + that value. For alpha 5: (5-100)/100 = -0.95, factor 0.05,
            // blended against 0, so each channel is multiplied by 0.05.
            if (alpha == 100) return clr;

            byte a = clr.A;
            byte r = clr.R;
            byte g = clr.G;
            byte b = clr.B;
            float cAlpha = 0; // 将原A值 微调后 传回
            int cTmpAlpha = Math.Min(alpha, 200);
            cTmpAlpha = Math.Max(cTmpAlpha, 0);
            double cDalpha = (double)(cTmpAlpha - 100) / 100;

            if (cDalpha > 0)
            {
                cAlpha = 255;
                cDalpha = 1 - cDalpha;
            }
            else
            {
                cAlpha = 0;
                cDalpha = 1 + cDalpha;
            }

            r = (byte)BlendColour(r, cAlpha, cDalpha);
            g = (byte)BlendColour(g, cAlpha, cDalpha);
            b = (byte)BlendColour(b, cAlpha, cDalpha);

            return Color.FromArgb(a, r, g, b);
        }

        public double BlendColour(double fg, double bg, double alpha)
        {
            // Linear interpolation from bg to fg by alpha, clamped to 0..255 so the byte casts in
            // StepColor cannot wrap.
            double result = bg + (alpha * (fg - bg));
            if (result < 0.0) result = 0.0;
            if (result > 255) result = 255;
            return result;
        }

        /// <summary>
        /// 创建一个椭圆Path
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        private GraphicsPath CreatePath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();
            PointF center = new PointF(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
            // Builds a circle, not an ellipse, with a diameter equal to the average of width and
            // height, centred on the rectangle. A 96 by 90 rectangle gives a diameter of 93.
            int d = (rect.Width + rect.Height) / 2;
            rect.X = (int)center.X - d / 2;
            rect.Y = (int)center.Y - d / 2;
            rect.Width = d;
            rect.Height = d;
            path.AddEllipse(rect);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// 根据角度判断所获值
        /// </summary>
        /// <param name="degree"></param>
        /// <returns></returns>
        private float getValueFromDegree(double degree)
        {
            float result = 0f;
            // The input is a clockwise angle from straight up. Shifting it makes 225 (lower left)
            // map to 0 and 135 (lower right) map to 270, so the sweep becomes 0..270. For example,
            // 0 degrees (top) becomes 135, which is 135*20/270 = 10 when the range is 0..20.
            if (degree >= 225)
            {
                degree -= 225;
            }
            else
            {
                degree += 135;
            }
            result = (float)(degree * (MaxValue - MinValue)) / 270;
            result += MinValue;
            if (result > MaxValue) result = MaxValue;
            if (result < MinValue) result = MinValue;
            return result;
        }

        private float ConRadToDeg(double radians)
        {
            //Convert the radian to degree
            float degValue = (float)(180 * radians / Math.PI);
            //All of the degree is being looped eg. 360 degree to 
            //0, so we might need to move apart the last 45 degree 
            //section so that we can detect the directions correctly
            float calcVal = 0f;
            // The same shift as getValueFromDegree: calcVal 0..270 is the knob sweep, and 270..360
            // is the dead zone at the bottom between lower right and lower left.
            if (degValue >= 225)
            {
                calcVal = degValue - 225;
            }
            else
            {
                calcVal = degValue + 135;
            }

            //prevent looping from min to max
            if (calcVal >= 0 && calcVal <= 45)
            {
                isPassLtoR = false;
            }

            //prevent looping from max to min
            if (calcVal >= 225 && calcVal <= 270)
            {
                isPassRtoL = false;
            }

            //Once the degree value are passing through the above 
            //two blocks, they suppose to remain in the state while
            //it hasn't pass through another section
            if (isPassLtoR)
            {
                return 225f;
            }
            else if (isPassRtoL)
            {
                return 135f;
            }
            else if (calcVal > 270 && calcVal < 360)
            {
                if (Math.Abs(360f - calcVal) <= Math.Abs(270f - calcVal))
                {
                    isPassLtoR = true;
                    return 225f;
                }
                else
                {
                    isPassRtoL = true;
                    return 135f;
                }
            }
            else
                return degValue;
        }

        /// <summary>
        /// 处理鼠标移动
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)//如果是按鼠标左键
            {
                if (isKnobRotating)//如果旋钮正在旋转
                {
                    this.Cursor = Cursors.Hand;
                    Point p = new Point(e.X, e.Y);
                    // The Y difference is reversed because screen Y grows downward. This gives the
                    // usual counterclockwise angle from east, in radians.
                    double angle = Math.Atan2(this.Height / 2 - p.Y, p.X - this.Width / 2);
                    // The format string has Places zeros after the point, for example "0.00" for
                    // 2. The value is then rounded by formatting and parsing, so 10.456 becomes
                    // 10.46.
                    string strPlaces = "0.".PadRight(_places + 2, '0');//根据保留小数位创建字符串
                    // PI/2 minus the angle turns it into a clockwise angle from straight up. The
                    // result falls in -90 up to, but not including, 270 degrees, which ConRadToDeg
                    // converts before getValueFromDegree scales it into the value range.
                    float tmpValue = getValueFromDegree(ConRadToDeg(Math.PI / 2 - angle));
                    if (tmpValue > MaxValue)
                    {
                        Value = MaxValue;
                    }
                    else if (tmpValue < MinValue)
                    {
                        Value = MinValue;
                    }
                    else
                    {
                        Value = float.Parse(tmpValue.ToString(strPlaces));
                    }
                    Invalidate(false);//重绘控件.
                }
                // The event fires on every left-button move, even when the knob is not rotating or
                // the value did not change. It passes null as the event arguments, so handlers
                // should read Value rather than the arguments.
                if (this.ValueChanged != null)
                {
                    this.ValueChanged(this, null);
                }
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// 处理鼠标键被释放
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
            // Resetting both latches here makes each new drag start without being pinned to an end
            // from the previous drag.
            isKnobRotating = false;
            isPassLtoR = false;
            isPassRtoL = false;
            base.OnMouseUp(e);
        }

        /// <summary>
        ///  处理鼠标按键
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Any mouse button arms rotation, but OnMouseMove only turns the knob while the left
            // button is held.
            isKnobRotating = true;
            this.Cursor = Cursors.Hand;
            base.OnMouseDown(e);
        }
    }
}
