/*
 * Base form for client windows; transparent back colors let embedded pages show through.
 */
using System.Windows.Forms;
namespace AppClient
{
    /// <summary>
    /// 客户端窗体基类（主窗体、页面与对话框）；页面嵌入主窗体时背景可透明
    /// </summary>
    public class BaseForm : Form
    {
        public BaseForm()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
