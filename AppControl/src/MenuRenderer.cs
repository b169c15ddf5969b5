/*
 * Renderer shared by MyMenuStrip and MyContextMenuStrip; the strips forward their style
 * properties to it. The menu bar is drawn with the Base* values, drop-down menus with the others:
 * Back (background, BackRadius/RadiusStyle corners, border in Base), item highlight in
 * ItemHover/ItemPressed (a gradient with ItemAnamorphosis, outlined in ItemBorder with
 * ItemBorderShow), the image column in TitleColor, separators in ItemSplitter, the line beside
 * the image column in DropDownImageSeparator, arrows in Arrow, texts in Fore/HoverFore.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// Only the overridden parts are custom; check marks, item images and the rest come from
    /// ToolStripProfessionalRenderer.
    /// </summary>
    internal class MenuRenderer : ToolStripProfessionalRenderer
    {
        public Color Arrow = Color.Black;
        public Color Back = Color.White;
        public int BackRadius = 4;
        public Rectangle BackRectangle = new Rectangle(10, 10, 10, 10);
        public Color Base = Color.FromArgb(105, 200, 254);
        public Color BaseBorder = Color.FromArgb(160, 160, 160);
        public Color BaseFore = Color.Black;
        /// <summary>
        /// The text glow on the menu bar is off by default; BaseForeAnamorphosisBorder is the pen
        /// width of that glow.
        /// </summary>
        public bool BaseForeAnamorphosis;
        public int BaseForeAnamorphosisBorder = 4;
        public Color BaseForeAnamorphosisColor = Color.White;
        public Color BaseHoverFore = Color.White;
        public bool BaseItemAnamorphosis = true;
        public Color BaseItemBorder = Color.FromArgb(60, 148, 212);
        public bool BaseItemBorderShow = true;
        /// <summary>
        /// When set, BaseItemDown and BaseItemMouse replace the colour fill of pressed and hovered
        /// bar items and are nine-sliced.
        /// </summary>
        public Image BaseItemDown;
        public Color BaseItemHover = Color.FromArgb(60, 148, 212);
        public Image BaseItemMouse;
        public Color BaseItemPressed = Color.FromArgb(60, 148, 212);
        public int BaseItemRadius = 4;
        public RoundStyle BaseItemRadiusStyle = RoundStyle.All;
        public Color BaseItemSplitter = Color.FromArgb(60, 148, 212);
        public Color DropDownImageSeparator = Color.FromArgb(197, 197, 197);
        public Color Fore = Color.Black;
        public Color HoverFore = Color.White;
        public bool ItemAnamorphosis = true;
        public Color ItemBorder = Color.FromArgb(60, 148, 212);
        public bool ItemBorderShow = true;
        public Color ItemHover = Color.FromArgb(60, 148, 212);
        public Color ItemPressed = Color.FromArgb(60, 148, 212);
        public int ItemRadius = 4;
        public RoundStyle ItemRadiusStyle = RoundStyle.All;
        public Color ItemSplitter = Color.FromArgb(197, 197, 197);
        public RoundStyle RadiusStyle = RoundStyle.All;
        public bool TitleAnamorphosis = true;
        public Color TitleColor = Color.FromArgb(209, 228, 236);
        public int TitleRadius = 4;
        public RoundStyle TitleRadiusStyle = RoundStyle.All;

        /// <summary>
        /// An empty rectangle draws nothing. The gradient runs from RenderHelper.GetColor(c, 0, 50,
        /// 50, 50) at the top to c at the bottom.
        /// </summary>
        private static void Fill(Graphics g, Rectangle r, Color c, int radius, RoundStyle style, bool gradient)
        {
            if (r.Width <= 0 || r.Height <= 0) return;
            // No correction here, so the fill covers the whole rectangle; Outline uses correction
            // so its 1 px pen stays inside.
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(r, radius, style, false))
            {
                if (gradient)
                {
                    using (LinearGradientBrush b = new LinearGradientBrush(r, RenderHelper.GetColor(c, 0, 50, 50, 50), c, LinearGradientMode.Vertical))
                    {
                        g.FillPath(b, path);
                    }
                }
                else
                {
                    using (SolidBrush b = new SolidBrush(c))
                    {
                        g.FillPath(b, path);
                    }
                }
            }
        }

        private static void Outline(Graphics g, Rectangle r, Color c, int radius, RoundStyle style)
        {
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(r, radius, style, true))
            using (Pen pen = new Pen(c))
            {
                g.DrawPath(pen, path);
            }
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = new Rectangle(Point.Empty, e.ToolStrip.Size);
            // Drop-downs use Back with rounded corners. The bar uses its BackgroundImage when set,
            // otherwise a flat Base fill with square corners.
            if (e.ToolStrip is ToolStripDropDown)
            {
                Fill(g, r, Back, BackRadius, RadiusStyle, false);
            }
            else if (e.ToolStrip.BackgroundImage != null)
            {
                // BackRectangle gives the left, top, right and bottom edges kept unstretched
                DrawHelper.DrawNineSlice(g, r, e.ToolStrip.BackgroundImage,
                    new Padding(BackRectangle.X, BackRectangle.Y, BackRectangle.Width, BackRectangle.Height));
            }
            else
            {
                Fill(g, r, Base, 0, RoundStyle.None, false);
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            Rectangle r = new Rectangle(Point.Empty, e.ToolStrip.Size);
            // A drop-down gets a rounded outline in Base; the bar only gets a bottom line in
            // BaseBorder.
            if (e.ToolStrip is ToolStripDropDown)
                Outline(e.Graphics, r, Base, BackRadius, RadiusStyle);
            else
                using (Pen pen = new Pen(BaseBorder)) e.Graphics.DrawLine(pen, 0, r.Bottom - 1, r.Right, r.Bottom - 1);
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            Rectangle r = e.AffectedBounds;
            Fill(e.Graphics, r, TitleColor, TitleRadius, TitleRadiusStyle, TitleAnamorphosis);
            using (Pen pen = new Pen(DropDownImageSeparator))
            {
                // A vertical line on the right edge of the image column, inset 2 px at top and
                // bottom.
                e.Graphics.DrawLine(pen, r.Right - 1, r.Top + 2, r.Right - 1, r.Bottom - 2);
            }
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripItem item = e.Item;
            // Only an enabled item that is hovered or pressed gets a background; any other item
            // shows the strip behind it.
            if (!item.Enabled || (!item.Selected && !item.Pressed)) return;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (item.IsOnDropDown)
            {
                // Drop-down highlights are inset 2 px on each side.
                Rectangle r = new Rectangle(2, 0, item.Width - 4, item.Height);
                Fill(g, r, item.Pressed ? ItemPressed : ItemHover, ItemRadius, ItemRadiusStyle, ItemAnamorphosis);
                if (ItemBorderShow) Outline(g, r, ItemBorder, ItemRadius, ItemRadiusStyle);
                return;
            }
            Rectangle rect = new Rectangle(Point.Empty, item.Size);
            // A skin image takes priority over the colour fill, and no border is drawn around it.
            Image img = item.Pressed ? BaseItemDown : BaseItemMouse;
            if (img != null)
            {
                DrawHelper.RendererBackground(g, rect, img, true);
                return;
            }
            Fill(g, rect, item.Pressed ? BaseItemPressed : BaseItemHover, BaseItemRadius, BaseItemRadiusStyle, BaseItemAnamorphosis);
            if (BaseItemBorderShow) Outline(g, rect, BaseItemBorder, BaseItemRadius, BaseItemRadiusStyle);
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            bool hot = e.Item.Selected || e.Item.Pressed;
            if (e.Item.IsOnDropDown)
            {
                // Disabled drop-down items are grey; on the bar the enabled state does not change
                // the text colour.
                e.TextColor = e.Item.Enabled ? (hot ? HoverFore : Fore) : SystemColors.GrayText;
                base.OnRenderItemText(e);
                return;
            }
            e.TextColor = hot ? BaseHoverFore : BaseFore;
            if (BaseForeAnamorphosis && e.Item.Enabled && !string.IsNullOrEmpty(e.Text))
            {
                // 文字光晕：先用 BaseForeAnamorphosisColor 画一圈半透明描边
                using (GraphicsPath path = new GraphicsPath())
                using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                using (Pen pen = new Pen(Color.FromArgb(90, BaseForeAnamorphosisColor), BaseForeAnamorphosisBorder) { LineJoin = LineJoin.Round })
                {
                    // GraphicsPath.AddString takes the em size in pixels, so the point size is
                    // converted at the device DPI: 9 pt at 96 DPI gives 12.
                    float em = e.Graphics.DpiY * e.TextFont.SizeInPoints / 72f;
                    path.AddString(e.Text, e.TextFont.FontFamily, (int)e.TextFont.Style, em, e.TextRectangle, sf);
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    e.Graphics.DrawPath(pen, path);
                }
            }
            // The base text is drawn after the glow path, so it sits on top of the halo.
            base.OnRenderItemText(e);
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            Rectangle r = new Rectangle(Point.Empty, e.Item.Size);
            using (Pen pen = new Pen(e.Item.IsOnDropDown ? ItemSplitter : BaseItemSplitter))
            {
                // Vertical separators are centred with 3 px clear at each end. Horizontal ones
                // start at x 26, past the image column, and stop 3 px from the right.
                if (e.Vertical)
                    e.Graphics.DrawLine(pen, r.Width / 2, 3, r.Width / 2, r.Height - 3);
                else
                    e.Graphics.DrawLine(pen, 26, r.Height / 2, r.Width - 3, r.Height / 2);
            }
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // Every arrow gets the Arrow colour, whatever the item's state.
            e.ArrowColor = Arrow;
            base.OnRenderArrow(e);
        }
    }
}
