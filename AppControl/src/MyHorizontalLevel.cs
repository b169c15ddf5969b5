/*
 * Draws a horizontal segmented level meter on a PictureBox, painting all of it in OnPaint. The
 * Value setter clamps Value into MinValue..MaxValue, and OnPaint maps it linearly to a lit width.
 * The last two of StepCount cells form a yellow zone and a red zone, and the other cells form a
 * green zone. Lit parts use a bright colour and unlit parts a dark one, with divider lines and a
 * frame drawn on top. Every setter calls Invalidate, so each change shows on the next paint.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace AppControl
{
    /// <summary>
    /// 横向电平显示组件
    /// </summary>
    public class MyHorizontalLevel : PictureBox
    {
        /// <summary>
        /// These are the range ends. OnPaint divides by their difference, so equal ends give an
        /// infinite or NaN lit width.
        /// </summary>
        float _maxValue = 0;
        float _minValue = -80;
        float _value = -30;
        /// <summary>
        /// Each zone has a dark colour for its unlit part and a bright colour for its lit part:
        /// left is green, middle yellow, right red.
        /// </summary>
        Color _rightDark = Color.FromArgb(127, 32, 32);
        Color _rightBright = Color.Red;
        Color _midDark = Color.FromArgb(127, 127, 0);
        Color _midBright = Color.Yellow;
        Color _leftDark = Color.FromArgb(0, 127, 0);
        Color _leftBright = Color.FromArgb(65, 222, 48);
        /// <summary>
        /// Number of equal cells across the width; the last two cells become the middle and right
        /// zones.
        /// </summary>
        int _stepCount = 12;
        float _splitWidth = 4;
        public MyHorizontalLevel()
        {
            // With user painting, double buffering and all painting in WM_PAINT, the background is
            // not erased before OnPaint, which cuts flicker; UpdateStyles applies the flags.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
            Width = 250;
            Height = 20;
        }

        /// <summary>
        /// 最大值
        /// </summary>
        [Category("附加属性"), DefaultValue(0), Description("最高值")]
        public float MaxValue
        {
            get
            {
                return this._maxValue;
            }
            set
            {
                this._maxValue = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 最小值
        /// </summary>
        [DefaultValue(-80), Category("附加属性"), Description("最小值")]
        public float MinValue
        {
            get
            {
                return this._minValue;
            }
            set
            {
                this._minValue = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 当前值
        /// </summary>
        [Category("附加属性"), Description("当前值"), DefaultValue(-10)]

        public float Value
        {
            get
            {
                return this._value;
            }
            set
            {
                // An unchanged value returns before Invalidate, so it causes no repaint. Other
                // values are clamped: with the range -80..0, a value of 5 stores 0 and -100 stores
                // -80. Clamping uses the range at the time of the call, and later MinValue or
                // MaxValue changes leave the stored value as it is.
                if (value == this._value)
                {
                    return;
                }
                else if (value < _minValue)
                {
                    this._value = _minValue;
                }
                else if (value > _maxValue)
                {
                    this._value = _maxValue;
                }
                else
                {
                    this._value = value;
                }
                Invalidate();
            }
        }


        /// <summary>
        /// 指示控件显示多少个格子
        /// </summary>
        [Description("指示控件显示多少个格子"), Category("附加属性"), DefaultValue(12)]
        public int StepCount
        {
            get
            {
                return this._stepCount;
            }
            set
            {
                this._stepCount = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 分割线宽度
        /// </summary>
        [Description("分割线宽度"), Category("附加属性")]
        public float SplitWidth
        {
            get
            {
                return this._splitWidth;
            }
            set
            {
                this._splitWidth = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            Graphics g = pe.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            RectangleF rectangle = new RectangleF(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);

            // Width of one cell. At the default 250×20 size the inner width is 249, and 249 / 12 =
            // 20.75.
            float rgg = rectangle.Width / _stepCount;

            // The left zone takes all but the last two cells (249 - 41.5 = 207.5 wide). The middle
            // and right zones are one cell each and end at 228.25 and 249.
            RectangleF leftRectangle = new RectangleF(rectangle.X, rectangle.Y, rectangle.Width - rgg * 2, rectangle.Height);
            RectangleF middleRectangle = new RectangleF(leftRectangle.Right, rectangle.Y + 1, rgg, rectangle.Height);
            RectangleF rightRectangle = new RectangleF(middleRectangle.Right, rectangle.Y + 1, rgg, rectangle.Height);



            // The default -30 in -80..0 gives 50 / 80 × 249 = 155.625, which selects the first
            // branch below.
            float cur = (_value - _minValue) / (_maxValue - _minValue) * rectangle.Width;


            RectangleF ff;
            Brush bru;
            // The lit edge is in the left zone. Bright green fills up to cur and dark green the
            // rest of the zone (51.875 in the example); the other zones are dark.
            if (cur <= rectangle.Width - rgg * 2)
            {
                ff = new RectangleF(rectangle.X, rectangle.Y, cur, rectangle.Height);
                using (bru = new SolidBrush(_leftBright))
                    g.FillRectangle(bru, ff);


                ff = new RectangleF(ff.Right, rectangle.Y, rectangle.Width - rgg * 2 - cur, rectangle.Height);
                using (bru = new SolidBrush(_leftDark))
                    g.FillRectangle(bru, ff);
                using (bru = new SolidBrush(_midDark))
                    g.FillRectangle(bru, middleRectangle);
                using (bru = new SolidBrush(_rightDark))
                    g.FillRectangle(bru, rightRectangle);



            }
            else if (cur <= rectangle.Width - rgg)
            {
                using (bru = new SolidBrush(_leftBright))
                    g.FillRectangle(bru, leftRectangle);
                ff = new RectangleF(leftRectangle.Right, rectangle.Y, cur - leftRectangle.Width, rectangle.Height);
                using (bru = new SolidBrush(_midBright))
                    g.FillRectangle(bru, ff);

                ff = new RectangleF(ff.Right, rectangle.Y, rectangle.Width - rgg - cur, rectangle.Height);



                using (bru = new SolidBrush(_midDark))
                    g.FillRectangle(bru, ff);
                using (bru = new SolidBrush(_rightDark))
                    g.FillRectangle(bru, rightRectangle);

            }
            else if (cur <= rectangle.Width)
            {
                using (bru = new SolidBrush(_leftBright))
                    g.FillRectangle(bru, leftRectangle);
                using (bru = new SolidBrush(_midBright))
                    g.FillRectangle(bru, middleRectangle);

                // The bright red width equals cur minus the red cell's start, Width - cell.
                ff = new RectangleF(middleRectangle.Right, rectangle.Y, cur - (rectangle.Width - rgg * 2) - rgg, rectangle.Height);

                using (bru = new SolidBrush(_rightBright))
                    g.FillRectangle(bru, ff);

                ff = new RectangleF(ff.Right, rectangle.Y, rectangle.Width - cur, rectangle.Height);

                using (bru = new SolidBrush(_rightDark))
                    g.FillRectangle(bru, ff);
            }

            else if (cur > rectangle.Width)
            {
                using (bru = new SolidBrush(_leftBright))
                    g.FillRectangle(bru, leftRectangle);
                using (bru = new SolidBrush(_midBright))
                    g.FillRectangle(bru, middleRectangle);
                using (bru = new SolidBrush(_rightBright))
                    g.FillRectangle(bru, rightRectangle);
            }
            else
            {
                using (bru = new SolidBrush(_leftDark))
                    g.FillRectangle(bru, leftRectangle);
                using (bru = new SolidBrush(_midDark))
                    g.FillRectangle(bru, middleRectangle);
                using (bru = new SolidBrush(_rightDark))
                    g.FillRectangle(bru, rightRectangle);
            }
            using (Pen splitPen = new Pen(Color.FromArgb(32, 52, 85), _splitWidth))
            {
                // Draws StepCount + 1 lines at the cell boundaries, including both ends: 13 lines
                // at multiples of 20.75 by default.
                for (int index = 0; index <= _stepCount; index++)
                {
                    g.DrawLine(splitPen, index * rgg, rectangle.Y - 1, index * rgg, rectangle.Height);
                }
            }
            // The frame is drawn last, so it covers the ends of the outer dividers.
            Rectangle r = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 2, this.ClientRectangle.Height - 1);
            using (Pen framePen = new Pen(Color.FromArgb(30, 53, 84), 2))
                g.DrawRectangle(framePen, r);
        }
    }
}
