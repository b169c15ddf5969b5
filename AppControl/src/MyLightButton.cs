/*
 * Draws a button entirely by hand, either from bitmap resources or as a gradient-filled outline
 * that can be elliptical, with the look chosen by a Normal, Hover or Pressed state. Mouse handlers
 * move ControlState between these values, and its setter repaints only when the state actually
 * changes. OnPaint reads that state together with Enabled, DrawImage, Ellipse, Opacity and the
 * color fields. It then draws the text on top, using flags from GetTextFormatFlags. SetRegion
 * separately clips the window to the same outline that drawn mode paints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using AppControl.Properties;
namespace AppControl
{
    public class MyLightButton : Button
    {

        #region 变量
        /// <summary>
        /// This is the current visual state, read by OnPaint and changed by the mouse handlers
        /// through the ControlState property.
        /// </summary>
        private ControlState _controlState;
        /// <summary>
        /// These hold copies of the resource bitmaps made during image-mode painting, and each is
        /// disposed before being replaced on the next paint.
        /// </summary>
        private Image _hover;
        private Image _normal;
        private Image _pressed;
        private Color _baseColor = Color.FromArgb(51, 161, 224);
        private bool _ellipse = true;
        /// <summary>
        /// This alpha value replaces the fill color's own alpha in drawn mode, and Color.FromArgb
        /// throws for values outside 0 to 255.
        /// </summary>
        private int _opacity = 200;
        #endregion
        public MyLightButton()
        {
            // With these styles the whole look comes from OnPaint, buffered to avoid flicker.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
        }

        #region 公共属性

        #region 固定方法颜色

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "Gold")]
        [Description("被选中颜色")]
        public virtual Color FocusColor
        {
            get { return this._focusColor; }
            set { this._focusColor = value; }
        }

        /// <summary>
        /// This is the fill for the Hover state. The setter does not repaint, so a change appears
        /// at the next state change or other repaint.
        /// </summary>
        [Category("附加属性")]
        [DefaultValue(typeof(Color), "200, 50, 162, 228")]
        [Description("鼠标在控件上静止颜色")]
        public virtual Color HoverColor
        {
            get { return this._hoverColor; }
            set { this._hoverColor = value; }
        }

        [DefaultValue(typeof(Color), "200, 193, 227, 247")]
        [Description("正常颜色")]
        [Category("附加属性")]
        public virtual Color NormalColor
        {
            get { return this._normalColor; }
            set
            {
                this._normalColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// This is the fill for the Pressed state, and like HoverColor it takes effect only on a
        /// later repaint.
        /// </summary>
        [DefaultValue(typeof(Color), "200, 255, 128, 0")]
        [Category("附加属性")]
        [Description("点击颜色")]
        public virtual Color PressedColor
        {
            get { return this._pressedColor; }
            set { this._pressedColor = value; }
        }

        #endregion
        [Category("附加属性")]
        [DefaultValue(typeof(Color), "120, 120, 120")]
        [Description("初始颜色")]
        public virtual Color BeginColor
        {
            get { return this._beginColor; }
            set
            {
                this._beginColor = value;
                this.Invalidate();
            }
        }
        [DefaultValue(typeof(Color), "109, 109, 109")]
        [Category("附加属性")]
        [Description("边框颜色")]
        public virtual Color BorderColor
        {
            get { return this._borderColor; }
            set
            {
                this._borderColor = value;
                this.Invalidate();
            }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "SpringGreen")]
        [Description("选中边框颜色")]
        public virtual Color BorderFocusColor
        {
            get { return this._borderFocusColor; }
            set { this._borderFocusColor = value; }
        }

        /// <summary>
        /// This is the outline for the Hover state. Like the pressed border color, setting it does
        /// not trigger a repaint.
        /// </summary>
        [DefaultValue(typeof(Color), "70, 146, 207")]
        [Category("附加属性")]
        [Description("鼠标在控件上静止边框颜色")]
        public virtual Color BorderHoverColor
        {
            get { return this._borderHoverColor; }
            set { this._borderHoverColor = value; }
        }

        [DefaultValue(typeof(Color), "103, 165, 216")]
        [Description("正常边框颜色")]
        [Category("附加属性")]
        public virtual Color BorderNormalColor
        {
            get { return this._borderNormalColor; }
            set
            {
                this._borderNormalColor = value;
                this.Invalidate();
            }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "SpringGreen")]
        [Description("点击边框颜色")]
        public virtual Color BorderPressedColor
        {
            get { return this._borderPressedColor; }
            set { this._borderPressedColor = value; }
        }
        public virtual Color EndColor
        {
            get { return this._endColor; }
            set
            {
                this._endColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// In drawn mode this color serves twice: as the gradient's end color toward the top and
        /// bottom edges, and as the one-pixel inner outline.
        /// </summary>
        public virtual Color InnerBorderColor
        {
            get { return this._innerBorderColor; }
            set
            {
                this._innerBorderColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Both OnPaint and SetRegion pass this flag to DrawHelper.CreatePath. A clipped Region
        /// only follows a change here once SetRegion is called again.
        /// </summary>
        [DefaultValue(true)]
        [Category("附加属性")]
        [Description("外形是否显示为椭圆")]
        public bool Ellipse
        {
            get { return _ellipse; }
            set
            {
                _ellipse = value;
                this.Invalidate();
            }
        }

        [DefaultValue(200)]
        [Description("不透明度度")]
        [Category("附加属性")]
        public int Opacity
        {
            get { return _opacity; }
            set
            {
                _opacity = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// This is internal, so only this assembly can force a state. The equality check avoids a
        /// repaint each time a mouse handler sets the state it already has.
        /// </summary>
        [Category("附加属性")]
        [Description("按钮状态")]
        internal ControlState ControlState
        {
            get
            { return this._controlState; }
            set
            {
                if (this._controlState != value)
                {
                    this._controlState = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// When true, OnPaint draws the circle bitmaps at their own size instead of the gradient
        /// shape.
        /// </summary>
        [Category("附加属性")]
        [DefaultValue(false)]
        [Description("否以图片显示UI")]
        public bool DrawImage
        {
            get { return _drawimage; }
            set
            {
                _drawimage = value;
                this.Invalidate();
            }
        }
        bool _drawimage = false;
        Color _HoverColor = Color.Gold;
        Color _NormalColor = Color.Red;
        Color _PressedColor = Color.Cyan;
        /// <summary>
        /// These two are hidden from the property grid and only forward to the base Button; OnPaint
        /// still clears with BackColor.
        /// </summary>
        [Browsable(false)]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [Browsable(false)]
        public new Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        #endregion

        #region 方法
        #region 固定方法颜色

        private Color _focusColor = Color.Gold;
        private Color _hoverColor = Color.FromArgb(200, 50, 162, 228);
        private Color _normalColor = Color.FromArgb(200, 193, 227, 247);

        private Color _pressedColor = Color.FromArgb(200, 255, 128, 0);

        #endregion
        private Color _beginColor = Color.FromArgb(120, 120, 120);
        private Color _borderColor = Color.FromArgb(109, 109, 109);
        private Color _borderFocusColor = Color.SpringGreen;
        private Color _borderHoverColor = Color.FromArgb(70, 146, 207);
        private Color _borderNormalColor = Color.FromArgb(103, 165, 216);
        private Color _borderPressedColor = Color.SpringGreen;
        private Color _endColor = Color.FromArgb(255, 255, 255);
        private Color _innerBorderColor = Color.FromArgb(200, 250, 250, 250);
        /// <summary>
        /// Maps a ContentAlignment to TextRenderer flags, always starting from SingleLine and
        /// WordBreak. For example, MiddleCenter without right-to-left gives SingleLine, WordBreak,
        /// HorizontalCenter and VerticalCenter.
        /// </summary>
        internal static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToleft)
        {
            TextFormatFlags formatFlags = TextFormatFlags.SingleLine | TextFormatFlags.WordBreak;
            // Right-to-left adds Right and RightToLeft before alignment is applied, so even left
            // alignments carry the Right flag.
            if (rightToleft)
                formatFlags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;

            switch (alignment)
            {

                case ContentAlignment.TopLeft:

                    return formatFlags;
                case ContentAlignment.TopCenter:

                    return (formatFlags | TextFormatFlags.HorizontalCenter);
                default:

                    if (alignment == ContentAlignment.TopRight) return (formatFlags | TextFormatFlags.Right);
                    if (alignment == ContentAlignment.MiddleLeft) return (formatFlags | TextFormatFlags.VerticalCenter);
                    if (alignment == ContentAlignment.MiddleCenter) return (formatFlags | (TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter));
                    if (alignment == ContentAlignment.MiddleRight) return (formatFlags | (TextFormatFlags.Right | TextFormatFlags.VerticalCenter));
                    if (alignment == ContentAlignment.BottomLeft) return (formatFlags | TextFormatFlags.Bottom);
                    if (alignment == ContentAlignment.BottomCenter) return (formatFlags | (TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter));
                    // Any value not matched above gets only the base flags, which lay text out at
                    // the top left.
                    if (alignment != ContentAlignment.BottomRight) return formatFlags;

                    return (formatFlags | (TextFormatFlags.Bottom | TextFormatFlags.Right));

            }




        }


        #region 基本方法

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Clicks == 1 ignores the second press of a double-click, so that press does not set
            // the Pressed state.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                this.ControlState = ControlState.Pressed;
            }
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Entering sets Hover and leaving sets Normal, even while the button is held down.
            this.ControlState = ControlState.Hover;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.ControlState = ControlState.Normal;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // On release the state returns to Hover if the pointer is still over the button, or to
            // Normal if it is not. Without this step the button would stay drawn as pressed.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                if (this.ClientRectangle.Contains(e.Location))
                    this.ControlState = ControlState.Hover;
                else
                    this.ControlState = ControlState.Normal;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.OnPaintBackground(e);
            Graphics g = e.Graphics;
            // The whole client area is cleared to BackColor, so nothing from the previous frame
            // survives under a semi-transparent fill.
            g.Clear(this.BackColor);
            #region 参数定义
            g.SmoothingMode = SmoothingMode.AntiAlias;
            bool MouserOver = false;
            bool MousePush = false;
            #endregion

            // The hover and pressed flags are raised only while the button is enabled, so a
            // disabled button in image mode shows just the normal bitmap.
            if (this.Enabled)
            {
                switch (this.ControlState)
                {
                    case ControlState.Hover:
                        MouserOver = true;
                        break;
                    case ControlState.Pressed:
                        MousePush = true;
                        break;
                }
            }
            if (_drawimage)
            {
                Bitmap bmp = Resources.circle_normal;
                if (_normal != null) _normal.Dispose();
                // Each paint makes a new 32-bit ARGB copy of the resource and draws it at the
                // bitmap's own size, not the control's.
                _normal = bmp.Clone(new Rectangle(0, 0, bmp.Width, bmp.Height), PixelFormat.Format32bppArgb);
                g.DrawImage(_normal, 0, 0, bmp.Width, bmp.Height);
                // The hover or pressed bitmap is drawn on top of the normal one rather than in its
                // place.
                if (MouserOver)
                {
                    Bitmap bmpover = Resources.circle_move;
                    if (_hover != null) _hover.Dispose();
                    _hover = bmpover.Clone(new Rectangle(0, 0, bmpover.Width, bmpover.Height), PixelFormat.Format32bppArgb);
                    g.DrawImage(_hover, 0, 0, bmpover.Width, bmpover.Height);
                    bmpover.Dispose();
                }
                if (MousePush)
                {
                    Bitmap bmppress = Resources.circle_down;
                    if (_pressed != null) _pressed.Dispose();
                    _pressed = bmppress.Clone(new Rectangle(0, 0, bmppress.Width, bmppress.Height), PixelFormat.Format32bppArgb);
                    g.DrawImage(_pressed, 0, 0, bmppress.Width, bmppress.Height);
                    bmppress.Dispose();
                }
                // Text is laid out inside the bitmap's bounds and drawn in GrayText when the
                // button is disabled.
                var r = new Rectangle(0, 0, bmp.Width, bmp.Height);
                bmp.Dispose();

                var foreColor = this.Enabled ? this.ForeColor : SystemColors.GrayText;
                System.Windows.Forms.TextRenderer.DrawText(g, this.Text, this.Font, r, foreColor, GetTextFormatFlags(this.TextAlign, this.RightToLeft == RightToLeft.Yes));
            }
            else
            {
                // Drawn mode fills the full client rectangle, with the normal fill and border
                // colors as defaults.
                var r = new Rectangle(0, 0, this.Width, this.Height);
                SmoothingModeGraphics sGraphics = new SmoothingModeGraphics(g);
                Color tFillColor = Color.FromArgb(_opacity, _normalColor);
                Color tBorderColor = _borderNormalColor;
                float tBorderGradient = 90;


                // This switch picks colors from ControlState alone, without checking Enabled.
                switch (this.ControlState)
                {
                    case ControlState.Hover:
                        tFillColor = Color.FromArgb(_opacity, _hoverColor);
                        tBorderColor = _borderHoverColor;
                        break;
                    case ControlState.Pressed:
                        tFillColor = Color.FromArgb(_opacity, _pressedColor);
                        tBorderColor = _borderPressedColor;
                        break;
                }

                if (MousePush)
                {
                    tFillColor = Color.FromArgb(_opacity, this._pressedColor);
                    tBorderColor = this._borderPressedColor;
                }

                // CreatePath gets the same rectangle, 4 and Ellipse arguments as in SetRegion, so
                // the painted shape matches the clip region.
                using (var p = DrawHelper.CreatePath(r, 4, _ellipse))
                using (var mainBrush = new LinearGradientBrush(r, tFillColor, _innerBorderColor, tBorderGradient))
                using (var mainBorderPen = new Pen(tBorderColor))
                {
                    // At 90 degrees the gradient runs vertically. Each factor is the share of the
                    // end color, so the top and bottom edges are pure InnerBorderColor and the
                    // middle (position .5, factor 0) is pure fill color.
                    var blend = new Blend();
                    blend.Positions = new[] { 0, .2f, .5f, .8f, 1 };
                    blend.Factors = new[] { 1F, .7F, 0F, .7F, 1F };
                    mainBrush.Blend = blend;
                    //背景
                    g.FillPath(mainBrush, p);
                    g.DrawPath(mainBorderPen, p);
                }

                // Shrinking by one pixel puts the inner outline just inside the main border. The
                // text is also laid out in this smaller rectangle.
                r.Inflate(-1, -1);
                using (var p2 = DrawHelper.CreatePath(r, 4, _ellipse))
                using (var innerBorderPen = new Pen(_innerBorderColor))
                {
                    g.DrawPath(innerBorderPen, p2);
                }
                var foreColor = this.Enabled ? this.ForeColor : SystemColors.GrayText;

                TextRenderer.DrawText(g, this.Text, this.Font, r, foreColor, GetTextFormatFlags(this.TextAlign, this.RightToLeft == RightToLeft.Yes));

            }
        }

        /// <summary>
        /// Clips the control's window to the drawn outline so corners outside it take no clicks or
        /// painting. The Region is set only when this method is called, so resizing later keeps the
        /// old shape.
        /// </summary>
        public void SetRegion()
        {
            var r = new Rectangle(0, 0, this.Width, this.Height);
            using (GraphicsPath p = DrawHelper.CreatePath(r, 4, _ellipse))
            {
                this.Region = new Region(p);
            }
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // WM_ERASEBKGND returns without reaching the base procedure, so no separate
                // background erase runs before OnPaint, which clears and paints everything itself.
                case 0x0014:
                    return;
                default:
                    break;
            }

            base.WndProc(ref m);
        }
        #endregion
        #endregion


    }
}
