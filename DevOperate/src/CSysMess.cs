/*
 * Holds program-wide state as static fields that any class can reach without an instance. The
 * project table is where DataReceive looks up a device row by its guid column and reads that
 * device's DevMess from the "mess" column. Other fields hold per-product module and default
 * tables, the database handle, UI text, language and connection flags, and SystemSet is the
 * serializable settings object kept alongside them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AppHelper;

namespace DevOperate
{
    /// <summary>
    /// 系统信息（工程与设备状态）
    /// </summary>
    public class CSysMess
    {
        /// <summary>
        /// 工程表（DevHelper.InlitTable 创建）
        /// </summary>
        public static DataTable ProjectDt;
        /// <summary>
        /// 当前设备行
        /// </summary>
        public static DataRow CurDevRow;
        /// <summary>
        /// 各产品的模块表
        /// </summary>
        public static Dictionary<uint, DataTable> ModuleDt = new Dictionary<uint, DataTable>();
        /// <summary>
        /// 各产品的默认参数表
        /// </summary>
        public static Dictionary<uint, DataTable> DefValueDt = new Dictionary<uint, DataTable>();
        /// <summary>
        /// 产品列表
        /// </summary>
        public static DataTable DevListDt;
        /// <summary>
        /// 数据库
        /// </summary>
        public static DbOleCtrl DB;
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string DBConnecting;
        /// <summary>
        /// 界面文字
        /// </summary>
        public static DataTable TextDt;
        /// <summary>
        /// 语言
        /// </summary>
        public static string SysLang;
        /// <summary>
        /// 系统设置
        /// </summary>
        public static SystemSet SystemSet;
        /// <summary>
        /// 软件版本
        /// </summary>
        public static string Ver = "";
        /// <summary>
        /// Serial connection values, held apart from the fields of the same names in SystemSet.
        /// </summary>
        public static string Port;
        public static int BaudRate;
        public static int ProMode;
        /// <summary>
        /// Each of these flags starts false, the default for a static bool, until something assigns
        /// it.
        /// </summary>
        public static bool IsAdmin;
        public static bool IsAddNew;
        public static bool IsEditAddr;
        public static bool IsConnecting;
        public static bool Connected;
    }

    /// <summary>
    /// 系统设置（保存于 SystemSet.dat）
    /// </summary>
    [Serializable]
    public class SystemSet
    {
        /// <summary>
        /// Because the class is marked Serializable, the user names and passwords below belong to
        /// the same serialized object as the port and language settings.
        /// </summary>
        public string Port;
        public int BaudRate;
        public string SysLang;
        public bool AutoScanDevice;
        public bool AutoSave;
        public bool OpenLastFile;
        public int PersonalColor;
        public int NetWorkColor;
        public int ShowTip;
        public string AdminPw;
        public string AdminName;
        public string NormalPw;
        public string NormalName;
        public string DealersPw;
        public string DealersName;
        public string FacUserPw;
        public string FacUserName;
    }
}
