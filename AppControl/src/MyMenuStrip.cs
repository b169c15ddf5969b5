/*
 * Menu bar of the forms, drawn by MenuRenderer: the bar and its items with the Base* values,
 * the drop-down menus of its items with the other style values.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    public class MyMenuStrip : MenuStrip
    {
        private readonly MenuRenderer _renderer = new MenuRenderer();

        public MyMenuStrip()
        {
            Renderer = _renderer;
        }

        /// <summary>
        /// 子菜单使用同一个绘制器
        /// </summary>
        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);
            ToolStripDropDownItem item = e.Item as ToolStripDropDownItem;
            if (item != null) item.DropDown.Renderer = _renderer;
        }

        public Color Arrow { get { return _renderer.Arrow; } set { _renderer.Arrow = value; Invalidate(); } }

        public Color Back { get { return _renderer.Back; } set { _renderer.Back = value; Invalidate(); } }

        public int BackRadius { get { return _renderer.BackRadius; } set { _renderer.BackRadius = value; Invalidate(); } }

        public Rectangle BackRectangle { get { return _renderer.BackRectangle; } set { _renderer.BackRectangle = value; Invalidate(); } }

        public Color Base { get { return _renderer.Base; } set { _renderer.Base = value; Invalidate(); } }

        public Color BaseBorder { get { return _renderer.BaseBorder; } set { _renderer.BaseBorder = value; Invalidate(); } }

        public Color BaseFore { get { return _renderer.BaseFore; } set { _renderer.BaseFore = value; Invalidate(); } }

        public bool BaseForeAnamorphosis { get { return _renderer.BaseForeAnamorphosis; } set { _renderer.BaseForeAnamorphosis = value; Invalidate(); } }

        public int BaseForeAnamorphosisBorder { get { return _renderer.BaseForeAnamorphosisBorder; } set { _renderer.BaseForeAnamorphosisBorder = value; Invalidate(); } }

        public Color BaseForeAnamorphosisColor { get { return _renderer.BaseForeAnamorphosisColor; } set { _renderer.BaseForeAnamorphosisColor = value; Invalidate(); } }

        public Color BaseHoverFore { get { return _renderer.BaseHoverFore; } set { _renderer.BaseHoverFore = value; Invalidate(); } }

        public bool BaseItemAnamorphosis { get { return _renderer.BaseItemAnamorphosis; } set { _renderer.BaseItemAnamorphosis = value; Invalidate(); } }

        public Color BaseItemBorder { get { return _renderer.BaseItemBorder; } set { _renderer.BaseItemBorder = value; Invalidate(); } }

        public bool BaseItemBorderShow { get { return _renderer.BaseItemBorderShow; } set { _renderer.BaseItemBorderShow = value; Invalidate(); } }

        public Image BaseItemDown { get { return _renderer.BaseItemDown; } set { _renderer.BaseItemDown = value; Invalidate(); } }

        public Color BaseItemHover { get { return _renderer.BaseItemHover; } set { _renderer.BaseItemHover = value; Invalidate(); } }

        public Image BaseItemMouse { get { return _renderer.BaseItemMouse; } set { _renderer.BaseItemMouse = value; Invalidate(); } }

        public Color BaseItemPressed { get { return _renderer.BaseItemPressed; } set { _renderer.BaseItemPressed = value; Invalidate(); } }

        public int BaseItemRadius { get { return _renderer.BaseItemRadius; } set { _renderer.BaseItemRadius = value; Invalidate(); } }

        public RoundStyle BaseItemRadiusStyle { get { return _renderer.BaseItemRadiusStyle; } set { _renderer.BaseItemRadiusStyle = value; Invalidate(); } }

        public Color BaseItemSplitter { get { return _renderer.BaseItemSplitter; } set { _renderer.BaseItemSplitter = value; Invalidate(); } }

        public Color DropDownImageSeparator { get { return _renderer.DropDownImageSeparator; } set { _renderer.DropDownImageSeparator = value; Invalidate(); } }

        public Color Fore { get { return _renderer.Fore; } set { _renderer.Fore = value; Invalidate(); } }

        public Color HoverFore { get { return _renderer.HoverFore; } set { _renderer.HoverFore = value; Invalidate(); } }

        public bool ItemAnamorphosis { get { return _renderer.ItemAnamorphosis; } set { _renderer.ItemAnamorphosis = value; Invalidate(); } }

        public Color ItemBorder { get { return _renderer.ItemBorder; } set { _renderer.ItemBorder = value; Invalidate(); } }

        public bool ItemBorderShow { get { return _renderer.ItemBorderShow; } set { _renderer.ItemBorderShow = value; Invalidate(); } }

        public Color ItemHover { get { return _renderer.ItemHover; } set { _renderer.ItemHover = value; Invalidate(); } }

        public Color ItemPressed { get { return _renderer.ItemPressed; } set { _renderer.ItemPressed = value; Invalidate(); } }

        public int ItemRadius { get { return _renderer.ItemRadius; } set { _renderer.ItemRadius = value; Invalidate(); } }

        public RoundStyle ItemRadiusStyle { get { return _renderer.ItemRadiusStyle; } set { _renderer.ItemRadiusStyle = value; Invalidate(); } }

        public RoundStyle RadiusStyle { get { return _renderer.RadiusStyle; } set { _renderer.RadiusStyle = value; Invalidate(); } }

        public bool TitleAnamorphosis { get { return _renderer.TitleAnamorphosis; } set { _renderer.TitleAnamorphosis = value; Invalidate(); } }

        public Color TitleColor { get { return _renderer.TitleColor; } set { _renderer.TitleColor = value; Invalidate(); } }

        public int TitleRadius { get { return _renderer.TitleRadius; } set { _renderer.TitleRadius = value; Invalidate(); } }

        public RoundStyle TitleRadiusStyle { get { return _renderer.TitleRadiusStyle; } set { _renderer.TitleRadiusStyle = value; Invalidate(); } }
    }
}
