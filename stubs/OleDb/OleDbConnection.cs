// Stand-in for System.Data.OleDb.OleDbConnection with the Microsoft.Jet.OLEDB.4.0 provider, which
// does not exist here (Mono's own System.Data.OleDb throws NotImplementedException). The Access
// database named by "Data Source" is a SQLite file opened through Mono.Data.Sqlite; a workbook
// opened through Jet's Excel driver ("Extended Properties='Excel 8.0;...'") is only checked here
// and read by OleDbDataAdapter.Fill. Only the members the project calls.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection Sqlite;
        /// <summary>文件路径（Data Source）</summary>
        internal string DataSource = "";
        /// <summary>Excel的扩展属性，数据库时为null</summary>
        internal string ExcelProperties;
        private ConnectionState state = ConnectionState.Closed;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b.ConnectionString = connectionString;
            object v;
            if (b.TryGetValue("Data Source", out v))
            {
                DataSource = v.ToString().Replace('\\', Path.DirectorySeparatorChar);
            }
            if (b.TryGetValue("Extended Properties", out v) && v.ToString().IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                ExcelProperties = v.ToString();
            }
        }

        public ConnectionState State
        {
            get { return state; }
        }

        public void Open()
        {
            if (ExcelProperties != null)
            {
                if (!File.Exists(DataSource))
                {
                    throw new FileNotFoundException("Could not find file '" + DataSource + "'.", DataSource);
                }
            }
            else
            {
                // Jet does not create a missing database: neither does this
                SqliteConnectionStringBuilder sb = new SqliteConnectionStringBuilder();
                sb.DataSource = DataSource;
                sb.FailIfMissing = true;
                Sqlite = new SqliteConnection(sb.ConnectionString);
                Sqlite.Open();
            }
            state = ConnectionState.Open;
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(Sqlite.BeginTransaction());
        }

        public void Close()
        {
            if (Sqlite != null)
            {
                Sqlite.Dispose();
                Sqlite = null;
            }
            state = ConnectionState.Closed;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class OleDbTransaction : IDisposable
    {
        internal SqliteTransaction Sqlite;

        internal OleDbTransaction(SqliteTransaction transaction)
        {
            Sqlite = transaction;
        }

        public void Commit()
        {
            Sqlite.Commit();
        }

        public void Rollback()
        {
            Sqlite.Rollback();
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }
}
