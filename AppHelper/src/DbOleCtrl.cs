/*
 * Wraps one OleDb connection that opens on demand and runs SQL text, turning reader results into
 * DataTables named dt1, or into a DataSet of tables dt0, dt1 and so on. The public query methods,
 * other than the paging Esql, first call SqlConnect. SqlConnect builds the connection on first
 * use, after Close or after a failed open, and opens it if needed. A failed open stores the reason
 * in ErrorMessage, and the query then returns null or false. Most operations catch command errors,
 * store the message and report failure through their return value. WorkState, UseTimes and
 * LastUseTime are updated along the way, so an outside owner can tell whether the object is busy
 * and when it was last used.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;

namespace AppHelper
{
    /// <summary>
    /// Busy flag exposed through WorkState. It is Initialize when no connection is open or an open
    /// failed, Free after a successful open, a non-query or SetDBFree, and Working once a query has
    /// started.
    /// </summary>
    public enum WorkStat
    {
        Initialize=0,
        Free=1,
        Working=2
    };
    [Serializable]
    public class DbOleCtrl : IDataBase
    {
        /// <summary>
        /// Created by SqlConnect or ReSqlConnect. Close or a failed open sets it back to null, so
        /// the next SqlConnect builds a fresh one from the current connection string.
        /// </summary>
        OleDbConnection sqlconn;
        WorkStat ws = WorkStat.Initialize;
        /// <summary>
        /// Counts executed operations. It is reset to zero only when a new connection object is
        /// created.
        /// </summary>
        int usetime = 0;
        private string connectstring = "";
        private string sqlerr = "";
        /// <summary>
        /// Set at construction, then on every connect attempt and after most operations; exposed as
        /// LastUseTime.
        /// </summary>
        private DateTime lasttime = DateTime.Now;
        /// <summary>
        /// Seconds applied to each OleDbCommand this class creates, including every statement in a
        /// transaction list.
        /// </summary>
        private int _CommandTimeout = 30;
        /// <summary>
        /// When false, GetDataSchema gives int, decimal and DateTime columns non-null default
        /// values.
        /// </summary>
        private bool _AllowNullValue = false;

        /// <summary>
        /// 取得当前连接字符串
        /// </summary>
        public string CurrentConnectString
        {
            get
            {
                return connectstring;
            }
            set
            {
                connectstring = value;
            }
        }
        /// <summary>
        /// 取得当前SQLConnection对象
        /// </summary>
        public OleDbConnection CurrentSqlConnect
        {
            // May be null before the first SqlConnect, after Close, or after a failed open.
            get { return sqlconn; }
        }
        /// <summary>
        /// 取得当前数据库类型
        /// </summary>
        public DataBaseUseType DataBaseType
        {
            // Always reports Access, whatever the connection string actually points at.
            get { return DataBaseUseType.Access; }
        }
        /// <summary>
        /// 取得工作态
        /// </summary>
        public WorkStat WorkState
        {
            get { return ws; }
        }
        public string ErrorMessage
        {
            get { return sqlerr; }
        }
        public int UseTimes
        {
            get { return usetime; }
        }
        public DateTime LastUseTime
        {
            get { return lasttime; }
        }
        public int CommandTimeout
        {
            get
            {
                return _CommandTimeout;
            }
            set
            {
                _CommandTimeout = value;
            }
        }
        public bool AllowNullValue
        {
            get
            {
                return _AllowNullValue;
            }
            set
            {
                _AllowNullValue = value;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public DbOleCtrl()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ConnectString">数据库连接字符串</param>
        public DbOleCtrl(string ConnectString)
        {
            // Only stores the string; nothing connects until SqlConnect or a query runs.
            this.connectstring = ConnectString;
        }
        /// <summary>
        /// Creates the connection if there is none, opens it if it is not already Open, and returns
        /// true. WorkState becomes Free only when an open actually happens, so an already open
        /// connection keeps its current state, for example Working.
        /// </summary>
        public bool SqlConnect()
        {
            if (sqlconn == null)
            {
                usetime = 0;
                sqlconn = new OleDbConnection(this.connectstring);
            }
            try
            {
                if (sqlconn.State != System.Data.ConnectionState.Open)
                {
                    this.sqlconn.Open();
                    this.ws = WorkStat.Free;
                }
                this.sqlerr = "";
                this.lasttime = DateTime.Now;
                return true;
            }
            catch (Exception ex)
            {
                this.ws = WorkStat.Initialize;
                // Disposing and clearing the failed connection makes the next call build a new one
                // from CurrentConnectString, so a corrected string takes effect.
                this.sqlconn.Dispose();
                this.sqlconn = null;
                this.sqlerr = ex.Message;
                this.lasttime = DateTime.Now;
                return false;
            }
        }
        /// <summary>
        /// Unlike SqlConnect, this always replaces the connection with a newly opened one and
        /// resets UseTimes, even if the old connection was working.
        /// </summary>
        public bool ReSqlConnect()
        {
            try
            {
                this.ws = WorkStat.Initialize;
                this.usetime = 0;
                if (this.sqlconn != null)
                {
                    this.sqlconn.Close();
                }
                this.sqlconn = new OleDbConnection(this.connectstring);
                this.sqlconn.Open();
                this.ws = WorkStat.Free;
                this.sqlerr = "";
                this.lasttime = DateTime.Now;
                return true;
            }
            catch (Exception ex)
            {
                this.ws = WorkStat.Initialize;
                if (this.sqlconn != null)
                {
                    this.sqlconn.Dispose();
                    this.sqlconn = null;
                }
                this.sqlerr = ex.Message;
                this.lasttime = DateTime.Now;
                return false;
            }
        }
        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <param name="sqlstr">执行的sql语句</param>
        /// <returns>返回一个装载结果集的DataTable</returns>
        public DataTable ExecSql(string sqlstr)
        {
            // Query without the extra SelectBox column.
            DataTable dt = this.ExecSql(sqlstr, false);
            return dt;
        }
        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <param name="sqlstr">执行的sql语句</param>
        /// <param name="SelectBox">是否包含可选择列</param>
        /// <returns>返回一个装载结果集的DataTable</returns>
        public DataTable ExecSql(string sqlstr, bool SelectBox)
        {
            // A failed connect returns null, with the reason in ErrorMessage.
            if (!this.SqlConnect())
            {
                return null;
            }
            // WorkState stays Working after the query returns; SetDBFree marks the object idle
            // again.
            this.ws = WorkStat.Working;
            // Esql returns null if the command fails, and this method passes that null on.
            DataTable dt = this.Esql(sqlstr, SelectBox, false);
            this.usetime++;
            this.lasttime = System.DateTime.Now;
            return dt;
        }
        /// <summary>
        /// With AddXh the table also gets a zero-based RowID column, so three rows are numbered 0,
        /// 1 and 2.
        /// </summary>
        public DataTable ExecSql(string sqlstr, bool SelectBox, bool AddXh)
        {
            if (!this.SqlConnect())
            {
                return null;
            }
            this.ws = WorkStat.Working;
            DataTable dt = this.Esql(sqlstr, SelectBox, AddXh);
            this.usetime++;
            this.lasttime = System.DateTime.Now;
            return dt;
        }
        public DataTable ExecSql(string sqlstr, int CurrentPage, int PageSize, ref int TotalPageNum, ref int TotalRowNum)
        {
            DataTable dt = this.ExecSql(sqlstr, false, CurrentPage, PageSize, ref TotalPageNum, ref TotalRowNum);
            return dt;
        }
        /// <summary>
        /// Makes sure the connection is open before the paging Esql, which does not connect by
        /// itself.
        /// </summary>
        public DataTable ExecSql(string sqlstr, bool SelectBox, int CurrentPage, int PageSize, ref int TotalPageNum, ref int TotalRowNum)
        {
            if (!this.SqlConnect())
            {
                return null;
            }
            this.ws = WorkStat.Working;
            DataTable dt = this.Esql(sqlstr, SelectBox, CurrentPage, PageSize, ref TotalPageNum, ref TotalRowNum);
            this.usetime++;
            this.lasttime = System.DateTime.Now;
            return dt;
        }
        /// <summary>
        /// 执行sql得到表的上一条记录
        /// </summary>
        /// <param name="sqlstr">执行的sql语句</param>
        /// <param name="dc">dictionary中的it.key是列名，it.value是过滤值</param>
        /// <returns>返回一个装载结果集的DataTable</returns>
        public DataTable PrevRecord(string sqlstr, Dictionary<string, string> dc)
        {
            // Returns a table holding only the row just before the first row whose listed columns
            // all match dc; values are compared as strings. If the first row matches, nothing
            // matches, or dc is empty (so the first row matches at once), the table is empty but
            // has all columns. A key that is not a column makes the indexer throw, so null is
            // returned with the message. WorkState and UseTimes are not changed here.
            DataTable dt = null;
            if (!this.SqlConnect())
            {
                return dt;
            }
            using (OleDbCommand cmd = new OleDbCommand(sqlstr, this.sqlconn))
            {
                cmd.CommandTimeout = this.CommandTimeout;
                OleDbDataReader myreader = null;
                try
                {
                    myreader = cmd.ExecuteReader();
                    dt = new DataTable();
                    int filedcount = myreader.FieldCount;
                    this.GetDataSchema(dt, myreader, false, false);
                    DataRow tempdr = null;
                    bool flag = false;
                    while (myreader.Read())
                    {
                        // Rows are built detached with NewRow, and only the chosen row is added,
                        // so scanned rows never enter the table.
                        DataRow dr = dt.NewRow();
                        this.WirteData(dr, myreader, filedcount, false, false);
                        bool xdr = true;
                        {
                            // xdr stays true only if every pair matches; one mismatch makes it
                            // false for the rest of the loop.
                            foreach (KeyValuePair<string, string> it in dc)
                            {
                                if (dr[it.Key].ToString() == it.Value)
                                {
                                    xdr = xdr && true;
                                }
                                else
                                {
                                    xdr = false;
                                }
                            }
                        }
                        if (xdr)
                        {
                            flag = true;
                            break;
                        }
                        // tempdr holds the previous non-matching row. For rows A, B, C with C
                        // matching, the loop breaks at C while tempdr is B, so B is returned.
                        tempdr = dr;
                    }
                    // Without a match nothing is added, even though tempdr then holds the last row
                    // read.
                    if (flag)
                    {
                        if (tempdr != null)
                        {
                            dt.Rows.Add(tempdr);
                        }
                    }
                    dt.AcceptChanges();
                    // Every single-table result is named dt1; ExecSqlList renames tables by
                    // position.
                    dt.TableName = "dt1";
                    this.sqlerr = "";
                }
                catch (Exception ex)
                {
                    dt = null;
                    this.sqlerr = ex.Message;
                }
                finally
                {
                    if (myreader != null)
                    {
                        myreader.Close();
                        myreader.Dispose();
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// 执行sql得到表的下一条记录
        /// </summary>
        /// <param name="sqlstr">执行的sql语句</param>
        /// <param name="dc">dictionary中的it.key是列名，it.value是过滤值</param>
        /// <returns>返回一个装载结果集的DataTable</returns>
        public DataTable NextRecord(string sqlstr, Dictionary<string, string> dc)
        {
            // Returns a table holding only the row right after the first row whose columns all
            // match dc. For rows A, B, C with B matching, the result holds C. A match on the last
            // row, or no match at all, gives an empty table with all columns. As in PrevRecord,
            // WorkState and UseTimes stay unchanged, and an unknown key yields null.
            DataTable dt = null;
            if (!this.SqlConnect())
            {
                return dt;
            }
            using (OleDbCommand cmd = new OleDbCommand(sqlstr, this.sqlconn))
            {
                cmd.CommandTimeout = this.CommandTimeout;
                OleDbDataReader myreader = null;
                try
                {
                    myreader = cmd.ExecuteReader();
                    dt = new DataTable();
                    int filedcount = myreader.FieldCount;
                    this.GetDataSchema(dt, myreader, false, false);
                    bool flag = false;
                    while (myreader.Read())
                    {
                        DataRow dr = dt.NewRow();
                        this.WirteData(dr, myreader, filedcount, false, false);
                        bool xdr = true;
                        {
                            foreach (KeyValuePair<string, string> it in dc)
                            {
                                if (dr[it.Key].ToString() == it.Value)
                                {
                                    xdr = xdr && true;
                                }
                                else
                                {
                                    xdr = false;
                                }
                            }
                        }
                        // flag is tested before xdr, so the row after the match is taken whether
                        // or not it matches too.
                        if (flag)
                        {
                            dt.Rows.Add(dr);
                            break;
                        }
                        else
                        {
                            if (xdr)
                            {
                                flag = true;
                            }
                        }
                    }
                    dt.AcceptChanges();
                    dt.TableName = "dt1";
                    this.sqlerr = "";
                }
                catch (Exception ex)
                {
                    dt = null;
                    this.sqlerr = ex.Message;
                }
                finally
                {
                    if (myreader != null)
                    {
                        myreader.Close();
                        myreader.Dispose();
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// 执行sql得到表的第一条记录
        /// </summary>
        /// <param name="sqlstr">执行的sql语句</param>
        /// <returns>返回一个装载结果集的DataTable</returns>
        public DataTable FirstRecord(string sqlstr)
        {
            // Copies only the first row and stops reading right away; an empty result gives an
            // empty table that still has the columns.
            DataTable dt = null;
            if (!this.SqlConnect())
            {
                return dt;
            }
            using (OleDbCommand cmd = new OleDbCommand(sqlstr, this.sqlconn))
            {
                cmd.CommandTimeout = this.CommandTimeout;
                OleDbDataReader myreader = null;
                try
                {
                    myreader = cmd.ExecuteReader();
                    dt = new DataTable();
                    int filedcount = myreader.FieldCount;
                    this.GetDataSchema(dt, myreader, false, false);
                    while (myreader.Read())
                    {
                        DataRow dr = dt.NewRow();
                        this.WirteData(dr, myreader, filedcount, false, false);
                        dt.Rows.Add(dr);
                        break;
                    }
                    dt.AcceptChanges();
                    dt.TableName = "dt1";
                    this.sqlerr = "";
                }
                catch (Exception ex)
                {
                    dt = null;
                    this.sqlerr = ex.Message;
                }
                finally
                {
                    if (myreader != null)
                    {
                        myreader.Close();
                        myreader.Dispose();
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// 执行sql得到表的最后一条记录
        /// </summary>
        /// <param name="sqlstr">执行的sql语句</param>
        /// <returns>返回一个装载结果集的DataTable</returns>
        public DataTable LastRecord(string sqlstr)
        {
            // Reads every row and keeps only the final one, so the time taken grows with the full
            // result size.
            DataTable dt = null;
            if (!this.SqlConnect())
            {
                return dt;
            }
            using (OleDbCommand cmd = new OleDbCommand(sqlstr, this.sqlconn))
            {
                cmd.CommandTimeout = this.CommandTimeout;
                OleDbDataReader myreader = null;
                try
                {
                    myreader = cmd.ExecuteReader();
                    dt = new DataTable();
                    int filedcount = myreader.FieldCount;
                    this.GetDataSchema(dt, myreader, false, false);
                    DataRow tempdr = null;
                    while (myreader.Read())
                    {
                        DataRow dr = dt.NewRow();
                        this.WirteData(dr, myreader, filedcount, false, false);
                        tempdr = dr;
                    }
                    if (tempdr != null)
                    {
                        dt.Rows.Add(tempdr);
                    }
                    dt.AcceptChanges();
                    dt.TableName = "dt1";
                    this.sqlerr = "";
                }
                catch (Exception ex)
                {
                    dt = null;
                    this.sqlerr = ex.Message;
                }
                finally
                {
                    if (myreader != null)
                    {
                        myreader.Close();
                        myreader.Dispose();
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// Adds columns in the order SelectBox, RowID, then every reader field with the reader's
        /// name and type. WirteData depends on this order for its column offset.
        /// </summary>
        private void GetDataSchema(DataTable datatable, OleDbDataReader reader, bool SelectBox, bool AddXh)
        {
            if (SelectBox)
            {
                datatable.Columns.Add("SelectBox", typeof(string));
            }
            if (AddXh)
            {
                datatable.Columns.Add("RowID", typeof(int));
            }
            int fc = reader.FieldCount;
            for (int i = 0; i < fc; i++)
            {
                DataColumn dc = new DataColumn();
                dc.ColumnName = reader.GetName(i);
                dc.DataType = reader.GetFieldType(i);
                // With AllowNullValue false, int and decimal columns default to zero and DateTime
                // columns to a fixed date; other types keep the DataColumn default.
                if (this.AllowNullValue)
                {
                    dc.DefaultValue = null;
                }
                else if (dc.DataType == typeof(int))
                {
                    dc.DefaultValue = 0;
                }
                else if (dc.DataType == typeof(decimal))
                {
                    dc.DefaultValue = 0.0;
                }
                else if (dc.DataType == typeof(DateTime))
                {
                    dc.DefaultValue = System.Convert.ToDateTime("2000-01-01");
                }
                datatable.Columns.Add(dc);
            }
        }
        /// <summary>
        /// z is the number of leading extra columns, one each for SelectBox and AddXh, so reader
        /// field i goes to column i + z. For example, with both flags field 0 lands in column 2.
        /// The SelectBox column is set to "F", while RowID is left for the caller to fill.
        /// </summary>
        private void WirteData(DataRow dr, OleDbDataReader reader, int fieldcount, bool SelectBox, bool AddXh)
        {
            int z = 0;
            if (SelectBox & AddXh)
            {
                z = 2;
            }
            else if (!SelectBox & !AddXh)
            {
                z = 0;
            }
            else
            {
                z = 1;
            }
            if (SelectBox)
            {
                dr[0] = "F";
            }
            for (int i = 0; i < fieldcount; i++)
            {
                dr[i + z] = reader[i];
            }
        }
        /// <summary>
        /// Expects sqlconn already opened by SqlConnect. It reads every row into the table and
        /// numbers RowID from 0 when AddXh is set; on failure it returns null and stores the
        /// message.
        /// </summary>
        private DataTable Esql(string sqlstr, bool SelectBox, bool AddXh)
        {
            DataTable dt = null;
            using (OleDbCommand cmd = new OleDbCommand(sqlstr, this.sqlconn))
            {
                cmd.CommandTimeout = this.CommandTimeout;
                OleDbDataReader myreader = null;
                try
                {
                    myreader = cmd.ExecuteReader();
                    dt = new DataTable();
                    int filedcount = myreader.FieldCount;
                    this.GetDataSchema(dt, myreader, SelectBox, AddXh);
                    int i = 0;
                    while (myreader.Read())
                    {
                        DataRow dr = dt.NewRow();
                        this.WirteData(dr, myreader, filedcount, SelectBox, AddXh);
                        if (AddXh)
                        {
                            dr["RowID"] = i;
                        }
                        dt.Rows.Add(dr);
                        i++;
                    }
                    dt.AcceptChanges();
                    dt.TableName = "dt1";
                    this.sqlerr = "";
                }
                catch (Exception ex)
                {
                    dt = null;
                    this.sqlerr = ex.Message;
                }
                finally
                {
                    if (myreader != null)
                    {
                        myreader.Close();
                        myreader.Dispose();
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// Public, but it does not call SqlConnect, so the connection must already be open, as the
        /// paging ExecSql overload ensures. It reads the whole result to count rows and keeps only
        /// those on the requested page.
        /// </summary>
        public DataTable Esql(string sqlstr, bool SelectBox, int CurrentPage, int PageSize, ref int TotalPageNum, ref int TotalRowNum)
        {
            // A zero PageSize or a page below 1 returns null and leaves both ref counters
            // untouched.
            if (PageSize == 0)
            {
                return null;
            }
            if (CurrentPage <= 0)
            {
                return null;
            }
            DataTable dt = null;
            using (OleDbCommand cmd = new OleDbCommand(sqlstr, this.sqlconn))
            {
                cmd.CommandTimeout = this.CommandTimeout;
                OleDbDataReader myreader = null;
                try
                {
                    myreader = cmd.ExecuteReader();
                    dt = new DataTable();
                    int filedcount = myreader.FieldCount;
                    this.GetDataSchema(dt, myreader, SelectBox, false);
                    TotalPageNum = 0;
                    TotalRowNum = 0;
                    while (myreader.Read())
                    {
                        TotalRowNum++;
                        // Uses one-based row numbers. With CurrentPage 2 and PageSize 10, rows 11
                        // to 20 are kept; a page past the end gives an empty table while the
                        // totals are still filled in.
                        if ((TotalRowNum > (CurrentPage - 1) * PageSize) && TotalRowNum <= CurrentPage * PageSize)
                        {
                            DataRow dr = dt.NewRow();
                            this.WirteData(dr, myreader, filedcount, SelectBox, false);
                            dt.Rows.Add(dr);
                        }
                    }
                    // Rounds the page count up: 25 rows at 10 per page give 3 pages, while 20 rows
                    // give 2.
                    if (TotalRowNum % PageSize == 0)
                    {
                        TotalPageNum = TotalRowNum / PageSize;
                    }
                    else
                    {
                        TotalPageNum = TotalRowNum / PageSize + 1;
                    }
                    dt.AcceptChanges();
                    dt.TableName = "dt1";
                    this.sqlerr = "";
                }
                catch (Exception ex)
                {
                    dt = null;
                    this.sqlerr = ex.Message;
                }
                finally
                {
                    if (myreader != null)
                    {
                        myreader.Close();
                        myreader.Dispose();
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// 执行sql得到第一行第一列的值
        /// </summary>
        /// <param name="sqlstr">执行的sql语句</param>
        /// <returns>返回值</returns>
        public string OneExecSql(string sqlstr)
        {
            // Returns null when the connection fails, the first column of the first row as a
            // string on success, and "" when the command throws. A result with no rows makes
            // ExecuteScalar return null, so ToString throws and the catch path returns "" with the
            // message stored. WorkState goes back to Free only on that error path.
            if (!this.SqlConnect())
            {
                return null;
            }
            this.ws = WorkStat.Working;
            string dirString = "";
            using (OleDbCommand cmd = new OleDbCommand(sqlstr, this.sqlconn))
            {
                cmd.CommandTimeout = CommandTimeout;
                try
                {
                    dirString = cmd.ExecuteScalar().ToString();
                    this.sqlerr = "";
                }
                catch (Exception ex)
                {
                    this.sqlerr = ex.Message;
                    this.ws = WorkStat.Free;
                }
                finally
                {
                    this.usetime++;
                    this.lasttime = System.DateTime.Now;
                }
            }
            return dirString;
        }
        /// <summary>
        /// Same lookup as the string overload, but success is reported through the return value.
        /// OneValue is always assigned, with string.Empty on any failure.
        /// </summary>
        public bool OneExecSql(string sqlstr, ref string OneValue)
        {
            bool b;
            if (!this.SqlConnect())
            {
                OneValue = string.Empty;
                return false;
            }
            this.ws = WorkStat.Working;
            using (OleDbCommand cmd = new OleDbCommand(sqlstr, this.sqlconn))
            {
                cmd.CommandTimeout = CommandTimeout;
                try
                {
                    OneValue = cmd.ExecuteScalar().ToString();
                    b = true;
                    this.sqlerr = "";
                }
                catch (Exception ex)
                {
                    OneValue = string.Empty;
                    this.sqlerr = ex.Message;
                    this.ws = WorkStat.Free;
                    b = false;
                }
                finally
                {
                    this.usetime++;
                    this.lasttime = System.DateTime.Now;
                }
                return b;
            }
        }
        /// <summary>
        /// 信息表操作
        /// </summary>
        /// <param name="sqlstr">执行的sql语句</param>
        /// <returns>返回执行操作是否成功</returns>
        public bool NoExecSql(string sqlstr)
        {
            // Runs a statement that returns no rows. The finally block puts WorkState back to Free
            // whether the statement succeeded or not, and counts the call once in UseTimes.
            if (!this.SqlConnect())
            {
                return false;
            }
            bool b;
            this.ws = WorkStat.Working;
            using (OleDbCommand cmd = new OleDbCommand(sqlstr, this.sqlconn))
            {
                cmd.CommandTimeout = CommandTimeout;
                try
                {
                    cmd.ExecuteNonQuery();
                    this.sqlerr = "";
                    b = true;
                }
                catch (Exception ex)
                {
                    this.sqlerr = ex.Message;
                    b = false;
                }
                finally
                {
                    this.ws = WorkStat.Free;
                    this.usetime++;
                    this.lasttime = System.DateTime.Now;
                }
            }
            return b;
        }
        /// <summary>
        /// 执行非查询sql列表
        /// </summary>
        /// <param name="sql">sql列表</param>
        /// <returns>执行是否成功</returns>
        public bool NoExecSqlList(List<string> sql)
        {
            // Runs every statement inside one transaction, so either all of them commit or the
            // first failure rolls back everything done so far. A null or empty list returns false
            // before any connection is made.
            if (sql == null || sql.Count == 0)
            {
                return false;
            }
            if (!this.SqlConnect())
            {
                return false;
            }
            if (sql == null)
            {
                return false;
            }
            string tempsqlstr = "";
            this.ws = WorkStat.Working;
            bool b = false;
            using (OleDbTransaction oleDbtransaction = this.sqlconn.BeginTransaction())
            {
                try
                {
                    OleDbCommand cmd = new OleDbCommand("", this.sqlconn);
                    cmd.CommandTimeout = CommandTimeout;
                    cmd.Transaction = oleDbtransaction;
                    for (int i = 0; i < sql.Count; i++)
                    {
                        cmd.CommandText = sql[i].ToString();
                        // Holds the statement being run, so the error message names the one that
                        // failed.
                        tempsqlstr = cmd.CommandText;
                        cmd.ExecuteNonQuery();
                    }
                    oleDbtransaction.Commit();
                    this.sqlerr = "";
                    b = true;
                }
                catch (Exception ex)
                {
                    this.sqlerr = "SQL语句：" + tempsqlstr + "发生错误，错误原因：" + ex.Message;
                    oleDbtransaction.Rollback();
                    b = false;
                }
                finally
                {
                    this.ws = WorkStat.Free;
                    this.usetime++;
                    // Clears the caller's list on success and on failure alike, so a failed batch
                    // must be rebuilt before it can be retried.
                    sql.Clear();
                    this.lasttime = System.DateTime.Now;
                }
            }
            return b;
        }
        /// <summary>
        /// 执行sql列表
        /// </summary>
        /// <param name="sql">sql列表</param>
        /// <returns>产生的DataSet</returns>
        public DataSet ExecSqlList(List<string> sql)
        {
            return this.ExecSqlList(sql, false);
        }
        /// <summary>
        /// 执行sql列表
        /// </summary>
        /// <param name="sql">sql列表</param>
        /// <param name="SelectBox">是否含选择框</param>
        /// <returns>产生的DataSet</returns>
        public DataSet ExecSqlList(List<string> sql, bool SelectBox)
        {
            // Runs each statement through ExecSql, so each one rechecks the connection and adds to
            // UseTimes, plus one more count for the whole list. The first statement that fails
            // makes the call return null; in that case the list is not cleared and WorkState stays
            // Working.
            if (sql.Count == 0)
            {
                return null;
            }
            if (!this.SqlConnect())
            {
                return null;
            }
            this.ws = WorkStat.Working;
            DataSet ds = new DataSet();
            for (int i = 0; i < sql.Count; i++)
            {
                DataTable dt = new DataTable();
                dt = this.ExecSql((sql[i]), SelectBox);
                if (dt == null)
                {
                    return null;
                }
                // Tables are renamed dt0, dt1 and so on, in list order.
                dt.TableName = "dt" + i.ToString();
                ds.Tables.Add(dt);
            }
            this.usetime++;
            sql.Clear();
            this.lasttime = System.DateTime.Now;
            return ds;
        }
        /// <summary>
        /// 关闭对象的连接
        /// </summary>
        public void Close()
        {
            // Closes and drops the connection. A later query reconnects through SqlConnect, which
            // also resets UseTimes to zero.
            if (this.sqlconn != null)
            {
                this.sqlconn.Close();
                this.sqlconn.Dispose();
                this.sqlconn = null;
            }
            this.ws = WorkStat.Initialize;
        }
        /// <summary>
        /// 设置当前对象的工作态为空闲态
        /// </summary>
        public void SetDBFree()
        {
            // Only the state flag changes; the connection is left as it is.
            this.ws = WorkStat.Free;
        }
        /// <summary>
        /// 设置当前对象工作态为运行态
        /// </summary>
        public void SetDBWorking()
        {
            this.ws = WorkStat.Working;
        }
    }
}
