/*
 * Static helpers that build database-specific SQL text: a connection string for each
 * DataBaseUseType, a date literal in the form each type expects, and a map with an empty entry per
 * type. They hold no state and only concatenate strings.
 */
using System;
using System.Collections.Generic;

namespace AppHelper
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DataBaseUseType
    {
        /// <summary>
        /// 为Sql Server数据库
        /// </summary>
        SqlServer = 0,
        /// <summary>
        /// 为Access数据库
        /// </summary>
        Access = 1,
        /// <summary>
        /// 为Oracle数据库
        /// </summary>
        Oracle = 2
    }
    /// <summary>
    /// 数据库操作类型
    /// </summary>
    public static class DbOpt
    {
        /// <summary>
        /// 通过数据库类型获得数数据库的连接字符串
        /// </summary>
        /// <param name="SrvIP">数据库IP服务器地址</param>
        /// <param name="DataSoure">数据库名称</param>
        /// <param name="User">用户名</param>
        /// <param name="Pass">密码</param>
        /// <param name="CDB">数据库类型</param>
        /// <returns>获得的数据库连接字符串</returns>
        public static string GetDBTypeString(string SrvIP, string DataSoure, string User, string Pass, DataBaseUseType CDB)
        {
            string constring = "";
            // Each type uses a different subset of the arguments: SrvIP only for SqlServer, and
            // User for SqlServer and Oracle but not Access. A value outside the three cases
            // returns an empty string.
            switch ((int)CDB)
            {
                case (int)DataBaseUseType.SqlServer:
                    constring = "Data Source="+SrvIP+";Initial Catalog="+DataSoure+";User ID="+User+";Password="+Pass+";";
                    break;
                case (int)DataBaseUseType.Access:
                    // Access goes through the Jet OLE DB provider, with DataSoure as the database
                    // file.
                    constring = "provider=Microsoft.Jet.OLEDB.4.0;Data Source="+DataSoure+";Password="+Pass+";Persist Security Info=False;";
                    break;
                case (int)DataBaseUseType.Oracle:
                    constring = "Data Source=" + DataSoure+ ";User ID =" + User + ";Password=" + Pass + ";Persist Security Info=true";
                    break;
            }
            return constring;
        }
        /// <summary>
        /// 如果数据库服务器类型为Oracle,那么将日期转换为to_date(dt,'FORMAT')处理函数
        /// </summary>
        /// <param name="DateString">需要处理的日期了符串</param>
        /// <param name="dbt">数据库类型</param>
        /// <returns>处理过的字符串</returns>
        public static string GetDateString(string DateString,DataBaseUseType dbt)
        {
            // Only the exact empty string becomes the unquoted NULL keyword. A null argument falls
            // through and becomes an empty quoted literal.
            if (DateString == "")
            {
                return "NULL";
            }
            // Doubling single quotes keeps the value inside one SQL string literal, so a'b becomes
            // 'a''b'.
            string safeDate = (DateString ?? "").Replace("'", "''");
            switch (dbt)
            { 
                // Oracle gets the text wrapped in to_date with a fixed year-month-day, 24-hour
                // time mask; every other type takes the quoted string as it is.
                case DataBaseUseType.Oracle:
                    return "to_date('" + safeDate + "','YYYY-MM-DD HH24:MI:SS')";
                default:
                    return "'" + safeDate + "'";
            }
        }
        /// <summary>
        /// 初始化时每个数据库类型的空字符串
        /// 可以根据程序自行添加修改
        /// </summary>
        /// <returns>初始化后的Dictionary</returns>
        public static Dictionary<DataBaseUseType, string> IniDBConnecting()
        {
            // Makes one entry per enum name, three for the members shown, each with an empty
            // string value; parsing each name back gives the enum key.
            string[] databasetypes = Enum.GetNames(typeof(DataBaseUseType));
            Dictionary<DataBaseUseType, string> dbs = new Dictionary<DataBaseUseType, string>();
            foreach (string dt in databasetypes)
            {
                dbs.Add((DataBaseUseType)Enum.Parse(typeof(DataBaseUseType), dt), "");
            }
            return dbs;
        }                
    }
}
