/*
 * Subclasses PictureBox and ORs one extra extended window style bit into the parameters its native
 * window is created with.
 */
using System.Windows.Forms;
using System.Drawing;

namespace AppControl
{
    [ToolboxBitmap(typeof(Button))]
    public class MyPictureBox : PictureBox
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= (0x20);
                return cp;
            }
        }
    }
}
