/*
 * Draws a vertical level meter on a PictureBox that fills from the bottom up inside a rounded
 * outline. The height splits into a top zone of 1/11 and a middle and bottom zone of 5/11 each.
 * With the default range -60..6, each eleventh is 6 units, so the zones cover 0..6, -30..0 and
 * -60..-30. Below the level, each zone uses its Value colour; above it, its Nor colour.
 * FillLevelPath paints each part as a shaded rounded shape, and every setter calls Invalidate.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace AppControl
{
    public class MyLevel : PictureBox
    {

        float _maxValue = 6;
        float _minValue = -60;
        float _value = -30;
        uint _curState = (uint)State.Normal;

        /// <summary>
        /// hNorColor and hValueColor fill the top zone, m the middle zone and b the bottom zone.
        /// Nor is used above the level and Value below it.
        /// </summary>
        Color hNorColor = Color.FromArgb(250, 93, 60, 22);
        Color hValueColor = Color.FromArgb(250, 216, 151, 76);
        Color mNorColor = Color.FromArgb(250, 60, 82, 92);
        Color mValueColor = Color.FromArgb(250, 128, 187, 214);
        Color bNorColor = Color.FromArgb(250, 41, 72, 81);
        Color bValueColor = Color.FromArgb(250, 43, 132, 175);

        public enum State
        {
            Normal = 0,//正常模式
            Limter = 1//限制模式
        }

        public MyLevel()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
            Width = 20;
            Height = 250;
            // The transparent background lets the parent show around the rounded corners.
            BackColor = Color.Transparent;
        }

        /// <summary>
        /// 声音电平状态
        /// </summary>
        [DefaultValue(typeof(State)), Category("附加属性"), Description("当前状态")]
        public uint CurState
        {
            get
            {
                return this._curState;
            }
            set
            {
                this._curState = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        [Category("附加属性"), DefaultValue(6), Description("最高值")]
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
        [DefaultValue(-60), Category("附加属性"), Description("最小值")]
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
        [DefaultValue(-10), Category("附加属性"), Description("当前值")]

        public float Value
        {
            get
            {
                return this._value;
            }
            set
            {
                // Value is stored without clamping. Above MaxValue, level becomes negative and
                // takes OnPaint's first branch; below MinValue, level exceeds the height and takes
                // its last branch.
                this._value = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 填充电平
        /// </summary>
        /// <param name="radius">圆角半径</param>
        private void FillLevelPath(Graphics g, RectangleF rc, Color c, int radius,RoundStyle style)
        {
            using (GraphicsPath middlePath = GraphicsPathHelper.CreatePath(rc, radius, style, true))
            {
                // The brush shades horizontally from black to c, and the path is rounded by the
                // given radius and style.
                using (LinearGradientBrush lg = new LinearGradientBrush(rc, Color.Black, c, LinearGradientMode.Horizontal))
                {
                    // The factors set the share of c: 50% at the left edge, 70% at the centre and
                    // 30% at the right edge. Each bar is brightest at the centre and darkest on
                    // the right.
                    Blend blend = new Blend();
                    blend.Positions = new float[3] { 
                        0, 0.5f, 1.0f
                    };
                    blend.Factors = new float[3] { 0.5F,0.7F,0.3F };
                    lg.Blend = blend;
                    g.FillPath(lg, middlePath);
                    lg.Dispose();
                    middlePath.Dispose();
                }
            }             
        }
      
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Any exception thrown while painting is caught and dropped.
            try
            {
                base.OnPaint(pe);
                Graphics g = pe.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;

                RectangleF rectangle = new RectangleF(this.ClientRectangle.X + 1, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 2);
                // At the default 20×250 size the inner height is 248, so gg ≈ 22.545.
                float gg = rectangle.Height / 11;

                RectangleF topRectangle = new RectangleF(rectangle.X + 1, rectangle.Y + 1, rectangle.Width - 2, gg);
                RectangleF middleRectangle = new RectangleF(rectangle.X + 1, topRectangle.Bottom, rectangle.Width - 2, gg * 5 - 2);
                RectangleF bottomRectangle = new RectangleF(rectangle.X + 1, middleRectangle.Bottom, rectangle.Width - 2, gg * 5);


                // cur is the lit height measured from the bottom. With Value -12 in -60..6, cur =
                // 48 / 66 × 248 ≈ 180.36.
                float cur = (_value - _minValue) / (_maxValue - _minValue) * rectangle.Height;

                // level is the unlit height measured from the top, ≈ 67.64 in the example. That
                // lies between gg and 6·gg, so the middle branch runs.
                float level = rectangle.Height - cur;


                RectangleF ff;
                // The level is in the top zone. The unlit strip is skipped when thinner than 0.1,
                // and the lit strip starts one pixel higher so the two overlap. The middle and
                // bottom zones are fully lit.
                if (level <= gg)
                {
                    ff = new RectangleF(rectangle.X + 1, rectangle.Y + 1, rectangle.Width - 2, level);
                    if (level > 0.1f)
                    {
                        FillLevelPath(g, ff, hNorColor, 10,RoundStyle.Top);
                    }

                    // When the unlit strip is 2 or less, the lit strip gets radius 10 and so shows
                    // the zone's rounded top.
                    int len = level <= 2 ? 10 : 1;
                    ff = new RectangleF(rectangle.X + 1, ff.Bottom - 1, rectangle.Width - 2, gg - level + 1);
                    if (ff.Height > 0.1f)
                    {
                        FillLevelPath(g, ff, hValueColor, len,RoundStyle.Top);
                    }
                    FillLevelPath(g, middleRectangle, mValueColor, 1,RoundStyle.All);
                    FillLevelPath(g, bottomRectangle, bValueColor, 10,RoundStyle.Bottom);
                }
                else if (level <= gg * 6)
                {
                    FillLevelPath(g, topRectangle, hNorColor, 10,RoundStyle.Top);

                    ff = new RectangleF(rectangle.X + 1, topRectangle.Bottom, rectangle.Width - 2, level - gg);
                    if (ff.Height > 0.1f)
                    {
                        FillLevelPath(g, ff, mNorColor, 1,RoundStyle.All);
                    }
                    ff = new RectangleF(rectangle.X + 1, ff.Bottom - 1, rectangle.Width - 2, gg * 6 - level - 1);
                    if (ff.Height > 0.1f)
                    {
                        FillLevelPath(g, ff, mValueColor, 1,RoundStyle.All);
                    }
                    FillLevelPath(g, bottomRectangle, bValueColor, 10,RoundStyle.Bottom);

                }
                else if (level <= rectangle.Height)
                {
                    FillLevelPath(g, topRectangle, hNorColor, 10,RoundStyle.Top);

                    FillLevelPath(g, middleRectangle, mNorColor, 1,RoundStyle.All);

                    ff = new RectangleF(rectangle.X + 1, middleRectangle.Bottom, rectangle.Width - 2, level - gg * 6);
                    // A strip 2 or less tall gets radius 1 rather than a large rounded bottom.
                    int len = ff.Height <= 2 ? 1 : 10;
                    if (ff.Height > 0.1f)
                    {
                        FillLevelPath(g, ff, bNorColor, len,RoundStyle.Bottom);

                    }
                    ff = new RectangleF(rectangle.X + 1, ff.Bottom, rectangle.Width - 2, rectangle.Height - level);
                    if (ff.Height > 0.1f)
                    {
                        FillLevelPath(g, ff, bValueColor, 10,RoundStyle.Bottom);

                    }
                }
                else
                {
                    FillLevelPath(g, topRectangle, hNorColor, 10,RoundStyle.Top);
                    FillLevelPath(g, middleRectangle, mNorColor, 1,RoundStyle.All);
                    FillLevelPath(g, bottomRectangle, bNorColor, 10,RoundStyle.Bottom);
                }

                // Last, a translucent black rounded outline is drawn around the whole inner
                // rectangle.
                using (GraphicsPath gp = GraphicsPathHelper.CreatePath(rectangle, 10, RoundStyle.All, true))
                {
                    using (Pen p = new Pen(Color.FromArgb(80, Color.Black), 1))
                    {
                        g.DrawPath(p, gp);
                    }
                }
            }
            catch
            {

            }
        }

    }
}
