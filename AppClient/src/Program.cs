/*
 * Builds everything the client needs before the main form opens. Start fills CSysMess with the
 * admin flag, the Access database connection and its system settings, the language texts, and the
 * device, module and default-value tables. The module and default-value tables are split per
 * product id. Main shows FrmMain only after Start returns, so the form can read these shared
 * values as soon as it is created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using AppHelper;
using DevOperate;

namespace AppClient
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。参数 /admin 打开管理员维护菜单
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Start must finish first: FrmMain is constructed on the next line and reads what
            // Start puts into CSysMess.
            Start(args);
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// 初始化系统设置、数据库、语言文本与设备描述
        /// </summary>
        internal static void Start(string[] args)
        {
            // The flag is set only by an argument equal to "/admin" (exact, case-sensitive match),
            // wherever it sits in the argument list.
            CSysMess.IsAdmin = Array.IndexOf(args, "/admin") >= 0;
            //数据库与设备描述在程序目录
            string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + "\\";
            CSysMess.DBConnecting = DbOpt.GetDBTypeString("", dir + "Data.mdb", "", "", DataBaseUseType.Access);
            CSysMess.DB = new DbOleCtrl(CSysMess.DBConnecting);
            AppCommon.InitiSystemSet();
            // CSysMess.SysLang is read only after AppCommon.InitiSystemSet has run; the rows come
            // back sorted by cname.
            CSysMess.TextDt = CSysMess.DB.ExecSql("select * from SysLang where langid='" + CSysMess.SysLang + "' order by cname", true);
            string dataDir = dir + "data\\";
            CSysMess.DevListDt = DevOperate.CCommon.XmlStrToDt(File.ReadAllText(dataDir + "DevListDt.xml"));
            DataTable moduleDt = DevOperate.CCommon.XmlStrToDt(File.ReadAllText(dataDir + "ModuleDt.xml"));
            DataTable defValueDt = DevOperate.CCommon.XmlStrToDt(File.ReadAllText(dataDir + "DefValueDt.xml"));
            CSysMess.ModuleDt = new Dictionary<uint, DataTable>();
            CSysMess.DefValueDt = new Dictionary<uint, DataTable>();
            // For each product id in the device list, the module and default-value rows are
            // filtered with "proid=N" into a table of their own. An id with no rows gets an empty
            // table with the same columns. A repeated id rebuilds the same tables.
            foreach (DataRow dr in CSysMess.DevListDt.Rows)
            {
                uint proId = Convert.ToUInt32(dr["proid"]);
                CSysMess.ModuleDt[proId] = new DataView(moduleDt, "proid=" + proId, "", DataViewRowState.CurrentRows).ToTable();
                CSysMess.DefValueDt[proId] = new DataView(defValueDt, "proid=" + proId, "", DataViewRowState.CurrentRows).ToTable();
            }
            CSysMess.Ver = "V" + typeof(Program).Assembly.GetName().Version.ToString(3);
        }
    }
}
