/*
 * Holds the shared state of the main form: the flags and the frame queue that coordinate
 * transfers, the file paths, and the event that pauses bworker. The constructor embeds three child
 * forms into panels and registers them in AppCommon.OpenForm. InitilFrom, RefreshForm and
 * SetLanguage walk that registry later, so the forms must be added before Load runs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using DevOperate;
using AppControl;
using AppHelper;
using System.Threading;
using FirmwareUpdate;

namespace AppClient
{
    public partial class FrmMain : BaseForm, ILangForm
    {

        #region 变量

        /// <summary>
        /// 读ACK标志
        /// </summary>
        private bool _isRead = false;
        /// <summary>
        /// 读ack队列标志0，为上传当前预设与MCU参数;1，保存预设文件用;2,加载全部预设文件;3为从文件加载或恢复出厂设置
        /// </summary>
        private int _readMark = 0;
        /// <summary>
        /// 上载全部参数时，是否需要加载预设参数进入队列
        /// </summary>
        private bool _isAddFrame = false;
        /// <summary>
        ///  设备参数
        /// </summary>
        private DevFactory _fac = new DevFactory();
        /// <summary>
        /// 读参数队列
        /// </summary>
        private Queue<DataFrame> _tempDic = new Queue<DataFrame>();
        /// <summary>
        /// 计数
        /// </summary>
        private int _num = 0;
        /// <summary>
        /// 指令发生错误后，停止广播设备
        /// </summary>
        private bool _stop = false;
        /// <summary>
        /// 是否断开(本变量用于线程内外)
        /// </summary>
        private bool _isDisConect = false;
        /// <summary>
        /// 提示信息
        /// </summary>
        private bool _showOfflineTip = true;
        /// <summary>
        /// 保存文件用
        /// </summary>
        private string _savePath = "";
        /// <summary>
        /// Path of the last single-device file, reused by ts_Save_Click.
        /// </summary>
        private string _path = "";
        /// <summary>
        /// 保存预设时用,用于保存预设循环变量
        /// </summary>
        private byte _presetIndex = 2;
        /// <summary>
        /// 进度条最大值辅助变量
        /// </summary>
        private int _barCount = 0;
        /// <summary>
        /// True while the firmware update dialog is open; the keep-alive timer skips its work then.
        /// </summary>
        private bool _isUpdate = false;

        #region 事件暂停变量

        /// <summary>
        /// Starts unsignalled, so bworker_DoWork blocks until a handler calls Set.
        /// </summary>
        ManualResetEvent manualReset = new ManualResetEvent(false);

        #endregion

        #region 事件参数

        /// <summary>
        /// Parsed with Convert.ToUInt32 in InitiDevice, so it must fit in a 32-bit unsigned value.
        /// </summary>
        private string _proid = "4278845955";//产品ID

        #endregion

        #endregion

        public delegate void DelInvoke(string key, uint err);

        /// <summary>
        /// The child forms are registered here, before FrmMain_Load calls InitiDevice and so
        /// InitilFrom and RefreshForm over AppCommon.OpenForm.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            //初始化输出界面
            Frm001 frm001 = new Frm001();
            frm001.TopLevel = false;
            frm001.BackColor = Color.Transparent;
            this.pnl_ch.Controls.Add(frm001);
            AppCommon.OpenForm.Add("Frm001", frm001);
            frm001.Show();
            //初始化延时界面
            Frm003 frm003 = new Frm003();
            frm003.TopLevel = false;
            frm003.BackColor = Color.Transparent;
            this.pnl_delay.Controls.Add(frm003);
            AppCommon.OpenForm.Add("Frm003", frm003);
            frm003.Show();
            //初始化Eq界面
            Frm002 frm002 = new Frm002();
            frm002.TopLevel = false;
            frm002.BackColor = Color.Transparent;
            this.pnl_eq.Controls.Add(frm002);
            AppCommon.OpenForm.Add("Frm002", frm002);
            frm002.Show();
        }

        /// <summary>
        /// 无边框窗体允许从任务栏最小化
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // 0x20000 is the Win32 WS_MINIMIZEBOX style; adding it lets this borderless window
                // be minimised from the taskbar.
                cp.Style = cp.Style | 0x20000;
                return cp;
            }
        }
    }
}
