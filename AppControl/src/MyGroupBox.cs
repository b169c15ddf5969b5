/*
 * Paints a group box as a rounded outline whose top edge runs through the middle of the caption,
 * then fills a background-coloured patch behind the caption and draws it in TextColor at the left,
 * centre or right. Every appearance property stores its value and invalidates, so the next
 * OnPaint, which rebuilds the whole picture from the fields, shows the change.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace AppControl
{
    /// <summary>
    /// 一个圆角继承GroupBox的类
    /// </summary>
    public class MyGroupBox : GroupBox
    {
        public MyGroupBox()
        {
            // UserPaint makes OnPaint draw everything, and double buffering within WM_PAINT avoids
            // flicker since the whole client area is cleared and redrawn each time.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
        }
        RoundStyle _roundStyle = RoundStyle.All;
        /// <summary>
        /// 边角的样式
        /// </summary>
        [Category("附加属性"), DefaultValue(typeof(RoundStyle), "1"), Description("圆角路径样式")]
        public RoundStyle RoundStyle
        {
            get { return _roundStyle; }
            set
            {
                if (_roundStyle != value)
                {
                    _roundStyle = value;
                    Invalidate();
                }
            }
        }
        private int _radius = 5;
        /// <summary>
        /// 圆角大小
        /// </summary>
        [Category("附加属性"), Description("圆弧半径"), DefaultValue(5)]
        public int Radius
        {
            get { return _radius; }
            set
            {
                if (_radius != value)
                {
                    // Values below 1 are stored as 1, so every corner arc has a diameter of at
                    // least 2.
                    _radius = (value < 1) ? 1 : value;
                    Invalidate();
                }
            }
        }
        Color _borderColor = Color.FromArgb(180, 180, 180);
        /// <summary>
        /// 边框颜色
        /// </summary>
        [Category("附加属性"), DefaultValue(typeof(Color)), Description("边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 文本颜色
        /// </summary>
        Color _textColor = Color.Blue;
        [DefaultValue(typeof(Color)), Category("附加属性"), Description("文本颜色")]
        public Color TextColor
        {
            get { return _textColor; }
            set
            {
                _textColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 边框宽度
        /// </summary>
        float _borderWith = 1f;
        [Category("附加属性"), DefaultValue(1f), Description("边框线条大小")]
        public float BorderWith
        {
            get { return _borderWith; }
            set
            {
                _borderWith = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 文本头开始位置
        /// </summary>
        HorizontalAlignment _textAlign = HorizontalAlignment.Left;
        [DefaultValue(typeof(HorizontalAlignment)), Category("附加属性"), Description("文本对齐方式")]
        public HorizontalAlignment TextAlign
        {
            get { return _textAlign; }
            set
            {
                _textAlign = value;
                Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(this.BackColor);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;//使绘图质量最高，即消除锯齿
            // The caption height sets the top inset: the outline starts tHeight / 2 down, so its
            // top edge passes through the caption's vertical middle.
            float tWidth = g.MeasureString(this.Text, this.Font).Width;
            float tHeight = g.MeasureString(this.Text, this.Font).Height;
            Pen borderPen = new Pen(_borderColor, _borderWith);
            Rectangle rect = this.ClientRectangle;
            GraphicsPath path = new GraphicsPath();
            // Corners are quarter arcs of 2 x _radius squares, added clockwise from top-left; the
            // right and bottom arcs are placed one pixel in, so the outline ends at Width - 1 and
            // Height - 1. Example: Width 200, Radius 5 puts the right arcs at x = 200 - 10 - 1 =
            // 189.
            path.AddArc(0, tHeight / 2, _radius * 2, _radius * 2, 180, 90);
            path.AddArc(rect.Width - _radius * 2 - 1, tHeight / 2, _radius * 2, _radius * 2, 270, 90);
            path.AddArc(rect.Width - _radius * 2 - 1, rect.Height - _radius * 2 - 1, _radius * 2, _radius * 2, 0, 90);
            path.AddArc(0, rect.Height - _radius * 2 - 1, _radius * 2, _radius * 2, 90, 90);
            // The path joins each arc to the next with a straight side, and CloseFigure adds the
            // left side back to the first arc.
            path.CloseFigure();
            g.DrawPath(borderPen, path);
            borderPen.Dispose();
            path.Dispose();

            // The caption is centred inside a box exactly its measured size, so the box position
            // alone decides the alignment.
            StringFormat strFMT = new StringFormat(StringFormatFlags.FitBlackBox);//以中心对齐
            strFMT.Alignment = StringAlignment.Center;
            strFMT.LineAlignment = StringAlignment.Center;
            RectangleF reF = new RectangleF();
            // Left and right captions sit 20 pixels in from the edge; any value other than Left or
            // Center is treated as right.
            if (_textAlign == HorizontalAlignment.Left)
            {
                reF = new RectangleF(20, 1, tWidth, tHeight);
            }
            else if (_textAlign == HorizontalAlignment.Center)
            {
                reF = new RectangleF((rect.Width - tWidth) / 2, 1, tWidth, tHeight);
            }
            else
            {
                reF = new RectangleF(rect.Width - 20 - tWidth, 1, tWidth, tHeight);
            }
            // Filling the caption box with BackColor erases the outline segment under the text
            // before the caption is drawn.
            SolidBrush backBrush = new SolidBrush(this.BackColor);//重新绘制线条为文本的背景色填充线条部分
            g.FillRectangle(backBrush, reF);
            SolidBrush textBrush = new SolidBrush(this._textColor);
            g.DrawString(this.Text, this.Font, textBrush, reF, strFMT);
            strFMT.Dispose();
            textBrush.Dispose();
            backBrush.Dispose();
        }
    }
}
