using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppControl;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The equaliser curve as EqualizerList draws it: the control passes its bands and filters to
    /// the filter library (stubs/filter) and paints the dB values it gets back.
    /// </summary>
    public class AppControlEqualizerTests
    {
        class Eq : EqualizerList
        {
            public float[] Curve()
            {
                using (Bitmap bmp = new Bitmap(Width, Height))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                }
                return (float[])typeof(EqualizerList).GetField("_yOutList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            }

            /// <summary>
            /// dB at f, read at the pixel the control's 20 Hz .. 21.8 kHz log axis gives f
            /// </summary>
            public float At(float[] curve, double f)
            {
                return curve[(int)Math.Round((curve.Length - 1) * Math.Log(f / 20) / Math.Log(21800 / 20.0))];
            }
        }

        static Eq NewEq()
        {
            return new Eq { Size = new Size(665, 220) };
        }

        [Fact]
        public void PeakingBandRisesByItsGainAtFc()
        {
            Eq eq = NewEq();
            eq.SetEq(5, 0, 1000, 12, 2, 0);
            float[] curve = eq.Curve();
            Assert.InRange(eq.At(curve, 1000), 11.8f, 12.1f);
            Assert.InRange(eq.At(curve, 20), -0.1f, 0.1f);
            Assert.InRange(eq.At(curve, 20000), -0.1f, 0.1f);
            Assert.True(curve.Max() <= 12.01f);
        }

        [Fact]
        public void BypassedBandLeavesTheCurveFlat()
        {
            Eq eq = NewEq();
            eq.SetEq(5, 0, 1000, 12, 2, 1);
            float[] curve = eq.Curve();
            Assert.All(curve, v => Assert.InRange(v, -0.01f, 0.01f));
        }

        [Fact]
        public void ButterworthCrossoverIsThreeDbDownAtItsCorners()
        {
            Eq eq = NewEq();
            // slope code: family in the high nibble (0 Butterworth), order in the low one (4 = 24 dB/oct)
            eq.SetHlp("H", 100, 0x04, 0);
            eq.SetHlp("L", 5000, 0x04, 0);
            float[] curve = eq.Curve();
            Assert.InRange(eq.At(curve, 100), -3.4f, -2.6f);
            Assert.InRange(eq.At(curve, 5000), -3.4f, -2.6f);
            Assert.InRange(eq.At(curve, 700), -0.1f, 0.05f);
            // one octave below the high-pass corner a 24 dB/oct filter is about 24 dB down
            Assert.InRange(eq.At(curve, 50), -25.5f, -22.5f);

            eq.SetHlp("H", 100, 0x04, 1);
            eq.SetHlp("L", 5000, 0x04, 1);
            Assert.All(eq.Curve(), v => Assert.InRange(v, -0.01f, 0.01f));
        }
    }

    /// <summary>
    /// The numeric boxes of the pages: Places 0 makes the box take digits only, Places above 0
    /// makes it take one decimal point.
    /// </summary>
    public class AppControlUpDownTextTests
    {
        static bool Accepts(MyBaseTextBox box, char c)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(c);
            typeof(MyBaseTextBox).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
            return !e.Handled;
        }

        [Fact]
        public void PlacesChoosesIntegerOrDecimalInput()
        {
            MyUpDownText upDown = new MyUpDownText { MinValue = -15, MaxValue = 15 };
            MyBaseTextBox box = upDown.Controls.OfType<MyBaseTextBox>().Single();

            upDown.Places = 0;
            Assert.True(Accepts(box, '7'));
            Assert.False(Accepts(box, 'a'));
            Assert.Equal(MyBaseTextBox.Inputtype.Integer, box.InputTypeSet);

            upDown.Places = 2;
            box.Text = "1";
            Assert.True(Accepts(box, '.'));
            box.Text = "1.5";
            Assert.False(Accepts(box, '.'));
            Assert.True(Accepts(box, '3'));
            Assert.False(Accepts(box, 'a'));
        }
    }
}
