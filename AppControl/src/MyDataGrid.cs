/*
 * Replaces the default painting of a DataGridView's header cells. Column headers, row headers and
 * the top-left corner each get a stretched background image, a centred caption and a slate-grey
 * outline, while data cells keep the grid's normal painting. Row headers show one-based row
 * numbers and the corner shows "No.". OnCellPainting measures each caption, centres it with
 * HAlignWithin and VAlignWithin, and paints the background through TekenAchtergrond from the image
 * held in img. That image is loaded once when the grid is created and reloaded from the current
 * ControlMess.AppStyle each time Refresh is called.
 */
using System.Windows.Forms;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using AppResource;

namespace AppControl
{
    public class MyDataGrid : DataGridView
    {
        /// <summary>
        /// Flag sets for the three alignments on each side; HAlignWithin and VAlignWithin test an
        /// alignment against them with a bitwise AND, which works because every ContentAlignment
        /// value is a distinct bit.
        /// </summary>
        private ContentAlignment anyRight = ContentAlignment.BottomRight | ContentAlignment.MiddleRight | ContentAlignment.TopRight;
        private ContentAlignment anyTop = ContentAlignment.TopRight | ContentAlignment.TopCenter | ContentAlignment.TopLeft;
        private ContentAlignment anyBottom = ContentAlignment.BottomRight | ContentAlignment.BottomCenter | ContentAlignment.BottomLeft;
        private ContentAlignment anyCenter = ContentAlignment.BottomCenter | ContentAlignment.MiddleCenter | ContentAlignment.TopCenter;
        private ContentAlignment anyMiddle = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;
        /// <summary>
        /// Header background shared by every header cell; loaded at construction from a fixed
        /// resource name and replaced by Refresh, and TekenAchtergrond draws nothing while it is
        /// null.
        /// </summary>
        Image img = AssemblyHelper.GetImage("Tencent.DataGridView.Head.png");

        public MyDataGrid()
            : base()
        {

        }




        /// <summary>
        /// Each header branch paints the whole cell and sets Handled so the grid skips its own
        /// header drawing; cells with both indices at 0 or above fall through and are painted
        /// normally.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)    //datagridview自定义样式
        {
            // Raises CellPainting first, so subscribers get the event before this override paints
            // the header.
            base.OnCellPainting(e);
            StringFormat format = new StringFormat();    //format设置文字对其方式等格式
            // Shows '&' prefixes as underlined hotkey characters rather than literal ampersands;
            // the same format is used for measuring and drawing so the sizes agree.
            format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            Brush br = new SolidBrush(Color.Black);
            // Both indices are -1 only for the top-left corner cell, so this test must come before
            // the single -1 checks below.
            if (e.RowIndex == -1 && e.ColumnIndex == -1)    //画左上角的单元格
            {
                TekenAchtergrond(e.Graphics, img, e.CellBounds, 1);      //图片格式定义，
                // Measures the caption with layout limited to the cell size; Size.Ceiling then
                // rounds up so the aligned box is never smaller than the text, e.g. 23.4 x 13.8
                // becomes 24 x 14.
                SizeF stringSize = e.Graphics.MeasureString("No.", this.Font, new SizeF(Convert.ToSingle(e.CellBounds.Width), Convert.ToSingle(e.CellBounds.Height)), format);    //返回参数字符串在指定大小、指定字体状态下占有的像素单元体的大小。
                Size sizeThatFits = default(Size);
                sizeThatFits = Size.Empty;
                sizeThatFits = Size.Ceiling(stringSize);
                Rectangle newRect = e.CellBounds;
                newRect.Inflate(-4, -4);    //表格内文字描述距离单元格变得距离（TopLeft）
                // MiddleCenter matches both anyCenter and anyMiddle, so the two calls centre a box
                // exactly the caption's size inside the cell.
                newRect = this.HAlignWithin(sizeThatFits, newRect, ContentAlignment.MiddleCenter);    //rectMid，对齐方式
                newRect = this.VAlignWithin(sizeThatFits, newRect, ContentAlignment.MiddleCenter);
                e.Graphics.DrawString("No.", this.Font, br, newRect, format);    //绘制　

                //绘制外边框
                Rectangle rect = new Rectangle(e.CellBounds.X - 1, e.CellBounds.Y, e.CellBounds.Width, e.CellBounds.Height - 1);
                e.Graphics.DrawRectangle(Pens.LightSlateGray, rect);
                //绘制左边框
                e.Graphics.DrawLine(Pens.LightSlateGray, e.CellBounds.X, e.CellBounds.Y, e.CellBounds.X, e.CellBounds.Height - 1);
                // Handled stops the grid painting its default corner over this drawing.
                e.Handled = true;
            }
            else if (e.RowIndex == -1)    //画顶部的单元格
            {
                TekenAchtergrond(e.Graphics, img, e.CellBounds, 1);
                // Column headers show e.Value as text; Convert.ToString gives an empty string for
                // null, so a header with no value still gets its background and outline.
                SizeF stringSize = e.Graphics.MeasureString(Convert.ToString(e.Value), this.Font, new SizeF(Convert.ToSingle(e.CellBounds.Width), Convert.ToSingle(e.CellBounds.Height)), format);
                //返回参数字符串在指定大小、指定字体状态下占有的像素单元体的大小。
                Size sizeThatFits = default(Size);
                sizeThatFits = Size.Empty;
                sizeThatFits = Size.Ceiling(stringSize);
                Rectangle newRect = e.CellBounds;
                newRect.Inflate(-4, -4);
                newRect = this.HAlignWithin(sizeThatFits, newRect, ContentAlignment.MiddleCenter);
                //rectMid，对齐方式
                newRect = this.VAlignWithin(sizeThatFits, newRect, ContentAlignment.MiddleCenter);
                e.Graphics.DrawString(Convert.ToString(e.Value), this.Font, br, newRect, format);
                //绘制外边框
                Rectangle rect = new Rectangle(e.CellBounds.X - 1, e.CellBounds.Y, e.CellBounds.Width, e.CellBounds.Height - 1);
                e.Graphics.DrawRectangle(Pens.LightSlateGray, rect);
                e.Handled = true;
            }
            else if (e.ColumnIndex == -1)    //画行首
            {
                TekenAchtergrond(e.Graphics, img, e.CellBounds, 1);
                // Row numbers are one-based: RowIndex 0 is labelled 1, RowIndex 9 is labelled 10.
                SizeF stringSize = e.Graphics.MeasureString(Convert.ToString(e.RowIndex + 1), this.Font, new SizeF(Convert.ToSingle(e.CellBounds.Width), Convert.ToSingle(e.CellBounds.Height)), format);
                Size sizeThatFits = default(Size);
                sizeThatFits = Size.Empty;
                sizeThatFits = Size.Ceiling(stringSize);
                Rectangle newRect = e.CellBounds;
                newRect.Inflate(-4, -4);
                newRect = this.HAlignWithin(sizeThatFits, newRect, ContentAlignment.MiddleCenter);    //rectMid，对齐方式
                newRect = this.VAlignWithin(sizeThatFits, newRect, ContentAlignment.MiddleCenter);
                e.Graphics.DrawString(Convert.ToString(e.RowIndex + 1), this.Font, br, newRect, format);
                //绘制外边框
                Rectangle rect = new Rectangle(e.CellBounds.X - 1, e.CellBounds.Y - 1, e.CellBounds.Width, e.CellBounds.Height);
                // Unlike the column-header outline, this one starts one pixel above the cell and
                // keeps the cell's full height.
                e.Graphics.DrawRectangle(Pens.LightSlateGray, rect);
                //绘制左边框
                e.Graphics.DrawLine(Pens.LightSlateGray, e.CellBounds.X, e.CellBounds.Y, e.CellBounds.X, e.CellBounds.Bottom - 1);
                e.Handled = true;
            }
            // The brush and format are created on every call, so they are released here on all
            // three header paths and for data cells too.
            format.Dispose();
            br.Dispose();
        }

        /// <summary>
        /// Draws frame number index of a horizontal strip image into r, with iWidth as the frame
        /// width; ix = (index - 1) * iWidth, so index 1 starts at x 0, and because iWidth is the
        /// whole image width, index 1 is the only frame inside the image. Four branches choose by
        /// whether the cell is taller and/or wider than the image and cut it into slices set by
        /// iMargins.
        /// </summary>
        private void TekenAchtergrond(Graphics g, Image obj, Rectangle r, int index)
        {
            if (obj == null)
            {
                return;
            }
            int iWidth = obj.Width;
            // All margins are zero, so every edge and corner slice below has zero width or height
            // and only the stretched middle slices have area.
            Rectangle iMargins = Rectangle.FromLTRB(0, 0, 0, 0);
            Rectangle d;
            d = default(Rectangle);
            Rectangle s;
            s = default(Rectangle);
            int ix = ((index - 1) * iWidth);
            int iy = 0;
            int cx = r.Left;
            int cy = r.Top;
            // Cell taller than the image but not wider: top, middle and bottom bands, each
            // stretched to the cell width.
            if (((r.Height > obj.Height) && (r.Width <= iWidth)))
            {
                s = new Rectangle(ix, iy, iWidth, iMargins.Top);
                d = new Rectangle(cx, cy, r.Width, iMargins.Top);
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                s = new Rectangle(ix, (iy + iMargins.Top), iWidth, (obj.Height - (iMargins.Top - iMargins.Bottom)));
                d = new Rectangle(cx, (cy + iMargins.Top), r.Width, r.Height - (iMargins.Top - iMargins.Bottom));
                // With no top or bottom margin the middle source band loses the image's last pixel
                // row, e.g. a 25-pixel-high image supplies rows 0 to 23.
                if (((iMargins.Top + iMargins.Bottom) == 0))
                {
                    s.Height = (s.Height - 1);
                }
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                s = new Rectangle(ix, (iy + (obj.Height - iMargins.Bottom)), iWidth, iMargins.Bottom);
                d = new Rectangle(cx, (cy + (r.Height - iMargins.Bottom)), r.Width, iMargins.Bottom);
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                return;
            }
            // Image at least as tall as the cell and cell wider: left, middle and right columns,
            // each stretched to the cell height.
            if (((obj.Height >= r.Height) && r.Width > iWidth))
            {
                s = new Rectangle(ix, iy, iMargins.Left, obj.Height);
                d = new Rectangle(cx, cy, iMargins.Left, r.Height);
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                s = new Rectangle((ix + iMargins.Left), iy, (iWidth - (iMargins.Left - iMargins.Right)), obj.Height);
                d = new Rectangle((cx + iMargins.Left), cy, (r.Width - (iMargins.Left - iMargins.Right)), r.Height);
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                s = new Rectangle((ix + (iWidth - iMargins.Right)), iy, iMargins.Right, obj.Height);
                d = new Rectangle((cx + (r.Width - iMargins.Right)), cy, iMargins.Right, r.Height);
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                return;
            }
            // Neither cell dimension is larger: the frame minus its last pixel row is scaled
            // straight into the cell.
            if (((obj.Height >= r.Height) && r.Width <= iWidth))
            {
                s = new Rectangle((index - 1) * iWidth, 0, iWidth, (obj.Height - 1));
                g.DrawImage(obj, new Rectangle(cx, cy, r.Width, r.Height), s, GraphicsUnit.Pixel);
                return;
            }
            // Cell larger both ways: nine pieces, with the four corners at source size, the edges
            // stretched along one axis and the centre stretched along both.
            if (r.Height > obj.Height && r.Width > iWidth)
            {
                s = new Rectangle(ix, iy, iMargins.Left, iMargins.Top);
                d = new Rectangle(cx, cy, iMargins.Left, iMargins.Top);
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                s = new Rectangle(ix, (iy + (obj.Height - iMargins.Bottom)), iMargins.Left, iMargins.Bottom);
                d = new Rectangle(cx, (cy + (r.Height - iMargins.Bottom)), iMargins.Left, iMargins.Bottom);
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                s = new Rectangle(ix, (iy + iMargins.Top), iMargins.Left, (obj.Height - (iMargins.Top - iMargins.Bottom)));
                d = new Rectangle(cx, (cy + iMargins.Top), iMargins.Left, (r.Height - (iMargins.Top - iMargins.Bottom)));
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                s = new Rectangle((ix + iMargins.Left), iy, (iWidth - (iMargins.Left - iMargins.Right)), iMargins.Top);
                d = new Rectangle((cx + iMargins.Left), cy, (r.Width - (iMargins.Left - iMargins.Right)), iMargins.Top);
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                s = new Rectangle((ix + (iWidth - iMargins.Right)), iy, iMargins.Right, iMargins.Top);
                d = new Rectangle((cx + (r.Width - iMargins.Right)), cy, iMargins.Right, iMargins.Top);
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                s = new Rectangle((ix + (iWidth - iMargins.Right)), (iy + iMargins.Top), iMargins.Right, (obj.Height - (iMargins.Top - iMargins.Bottom)));
                d = new Rectangle((cx + (r.Width - iMargins.Right)), (cy + iMargins.Top), iMargins.Right, (r.Height - (iMargins.Top - iMargins.Bottom)));
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                s = new Rectangle((ix + (iWidth - iMargins.Right)), (iy + (obj.Height - iMargins.Bottom)), iMargins.Right, iMargins.Bottom);
                d = new Rectangle((cx + (r.Width - iMargins.Right)), (cy + (r.Height - iMargins.Bottom)), iMargins.Right, iMargins.Bottom);
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                s = new Rectangle((ix + iMargins.Left), (iy + (obj.Height - iMargins.Bottom)), (iWidth - (iMargins.Left - iMargins.Right)), iMargins.Bottom);
                d = new Rectangle((cx + iMargins.Left), (cy + (r.Height - iMargins.Bottom)), (r.Width - (iMargins.Left - iMargins.Right)), iMargins.Bottom);
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                s = new Rectangle((ix + iMargins.Left), (iy + iMargins.Top), (iWidth - (iMargins.Left - iMargins.Right)), (obj.Height - (iMargins.Top - iMargins.Bottom)));
                d = new Rectangle((cx + iMargins.Left), (cy + iMargins.Top), (r.Width - (iMargins.Left - iMargins.Right)), (r.Height - (iMargins.Top - iMargins.Bottom)));
                g.DrawImage(obj, d, s, GraphicsUnit.Pixel);
                return;
            }
        }

        /// <summary>
        /// Returns withinThis narrowed to alignThis.Width and moved per align: flush right for
        /// right alignments, centred with any odd spare pixel going to the left for centre
        /// alignments, otherwise left where it was. Example: X 10, Width 100, caption 29 wide,
        /// MiddleCenter gives X = 10 + (71 + 1) / 2 = 46.
        /// </summary>
        private Rectangle HAlignWithin(Size alignThis, Rectangle withinThis, ContentAlignment align)
        {
            if ((align & anyRight) != 0)
            {
                withinThis.X = (withinThis.X + (withinThis.Width - alignThis.Width));
            }
            else if ((align & anyCenter) != 0)
            {
                withinThis.X = (withinThis.X + ((withinThis.Width - alignThis.Width) + 1) / 2);
            }

            // Width is replaced for every alignment, so the result always matches the caption
            // width; a caption wider than the box gives a negative spare and shifts left when
            // centred.
            withinThis.Width = alignThis.Width;
            return withinThis;
        }


        /// <summary>
        /// Vertical counterpart: bottom alignments move to the bottom edge, middle alignments
        /// centre with the odd spare pixel going above, top leaves Y unchanged, and Height becomes
        /// alignThis.Height. Example: Y 0, Height 22, caption 14 high gives Y = (8 + 1) / 2 = 4.
        /// </summary>
        private Rectangle VAlignWithin(Size alignThis, Rectangle withinThis,
            System.Drawing.ContentAlignment align)
        {
            if ((align & anyBottom) != 0)
            {
                withinThis.Y = (withinThis.Y + (withinThis.Height - alignThis.Height));
            }
            else if ((align & anyMiddle) != 0)
            {
                withinThis.Y = (withinThis.Y + ((withinThis.Height - alignThis.Height) + 1) / 2);
            }

            withinThis.Height = alignThis.Height;
            return withinThis;
        }

        public override void Refresh()
        {
            // Reloads the header image for the current ControlMess.AppStyle before repainting, so
            // a style change reaches the headers only once Refresh runs.
            img = AssemblyHelper.GetImage(ControlMess.AppStyle + ".DataGridView.Head.png");
            base.Refresh();
        }
    }
}
