/*
 * Context menu drawn by MenuRenderer with the style values below.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    public class MyContextMenuStrip : ContextMenuStrip
    {
        private readonly MenuRenderer _renderer = new MenuRenderer();

        public MyContextMenuStrip()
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

        public Color Base { get { return _renderer.Base; } set { _renderer.Base = value; Invalidate(); } }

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

        public Color ItemSplitter { get { return _renderer.ItemSplitter; } set { _renderer.ItemSplitter = value; Invalidate(); } }

        public RoundStyle RadiusStyle { get { return _renderer.RadiusStyle; } set { _renderer.RadiusStyle = value; Invalidate(); } }

        public bool TitleAnamorphosis { get { return _renderer.TitleAnamorphosis; } set { _renderer.TitleAnamorphosis = value; Invalidate(); } }

        public Color TitleColor { get { return _renderer.TitleColor; } set { _renderer.TitleColor = value; Invalidate(); } }

        public int TitleRadius { get { return _renderer.TitleRadius; } set { _renderer.TitleRadius = value; Invalidate(); } }

        public RoundStyle TitleRadiusStyle { get { return _renderer.TitleRadiusStyle; } set { _renderer.TitleRadiusStyle = value; Invalidate(); } }
    }
}
