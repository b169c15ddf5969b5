/*
 * Keeps the current language id and a shared language table, and looks up text keys in them so
 * forms can show translated captions. GetText is the lookup every dialog here uses, and it returns
 * an empty string until LangDt has been assigned. LoadDataFromExcel lets the user pick an .xls
 * file and reads one sheet of it through the Jet OLE DB provider. Each Show helper builds an
 * FrmMessBox with a fixed title key, button set and icon, and returns the button the user pressed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.OleDb;
using System.Runtime.InteropServices.ComTypes;

namespace FirmwareUpdate
{
    class CCommon
    {
        #region 语言类型
        /// <summary>
        /// 语言类型
        /// </summary>
        private static string _langType;
        /// <summary>
        /// GetText compares this value with the langid column, so it must be set before any lookup.
        /// </summary>
        public static string LangType
        {
            get { return _langType; }
            set { _langType = value; }
        }
        #endregion

        #region 语言表
        /// <summary>
        /// 语言表
        /// </summary>
        private static DataTable _langDt;
        /// <summary>
        /// GetText filters this table on its frm, cname and langid columns and reads ctext; while
        /// it is null every lookup returns an empty string.
        /// </summary>
        public static DataTable LangDt
        {
            get { return _langDt; }
            set { _langDt = value; }
        }
        #endregion

        /// <summary>
        /// 获取当前文本
        /// </summary> 
        public static string GetText(string cname)
        {
            string text = "";

            if (LangDt == null)
            {
                return text;
            }

            // Only rows whose frm is 'Control' are searched, and both values are escaped so that a
            // quote inside a key cannot end the filter literal early.
            DataRow[] drs = LangDt.Select("frm='Control' and cname='" + EscapeFilterValue(cname) + "' and langid='" + EscapeFilterValue(LangType) + "'");

            // A missing key gives an empty string, which FrmMessBox treats as a cue to show the
            // key itself; when several rows match, the first one wins.
            if (drs.Length == 0)
            {
                return text;
            }
            else
            {

                string ctext = "ctext";
                text = drs[0][ctext].ToString(); ;

                return text;
            }

        }

        /// <summary>
        /// DataTable.Select filters quote literals with single quotes, so each quote is doubled,
        /// for example O'Neil becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 加载Excel数据
        /// </summary>
        /// <returns></returns>
        public static DataTable LoadDataFromExcel()
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "Excel(*.xls)|*.xls";
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop); ;
                dialog.Multiselect = false;//该值确定是否可以选择多个文件

                // Cancelling the file dialog ends the import with null before any file is opened.
                if (dialog.ShowDialog() == DialogResult.Cancel)
                {
                    return null;
                }
                string path = dialog.FileName.ToString();

                string filepath = Path.GetExtension(path);
                // A chosen name with no extension is rejected with null.
                if (string.IsNullOrEmpty(filepath))
                {
                    return null;
                }
                // HDR=False makes the first row read as data, not as column names, and IMEX=1
                // reads mixed-type columns as text.
                string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + path + ";Extended Properties='Excel 8.0;HDR=False;IMEX=1'";
                OleDbConnection odc = new OleDbConnection(strCon);
                odc.Open();

                // Only a sheet named Sheet1 is read; a workbook without it throws and ends up in
                // the catch block.
                string strCom = " SELECT   *   FROM  [Sheet1$]";


                OleDbDataAdapter odda = new OleDbDataAdapter(strCom, odc);
                DataSet ds = new DataSet();

                try
                {
                    odda.Fill(ds, "Sheet1");
                }
                finally
                {
                    odc.Close();
                }


                if (ds == null || ds.Tables.Count <= 0)
                {
                    return null;
                }
                else
                {
                    return ds.Tables[0];
                }
            }
            catch (Exception masg)
            {
                // Any failure, such as a missing provider or sheet, is reported in a standard
                // message box and returns null, so callers only need to check for null.
                MessageBox.Show("数据绑定Excel失败!失败原因：" + masg.Message, "提示信息",
                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;

            }
        }

        #region 显示提示消息框

        /// <summary>
        /// textNo is passed on as a text key or literal message. With a single button this returns
        /// DialogResult.Yes rather than OK, because that button is btnYes.
        /// </summary>
        public static DialogResult ShowTips(string textNo)
        {
            using (FrmMessBox msg = new FrmMessBox(textNo, "T0001", MessageBoxButtons.OK, MessageBoxIcon.Asterisk))
            {
                return msg.ShowDialog();
            }
        }
        public static DialogResult ShowWarning(string textNo)
        {
            using (FrmMessBox msg = new FrmMessBox(textNo, "T0003", MessageBoxButtons.OK, MessageBoxIcon.Exclamation))
            {
                return msg.ShowDialog();
            }
        }

        public static DialogResult ShowYesNoQuestion(string textNo)
        {
            using (FrmMessBox msg = new FrmMessBox(textNo, "T0002", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return msg.ShowDialog();
            }

        }
        public static DialogResult ShowYesNoWarning(string textNo)
        {
            using (FrmMessBox msg = new FrmMessBox(textNo, "T0003", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
            {
                return msg.ShowDialog();
            }

        }

        /// <summary>
        /// Cancel returns DialogResult.Cancel, while Escape returns No.
        /// </summary>
        public static DialogResult ShowYesNoCancelAndQuestion(string textNo)
        {
            using (FrmMessBox msg = new FrmMessBox(textNo, "T0002", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                return msg.ShowDialog();
            }


        }
        #endregion
    }
}
