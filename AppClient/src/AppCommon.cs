/*
 * Static helpers shared by the client's forms: one process-wide store of channel tables, link
 * lists and open forms, plus loading of system settings and seeding of the user table, modal
 * message boxes, localisation, and unit conversions. Device data always arrives as the DevMess
 * held in a DataRow's "mess" column. BuildArchive and BuildMcuPreset flatten its keyed
 * dictionaries into index-based arrays in enumeration order, and TbCurrPreset and TbCurrMcuPreset
 * walk the dictionaries again to write the values back, so both sides depend on that order staying
 * the same. The Get*Param methods turn the same dictionaries into FIFO queues of DataFrames.
 * Captions and menu names come from CSysMess.TextDt through GetText, which yields an empty string
 * when the table or the row is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevOperate;
using System.Data;
using AppHelper;
using System.IO;
using AppControl;
using AppResource;

namespace AppClient
{
    /// <summary>
    /// Has no instance state: every field is static, so all forms read and write one shared copy of
    /// the channel tables, links and settings below.
    /// </summary>
    internal class AppCommon
    {
        /// <summary>
        /// Backing fields for the static properties that follow; the properties only pass values
        /// through, with no validation.
        /// </summary>
        private static int audioCtlLeft;
        private static int audioCtlTop;
        private static bool lrLink;
        private static string loginId;
        #region  录音区域偏移量、放音偏移量、LR 链接
        /// <summary>
        /// 录播区域的左偏移量
        /// </summary>
        public static int AudioCtlLeft
        {
            get { return AppClient.AppCommon.audioCtlLeft; }
            set { AppClient.AppCommon.audioCtlLeft = value; }
        }
        /// <summary>
        /// 录播区域上偏移量
        /// </summary>
        public static int AudioCtlTop
        {
            get { return AppClient.AppCommon.audioCtlTop; }
            set { AppClient.AppCommon.audioCtlTop = value; }
        }
        /// <summary>
        /// Left/Right Link
        /// </summary>
        public static bool LrLink
        {
            get { return AppClient.AppCommon.lrLink; }
            set { AppClient.AppCommon.lrLink = value; }
        }
        #endregion

        #region OutSetDtinSetDtCopy
        /// <summary>
        /// Shared channel tables: OutSetDt is looked up by its "chn" column in RefreshOutMode,
        /// which does nothing while it is null.
        /// </summary>
        private static DataTable outSetDt;
        private static DataTable inSetDt;
        private static DataTable copyDt;
        /// <summary>
        /// 输出通道设置
        /// </summary>
        public static DataTable OutSetDt
        {
            get { return AppClient.AppCommon.outSetDt; }
            set { AppClient.AppCommon.outSetDt = value; }
        }
        /// <summary>
        /// 输入通道设置
        /// </summary>
        public static DataTable InSetDt
        {
            get { return AppClient.AppCommon.inSetDt; }
            set { AppClient.AppCommon.inSetDt = value; }
        }
        /// <summary>
        /// 要复制的数据
        /// </summary>
        public static DataTable CopyDt
        {
            get { return AppClient.AppCommon.copyDt; }
            set { AppClient.AppCommon.copyDt = value; }
        }
        #endregion

        #region 公共字段
        /// <summary>
        /// Default size values read by other code; nothing in this class uses them.
        /// </summary>
        public static int CWidth = 105;
        public static int CHeight = 405;
        /// <summary>
        /// 已经打开的窗体集合
        /// </summary>
        public static Dictionary<string, Form> OpenForm = new Dictionary<string, Form>();
        /// <summary>
        /// 拷贝参数的保存区
        /// </summary>
        public static Dictionary<string, object> CopyDic = new Dictionary<string, object>();
        /// <summary>
        /// 延时链接标识
        /// </summary>
        public static Dictionary<string, bool> DelayLinkDic = new Dictionary<string, bool>();
        /// <summary>
        /// Gain增益、mute 链接
        /// </summary>
        public static List<string> GainLink = new List<string>();
        /// <summary>
        /// Am AHD链接
        /// </summary>
        public static List<string> AmLink = new List<string>();
        
        /// <summary>
        /// 设置操作空间
        /// </summary>
        public static string LoginId
        {
            get { return AppClient.AppCommon.loginId; }
            set { AppClient.AppCommon.loginId = value; }
        }
        #endregion

        /// <summary>
        /// 设置背景,使之可拖动,可改变大小
        /// </summary>
        /// <param name="p"></param>
        public static void SetBar(Control p)
        {
            // A new bar is created on every call, but it is only added when the parent has no
            // child named "FrmBar" yet, so repeated calls leave a single bar.
            FrmBar frmbar = new FrmBar();
            frmbar.ProStyle = FrmBar.Style.ProcessBar;
            // A Form must stop being top-level before WinForms lets it be added to another
            // control's Controls collection.
            frmbar.TopLevel = false;
            frmbar.FormBorderStyle = FormBorderStyle.None;
            if (!p.Controls.ContainsKey("FrmBar"))
            {
                // Centres the bar in the parent, e.g. a 400x300 parent and a 200x50 bar give Top
                // 125 and Left 100.
                frmbar.Top = (p.Height - frmbar.Height) / 2;
                frmbar.Left = (p.Width - frmbar.Width) / 2;
                p.Controls.Add(frmbar);
                frmbar.BringToFront();
                frmbar.Show();
            }
        }

        /// <summary>
        /// 根据传进来的输入或者输出通道返回AHD或者Am名称
        /// </summary>
        /// <param name="schn"></param>
        /// <returns></returns>
        public static string FindOtherChannel(string schn)
        {
            // Uses the shared AmLink list; the overload below does the same over any list that is
            // passed in.
            string ret = "";
            foreach (string name in AmLink)
            {
                // Matching is by substring. When several entries contain schn, the last one in
                // list order decides the result, and "" comes back when none do.
                if (!name.Contains(schn)) continue;
                // Strips the given channel and the separator to leave the partner, e.g. "In1_Am2"
                // with schn "In1" gives "Am2".
                ret = name.Replace(schn, "").Replace("_", "");
            }
            return ret;
        }

        /// <summary>
        /// Same lookup as above but over a caller-supplied link list such as GainLink, e.g.
        /// ["Out1_Out2"] with "Out2" returns "Out1".
        /// </summary>
        public static string FindOtherChannel(List<string> links, string schn)
        {
            string ret = "";
            foreach (string name in links)
            {
                if (!name.Contains(schn)) continue;
                ret = name.Replace(schn, "").Replace("_", "");
            }
            return ret;
        }


        /// <summary>
        /// 刷新输出模式
        /// </summary>
        /// <param name="dr"></param>
        public static void RefreshOutMode(DataRow dr)
        {
            // Nothing is refreshed until the output settings table has been loaded.
            if (OutSetDt == null) return;
            // The row's "mess" column must hold a DevMess; the "as" cast yields null for anything
            // else.
            DevOperate.DevMess dm = dr["mess"] as DevOperate.DevMess;
            foreach (string chname in dm.ChModeList.Keys)
            {
                // Only channel-mode keys containing "Out" are mirrored. Each one must already have
                // a row whose chn equals the key, because the first match is written without a
                // length check.
                if (!chname.Contains("Out")) continue;
                DataRow[] tmp = OutSetDt.Select("chn='" + chname + "'");
                tmp[0]["Site"] = dm.ChModeList[chname].ChMode.Site;
                tmp[0]["Side"] = dm.ChModeList[chname].ChMode.Side;
                tmp[0]["Spk"] = dm.ChModeList[chname].ChMode.Speaker;
                // The display text is rebuilt from the same three codes just stored, so the text
                // and the columns stay consistent.
                tmp[0]["text"] = SetOutName(dm.ChModeList[chname].ChMode.Site, dm.ChModeList[chname].ChMode.Side, dm.ChModeList[chname].ChMode.Speaker);
            }
        }


        /// <summary>
        /// 设置输出选择菜单的名称
        /// </summary>
        /// <param name="site"></param>
        /// <param name="side"></param>
        /// <param name="spk"></param>
        /// <returns></returns>
        public static string SetOutName(byte site, byte side, byte spk)
        {
            // Builds "<site><side> <speaker>" from text codes, e.g. site 0, side 1, spk 4 yields
            // the front text, the left text, a space, then the woofer text. Codes that are not
            // listed add nothing.
            string str = "";
            //改动speaker的选择菜单module条目，以下不受影响  modified on 2013-11-27
            switch (site)
            {
                case 0: str += GetText("C0001"); break;//前置
                case 2: str += GetText("C0003"); break;//环绕
                case 1: str += GetText("C0002"); break;//中置
            }
            switch (side)
            {
                case 1: str += GetText("C0004"); break;//左
                case 2: str += GetText("C0005"); break;//右
            }
            // The space is added only when a site or side part exists, so a speaker-only name has
            // no leading blank.
            if (str != "") str += " ";

            switch (spk)
            {
                // Speaker 0 replaces the whole string instead of appending, so the module name
                // stands alone whatever site and side were.
                case 0: str = GetText("C0013"); break;//模块
                case 1: str += GetText("C0008"); break;//全
                case 2: str += GetText("C0007"); break;//高低音
                case 3: str += GetText("C0010"); break; //中音
                case 4: str += GetText("C0006"); break;//低音
                case 6: str += GetText("C0009"); break;//Tweeter
                case 7: str += GetText("C0011"); break;//Surround
                case 8: str += GetText("C0012"); break;//Atmos
            }
            return str;
        }

        #region	初始化
        /// <summary>
        /// 初始化系统设置
        /// </summary>
        public static void InitiSystemSet()
        {
            #region system set
            try
            {
                // Settings persist as a serialized object in SystemSet.dat next to the executable.
                string file = Application.StartupPath + @"\SystemSet.dat";
                if (File.Exists(file))
                {
                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, (int)fs.Length);
                        fs.Close();
                        // If the bytes do not deserialize to a SystemSet, the "as" cast gives null
                        // and the next line throws. The catch below then falls back to the
                        // defaults because SystemSet is still null.
                        object ob = ObjHelper.DeserializeObject(buffer);
                        // Port, baud rate and language are copied into CSysMess as well, so code
                        // that reads those fields sees the loaded values.
                        CSysMess.SystemSet = ob as SystemSet;
                        CSysMess.Port = CSysMess.SystemSet.Port;
                        CSysMess.BaudRate = CSysMess.SystemSet.BaudRate;
                        CSysMess.SysLang = CSysMess.SystemSet.SysLang;
                    }
                }
                else
                {
                    // On first run the defaults are built and written out at once, so the file
                    // exists on the next start.
                    DefaultSystemSet();
                    CCommon.SaveSystemSet();
                }
            }
            catch (Exception ex)
            {
                // Logs with CSysMess.DBConnecting as the message. Defaults are applied only when
                // no SystemSet was assigned, so a failure after a successful assignment keeps the
                // loaded object.
                LogHelper.WriteLog(CSysMess.DBConnecting, ex);
                if (CSysMess.SystemSet == null) DefaultSystemSet();
            }
            #endregion
        }

        /// <summary>
        /// 默认系统设置
        /// </summary>
        private static void DefaultSystemSet()
        {
            // Replaces any current SystemSet with a fresh one holding built-in defaults, including
            // the account names and passwords.
            CSysMess.SystemSet = new SystemSet();
            CSysMess.SystemSet.AutoScanDevice = true;
            CSysMess.SystemSet.AutoSave = false;
            CSysMess.SystemSet.OpenLastFile = false;
            CSysMess.SystemSet.BaudRate = 115200;
            // Only BaudRate and SysLang are mirrored into CSysMess here; CSysMess.Port is left as
            // it was.
            CSysMess.BaudRate = CSysMess.SystemSet.BaudRate;
            CSysMess.SystemSet.Port = "";
            CSysMess.SystemSet.PersonalColor = 12;
            CSysMess.SystemSet.NetWorkColor = 0;
            CSysMess.SystemSet.ShowTip = 0;
            CSysMess.SystemSet.SysLang = "L002";
            CSysMess.SystemSet.AdminPw = "11111111";
            CSysMess.SystemSet.AdminName = "admin";
            CSysMess.SystemSet.NormalPw = "22222222";
            CSysMess.SystemSet.NormalName = "Visitor";
            CSysMess.SystemSet.DealersPw = "88888888";
            CSysMess.SystemSet.DealersName = "Dealers";
            CSysMess.SystemSet.FacUserPw = "99999999";
            CSysMess.SystemSet.FacUserName = "Factory";
            CSysMess.SysLang = CSysMess.SystemSet.SysLang;
        }

        public static void InitiUser()
        {
            // The select supplies the sysuser schema, so NewRow gets the right columns. The rows
            // added below are appended to whatever the query returned.
            DataTable dt = CSysMess.DB.ExecSql("select * from sysuser");
            DataRow dr = dt.NewRow();
            // Every stored field, including the id, is encrypted with KeyCryp.Encrypto, so lookups
            // against this table must compare encrypted values.
            dr["userid"] = KeyCryp.Encrypto("999");
            dr["enname"] = KeyCryp.Encrypto("admin");
            dr["chname"] = KeyCryp.Encrypto("超级用户");
            dr["pw"] = KeyCryp.Encrypto("11111111");
            dr["def"] = KeyCryp.Encrypto("F");
            dr["errnum"] = KeyCryp.Encrypto("0");
            dt.Rows.Add(dr);
            DataRow dr1 = dt.NewRow();
            dr1["userid"] = KeyCryp.Encrypto("001");
            dr1["enname"] = KeyCryp.Encrypto("Visitor");
            dr1["chname"] = KeyCryp.Encrypto("普通用户");
            dr1["pw"] = KeyCryp.Encrypto("22222222");
            dr1["def"] = KeyCryp.Encrypto("F");
            dr1["errnum"] = KeyCryp.Encrypto("0");
            dt.Rows.Add(dr1);

            DataRow dr2 = dt.NewRow();
            dr2["userid"] = KeyCryp.Encrypto("002");
            dr2["enname"] = KeyCryp.Encrypto("Dealers");
            dr2["chname"] = KeyCryp.Encrypto("门店用户");
            dr2["pw"] = KeyCryp.Encrypto("88888888");
            dr2["def"] = KeyCryp.Encrypto("F");
            dr2["errnum"] = KeyCryp.Encrypto("0");
            dt.Rows.Add(dr2);
            DataRow dr3 = dt.NewRow();
            dr3["userid"] = KeyCryp.Encrypto("003");
            dr3["enname"] = KeyCryp.Encrypto("Factory");
            dr3["chname"] = KeyCryp.Encrypto("工厂用户");
            dr3["pw"] = KeyCryp.Encrypto("99999999");
            dr3["errnum"] = KeyCryp.Encrypto("0");
            dr3["def"] = KeyCryp.Encrypto("F");
            dt.Rows.Add(dr3);
            // The delete is queued first and the statements generated from dt by AutoSql, keyed on
            // userid, follow it, so the table ends up rebuilt from dt. The list is handed to
            // NoExecSqlList in that order.
            List<string> l = new List<string>();
            l.Add("delete from sysUser");
            List<string> ll = CCommon.AutoSql("sysUser", dt, "userid");
            l.AddRange(ll);
            CSysMess.DB.NoExecSqlList(l);
        }
        #endregion

        #region 信息提示

        public static DialogResult ShowTips(string textNo)
        {
            // Each Show* helper opens a modal FrmMessBox from a text code and a title code,
            // disposes it when it closes and returns the button pressed. The helpers differ only
            // in title code, buttons and icon.
            using (FrmMessBox frmmessbox = new FrmMessBox(textNo, "T0001", MessageBoxButtons.OK, MessageBoxIcon.Asterisk))
            {
                return frmmessbox.ShowDialog();
            }
        }

        public static DialogResult ShowWarning(string textNo)
        {
            // Warning variant: the OK button with the exclamation icon.
            using (FrmMessBox frmmessbox = new FrmMessBox(textNo, "T0003", MessageBoxButtons.OK, MessageBoxIcon.Exclamation))
            {
                return frmmessbox.ShowDialog();
            }
        }

        public static DialogResult ShowYesNoQuestion(string textNo)
        {
            // Question variant: Yes/No buttons, so callers test for DialogResult.Yes.
            using (FrmMessBox frmmessbox = new FrmMessBox(textNo, "T0002", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return frmmessbox.ShowDialog();
            }
        }

        public static DialogResult ShowYesNoWarning(string textNo)
        {
            // Yes/No buttons with the warning title and exclamation icon, for confirmations of
            // risky actions.
            using (FrmMessBox frmmessbox = new FrmMessBox(textNo, "T0003", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
            {
                return frmmessbox.ShowDialog();
            }
        }

        public static DialogResult ShowYesNoCancelAndQuestion(string textNo)
        {
            // Three-way question; callers must also handle DialogResult.Cancel.
            using (FrmMessBox frmmessbox = new FrmMessBox(textNo, "T0002", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                return frmmessbox.ShowDialog();
            }
        }
        #endregion

        #region 数据存取

        /// <summary>
        /// 读取Excel表格到DataTable里
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadDataFromExcel()
        {
            try
            {
                // Only .xls files are offered, starting on the user's desktop. Cancelling returns
                // null, as do a path without an extension and any exception.
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Excel(*.xls)|*.xls";
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                openFileDialog.Multiselect = false;
                if (openFileDialog.ShowDialog() == DialogResult.Cancel)
                    return null;
                string Path = openFileDialog.FileName;
                string extension = System.IO.Path.GetExtension(Path);
                if (String.IsNullOrEmpty(extension))
                    return null;
                // Jet 4.0 with "Excel 8.0" reads the legacy .xls format. HDR=False treats the
                // first row as data, so columns get generated names, and IMEX=1 reads mixed-type
                // columns as text.
                string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path + ";Extended Properties='Excel 8.0;HDR=False;IMEX=1'";
                using (System.Data.OleDb.OleDbConnection ExcelCon = new System.Data.OleDb.OleDbConnection(strConn))
                {
                    ExcelCon.Open();
                    // Only the worksheet named Sheet1 is read; a workbook without it raises an
                    // exception that the catch turns into a message box and null.
                    string sql = "SELECT * FROM  [Sheet1$]";
                    System.Data.OleDb.OleDbDataAdapter ExcelCom = new System.Data.OleDb.OleDbDataAdapter(sql, ExcelCon);
                    DataSet ds = new DataSet();
                    ExcelCom.Fill(ds, "Sheet1");
                    ExcelCon.Close();
                    if (ds == null || ds.Tables.Count <= 0)
                        return null;
                    return ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user here, so callers only see a null result.
                MessageBox.Show("数据绑定Excel失败!失败原因：" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
        }

        /// <summary>
        /// 创建参数
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static DevArchive BuildArchive(DataRow dr)
        {
            //创建参数
            DevMess dm = dr["mess"] as DevMess;
            // Snapshot of the device's current parameters: each parameter object is cloned, so
            // later edits to dm do not change the archive.
            DevArchive arc = new DevArchive();
            arc.DevSineWave = (ProSineWave)dm.DevSineWave.Clone();
            arc.DevPinkNoise = (ProPinkNoise)dm.DevPinkNoise.Clone();
            arc.DevWhiteNoise = (ProWhiteNoise)dm.DevWhiteNoise.Clone();
            arc.RouteMode = (ProRouteMode)dm.RouteMode.Clone();
            arc.PresetIndex = dm.PresetIndex;
            // The input delay array is created only when the device has an "In0" delay entry.
            // Inside the loop, delays are copied only for input keys that DelayList contains.
            if (dm.DelayList.ContainsKey("In0"))
            {
                arc.InDelayList = new ProDelay[dm.InputNum];
            }
            arc.OutDelayList = new ProDelay[dm.OutputNum];
            arc.InGainList = new ProGain[dm.InputNum];
            // OutGainList has one slot for every GainList key (inputs, Main and Sub included),
            // while the other output arrays are sized by OutputNum.
            arc.OutGainList = new ProGain[dm.GainList.Keys.Count];
            arc.InPeqCount = dm.InPeqCount;
            arc.InPeqList = new ProPeq[dm.InputNum, dm.InPeqCount];
            arc.OutPeqList = new ProPeq[dm.OutputNum, dm.OutPeqCount];
            arc.NgBypassList = new ProBypass[dm.InputNum];
            arc.NoiseGateList = new ProRmsDrc[dm.InputNum];
            arc.ClipList = new ProPeakDrc[dm.OutputNum];
            arc.ClipBypassList = new ProBypass[dm.OutputNum];
            if (dm.CompList.Keys.Count > 0)
            {
                arc.CompList = new ProRmsDrc[dm.OutputNum];
            }
            arc.HpfList = new ProHlpf[dm.OutputNum];
            arc.LpfList = new ProHlpf[dm.OutputNum];
            arc.InputMode = (ProInputMode)dm.InputMode.Clone();
            arc.ChModeList = new ProChMode[dm.ChModeList.Keys.Count];
            // Input i in the arrays is the i-th key of InputNames. That key must exist in
            // GainList, NgBypassList, NoiseGateList and PeqList, with at least InPeqCount PEQ
            // bands.
            for (int i = 0; i < dm.InputNames.Keys.Count; i++)
            {
                string ks = dm.InputNames.Keys.ToArray()[i];
                arc.InGainList[i] = (ProGain)dm.GainList[ks].Clone();
                arc.NgBypassList[i] = (ProBypass)dm.NgBypassList[ks].Clone();
                arc.NoiseGateList[i] = (ProRmsDrc)dm.NoiseGateList[ks].Clone();
                if (dm.DelayList.ContainsKey(ks))
                {
                    arc.InDelayList[i] = (ProDelay)dm.DelayList[ks].Clone();
                }
                for (int j = 0; j < dm.InPeqCount; j++)
                {
                    arc.InPeqList[i, j] = (ProPeq)dm.PeqList[ks][j].Clone();
                }
            }

            // A separate counter packs the per-output arrays. With GainList keys In0, In1, Main,
            // Sub, Out0, Out1, the gains fill slots 0 to 5 while Out0 and Out1 land at index 0 and
            // 1 of the delay, PEQ and filter arrays.
            int index = 0;
            for (int i = 0; i < dm.GainList.Keys.Count; i++)
            {
                string k = dm.GainList.Keys.ToArray()[i];
                arc.OutGainList[i] = (ProGain)dm.GainList[k].Clone();
                // The gain is stored before this check, so inputs, Main and Sub keep their gain
                // slot but get no output-array entries.
                if (k == "Main" || k == "Sub" || dm.InputNames.Keys.Contains(k))
                {
                    continue;
                }
                // Each remaining key needs a DelayList entry and OutPeqCount PEQ bands; CompList
                // is written only when the array was created above.
                arc.OutDelayList[index] = (ProDelay)dm.DelayList[k].Clone();
                //压缩器
                if (dm.CompList.ContainsKey(k))
                {
                    arc.CompList[index] = (ProRmsDrc)dm.CompList[k].Clone();
                }
                //线性滤波
                if (dm.HpfList.ContainsKey(k))
                {
                    arc.HpfList[index] = (ProHlpf)dm.HpfList[k].Clone();
                    arc.LpfList[index] = (ProHlpf)dm.LpfList[k].Clone();
                }
                // The guard keeps the write inside ChModeList, which is sized by the channel-mode
                // count and not by the output count.
                if (arc.ChModeList.Length > index)
                {
                    arc.ChModeList[index] = (ProChMode)dm.ChModeList[k].Clone();
                }


                for (int j = 0; j < dm.OutPeqCount; j++)
                {
                    arc.OutPeqList[index, j] = (ProPeq)dm.PeqList[k][j].Clone();
                }
                index++;
            }
            return arc;
        }

        /// <summary>
        /// 创建Mcu参数
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static McuPreset BuildMcuPreset(DataRow dr)
        {
            //创建参数
            DevMess dm = dr["mess"] as DevMess;
            // MCU counterpart of BuildArchive: each MCU parameter is cloned into arrays filled in
            // dictionary enumeration order.
            McuPreset arc = new McuPreset();
            arc.Audio = (ProAudio)dm.Audio.Clone();
            arc.InputCfg = (ProInputConfig)dm.InputConfig.Clone();
            arc.IOTest = (ProIOTest)dm.IOTest.Clone();
            arc.ChModeList = new ProChMode[dm.ChModeList.Keys.Count];
            arc.HpList = new ProHlp[dm.HpList.Keys.Count];
            arc.LpList = new ProHlp[dm.LpList.Keys.Count];
            arc.McuGainList = new ProMcuGain[dm.McuGainList.Keys.Count];
            arc.TestList = new ProIOMixer[dm.TestList.Keys.Count];
            // The mixer matrix is created only when IOMixerList has entries. Its width comes from
            // the inner dictionary stored under key 0 (a key lookup, not a position), so that key
            // must exist and every row must have no more columns than it.
            if (dm.IOMixerList.Keys.Count > 0)
            {
                // Rows follow the outer uint keys in enumeration order and columns follow each
                // inner dictionary's string keys.
                arc.IOMixerList = new ProIOMixer[dm.IOMixerList.Keys.Count, dm.IOMixerList[0].Keys.Count];
            }
            arc.RemDelayList = new ProRemDelay[dm.RemDelayList.Keys.Count];


            int i = 0;

            //远程延时
            foreach (string k in dm.RemDelayList.Keys)
            {
                arc.RemDelayList[i] = (ProRemDelay)dm.RemDelayList[k].Clone();
                i++;
            }

            //输出增益
            i = 0;
            foreach (string k in dm.McuGainList.Keys)
            {
                arc.McuGainList[i] = (ProMcuGain)dm.McuGainList[k].Clone();
                i++;
            }
            //交叉矩阵
            i = 0;
            if (dm.IOMixerList.Keys.Count > 0)
            {
                // The row counter i reuses the shared variable, reset to 0 just above; j restarts
                // for every row.
                foreach (uint iKey in dm.IOMixerList.Keys)
                {
                    int j = 0;
                    foreach (string k in dm.IOMixerList[iKey].Keys)
                    {
                        arc.IOMixerList[i, j] = (ProIOMixer)dm.IOMixerList[iKey][k].Clone();
                        j++;
                    }
                    i++;
                }
            }
            //输入高低通
            i = 0;
            // High-pass and low-pass share one index and HpList's keys, so LpList must hold the
            // same keys.
            foreach (string k in dm.HpList.Keys)
            {
                arc.HpList[i] = (ProHlp)dm.HpList[k].Clone();
                arc.LpList[i] = (ProHlp)dm.LpList[k].Clone();
                i++;
            }
            //自检模式
            i = 0;
            foreach (string k in dm.TestList.Keys)
            {
                arc.TestList[i] = (ProIOMixer)dm.TestList[k].Clone();
                i++;
            }
            return arc;
        }



        /// <summary>
        /// 传输数据后更新当前界面数据
        /// </summary>
        /// <param name="dm"></param>
        /// <param name="arc"></param>
        public static void TbCurrPreset(DevMess dm, DevArchive arc)
        {
            // Writes an archive back into the live DevMess. Only the inner values (RmsDrc, Delay,
            // Hlpf, Peq, Gain, ...) are replaced, so the wrapper objects in dm's dictionaries keep
            // their identity.
            if (arc == null) return;
            #region 更新table数据
            //输出
            int index = 0;
            // Outputs are walked in OutputNames order, skipping Main and Sub. That order must
            // match the packed index BuildArchive used, or values land on the wrong channel.
            foreach (string k in dm.OutputNames.Keys)
            {
                if (k == "Main" || k == "Sub")
                {
                    continue;
                }
                //压缩器
                if (dm.CompList.ContainsKey(k))
                {
                    // Each block writes only when dm has that key, but the index still advances
                    // for every non-Main/Sub output, keeping the positions aligned.
                    dm.CompList[k].RmsDrc = (RmsDrc)arc.CompList[index].RmsDrc.Clone();
                }
                if (dm.DelayList.ContainsKey(k))
                {
                    dm.DelayList[k].Delay = (Delay)arc.OutDelayList[index].Delay.Clone();
                }
                //线性滤波
                if (dm.HpfList.ContainsKey(k))
                {
                    dm.HpfList[k].Hlpf = (Hlpf)arc.HpfList[index].Hlpf.Clone();
                }
                //线性滤波
                if (dm.LpfList.ContainsKey(k))
                {
                    dm.LpfList[k].Hlpf = (Hlpf)arc.LpfList[index].Hlpf.Clone();
                }
                if (dm.PeqList.ContainsKey(k))
                {
                    for (int j = 0; j < dm.OutPeqCount; j++)
                    {
                        dm.PeqList[k][j].Peq = (Peq)arc.OutPeqList[index, j].Peq.Clone();
                    }
                }
                index++;
            }

            //输出增益
            int index1 = 0;
            // Gains map one to one onto GainList order, including inputs, Main and Sub, just as
            // OutGainList was filled.
            foreach (string k in dm.GainList.Keys)
            {
                dm.GainList[k].Gain = (Gain)arc.OutGainList[index1].Gain.Clone();
                index1++;
            }
            //输入
            index1 = 0;
            // Inputs restore the noise-gate bypass, the gate and the InPeqCount PEQ bands by
            // InputNames position.
            foreach (string k in dm.InputNames.Keys)
            {
                dm.NgBypassList[k].Bypass = (Bypass)arc.NgBypassList[index1].Bypass.Clone();
                dm.NoiseGateList[k].RmsDrc = (RmsDrc)arc.NoiseGateList[index1].RmsDrc.Clone();
                for (int j = 0; j < dm.InPeqCount; j++)
                {
                    dm.PeqList[k][j].Peq = (Peq)arc.InPeqList[index1, j].Peq.Clone();
                }
                index1++;
            }

            //交叉矩阵
            index1 = 0;
            foreach (string k in dm.MixerList.Keys)
            {
                // arc.MixerList must hold an entry for each key of dm.MixerList, in the same
                // order.
                dm.MixerList[k].Mixer = (Mixer)arc.MixerList[index1].Mixer.Clone();
                index1++;
            }
            //输入模式
            if (arc.InputMode != null)
            {
                dm.InputMode.InputMode = (InMode)arc.InputMode.InputMode.Clone();
            }

            //通道模块设置
            index1 = 0;
            // ChModeList entries are read by position, so the archive's array must be at least as
            // long as dm's key count.
            foreach (string k in dm.ChModeList.Keys)
            {
                dm.ChModeList[k].ChMode = (ChannelMode)arc.ChModeList[index1].ChMode.Clone();
                index1++;
            }
            #endregion
        }

        /// <summary>
        /// 传输数据后更新当前界面数据
        /// </summary>
        /// <param name="dm"></param>
        /// <param name="mcu"></param>
        public static void TbCurrMcuPreset(DevMess dm, McuPreset mcu)
        {
            // Only the audio input mode and the mixer matrix are copied back from an MCU preset.
            dm.Audio.InputMode.Mode = mcu.Audio.InputMode.Mode;
            int index = 0;
            //交叉矩阵
            index = 0;
            // Matrix cells are read by position: row index from the outer key order and column j
            // from the inner key order, as BuildMcuPreset wrote them.
            foreach (uint iKey in dm.IOMixerList.Keys)
            {
                int j = 0;
                foreach (string k in dm.IOMixerList[iKey].Keys)
                {
                    dm.IOMixerList[iKey][k].Mixer = (Mixer)mcu.IOMixerList[index, j].Mixer.Clone();
                    j++;
                }
                index++;
            }
        }

        #endregion

        #region 设备参数转换
        /// <summary>
        /// 设备的参数转为数据帧
        /// </summary>
        /// <param name="getPresetNames">是否获取预设名称</param>
        /// <returns></returns>
        public static Queue<DataFrame> GetDevParam(DataRow dr, ushort funIndex, byte presetIndex, bool getPresetNames)
        {
            // Builds every device parameter as a frame tagged with funIndex, queued in the order
            // they should be sent.
            DevMess dm = dr["mess"] as DevMess;
            Queue<DataFrame> frames = new Queue<DataFrame>();
            // PresetIndex holds the target preset while the frames are built and is reset to 0
            // before returning.
            dm.PresetIndex = presetIndex;
            if (getPresetNames)
            {
                ProPresetSave ppsave = new ProPresetSave();
                // Slot 0 is skipped. For each later slot whose flag is 1, a GetPresetName request
                // is queued ahead of the parameter frames.
                for (int i = 1; i < dm.PresetFlag.Length; i++)
                {
                    if (dm.PresetFlag[i] != 1)
                    {
                        continue;
                    }
                    ppsave.PresetNo = Convert.ToUInt32(i);
                    // A one-byte placeholder name goes in the request, because only the preset
                    // number matters for a read.
                    ppsave.PresetName = new byte[1];
                    DataFrame f = FrameBuild.BuildFrame(dr, ppsave, FrameBuild.GetPresetName);
                    frames.Enqueue(f);
                }
            }
            // After any preset-name requests the order is: clip bypass, clip, compressor, delay,
            // gain, high-pass, low-pass, mixer, gate bypass, noise gate, every PEQ band, channel
            // mode, then input mode.
            foreach (string k in dm.ClipBypassList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.ClipBypassList[k], funIndex);
                frames.Enqueue(f);

            }
            foreach (string k in dm.ClipList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.ClipList[k], funIndex);
                frames.Enqueue(f);
            }
            foreach (string k in dm.CompList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.CompList[k], funIndex);
                frames.Enqueue(f);

            }
            foreach (string k in dm.DelayList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.DelayList[k], funIndex);
                frames.Enqueue(f);

            }
            foreach (string k in dm.GainList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.GainList[k], funIndex);
                frames.Enqueue(f);
            }
            foreach (string k in dm.HpfList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.HpfList[k], funIndex);
                frames.Enqueue(f);
            }
            foreach (string k in dm.LpfList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.LpfList[k], funIndex);
                frames.Enqueue(f);
            }
            foreach (string k in dm.MixerList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.MixerList[k], funIndex);
                frames.Enqueue(f);
            }

            foreach (string k in dm.NgBypassList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.NgBypassList[k], funIndex);
                frames.Enqueue(f);
            }
            foreach (string k in dm.NoiseGateList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.NoiseGateList[k], funIndex);
                frames.Enqueue(f);
            }
            foreach (string k in dm.PeqList.Keys)
            {
                ProPeq[] ppeqs = dm.PeqList[k];
                foreach (ProPeq pp in ppeqs)
                {
                    DataFrame f = FrameBuild.BuildFrame(dr, pp, funIndex);
                    frames.Enqueue(f);
                }
            }
            foreach (string k in dm.ChModeList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.ChModeList[k], funIndex);
                frames.Enqueue(f);
            }


            // The input mode frame is queued only when its module index is above 0.
            if (dm.InputMode.DevModule.Index > 0)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.InputMode, funIndex);
                frames.Enqueue(f);
            }
            // Restores the default so later frames built from this DevMess are not tagged with the
            // preset.
            dm.PresetIndex = 0;
            return frames;
        }

        /// <summary>
        /// 设备的参数转为数据帧
        /// </summary>
        /// <returns></returns>
        public static Queue<DataFrame> GetPresetParam(DataRow dr, ushort funIndex, byte presetIndex)
        {
            // Same as GetDevParam without preset-name requests, mixer frames or the input mode
            // frame, and with the Main and Sub gains left out.
            DevMess dm = dr["mess"] as DevMess;
            Queue<DataFrame> frames = new Queue<DataFrame>();
            dm.PresetIndex = presetIndex;

            foreach (string k in dm.ClipBypassList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.ClipBypassList[k], funIndex);
                frames.Enqueue(f);

            }
            foreach (string k in dm.ClipList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.ClipList[k], funIndex);
                frames.Enqueue(f);
            }
            foreach (string k in dm.CompList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.CompList[k], funIndex);
                frames.Enqueue(f);

            }
            foreach (string k in dm.DelayList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.DelayList[k], funIndex);
                frames.Enqueue(f);

            }
            // Main and Sub gains are excluded, so a preset only carries per-channel gains.
            foreach (string k in dm.GainList.Keys)
            {
                if (k == "Main" || k == "Sub")
                {
                    continue;
                }
                DataFrame f = FrameBuild.BuildFrame(dr, dm.GainList[k], funIndex);
                frames.Enqueue(f);
            }
            foreach (string k in dm.HpfList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.HpfList[k], funIndex);
                frames.Enqueue(f);
            }
            foreach (string k in dm.LpfList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.LpfList[k], funIndex);
                frames.Enqueue(f);
            }

            foreach (string k in dm.NgBypassList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.NgBypassList[k], funIndex);
                frames.Enqueue(f);
            }
            foreach (string k in dm.NoiseGateList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.NoiseGateList[k], funIndex);
                frames.Enqueue(f);
            }
            foreach (string k in dm.PeqList.Keys)
            {
                ProPeq[] ppeqs = dm.PeqList[k];
                foreach (ProPeq pp in ppeqs)
                {
                    DataFrame f = FrameBuild.BuildFrame(dr, pp, funIndex);
                    frames.Enqueue(f);
                }
            }
            foreach (string k in dm.ChModeList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.ChModeList[k], funIndex);
                frames.Enqueue(f);
            }

            dm.PresetIndex = 0;
            return frames;
        }


        public static Queue<DataFrame> GetMcuParamForCurr(DataRow dr, ushort funIndex)
        {
            // Builds only the mixer matrix frames and, when its module index is above 0, the audio
            // frame.
            DevMess dm = dr["mess"] as DevMess;
            Queue<DataFrame> frames = new Queue<DataFrame>();


            //交叉矩阵
            foreach (uint iKey in dm.IOMixerList.Keys)
            {
                foreach (string k in dm.IOMixerList[iKey].Keys)
                {
                    DataFrame f = FrameBuild.BuildFrame(dr, dm.IOMixerList[iKey][k], funIndex);
                    frames.Enqueue(f);
                }
            }


            if (dm.Audio.DevModule.Index > 0)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.Audio, funIndex);
                frames.Enqueue(f);
            }
            return frames;
        }

        /// <summary>
        /// McuHD参数帧
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="funIndex"></param>
        /// <returns></returns>
        public static Queue<DataFrame> GetMcuParam(DataRow dr, ushort funIndex)
        {
            // Full MCU parameter set in this order: remote delays, gains, high-pass, low-pass,
            // mixer matrix, audio, IO test, test mixers.
            DevMess dm = dr["mess"] as DevMess;
            Queue<DataFrame> frames = new Queue<DataFrame>();

            foreach (string k in dm.RemDelayList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.RemDelayList[k], funIndex);
                frames.Enqueue(f);

            }
            foreach (string k in dm.McuGainList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.McuGainList[k], funIndex);
                frames.Enqueue(f);
            }
            foreach (string k in dm.HpList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.HpList[k], funIndex);
                frames.Enqueue(f);
            }
            foreach (string k in dm.LpList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.LpList[k], funIndex);
                frames.Enqueue(f);
            }
            //交叉矩阵
            foreach (uint iKey in dm.IOMixerList.Keys)
            {
                foreach (string k in dm.IOMixerList[iKey].Keys)
                {
                    DataFrame f = FrameBuild.BuildFrame(dr, dm.IOMixerList[iKey][k], funIndex);
                    frames.Enqueue(f);
                }
            }

            // Audio and IOTest frames are added only when their module index is above 0.
            if (dm.Audio.DevModule.Index > 0)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.Audio, funIndex);
                frames.Enqueue(f);
            }
            if (dm.IOTest.DevModule.Index > 0)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.IOTest, funIndex);
                frames.Enqueue(f);
            }

            foreach (string k in dm.TestList.Keys)
            {
                DataFrame f = FrameBuild.BuildFrame(dr, dm.TestList[k], funIndex);
                frames.Enqueue(f);
            }
            return frames;

        }
        #endregion


        private static void item_Click(object sender, EventArgs e)
        {
            // Menu items built in InitilSystemSet carry the owning form in Tag, and their Name
            // selects the dialog opened here.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            Form f = item.Tag as Form;
            // Only the "Form" item passes the owning form on, to FrmLanguageSet.
            if (item.Name == "Form")
            {
                FrmLanguageSet frmlangset = new FrmLanguageSet(f);
                frmlangset.ShowDialog();
            }
            else if (item.Name == "ModIndex")
            {
                FrmModIndex frmmodindex = new FrmModIndex();
                frmmodindex.ShowDialog();
            }
            else if (item.Name == "Param")
            {
                FrmParam fparam = new FrmParam();
                fparam.ShowDialog();
            }
            else
            {
                // "FrmMessBox" and every other name, such as "Control", open FrmLanguageSetb with
                // the item name; only the window caption differs.
                FrmLanguageSetb frmlangset = null;
                if (item.Name == "FrmMessBox")
                {
                    frmlangset = new FrmLanguageSetb(item.Name);
                    frmlangset.Text = "提示语言设置";
                    frmlangset.ShowDialog();
                }
                else
                {
                    frmlangset = new FrmLanguageSetb(item.Name);
                    frmlangset.Text = "控件语言设置";
                    frmlangset.ShowDialog();
                }
            }
        }

        #region 窗体国际化

        /// <summary>
        /// 初始化系统设置对象
        /// </summary>
        /// <param name="f"></param>
        public static void InitilSystemSet(Form f)
        {
            // The maintenance context menu is attached only for admin users. SetText below runs
            // for everyone.
            if (CSysMess.IsAdmin)
            {
                if (!CSysMess.IsAdmin) return;
                MyContextMenuStrip cm = new MyContextMenuStrip();
                cm.RadiusStyle = RoundStyle.None;
                cm.ItemRadiusStyle = RoundStyle.None;
                ToolStripMenuItem item1 = new ToolStripMenuItem();
                item1.Name = "Form";
                item1.Text = "窗体语言设置";
                // Tag carries the form so item_Click knows which form the menu belongs to.
                item1.Tag = f;
                item1.Click += new EventHandler(item_Click);
                cm.Items.Add(item1);
                ToolStripMenuItem item2 = new ToolStripMenuItem();
                item2.Name = "FrmMessBox";
                item2.Text = "提示语言设置";
                item2.Tag = f;
                item2.Click += new EventHandler(item_Click);
                cm.Items.Add(item2);
                ToolStripMenuItem item3 = new ToolStripMenuItem();
                item3.Name = "Control";
                item3.Text = "控件语言设置";
                item3.Tag = f;
                item3.Click += new EventHandler(item_Click);
                cm.Items.Add(item3);

                ToolStripMenuItem item4 = new ToolStripMenuItem();
                item4.Name = "ModIndex";
                item4.Text = "模块地址维护";
                item4.Tag = f;
                item4.Click += new EventHandler(item_Click);
                cm.Items.Add(item4);

                ToolStripMenuItem item5 = new ToolStripMenuItem();
                item5.Name = "Param";
                item5.Text = "默认参数维护";
                item5.Tag = f;
                item5.Click += new EventHandler(item_Click);
                cm.Items.Add(item5);
                // Replaces any ContextMenuStrip the form already had.
                f.ContextMenuStrip = cm;
            }

            // Localises the form's caption and controls from the text table.
            SetText(f);
        }

        /// <summary>
        /// 根据资源文件的索引设置文本
        /// </summary>
        /// <param name="textIndex"></param>
        public static string GetText(string textIndex)
        {
            // Looks up a shared caption by code: it matches rows with frm 'Control' and texttype
            // 2, takes the first row's ctext, and returns "" when the table or the row is missing.
            string v = "";
            if (CSysMess.TextDt == null) return v;
            // The code is placed straight into a DataTable filter expression, so it must not
            // contain a single quote.
            DataRow[] rem = CSysMess.TextDt.Select("frm='Control' and cname='" + textIndex + "' and texttype=2");
            if (rem.Length == 0) return v;
            string chtext = "ctext";

            v = rem[0][chtext].ToString();
            return v;
        }

        /// <summary>
        /// 根据文本索引设置数据或者文本
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="cname"></param>
        /// <returns></returns>
        public static string GetText(string frm, string cname)
        {
            // General lookup by form name and control name, with no texttype filter; the first
            // match wins and "" is the fallback.
            string v = "";
            if (CSysMess.TextDt == null) return v;
            DataRow[] rem = CSysMess.TextDt.Select("frm='" + frm + "' and cname='" + cname + "'");
            if (rem.Length == 0) return v;
            string chtext = "ctext";

            v = rem[0][chtext].ToString();
            return v;
        }

        /// <summary>
        /// 设置右键菜单文本
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="cm"></param>
        public static void SetContextMenuStripText(Form frm, ContextMenuStrip cm)
        {
            // Only top-level menu items are translated. An item without a matching row keeps its
            // current text and tooltip.
            if (cm == null) return;
            foreach (ToolStripItem c in cm.Items)
            {
                if (!(c is ToolStripMenuItem)) continue;
                ToolStripMenuItem tsMenu = c as ToolStripMenuItem;
                // Rows are keyed by the form's Name and the item's Name, so renaming either breaks
                // the lookup.
                DataRow[] rem = CSysMess.TextDt.Select("frm='" + frm.Name + "' and cname='" + tsMenu.Name + "'");
                if (rem.Length == 0)
                {
                    continue;
                }
                else
                {
                    tsMenu.Text = rem[0]["ctext"].ToString();
                    tsMenu.ToolTipText = rem[0]["tptext"].ToString();
                }
            }
        }
        /// <summary>
        /// 根据frm获取窗体语言
        /// </summary>
        /// <param name="frm"></param>
        public static void SetText(Form frm)
        {
            string chtext = "ctext";
            string tptext = "tptext";
            string lbltext = "lbltext";
            // With no text table loaded the form keeps its designer text.
            if (CSysMess.TextDt == null) return;
            DataTable dt = CSysMess.TextDt;
            // The row whose cname equals the form's own name supplies the window caption.
            DataRow[] rem = dt.Select("frm='" + frm.Name + "' and cname='" + frm.Name + "'");
            if (rem.Length > 0)
            {
                frm.Text = rem[0][chtext].ToString();
            }
            // Each other row for this form names a control, which is searched for recursively
            // through nested containers. Rows whose control is absent are skipped.
            DataRow[] drRem = CSysMess.TextDt.Select("frm='" + frm.Name + "'");
            foreach (DataRow dr in drRem)
            {
                //控件不存在
                Control[] c = frm.Controls.Find(dr["cname"].ToString(), true);
                // When several controls share a name, only the first one found is updated.
                if (c.Length == 0)
                {
                    continue;
                }
                Control ctemp = c[0];
                // Only the first matching branch runs, so a control that fits several of these
                // types gets the handling of the earlier one.
                if (ctemp is Form)
                {
                    Form f = ctemp as Form;
                    f.Text = dr[chtext].ToString();
                }
                else if (ctemp is MyImageButton)
                {
                    MyImageButton ib = ctemp as MyImageButton;
                    ib.Text = dr[chtext].ToString();
                    ib.ToolTipText = dr[tptext].ToString();
                }
                else if (ctemp is SelectButton)
                {
                    SelectButton b = ctemp as SelectButton;
                    b.Text = dr[chtext].ToString();
                    b.ToolTipText = dr[tptext].ToString();
                }
                else if (ctemp is IText)
                {
                    IText t = ctemp as IText;
                    t.Text = dr[chtext].ToString();
                    t.SetLableText(dr[lbltext].ToString());

                }
                else if (ctemp is Button)
                {
                    Button b = ctemp as Button;
                    b.Text = dr[chtext].ToString();
                }
                else if (ctemp is Label)
                {
                    Label lb = ctemp as Label;
                    lb.Text = dr[chtext].ToString();
                }
                else if (ctemp is CheckBox)
                {
                    CheckBox cb = ctemp as CheckBox;
                    cb.Text = dr[chtext].ToString();
                }
                else if (ctemp is MenuStrip)
                {
                    // Menus are translated two levels deep: top-level items and their direct
                    // drop-down items. This runs only when the table has a row naming the
                    // MenuStrip itself.
                    MenuStrip ms = ctemp as MenuStrip;
                    foreach (ToolStripItem c1 in ms.Items)
                    {
                        if (!(c1 is ToolStripMenuItem)) continue;
                        ToolStripMenuItem tsMenu = c1 as ToolStripMenuItem;
                        DataRow[] rem1 = CSysMess.TextDt.Select("frm='" + frm.Name + "' and  cname='" + tsMenu.Name + "'");
                        if (rem1.Length > 0)
                        {
                            tsMenu.Text = rem1[0]["ctext"].ToString();
                            tsMenu.ToolTipText = rem1[0]["tptext"].ToString();
                        }
                        // Separators are skipped. Other drop-down items get text and tooltip from
                        // rows keyed by their own Name.
                        foreach (ToolStripItem c2 in tsMenu.DropDownItems)
                        {
                            if ((c2 is ToolStripSeparator)) continue;
                            DataRow[] rem2 = CSysMess.TextDt.Select("frm='" + frm.Name + "' and  cname='" + c2.Name + "'");
                            if (rem2.Length > 0)
                            {
                                c2.Text = rem2[0]["ctext"].ToString();
                                c2.ToolTipText = rem2[0]["tptext"].ToString();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据语言选择界面控件的背景图片
        /// </summary>
        /// <param name="controlNames"></param>
        /// <param name="pFrm"></param>
        public static void SetLangImages(string controlNames, Form pFrm)
        {
            // controlNames is a comma-separated list of control names, each resolved recursively
            // within pFrm.
            string[] cs = controlNames.Split(',');
            foreach (string s in cs)
            {
                Control[] cct = pFrm.Controls.Find(s, true);
                if (cct.Length == 0) continue;
                // Resource path prefix by language, e.g. language L002 and control btnA give
                // "L002.UControl.btnA.Normal.png".
                string path = CSysMess.SystemSet.SysLang + ".UControl.";
                Control ct = null;
                // Controls that belong to a nested form are ignored; the first control whose
                // FindForm is pFrm is used.
                foreach (Control c in cct)
                {
                    if (c.FindForm() != pFrm) continue;
                    ct = c;
                    break;
                }
                // Only SelectButton controls get images; when nothing matched, ct stays null and
                // the test is false.
                if (ct is SelectButton)
                {
                    SelectButton sb = ct as SelectButton;
                    sb.NormalImage = AssemblyHelper.GetImage(path + s + ".Normal.png");
                    sb.NormalHoverImage = AssemblyHelper.GetImage(path + s + ".NormalHover.png");
                    sb.SelectedImage = AssemblyHelper.GetImage(path + s + ".Selected.png");
                    sb.SelectHoverImage = AssemblyHelper.GetImage(path + s + ".SelectHover.png");
                }
            }
        }

        #endregion

        #region	数据转换

        /// <summary>
        /// 毫秒转其他
        /// </summary>
        /// <param name="currentV"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static float MsToOther(float currentV, string unit)
        {
            // Converts a delay in ms to the chosen unit and rounds to three decimals. An unknown
            // unit, like "ms", returns the value unchanged.
            decimal index = 1;
            decimal currentVal = (decimal)currentV;
            decimal feet = 304.799990246m;
            switch (unit)
            {
                case "ms":
                    index = 1.0m;
                    break;
                case "cm":
                    // e.g. 1 ms gives 1 / 1000 * 340 * 100 = 34 cm.
                    currentVal = (decimal)currentV / 1000 * 340 * 100;
                    break;
                case "ft":
                    // index = 304.799990246 / 340, about 0.89647, so 1 ms gives about 1.115 ft.
                    index = feet / 340;
                    currentVal = (decimal)currentV / index;
                    break;
                case "in":
                    // The cm result times 0.3937008, e.g. 1 ms gives 34 * 0.3937008, about 13.386
                    // in.
                    currentVal = (decimal)currentV / 1000 * 340 * 100 * 0.3937008m;
                    break;
            }
            // Rounds by formatting to three decimals and parsing back. Both steps use the current
            // culture, so the round trip matches.
            float resultV = (float)decimal.Parse((currentVal).ToString("0.000"));
            return resultV;
        }

        /// <summary>
        /// 其他转换为毫秒
        /// </summary>
        /// <param name="currentV"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static float OtherToMs(float currentV, string unit)
        {
            // Inverse of MsToOther with the same three-decimal rounding; unknown units pass
            // through unchanged.
            decimal index = 1;
            decimal currentVal = (decimal)currentV;
            decimal feet = 304.799990246m;
            switch (unit)
            {
                case "ms":
                    index = 1.0m;
                    break;
                case "cm":
                    // The constant is 1/340, so 34 cm gives 34 * 10 / 340 = 1 ms.
                    index = 0.0029411764705882352941176471m;
                    currentVal = (decimal)currentV * 10 * index;
                    break;
                case "ft":
                    // Multiplies by the same ft factor that MsToOther divides by, e.g. 1.115 ft
                    // gives about 1.000 ms.
                    index = feet / 340;
                    currentVal = (decimal)currentV * index;
                    break;
                case "in":
                    // Reverses the inch path, e.g. 13.386 in / 0.3937008 / 100 / 340 * 1000 gives
                    // about 1.000 ms.
                    currentVal = (decimal)currentV / 0.3937008m / 100 / 340 * 1000;
                    break;
            }
            float resultV = (float)decimal.Parse((currentVal).ToString("0.000"));
            return resultV;
        }

        //电压转db
        public static float VoltTodB(float vvalue, float offsetdB)
        {
            float resultV = -100;
            // vvalue is divided by 1000 before the log, so 1000 gives offsetdB and 100 gives
            // offsetdB - 20, rounded to one decimal. A value of 0 makes Log10 return negative
            // infinity.
            double re = 20 * Math.Log10(vvalue / 1000) + offsetdB;

            resultV = (float)Math.Round(re, 1);
            return resultV;
        }

        //dB转电压
        public static float dBToVolt(float dBvalue, float offsetdB)
        {
            float resultV = dBvalue;
            // Inverse of VoltTodB: dBvalue equal to offsetdB gives 1000, and 20 dB below it gives
            // 100, rounded to one decimal.
            double re = Math.Pow(10, (dBvalue - offsetdB) / 20) * 1000;
            resultV = (float)Math.Round(re, 1);
            return resultV;
        }
        #endregion

        /// <summary>
        /// 给选择输出模块和输出通道菜单赋值
        /// </summary>
        /// <param name="menu"></param>
        public static void SetMenuText(MyContextMenuStrip menu)
        {
            // Every top-level item must be a ToolStripMenuItem, since the foreach casts each one.
            // Names are underscore-separated codes.
            byte site=0xA, side=0xA, speaker=0xA;
            foreach (ToolStripMenuItem fTsm in menu.Items)
            {
                string[] textArr = fTsm.Name.Split('_');
                // A top-level name with fewer than three parts is labelled as a module and its
                // sub-items are left alone.
                if (textArr.Length < 3)
                {
                    fTsm.Text = GetText("C0013");
                    continue;
                }

                // Part 1 is the site and part 2 the side, and both must parse as bytes. The
                // top-level text comes from the site alone.
                site =Convert.ToByte(textArr[1]);
                side = Convert.ToByte(textArr[2]);
                speaker = 0xA;
                fTsm.Text = SetMenuName(site, side);
                foreach (ToolStripMenuItem sTsm in fTsm.DropDownItems)
                {
                    // Sub-item names need at least four parts: part 2 is the side and part 3 the
                    // speaker.
                    string[] cArr = sTsm.Name.Split('_');
                    side = Convert.ToByte(cArr[2]);
                    speaker = Convert.ToByte(cArr[3]);
                    // Side 3 outside site 2 chooses between two fixed texts by speaker, e.g.
                    // "x_0_3_8" gives the C0078 text.
                    if (side == 3 && site != 2)
                    {
                        speaker = Convert.ToByte(cArr[3]);
                        sTsm.Text = speaker == 8 ? GetText("C0078") : GetText("C0079");
                    }
                    else
                    {
                        side = Convert.ToByte(cArr[2]);
                        // Under site 3 the side is forced to 0 before naming, e.g. "x_0_1_4" under
                        // site 0 gives only the C0060 text.
                        if (site == 3) side = 0;
                        sTsm.Text = SetName(site, side, speaker);
                    }
                }
            }
        }

        /// <summary>
        /// 设置输出选择菜单的module名称
        /// </summary>
        /// <param name="site"></param>
        /// <param name="side"></param>
        /// <returns></returns>
        private static string SetMenuName(byte site, byte side)
        {
            // Only the site picks the text; codes other than 0 to 3 give "".
            string str = "";
            switch (site)
            {
                case 0: str += GetText("C0064"); break;//前置
                case 1: str += GetText("C0065"); break;//中置
                case 2: str += GetText("C0066"); break;//环绕
                case 3: str += GetText("C0063"); break;//Module
            }
            
            return str;
        }

        /// <summary>
        /// 设置输出选择菜单的Speaker名称
        /// </summary>
        /// <param name="site"></param>
        /// <param name="side"></param>
        /// <param name="spk"></param>
        /// <returns></returns>
        private static string SetName(byte site, byte side, byte spk)
        {
            string str = "";
            // A left or right prefix is added only for speaker 8, or for speaker 7 under site 3.
            if (spk == 8)
            {
                switch (side)
                {
                    case 1: str += GetText("C0004"); break;//左
                    case 2: str += GetText("C0005"); break;//右
                }
            }
            else if (spk == 7 && site == 3)
            {
                switch (side)
                {
                    case 1: str += GetText("C0004"); break;//左
                    case 2: str += GetText("C0005"); break;//右
                }
            }
            // The separating space appears only after a prefix, so a plain speaker name has no
            // leading blank.
            if (str != "") str += " ";
            // Unlike SetOutName there is no case for speaker 0; unlisted codes add nothing.
            switch (spk)
            {

                case 1: str += GetText("C0057"); break;//全
                case 2: str += GetText("C0058"); break;//高低音
                case 3: str += GetText("C0059"); break; //中音
                case 4: str += GetText("C0060"); break;//低音
                case 6: str += GetText("C0061"); break;//Tweeter
                case 7: str += GetText("C0062"); break;//Surround
                case 8: str += GetText("C0063"); break;//Atmos
            }
            return str;
        }
    }
}
