/*
 * Each test runs DbOleCtrl against its own copy of the shipped Data.mdb, stored in the temp folder
 * under a new GUID name, so tests can change data without touching the original. The constructor
 * copies the file and opens it with a connection string from DbOpt.GetDBTypeString, and Dispose
 * closes the connection before deleting the copy. The tests cover language text lookups, rollback
 * of a failing statement list, the results on a missing database file, and LogHelper.WriteLog's
 * pruning of old log rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using AppHelper;
using DevOperate;
using Xunit;

namespace Tests
{
    /// <summary>
    /// DbOleCtrl on a copy of the shipped database (out/Data.mdb), through the Jet replacement.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a freshly named copy.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
        readonly string conn;
        readonly DbOleCtrl db;

        public DatabaseTests()
        {
            // The copy is taken from the test output directory, so Data.mdb must be deployed next
            // to the test assembly.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data.mdb"), file);
            // The same string is also handed to LogHelper.WriteLog, which opens its own
            // connection.
            conn = DbOpt.GetDBTypeString("", file, "admin", "", DataBaseUseType.Access);
            db = new DbOleCtrl(conn);
        }

        public void Dispose()
        {
            // The connection is closed before the file is deleted.
            db.Close();
            File.Delete(file);
        }

        [Fact]
        public void TextsLoadAndLookUpAsTheProgramDoes()
        {
            // the language load (FrmMain.Functions.cs) and AppCommon.GetText's filter on it
            DataTable dt = db.ExecSql("select * from SysLang where langid='L002' order by cname", true);
            // Ordering by cname makes Rows[0] the row with the lowest cname for language L002.
            Assert.Equal("F", dt.Rows[0]["SelectBox"]);
            Assert.Equal("OK", dt.Select("frm='Control' and cname='C0038' and texttype=2")[0]["ctext"]);
            // FrmMessBox's direct lookup: a missing code gives "" and the caller shows its own text
            string sql = "select ctext from SysLang where frm='FrmMessBox' and ctype='MessageBox' and texttype=2 and langid='L001'";
            Assert.Equal("警告", db.OneExecSql(sql + " and cname='T0003'"));
            // A code with no row gives an empty string, not null; null is reserved for a database
            // that cannot be opened (see the missing-database test).
            Assert.Equal("", db.OneExecSql(sql + " and cname='设备忙'"));
        }

        [Fact]
        public void FailingStatementListRollsBackAndIsCleared()
        {
            List<string> sql = new List<string> { "delete from OutSet", "insert into NoSuchTable values (1)" };
            // The delete succeeds but the insert fails, so the whole list returns false.
            Assert.False(db.NoExecSqlList(sql));
            // The list is emptied even on failure.
            Assert.Empty(sql);
            // The message starts with the failing statement, not the first one in the list.
            Assert.StartsWith("SQL语句：insert into NoSuchTable", db.ErrorMessage);
            // Eight rows still match, which shows the earlier delete was rolled back.
            Assert.Equal("8", db.OneExecSql("select count(*) from OutSet where proid='4278845955' and way=1"));
        }

        [Fact]
        public void MissingDatabaseGivesNullAndAMessage()
        {
            DbOleCtrl missing = new DbOleCtrl(DbOpt.GetDBTypeString("", file + ".none", "admin", "", DataBaseUseType.Access));
            Assert.Null(missing.ExecSql("select * from SysLang"));
            Assert.Null(missing.OneExecSql("select ctext from SysLang"));
            Assert.NotEqual("", missing.ErrorMessage);
            // Opening a path that does not exist must not create a new database file.
            Assert.False(File.Exists(file + ".none"));
        }

        [Fact]
        public void LogRowLandsAndRowsOlderThanTenDaysGo()
        {
            // the shipped file may hold rows that the program's own runs logged
            Assert.True(db.NoExecSqlList(new List<string> { "delete from Log" }), db.ErrorMessage);
            // The date is put inside # delimiters as an Access date literal, and 11 days back is
            // past the ten-day cutoff.
            List<string> old = new List<string> { "insert into Log (occdate,timeout,send,rec,exc) values(#" + DateTime.Now.AddDays(-11) + "#,0,'','','old')" };
            Assert.True(db.NoExecSqlList(old), db.ErrorMessage);
            // The arguments land in the timeout and exc columns checked below.
            Assert.True(LogHelper.WriteLog(conn, 500, "AA 55 5A 5A", "", "接收超时"));
            DataTable dt = db.ExecSql("select * from Log");
            // Exactly one row remains: the old row is gone and the new one was written.
            Assert.Single(dt.Rows);
            Assert.Equal("接收超时", dt.Rows[0]["exc"]);
            Assert.Equal(500, dt.Rows[0]["timeout"]);
            Assert.True((DateTime.Now - (DateTime)dt.Rows[0]["occdate"]).TotalMinutes < 1);
        }
    }
}
