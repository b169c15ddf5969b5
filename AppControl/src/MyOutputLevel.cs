/*
 * Draws a vertical level meter that maps Value between MinValue and MaxValue onto StepCount equal
 * cells. The top two cells hold the limiter mark, the next two are the warning zone, and the
 * bottom StepCount − 4 cells are the normal zone. A bar rises from the bottom, green in the normal
 * zone and yellow above it. Setters only store the field and invalidate, so OnPaint recomputes all
 * layout from the current size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace AppControl
{
    /// <summary>
    /// 表示信号的电平
    /// </summary>
    public class MyOutputLevel : PictureBox
    {
        public MyOutputLevel()
        {
            // User painting with double buffering, done entirely in WM_PAINT, lets frequent
            // Invalidate calls redraw without flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.UpdateStyles();
            this.Width = 20;
            this.Height = 250;
            this.BackColor = Color.FromArgb(0, 127, 0);
            this.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// 当前状态
        /// </summary>
        public enum State
        {
            /// <summary>
            /// 正常
            /// </summary>
            Normal,
            /// <summary>
            /// 限幅器生效
            /// </summary>
            Limter
        }

        /// <summary>
        /// Only the value 1 turns the top two cells red; any other value leaves them dark red.
        /// </summary>
        uint _curState=0;
        float _maxValue = 0;
        float _minValue = -80;
        float _curValue = -30;
        int _stepCount = 12;

        /// <summary>
        /// 当前状态
        /// </summary>
        [Category("附加属性"), DefaultValue(State.Normal)]
        [Description("当前状态")]
        public uint CurState
        {
            get { return _curState; }
            set
            {
                _curState = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        [Category("附加属性"), DefaultValue(0)]
        [Description("最高值")]
        public float MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        [Category("附加属性"), DefaultValue(-80)]
        [Description("最小值")]
        public float MinValue
        {
            get { return _minValue; }
            set
            {
                _minValue = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 当前值
        /// </summary>
        [Category("附加属性")]
        [Description("当前值"), DefaultValue(-10)]
        public float Value
        {
            get { return _curValue; }
            set
            {
                _curValue = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 步进数，使控件显示多少个格子
        /// </summary>
        [DefaultValue(12)]
        [Category("附加属性")]
        [Description("指示控件显示多少个格子")]
        public int StepCount
        {
            get { return _stepCount; }
            set
            {
                _stepCount = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {

            base.OnPaint(pe);

            Graphics g = pe.Graphics;
            // The value range is MaxValue − MinValue, e.g. the defaults 0 and −80 give 80.
            float totalValDistance = _maxValue - _minValue;
            float totalHeight = this.Height;
            float cellHeight = totalHeight / _stepCount;
            // Values are spread over every cell except the top two, e.g. height 250 with 12 cells
            // gives cells of about 20.83 px and 80 / 208.33 ≈ 0.384 units per pixel.
            float perPix = totalValDistance / (totalHeight - 2 * cellHeight);
            // Bar height is the distance above MinValue in pixels: the default −30 gives 50 /
            // 0.384 ≈ 130 px. The clamp keeps a value above MaxValue out of the two limiter cells.
            float demandHeight = Math.Abs(_minValue - _curValue) / perPix;
            if (demandHeight > (cellHeight * (_stepCount - 2)))
                demandHeight = (cellHeight * (_stepCount - 2));

            RectangleF r1 = new RectangleF(0, 0, this.Width, 2 * cellHeight);
            SolidBrush b1 = new SolidBrush(Color.FromArgb(127, 32, 32));
            g.FillRectangle(b1, r1);
            b1.Dispose();
            RectangleF r2 = new RectangleF(0, 2 * cellHeight, this.Width, 2 * cellHeight);
            SolidBrush b2 = new SolidBrush(Color.FromArgb(127, 127, 0));
            g.FillRectangle(b2, r2);
            b2.Dispose();

            // A value below MinValue draws no bar, leaving the background colour in the lower
            // cells.
            if (_curValue >= _minValue)
            {
                RectangleF r3;
                SolidBrush b3;

                // Past the normal zone, green fills all StepCount − 4 cells and the excess is
                // drawn yellow just above it. For example, Value −5 gives about 195 px: 167 px of
                // green plus a yellow strip from y ≈ 55 to y ≈ 83.
                if (demandHeight > (cellHeight * (_stepCount - 4)))
                {
                    r3 = new RectangleF(0, this.Height - cellHeight * (_stepCount - 4), this.Width, cellHeight * (_stepCount - 4));
                    b3 = new SolidBrush(Color.FromArgb(65, 222, 48));
                    g.FillRectangle(b3, r3);
                    r3 = new RectangleF(0, cellHeight * 4 - (demandHeight - cellHeight * (_stepCount - 4)), this.Width, demandHeight - cellHeight * (_stepCount - 4));
                    SolidBrush b4 = new SolidBrush(Color.Yellow);
                    g.FillRectangle(b4, r3);
                    b3.Dispose();
                    b4.Dispose();
                }
                else
                {
                    r3 = new RectangleF(0, this.Height - demandHeight, this.Width, demandHeight);
                    b3 = new SolidBrush(Color.FromArgb(65, 222, 48));
                    g.FillRectangle(b3, r3);
                    b3.Dispose();
                }
            }

            //是否显示限幅标志
            if (_curState == 1)
            {
                SolidBrush ball = new SolidBrush(Color.Red);
                RectangleF r5 = new RectangleF(0, 0, this.Width, 2 * cellHeight);
                g.FillRectangle(ball, r5);
                ball.Dispose();
            }

            // Separators are drawn last so they stay visible over every fill.
            using (Pen linePen = new Pen(Color.Black, 1.5f))
            {
                for (int i = 1; i < _stepCount; i++)
                {
                    g.DrawLine(linePen, 0, i * cellHeight, this.Width, i * cellHeight);
                }
            }

        }
    }
}
