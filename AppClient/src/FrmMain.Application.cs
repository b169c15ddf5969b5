using System.Windows.Forms;
using DevOperate;
using AppControl;
using System.IO.Ports;
using AppHelper;

namespace AppClient
{
    public partial class FrmMain : BaseForm ,ILangForm
    {
    }
}
