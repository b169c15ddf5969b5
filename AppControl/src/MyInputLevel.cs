/*
 * Draws a vertical level meter that fills from the bottom according to where Value lies between
 * MinValue and MaxValue. Each property setter stores its value and calls Invalidate, so OnPaint
 * rebuilds the whole bar from the four fields on every repaint. Horizontal grid lines split the
 * bar into StepCount cells. The top two cells form a warning zone that turns bright yellow when
 * the level reaches it.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Drawing2D;


namespace AppControl
{
    public class MyInputLevel : PictureBox
    {
        private float _maxValue = 0;
        private float _minValue = -80;
        private float _curValue = -30;

        private int _stepCount = 12;

        public MyInputLevel()
        {
            // User painting with double buffering, done entirely in WM_PAINT, lets the meter
            // repaint often as Value changes without flicker.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();

            Width = 20;
            Height = 250;
            // This dark green shows wherever the lit bar does not reach.
            BackColor = Color.FromArgb(0, 127, 0);

            BorderStyle = BorderStyle.FixedSingle;
        }


        #region 公共属性

        [Category("附加属性"), DefaultValue(0), Description("最高值")]
        public float MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                Invalidate();
            }
        }

        [Category("附加属性"), DefaultValue(-80), Description("最小值")]
        public float MinValue
        {
            get { return _minValue; }
            set
            {
                _minValue = value;
                Invalidate();
            }
        }

        [Category("附加属性"), DefaultValue(-10), Description("当前值")]
        public float Value
        {
            get { return _curValue; }
            set
            {
                _curValue = value;
                Invalidate();
            }
        }

        [Category("附加属性"), DefaultValue(12), Description("指示控件显示多少个格子")]
        public int StepCount
        {
            get { return _stepCount; }
            set
            {
                _stepCount = value;
                Invalidate();
            }
        }

        #endregion


        #region 基本方法

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            Graphics g = pe.Graphics;

            float tValue = Math.Abs(_maxValue - _minValue); //总格子值
            float dCount = Height;

            // This is the pixel height of one cell: with the default 250-pixel height and 12 cells
            // it is about 20.83.
            float dStepPixel = dCount / _stepCount; //每个格子象素

            // This is dB per pixel rather than per cell: the default range of 80 over 250 pixels
            // gives 0.32.
            float dStepValue = tValue / dCount; //每一格表示的dB数

            //先取得要表示的dBValue数
            float dValue = Math.Abs(_minValue - _curValue) / dStepValue;
            // The distance above MinValue becomes a height in pixels, e.g. Value -30 gives 50 /
            // 0.32 = 156.25. StepCount cells times the cell height equals Height, so clamping
            // keeps values past MaxValue inside the control.
            if (dValue > dStepPixel * _stepCount)
            {
                dValue = dStepPixel * _stepCount;
            }

            //Yellow区域
            RectangleF rfYellow = new RectangleF(0, 0, Width, dStepPixel * 2);
            // The top two cells are first painted dark yellow as the warning zone, and the green
            // and bright yellow fills may paint over them.
            SolidBrush brushYellow = new SolidBrush(Color.FromArgb(127, 127, 0));
            g.FillRectangle(brushYellow, rfYellow);
            brushYellow.Dispose();

            //显示Green
            if (_curValue >= _minValue)
            {
                // Green is drawn only when Value is at least MinValue, because Math.Abs above also
                // turns an under-range value into a positive height.
                SolidBrush brushGreen = new SolidBrush(Color.FromArgb(65, 222, 48));

                RectangleF rf = new RectangleF(0, Height - dValue, Width, dValue);

                g.FillRectangle(brushGreen, rf);
                brushGreen.Dispose();
            }
            //更改黄色区域的底色
            if (dValue > (_stepCount - 2) * dStepPixel)
            {
                if (_curValue >= _minValue)
                {
                    // Only the part of the level inside the top two cells becomes bright yellow.
                    // For example, Value -5 gives dValue 234.375 and dTemp about 26.04, so the
                    // rectangle spans y 15.6 to 41.67.
                    float dTemp = dValue - (_stepCount - 2) * dStepPixel;
                    RectangleF rf = new RectangleF(0, 2 * dStepPixel - dTemp, Width, dTemp);
                    SolidBrush br = new SolidBrush(Color.Yellow);

                    g.FillRectangle(br, rf);
                    br.Dispose();
                }
            }

            //显示格子
            using (Pen penGrid = new Pen(Color.Black, 1.5f))
            {
                // Only the StepCount-1 separators between cells are drawn; no line is drawn at the
                // top or bottom edge.
                for (int i = 1; i < _stepCount; i++)
                {
                    g.DrawLine(penGrid, 0, i * dStepPixel, Width, i * dStepPixel);
                }
            }

        }

        #endregion


    }
}
