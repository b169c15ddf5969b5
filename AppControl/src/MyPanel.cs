/*
 * Draws a custom border around a Panel in one of several raised, sunken or single-colour styles,
 * and can swallow mouse-wheel input so the panel does not scroll. The constructor switches the
 * control to painting itself with double buffering. OnPaint chooses the lines from Border3DStyle
 * and uses BorderWith only as the inset of a second, inner ring of one-pixel lines. The Padding
 * property keeps the caller's value and gives the base panel a larger one, so child controls sit
 * inside the border. Setting the style, colour or width repaints the panel, while MouseWheelScroll
 * is only read when a wheel event arrives.
 */
using System.Windows.Forms;
using System.Drawing;
using AppHelper;
using System.ComponentModel;

namespace AppControl
{
    public class MyPanel : Panel
    {
        /// <summary>
        /// Padding as the caller set it. base.Padding holds this value plus the border inset, so
        /// the getter returns this field rather than the base value.
        /// </summary>
        private Padding _padding = new Padding();

        /// <summary>
        /// 其他三导向类型
        /// </summary>
        public enum BorderMode
        {
            /// <summary>
            /// 外凸
            /// </summary>
            RaisedOuter,
            /// <summary>
            /// 凸起
            /// </summary>
            Raised,
            /// <summary>
            /// 凸起凹陷
            /// </summary>
            RaisedSunken,
            /// <summary>
            /// 外凹
            /// </summary>
            SunkenOuter,
            /// <summary>
            /// 凹凸
            /// </summary>
            SunkenRaised,
            /// <summary>
            /// 凹陷
            /// </summary>
            Sunken,
            /// <summary>
            /// 无
            /// </summary>
            None,
            /// <summary>
            /// 使用边框颜色
            /// </summary>
            ColorRaised,
            /// <summary>
            /// 蚀刻
            /// </summary>
            Etched,
            /// <summary>
            /// 浮雕
            /// </summary>
            Embossed,
            /// <summary>
            /// 内凸
            /// </summary>
            RaisedInner,
            /// <summary>
            /// 单线凸起
            /// </summary>
            SingleUp,
            /// <summary>
            /// 单线凹陷
            /// </summary>
            NoneLowered,
            /// <summary>
            /// 边框颜色单线
            /// </summary>
            Flat,
            /// <summary>
            /// 边框颜色单线
            /// </summary>
            Single,
            /// <summary>
            /// 边框颜色单线
            /// </summary>
            FixedSingle,
            /// <summary>
            /// 边框颜色单线
            /// </summary>
            Rect,
            /// <summary>
            /// 边框颜色单线
            /// </summary>
            Normal,
            /// <summary>
            /// 边框颜色双线
            /// </summary>
            FixedDouble
        }

        /// <summary>
        /// Starts as None, which matches no case in OnPaint, so a new panel draws no border until a
        /// style is chosen.
        /// </summary>
        private BorderMode _border3DStyle = BorderMode.None;
        /// <summary>
        /// Read by ColorRaised and the single- and double-line styles; the others draw with system
        /// colours.
        /// </summary>
        private Color _borderColor = Color.FromArgb(180, 180, 180);
        private bool _mouseWheelScroll = true;
        /// <summary>
        /// Not a pen width: every line is drawn one pixel wide. This value only sets how far the
        /// inner ring sits from the edge and how much Padding adds.
        /// </summary>
        private float _borderWith = 1; //边线宽度;

        /// <summary>
        /// 构造方法
        /// </summary>
        public MyPanel()
        {
            // UserPaint and AllPaintingInWmPaint make the control paint itself entirely during the
            // paint message. OptimizedDoubleBuffer draws into an off-screen buffer first, so the
            // border lines do not flicker. UpdateStyles applies the new styles to the existing
            // window.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            UpdateStyles();
        }

        /// <summary>
        /// 显示风格
        /// </summary>
        public BorderMode Border3DStyle
        {
            get { return _border3DStyle; }
            set
            {
                _border3DStyle = value;
                // Passing false repaints only this panel and not its child controls, since the
                // border is drawn on the panel's own surface.
                Invalidate(false);
            }
        }

        [Browsable(false)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            // Whatever value is assigned, the base border is forced to None, so the native border
            // never overlaps the lines OnPaint draws. Browsable(false) hides the property from the
            // designer's property grid.
            set { base.BorderStyle = BorderStyle.None; }
        }

        /// <summary>
        /// 控件四周边框颜色
        /// </summary>
        [DefaultValue(typeof(Color))]
        [Category("附加属性")]
        [Description("边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                // The repaint happens for every style, although only ColorRaised uses this colour.
                Invalidate();
            }
        }

        /// <summary>
        /// 边框线条大小
        /// </summary>
        [DefaultValue(1f)]
        [Category("附加属性")]
        [Description("边框线条大小")]
        public float BorderWith
        {
            get { return _borderWith; }
            set
            {
                // Repaints so the inner ring moves. base.Padding is recalculated from the width
                // only when Padding is set, so set BorderWith before Padding.
                _borderWith = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 指示鼠标滚轮滚动时是否引起滚动条滑动
        /// </summary>
        [Category("附加属性")]
        [DefaultValue(true)]
        [Description("指示鼠标滚轮滚动时是否引起滚动条滑动")]
        public bool MouseWheelScroll
        {
            get
            {
                return _mouseWheelScroll;
            }
            set
            {
                // No repaint is needed, because OnMouseWheel reads the flag on each wheel event.
                _mouseWheelScroll = value;
            }
        }

        #region Padding 属性
        [DefaultValue(typeof(Padding), "0")]
        [Category("附加属性")]
        [Description("控件内部间距")]
        public new Padding Padding
        {
            get { return _padding; }
            set
            {
                _padding = value;
                // The integer part of the border width is added on every side, with one more pixel
                // on the right and bottom, where the outer lines sit one pixel in from the edge.
                // For example, BorderWith 1.5 and Padding (2,2,2,2) give base.Padding (3,3,4,4),
                // because the cast truncates 1.5 to 1.
                base.Padding = new Padding((int)_borderWith + _padding.Left, (int)_borderWith + _padding.Top, (int)_borderWith + _padding.Right + 1, (int)_borderWith + _padding.Bottom + 1);
            }
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base call runs first and raises Paint for any handlers, so the border lines are
            // drawn on top of whatever those handlers draw.
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // None, and any value not listed below, leaves the panel with no border.
            switch (_border3DStyle)
            {
                // One rectangle of lines in BorderColor from (0,0) to (Width - 2, Height - 2); for
                // a 100 by 50 panel the corners are (0,0) and (98,48).
                case BorderMode.ColorRaised:
                    e.Graphics.DrawLine(new Pen(_borderColor), 0, 0, 0, Height - 2);
                    e.Graphics.DrawLine(new Pen(_borderColor), 0, 0, Width - 2, 0);
                    e.Graphics.DrawLine(new Pen(_borderColor), Width - 2, Height - 2, 0, Height - 2);
                    e.Graphics.DrawLine(new Pen(_borderColor), Width - 2, Height - 2, Width - 2, 0);
                    break;
                // A single ring with light top and left edges and dark bottom and right edges,
                // which reads as raised.
                case BorderMode.RaisedOuter:
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), 0, 0, 0, Height - 2);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), 0, 0, Width - 2, 0);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), Width - 2, Height - 2, 0, Height - 2);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), Width - 2, Height - 2, Width - 2, 0);
                    break;
                case BorderMode.Raised:
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), 0, 0, 0, Height - 2);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), 0, 0, Width - 2, 0);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), Width - 2, Height - 2, 0, Height - 2);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), Width - 2, Height - 2, Width - 2, 0);
                    // A zero or negative width skips the inner ring and leaves the same single
                    // ring as RaisedOuter.
                    if (_borderWith > 0)
                    {
                        // The inner ring repeats the raised colours, inset by width + 1 at the top
                        // and left and by width + 3 at the right and bottom. With width 1 on a
                        // panel 100 wide, its vertical lines fall at x = 2 and x = 96.
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), _borderWith + 1, _borderWith + 1, _borderWith + 1, Height - (_borderWith + 3));
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), _borderWith + 1, _borderWith + 1, Width - (_borderWith + 3), _borderWith + 1);
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), Width - (_borderWith + 3), Height - (_borderWith + 3), _borderWith + 1, Height - (_borderWith + 3));
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), Width - (_borderWith + 3), Height - (_borderWith + 3), Width - (_borderWith + 3), _borderWith + 1);
                    }
                    break;
                case BorderMode.RaisedSunken:
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), 0, 0, 0, Height - 2);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), 0, 0, Width - 2, 0);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), Width - 2, Height - 2, 0, Height - 2);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), Width - 2, Height - 2, Width - 2, 0);
                    if (_borderWith > 0)
                    {
                        // The inner ring reverses the colours, dark top-left and light
                        // bottom-right, inset by the width itself. With width 1 and height 50, the
                        // left line runs from y = 1 to y = 47.
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), _borderWith, _borderWith, _borderWith, Height - (_borderWith * 1 + 2));
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), _borderWith, _borderWith, Width - (_borderWith * 1 + 2), _borderWith);
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), Width - (_borderWith + 2), Height - (_borderWith + 2), _borderWith, Height - (_borderWith + 2));
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), Width - (_borderWith + 2), Height - (_borderWith + 2), Width - (_borderWith + 2), _borderWith);
                    }
                    break;
                case BorderMode.SunkenOuter:
                    // Unlike the raised styles, the sunken outer ring uses the full size: dark
                    // lines along the top and left, and light lines along the last pixel row and
                    // column at Height - 1 and Width - 1.
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 0, 0, 0, Height);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 0, 0, Width, 0);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), Width - 1, Height - 1, 0, Height - 1);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), Width - 1, Height - 1, Width - 1, 0);
                    break;
                case BorderMode.SunkenRaised:
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 0, 0, 0, Height);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 0, 0, Width, 0);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), Width - 1, Height - 1, 0, Height - 1);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), Width - 1, Height - 1, Width - 1, 0);
                    if (_borderWith > 0)
                    {
                        // The inner ring uses raised colours at the width inset. Its light top and
                        // left lines run to Height - width and Width - width, and its dark lines
                        // sit at Width - (width + 1) and Height - (width + 1).
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), _borderWith, _borderWith, _borderWith, Height - _borderWith);
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), _borderWith, _borderWith, Width - _borderWith, _borderWith);
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), Width - (_borderWith + 1), Height - (_borderWith + 1), _borderWith, Height - (_borderWith + 1));
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), Width - (_borderWith + 1), Height - (_borderWith + 1), Width - (_borderWith + 1), _borderWith);
                    }
                    break;
                case BorderMode.Sunken:
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 0, 0, 0, Height);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 0, 0, Width, 0);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), Width - 1, Height - 1, 0, Height - 1);
                    e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), Width - 1, Height - 1, Width - 1, 0);
                    if (_borderWith > 0)
                    {
                        // The inner ring repeats the sunken colours: dark top-left at width + 1,
                        // and light bottom-right at Width - (width + 2) and Height - (width + 2).
                        // The light bottom line runs left to x = width, one pixel past the dark
                        // left line.
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), _borderWith + 1, _borderWith + 1, _borderWith + 1, Height - (_borderWith * 1 + 2));
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), _borderWith + 1, _borderWith + 1, Width - (_borderWith * 1 + 2), _borderWith + 1);
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), Width - (_borderWith + 2), Height - (_borderWith + 2), _borderWith, Height - (_borderWith + 2));
                        e.Graphics.DrawLine(new Pen(SystemColors.ControlLightLight), Width - (_borderWith + 2), Height - (_borderWith + 2), Width - (_borderWith + 2), _borderWith);
                    }
                    break;
                // The styles below draw over the whole client area: the 3D ones as the matching
                // system border, the others as one (FixedDouble: two) rings of BorderColor.
                case BorderMode.Etched:
                    ControlPaint.DrawBorder3D(g, ClientRectangle, System.Windows.Forms.Border3DStyle.Etched);
                    break;
                case BorderMode.Embossed:
                    ControlPaint.DrawBorder3D(g, ClientRectangle, System.Windows.Forms.Border3DStyle.Bump);
                    break;
                case BorderMode.RaisedInner:
                    ControlPaint.DrawBorder3D(g, ClientRectangle, System.Windows.Forms.Border3DStyle.RaisedInner);
                    break;
                case BorderMode.SingleUp:
                    ControlPaint.DrawBorder3D(g, ClientRectangle, System.Windows.Forms.Border3DStyle.RaisedOuter);
                    break;
                case BorderMode.NoneLowered:
                    ControlPaint.DrawBorder3D(g, ClientRectangle, System.Windows.Forms.Border3DStyle.SunkenInner);
                    break;
                case BorderMode.Flat:
                case BorderMode.Single:
                case BorderMode.FixedSingle:
                case BorderMode.Rect:
                case BorderMode.Normal:
                    ControlPaint.DrawBorder(g, ClientRectangle, _borderColor, ButtonBorderStyle.Solid);
                    break;
                case BorderMode.FixedDouble:
                    ControlPaint.DrawBorder(g, ClientRectangle, _borderColor, ButtonBorderStyle.Solid);
                    ControlPaint.DrawBorder(g, Rectangle.Inflate(ClientRectangle, -2, -2), _borderColor, ButtonBorderStyle.Solid);
                    break;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Returning before the base call skips both the AutoScroll scrolling and the
            // MouseWheel event, so wheel handlers attached to this panel are not called either.
            if (_mouseWheelScroll == false) return;
            base.OnMouseWheel(e);
        }

    }
}
