// Stand-in for System.Data.OleDb.OleDbCommand and OleDbDataReader with the Microsoft.Jet.OLEDB.4.0
// provider (see OleDbConnection.cs): the statement runs on SQLite after the Jet dialect the project
// writes is translated (#date# literals), and the reader reports each column's type as Jet would
// from the column's declared type (TEXT, MEMO, BYTE, SMALLINT, INTEGER, DOUBLE, DATETIME, ...).
// Only the members the project calls.
using System;
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand : IDisposable
    {
        private OleDbConnection conn;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            conn = connection;
            CommandTimeout = 30;
        }

        public string CommandText { get; set; }

        public int CommandTimeout { get; set; }

        public OleDbTransaction Transaction { get; set; }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Build().ExecuteReader());
        }

        /// <summary>第一行第一列的值，没有行时为null</summary>
        public object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader())
            {
                return reader.Read() ? reader[0] : null;
            }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Does nothing in this stub, unlike the real OleDbCommand, whose Dispose releases the
        /// command's resources.
        /// </summary>
        public void Dispose()
        {
        }

        private SqliteCommand Build()
        {
            SqliteCommand cmd = conn.Sqlite.CreateCommand();
            cmd.CommandText = ToSqlite(CommandText);
            cmd.CommandTimeout = CommandTimeout;
            // With no Transaction set, the command still runs while the connection has a
            // transaction open. The real OleDbCommand throws InvalidOperationException in that
            // case.
            if (Transaction != null)
            {
                cmd.Transaction = Transaction.Sqlite;
            }
            return cmd;
        }

        /// <summary>
        /// Jet的#日期#写法转为SQLite的'yyyy-MM-dd HH:mm:ss'文本（日期列按此格式保存，可直接比较）；
        /// 引号内的内容不变。#内的日期按当前区域（程序用DateTime.ToString()生成），其次按固定区域解析。
        /// </summary>
        internal static string ToSqlite(string sql)
        {
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                int end = c == '#' && !quoted ? sql.IndexOf('#', i + 1) : -1;
                if (end < 0)
                {
                    if (c == '\'')
                    {
                        quoted = !quoted;
                    }
                    sb.Append(c);
                    continue;
                }
                string text = sql.Substring(i + 1, end - i - 1);
                DateTime d;
                if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                    && !DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                {
                    // A date that does not parse throws FormatException with Jet's message. The
                    // real provider reports this error as an OleDbException.
                    throw new FormatException("Syntax error in date in query expression '#" + text + "#'.");
                }
                sb.Append('\'').Append(d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append('\'');
                i = end;
            }
            return sb.ToString();
        }
    }

    public class OleDbDataReader : IDisposable
    {
        private SqliteDataReader reader;
        private Type[] types;

        internal OleDbDataReader(SqliteDataReader sqliteReader)
        {
            reader = sqliteReader;
            types = new Type[reader.FieldCount];
            for (int i = 0; i < types.Length; i++)
            {
                types[i] = JetType(reader.GetDataTypeName(i), reader.GetFieldType(i));
            }
        }

        public int FieldCount
        {
            get { return types.Length; }
        }

        public object this[int i]
        {
            get
            {
                object v = reader.GetValue(i);
                return v is DBNull ? v : Convert.ChangeType(v, types[i], CultureInfo.InvariantCulture);
            }
        }

        public string GetName(int i)
        {
            return reader.GetName(i);
        }

        public Type GetFieldType(int i)
        {
            return types[i];
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Close()
        {
            reader.Close();
        }

        public void Dispose()
        {
            reader.Dispose();
        }

        /// <summary>声明类型对应的Jet字段类型；表达式列按SQLite的类型，Jet没有64位整数</summary>
        private static Type JetType(string declared, Type sqliteType)
        {
            string name = (declared ?? "").ToUpperInvariant();
            int p = name.IndexOf('(');
            if (p >= 0)
            {
                name = name.Substring(0, p).Trim();
            }
            switch (name)
            {
                case "TEXT": case "VARCHAR": case "CHAR": case "MEMO": case "LONGTEXT":
                    return typeof(string);
                case "BYTE": case "TINYINT":
                    return typeof(byte);
                case "SMALLINT": case "SHORT":
                    return typeof(short);
                case "INTEGER": case "INT": case "LONG": case "COUNTER": case "AUTOINCREMENT":
                    return typeof(int);
                case "SINGLE":
                    return typeof(float);
                case "DOUBLE": case "FLOAT": case "REAL":
                    return typeof(double);
                case "CURRENCY": case "MONEY": case "DECIMAL": case "NUMERIC":
                    return typeof(decimal);
                case "DATETIME": case "DATE":
                    return typeof(DateTime);
                case "BIT": case "YESNO": case "LOGICAL":
                    return typeof(bool);
            }
            return sqliteType == typeof(long) ? typeof(int) : sqliteType;
        }
    }
}
