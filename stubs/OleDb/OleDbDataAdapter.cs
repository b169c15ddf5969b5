// Stand-in for System.Data.OleDb.OleDbDataAdapter on a workbook opened through Jet's Excel driver
// (Microsoft.Jet.OLEDB.4.0, "Extended Properties='Excel 8.0;HDR=...;IMEX=1'", see OleDbConnection.cs):
// "SELECT * FROM [Sheet$]" is read with the ExcelDataReader package. As Jet does, the first row
// names the columns unless HDR=No, when the columns are F1, F2, ...; a column whose cells mix
// types is text. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter
    {
        private string select;
        private OleDbConnection conn;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            select = selectCommandText;
            conn = selectConnection;
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            Match m = Regex.Match(select, @"^\s*select\s+\*\s+from\s+\[(.+)\$\]\s*$", RegexOptions.IgnoreCase);
            // Any other command text, or a connection to a database rather than a workbook, throws
            // NotSupportedException. The real adapter runs any SELECT through the provider.
            if (conn.ExcelProperties == null || !m.Success)
            {
                throw new NotSupportedException("Only SELECT * FROM [Sheet$] on an Excel workbook is supported: " + select);
            }
            string sheet = m.Groups[1].Value;
            bool hdr = !Regex.IsMatch(conn.ExcelProperties, @"HDR\s*=\s*No\b", RegexOptions.IgnoreCase);
            List<object[]> rows = new List<object[]>();
            int width = 0;
            using (FileStream fs = File.Open(conn.DataSource, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(fs))
            {
                while (!string.Equals(reader.Name, sheet, StringComparison.OrdinalIgnoreCase))
                {
                    if (!reader.NextResult())
                    {
                        // A missing sheet throws InvalidOperationException with Jet's message,
                        // where the real provider raises an OleDbException.
                        throw new InvalidOperationException("The Microsoft Jet database engine could not find the object '" + sheet + "$'.");
                    }
                }
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    bool empty = true;
                    for (int i = 0; i < row.Length; i++)
                    {
                        row[i] = reader.GetValue(i);
                        empty = empty && (row[i] == null || row[i].ToString() == "");
                    }
                    if (empty) continue;
                    rows.Add(row);
                    width = Math.Max(width, row.Length);
                }
            }
            DataTable dt = new DataTable(srcTable);
            int first = hdr && rows.Count > 0 ? 1 : 0;
            for (int i = 0; i < width; i++)
            {
                string name = hdr && rows.Count > 0 && i < rows[0].Length && rows[0][i] != null ? rows[0][i].ToString() : "";
                if (name == "" || dt.Columns.Contains(name)) name = "F" + (i + 1);
                Type type = null;
                for (int r = first; r < rows.Count; r++)
                {
                    object v = i < rows[r].Length ? rows[r][i] : null;
                    if (v == null) continue;
                    type = type == null || type == v.GetType() ? v.GetType() : typeof(string);
                }
                dt.Columns.Add(name, type ?? typeof(string));
            }
            for (int r = first; r < rows.Count; r++)
            {
                DataRow dr = dt.NewRow();
                for (int i = 0; i < rows[r].Length; i++)
                {
                    if (rows[r][i] != null) dr[i] = dt.Columns[i].DataType == typeof(string) ? rows[r][i].ToString() : rows[r][i];
                }
                dt.Rows.Add(dr);
            }
            dt.AcceptChanges();
            dataSet.Tables.Add(dt);
            return dt.Rows.Count;
        }
    }
}
