/*
 * Makes the panel a drag handle for its form. The mouse-down point is kept, and each move with the
 * left button held shifts the containing form by the cursor's offset from that point.
 */
using System.Windows.Forms;
namespace AppClient
{
    /// <summary>
    /// 标题栏面板：按住鼠标左键拖动所在窗体
    /// </summary>
    public class MovePanel : Panel
    {
        private System.Drawing.Point _down;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _down = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Form f = FindForm();
            if (e.Button != MouseButtons.Left || f == null) return;
            // The panel moves with the form, so e.X and e.Y stay relative to the same grab point,
            // and _down never needs updating during the drag.
            f.Left += e.X - _down.X;
            f.Top += e.Y - _down.Y;
        }
    }
}
