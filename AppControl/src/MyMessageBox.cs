/*
 * Plain message box used by code that has no form of its own (DevOperate's CCommon).
 */
using System.Windows.Forms;

namespace AppControl
{
    public static class MyMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
