/*
 * Records errors either as text appended to Log\system.log under the current working directory, or
 * as rows in a Log table reached through a new DbOleCtrl. Each database variant builds a delete of
 * entries older than ten days plus one insert, and runs both in a single NoExecSqlList
 * transaction, so neither stays applied if the other fails. Values are inlined using SqlDate and
 * SqlText, with # date delimiters in Access syntax.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using AppHelper;

namespace AppHelper
{ 
    public class LogHelper
    {
        public static void WriteLog(Exception ex)
        {
            // The folder is created on demand; its location follows Environment.CurrentDirectory
            // at the time of the call.
            string path = Environment.CurrentDirectory + "\\Log";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            path += "\\system.log";
            // Append mode keeps earlier entries, and each entry ends with a blank line as a
            // separator.
            using (StreamWriter sw = new StreamWriter(path, true))
            {
                sw.WriteLine("发生时间：" + DateTime.Now.ToString());
                sw.WriteLine("异常信息：" + ex.Message);
                sw.WriteLine("异常对象：" + ex.Source);
                sw.WriteLine("调用堆栈：\n" + (ex.StackTrace ?? "").Trim());
                sw.WriteLine("触发方法：" + ex.TargetSite);
                sw.WriteLine();
                sw.Close();
            }
        }
        public static void WriteLog(string err)
        {
            string path = Environment.CurrentDirectory + "\\Log";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            path += "\\system.log";
            // Same file and layout as the exception overload, with the given text as the message.
            StreamWriter sw = new StreamWriter(path, true);
            sw.WriteLine("发生时间：" + DateTime.Now.ToString());
            sw.WriteLine("异常信息：" + err);
            sw.WriteLine();
            sw.Close();
        }

        /// <summary>
        /// 记录异常日志
        /// </summary>
        /// <param name="ex">异常对象</param>
        /// <param name="senddata">出错时的发送数据</param>
        /// <returns>记录成功返回TRUE,反之记录则返回FALSE</returns>
        public static bool WriteLog(string conn, Exception ex, string senddata)
        {
            // An exception while building the statements, such as a null ex, returns false instead
            // of propagating. Database errors come back as false from NoExecSqlList.
            try
            {
                List<string> sqllist = new List<string>();
                DateTime dt = DateTime.Now;
                // Every write first purges entries whose occdate is more than ten days before now.
                DateTime before = dt.AddDays(-10);
                string d1 = "delete from Log where occdate<#" + SqlDate(before) + "#";
                sqllist.Add(d1);
                string exc = "异常信息：" + ex.Message + " \n异常对象：" + ex.Source + " \n调用堆栈：\n" + (ex.StackTrace ?? "").Trim() + " \n触发方法：" + ex.TargetSite;
                string s2 = "insert into Log (occdate,timeout,send,rec,exc) values(#" + SqlDate(dt) + "#,0,'" + SqlText(senddata) + "','','" + SqlText(exc) + "')";
                sqllist.Add(s2);
                // Each call makes its own DbOleCtrl, and therefore its own connection.
                DbOleCtrl DbOleCtrl = new DbOleCtrl(conn);
                bool b = DbOleCtrl.NoExecSqlList(sqllist);
                return b;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 记录异常日志
        /// </summary>
        /// <param name="ex">异常对象</param>        
        /// <returns>记录成功返回TRUE,反之记录则返回FALSE</returns>
        public static bool WriteLog(string conn, Exception ex)
        {
            try
            {
                List<string> sqllist = new List<string>();
                DateTime dt = DateTime.Now;
                DateTime before = dt.AddDays(-10);
                string d1 = "delete from Log where occdate<#" + SqlDate(before) + "#";
                sqllist.Add(d1);                
                string exc = "异常信息：" + ex.Message + " \n异常对象：" + ex.Source + " \n调用堆栈：\n" + (ex.StackTrace ?? "").Trim() + " \n触发方法：" + ex.TargetSite;
                // Same as the previous overload, but with empty send and rec columns.
                string s2 = "insert into Log (occdate,timeout,send,rec,exc) values(#" + SqlDate(dt) + "#,0,'','','" + SqlText(exc) + "')";
                sqllist.Add(s2);
                DbOleCtrl DbOleCtrl = new DbOleCtrl(conn);
                bool b = DbOleCtrl.NoExecSqlList(sqllist);
                return b;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 记录网络通讯日志
        /// </summary>
        /// <param name="timeout">是否超时</param>
        /// <param name="senddata">发送的信息</param>
        /// <param name="recdata">接收的信息</param>
        /// <param name="exc">异常信息</param>
        /// <returns></returns>
        public static bool WriteLog(string conn, int timeout, string senddata, string recdata, string exc)
        {
            try
            {
                List<string> sqllist = new List<string>();
                DateTime dt = DateTime.Now;
                DateTime before = dt.AddDays(-10);
                string d1 = "delete from Log where occdate<#" + SqlDate(before) + "#";
                sqllist.Add(d1);
                // timeout is inserted as a bare number, while the three text fields are escaped by
                // SqlText.
                string s2 = "insert into Log (occdate,timeout,send,rec,exc) values(#" + SqlDate(dt) + "#," + timeout + ",'" + SqlText(senddata) + "','" + SqlText(recdata) + "','" + SqlText(exc) + "')";
                sqllist.Add(s2);
                DbOleCtrl DbOleCtrl = new DbOleCtrl(conn);
                bool b = DbOleCtrl.NoExecSqlList(sqllist);
                return b;
            }
            catch
            {
                return false;
            }
        }

        private static string SqlDate(DateTime value)
        {
            // Invariant culture keeps the digits and separators fixed whatever the machine's
            // regional settings, and HH gives 24-hour time.
            return value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static string SqlText(string value)
        {
            // Null becomes an empty string and each single quote is doubled, so a'b becomes a''b
            // inside the quoted literal.
            return (value ?? "").Replace("'", "''");
        }
    }
}
