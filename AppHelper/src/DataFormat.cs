/*
 * Converts DataTable and DataSet objects, lists and dictionaries into JSON-style text or XML
 * strings, and parses that XML back into tables, data sets, lists and dictionaries. The JSON
 * writers build object-literal text by concatenation and pass each value through Format, which
 * escapes quotes and backslashes and drops line breaks. The table XML writers pass each cell
 * through StrFormat and then SecurityElement.Escape. The XML readers load text with XmlDocument
 * and return null when it fails to parse or lacks the expected root tag. The data-set methods call
 * the table methods once per table, so a change to the table format changes both.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Xml;

namespace AppHelper
{
    /// <summary>
    /// 数据格式化类 本类提供各种数据类型的输出转换静态方法
    /// </summary>
    public static class DataFormat
    {
        #region Json数据转换

        /// <summary>
        /// DataTable格式化为JSON数据
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns>json数据字符串</returns>
        public static String GetJsonData(DataTable dt)
        {
            // Passes zero for all three paging figures, so the output reports TotalPageNum,
            // PageSize and TotalRowNum as 0.
            return GetJsonData(dt, 0, 0, 0);
        }

        /// <summary>
        /// DataTable格式化为JSON数据
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="TotalPageNum">总页数</param>
        /// <param name="TotalRowNum">总行数</param>
        /// <param name="PageSize">每页尺寸</param>
        /// <returns>json数据字符串</returns>
        public static String GetJsonData(DataTable dt, int TotalPageNum, int TotalRowNum, int PageSize)
        {
            // Rows and the parallel RowStat list are built in separate builders and joined after
            // the loop. Example: table T with Id (Int32) and Name (String) and one row 1, a gives
            // {Rows:[{Id:"1",Name:"a"}],RowStat:[0],Type:'DataTable',Columns:["Id","Name"],ColType:{Id:"int32",Name:"string"},TableName:'T',RowCount:1,ColumnCount:2,TotalPageNum:0,PageSize:0,TotalRowNum:0,UpdateTableName:"T"}.
            StringBuilder strRowsBuilder = new StringBuilder();
            StringBuilder strStatBuilder = new StringBuilder();
            strRowsBuilder.Append("{Rows:[");
            strStatBuilder.Append("RowStat:[");
            // With no rows both lists stay empty, giving Rows:[] and RowStat:[], while the column
            // metadata below is still written.
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    strRowsBuilder.Append("{");
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        // Column names go out as bare keys without escaping. Every value, whatever
                        // its type, becomes a quoted string that is trimmed and passed through
                        // Format, and DBNull becomes an empty string.
                        strRowsBuilder.Append(dt.Columns[j].ColumnName.ToString() + ":\"" + Format(dt.Rows[i][j].ToString().Trim()) + "\"");
                        if (j < dt.Columns.Count - 1)
                        {
                            strRowsBuilder.Append(",");
                        }
                    }
                    strRowsBuilder.Append("}");
                    strStatBuilder.Append("0");
                    // Row and RowStat separators are added together so both lists keep the same
                    // count, and neither ends with a trailing comma.
                    if (i < dt.Rows.Count - 1)
                    {
                        strRowsBuilder.Append(",");
                        strStatBuilder.Append(",");
                    }
                }
            }
            string colStr = "";
            string coltypeStr = "";
            for (int k = 0; k <= dt.Columns.Count - 1; k++)
            {
                colStr = colStr + "\"" + dt.Columns[k].ColumnName + "\",";
                // ColType holds the lower-cased .NET type name, so Int32 becomes int32 and
                // DateTime becomes datetime.
                coltypeStr = coltypeStr + dt.Columns[k].ColumnName + ":\"" + dt.Columns[k].DataType.Name.ToLower() + "\",";
            }
            // Each entry ends with a quote and then a comma, so TrimEnd removes only that final
            // comma.
            colStr = colStr.TrimEnd(',');
            coltypeStr = coltypeStr.TrimEnd(',');

            // The three paging figures are copied through unchanged, and the table name is written
            // twice, as TableName and as UpdateTableName.
            strRowsBuilder.Append("]," + strStatBuilder.ToString() + "],Type:'DataTable',Columns:["
                    + colStr + "],ColType:{" + coltypeStr + "},TableName:'" + dt.TableName + "',RowCount:" + dt.Rows.Count
                    + ",ColumnCount:" + dt.Columns.Count + ",TotalPageNum:" + TotalPageNum + ",PageSize:" + PageSize + ",TotalRowNum:" + TotalRowNum
                    + ",UpdateTableName:\"" + dt.TableName + "\"}");

            return strRowsBuilder.ToString().Trim();
        }

        /// <summary>
        /// 静态方法：DataSet格式化为JSON字符串
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <returns>json字符串</returns>
        public static String GetJsonData(DataSet ds)
        {
            // Zero paging figures are passed on to every table in the set.
            return GetJsonData(ds, 0, 0, 0);
        }

        /// <summary>
        /// 静态方法：DataSet格式化为JSON字符串
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <param name="TotalPageNum">总页数</param>
        /// <param name="TotalRowNum">总行数</param>
        /// <param name="PageSize">页大小</param>
        /// <returns>json字符串</returns>
        public static String GetJsonData(DataSet ds, int TotalPageNum, int TotalRowNum, int PageSize)
        {
            StringBuilder dsStrBuilder = new StringBuilder();
            dsStrBuilder.Append("{Tables:[");
            // Each table's object comes from the DataTable overload with the same paging figures,
            // joined by commas. An empty set gives
            // {Tables:[],Type:"DataSet",TableList:[],TableCount:0}.
            for (int i = 0; i <= ds.Tables.Count - 1; i++)
            {
                if (i == ds.Tables.Count - 1)
                {
                    dsStrBuilder.Append(GetJsonData(ds.Tables[i], TotalPageNum, TotalRowNum, PageSize));
                }
                else
                {
                    dsStrBuilder.Append(GetJsonData(ds.Tables[i], TotalPageNum, TotalRowNum, PageSize) + ",");
                }
            }
            string tableListStr = "";
            // TableList repeats the table names in the same order as Tables, so index i in both
            // lists refers to the same table.
            for (int i = 0; i <= ds.Tables.Count - 1; i++)
            {
                tableListStr = tableListStr + "\"" + ds.Tables[i].TableName + "\",";
            }
            tableListStr = tableListStr.TrimEnd(',');
            dsStrBuilder.Append("],Type:\"DataSet\",TableList:[" + tableListStr + "],TableCount:" + ds.Tables.Count + "}");
            return dsStrBuilder.ToString().Trim();
        }

        /// <summary>
        /// 静态方法：List转换成Json
        /// </summary>
        /// <typeparam name="T">实体类</typeparam>
        /// <param name="IL">泛型集合List</param>
        /// <returns>json字符串</returns>
        public static String ListToJson<T>(IList<T> IL)
        {
            StringBuilder Sb = new StringBuilder();
            Sb.Append("{Data:[");
            // Each element is turned into text with ToString, so elements must be non-null. The
            // result is a flat list of quoted strings; for example, a list of 1 and 2 gives
            // {Data:["1","2"],Type:"Array"}.
            if (IL.Count > 0)
            {
                for (int i = 0; i < IL.Count; i++)
                {
                    if (i == IL.Count - 1)
                    {
                        Sb.Append("\"" + Format(IL[i].ToString()) + "\"");
                    }
                    else
                    {
                        Sb.Append("\"" + Format(IL[i].ToString()) + "\",");
                    }
                }
            }
            Sb.Append("],Type:\"Array\"}");
            return Sb.ToString();
        }

        /// <summary>
        /// 静态方法：字典转换成Json字符
        /// </summary>
        /// <param name="dic">字典类型</param>
        /// <returns>json字符串</returns>
        public static String DictToJson(Dictionary<string, string> dic)
        {
            StringBuilder Sb = new StringBuilder();
            Sb.Append("{Data:{");
            // Keys are written bare and unescaped, and values must be non-null because Format
            // calls Replace on them. Example: an entry a → x gives a:"x",.
            foreach (KeyValuePair<string, string> Kv in dic)
            {
                Sb.Append(Kv.Key + ":\"" + Format(Kv.Value) + "\",");
            }
            // Each pair ends with a comma and TrimEnd drops the last one. An empty dictionary
            // gives {Data:{},Type:"Array"}, with the same Type tag that ListToJson uses.
            string str = Sb.ToString().TrimEnd(',');
            str += "},Type:\"Array\"}";
            return str.ToString();
        }

        /// <summary>
        /// 静态方法：单一字符串转换成Json
        /// </summary>
        /// <param name="str">单一字符串</param>
        /// <returns>json字符串</returns>
        public static String StringToJson(String str)
        {
            // Applies the same replacement chain as Format inline and wraps the result with
            // Type:"SingleString". A null argument throws.
            return "{Data:\"" + str.Replace("\n", "").Replace("\r", "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\",Type:\"SingleString\"}";
        }

        /// <summary>
        /// 静态方法：字符串预处理防Ajax通讯直接转换为Json时
        /// </summary>
        /// <param name="Fstr">处理前字符串</param>
        /// <returns>处理后字符串</returns>
        public static String Format(String Fstr)
        {
            // Line breaks are deleted rather than escaped, so a, CR, LF, b becomes ab. Backslashes
            // are doubled before quotes are escaped, because in the reverse order the backslash
            // added before each quote would be doubled too. Example: a"b\c becomes a\"b\\c.
            return Fstr.Replace("\n", "").Replace("\r", "").Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        /// <summary>
        /// 静态方法：字符串预处理防修改后转换XML时报错
        /// </summary>
        /// <param name="Fstr">处理前字符串</param>
        /// <returns>处理后字符串</returns>
        public static String StrFormat(String Fstr)
        {
            // Escapes backslashes and then double quotes, as Format does, but keeps line breaks,
            // so multi-line values stay intact. It leaves <, > and & alone.
            return Fstr.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        #endregion

        #region xml数据转换

        /// <summary>
        /// 静态方法：DataTable转换成xml
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns>数据表格式xml字符串</returns>
        public static string GetXmlData(DataTable dt)
        {
            StringBuilder colStr = new StringBuilder();
            // Writes the layout that GetDataTableFromXml reads: a TableName attribute, a Columns
            // list whose FieldName elements carry ColType, and a Rows list of Row elements
            // carrying RowStat. Inside each row, every cell is an element named after its column.
            colStr.Append("<DataTable TableName=\"" + dt.TableName + "\">");
            colStr.Append("<UpdateTableName>" + dt.TableName + "</UpdateTableName>");
            colStr.Append("<Columns>");
            foreach (DataColumn col in dt.Columns)
            {
                colStr.Append("<Column>");
                // ColType is the lower-cased type name, such as string, int32, decimal or
                // datetime. The reader matches only varchar, int, decimal and datetime and reads
                // any other name back as a string column.
                colStr.Append("<FieldName ColType=\"" + col.DataType.Name.ToLower() + "\">" + col.ColumnName + "</FieldName>");
                colStr.Append("</Column>");
            }
            colStr.Append("</Columns>");
            colStr.Append("<Rows>");
            foreach (DataRow row in dt.Rows)
            {
                // Every row is written with RowStat 0 and every cell with an empty OldValue, which
                // the reader treats as an unchanged row.
                colStr.Append("<Row RowStat=\"0\" >");
                foreach (DataColumn col in dt.Columns)
                {
                    // StrFormat runs first and SecurityElement.Escape second, so the value a<b"c
                    // becomes a&lt;b\&quot;c.
                    colStr.Append("<" + col.ColumnName + " OldValue=\"\">" + System.Security.SecurityElement.Escape(StrFormat(row[col.ColumnName].ToString())));
                    colStr.Append("</" + col.ColumnName + ">");
                }
                colStr.Append("</Row>");
            }
            colStr.Append("</Rows>");
            colStr.Append("</DataTable>");
            return colStr.ToString();
        }
        /// <summary>
        /// 静态方法：DataTable转换成xml
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns>数据表格式xml字符串</returns>
        public static string GetTableXml(DataTable dt)
        {
            // Uses the same layout as GetXmlData(DataTable) but omits UpdateTableName, ColType,
            // RowStat and OldValue, so the reader gives every column the string type and treats
            // every row as RowStat 0.
            StringBuilder colStr = new StringBuilder();
            colStr.Append("<DataTable TableName=\"" + dt.TableName + "\">");
            colStr.Append("<Columns>");
            foreach (DataColumn col in dt.Columns)
            {
                colStr.Append("<Column>");
                colStr.Append("<FieldName>" + col.ColumnName + "</FieldName>");
                colStr.Append("</Column>");
            }
            colStr.Append("</Columns>");
            colStr.Append("<Rows>");
            foreach (DataRow row in dt.Rows)
            {
                colStr.Append("<Row>");
                foreach (DataColumn col in dt.Columns)
                {
                    colStr.Append("<" + col.ColumnName + ">" + System.Security.SecurityElement.Escape(StrFormat(row[col.ColumnName].ToString())));
                    colStr.Append("</" + col.ColumnName + ">");
                }
                colStr.Append("</Row>");
            }
            colStr.Append("</Rows>");
            colStr.Append("</DataTable>");
            return colStr.ToString();
        }

        /// <summary>
        /// 静态方法：xml转换为表
        /// </summary>
        /// <param name="XmlStr">数据表格式xml字符串</param>
        /// <returns>数据表</returns>
        public static DataTable GetDataTableFromXml(String XmlStr)
        {
            // Rebuilds a DataTable from the GetXmlData layout and restores each row's change state
            // from RowStat, so the table can carry pending inserts, updates and deletes.
            DataTable dt = new DataTable();
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops XmlDocument from fetching any external DTD or entity that the
            // text refers to.
            xmlDoc.XmlResolver = null;
            try
            {
                // Any parse failure is swallowed and reported as a null return, the same result as
                // a missing DataTable element.
                xmlDoc.LoadXml(XmlStr);
            }
            catch
            {
                return null;
            }

            XmlNodeList Nodelist = xmlDoc.GetElementsByTagName("DataTable");
            if (Nodelist.Count == 0)
            {
                //不是xml 
                return null;
            }

            // Only the first DataTable element is read. It must have a TableName attribute and
            // Columns and Rows children, or a NullReferenceException follows.
            XmlNode xmlTable = Nodelist[0];
            dt.TableName = xmlTable.Attributes["TableName"].InnerText;

            foreach (XmlNode xmlCol in xmlTable["Columns"].GetElementsByTagName("Column"))
            {
                DataColumn col = new DataColumn();
                col.ColumnName = xmlCol["FieldName"].InnerText;
                // ColType is optional: when it is absent the null-conditional yields null, which
                // falls through to the string branch.
                String tmpColType = xmlCol["FieldName"].Attributes["ColType"]?.InnerText;
                // Only the exact lower-case names varchar, int, decimal and datetime are
                // recognised. Int and decimal columns get a default of 0 and datetime columns get
                // 2000-01-01, so blank cells, which are skipped below, still hold a value.
                if (tmpColType == "varchar")
                {
                    col.DataType = typeof(string);
                }
                else if (tmpColType == "int")
                {
                    col.DataType = typeof(int);
                    col.DefaultValue = 0;
                }
                else if (tmpColType == "decimal")
                {
                    col.DataType = typeof(decimal);
                    col.DefaultValue = 0;
                }
                else if (tmpColType == "datetime")
                {
                    col.DataType = typeof(DateTime);
                    col.DefaultValue = DateTime.Parse("2000-01-01");
                }
                else
                {
                    col.DataType = typeof(string);
                }
                dt.Columns.Add(col);
            }

            // Each child of Rows is one row. RowStat 0 means unchanged, 1 added, 2 modified and 3
            // deleted, and a missing RowStat counts as 0. Any other value leaves the row out of
            // the table.
            foreach (XmlNode xmlRow in xmlTable["Rows"].ChildNodes)
            {
                DataRow row = dt.NewRow();
                String RowStat = xmlRow.Attributes["RowStat"]?.InnerText ?? "0";
                if (RowStat == "0")
                {
                    //不变
                    foreach (XmlNode xmlCol in xmlRow.ChildNodes)
                    {
                        // Blank cells are skipped, so the column default or DBNull stays in place.
                        // Text is converted to the column type on assignment, and a cell element
                        // whose name is not a column throws.
                        if (xmlCol.InnerText.Trim() != "")
                        {
                            row[xmlCol.Name] = xmlCol.InnerText;
                        }
                    }
                    dt.Rows.Add(row);
                    // AcceptChanges after Add marks the row Unchanged, so it carries no pending
                    // change.
                    row.AcceptChanges();
                }
                else if (RowStat == "1")
                {
                    //新行
                    foreach (XmlNode xmlCol in xmlRow.ChildNodes)
                    {
                        if (xmlCol.InnerText.Trim() != "")
                        {
                            row[xmlCol.Name] = xmlCol.InnerText;
                        }
                    }
                    // With no AcceptChanges call, the row stays in the Added state.
                    dt.Rows.Add(row);
                }
                else if (RowStat == "2")
                {
                    //更新
                    foreach (XmlNode xmlCol in xmlRow.ChildNodes)
                    {
                        // OldValue is assigned and committed first so it becomes the row's
                        // Original version. The blank check looks at the current text, so every
                        // non-blank cell needs an OldValue attribute.
                        if (xmlCol.InnerText.Trim() != "")
                        {
                            row[xmlCol.Name] = xmlCol.Attributes["OldValue"].InnerText;
                        }
                    }
                    dt.Rows.Add(row);
                    row.AcceptChanges();

                    // Writing the current values after AcceptChanges leaves the row Modified with
                    // both versions. For example, <Name OldValue="a">b</Name> gives Original a and
                    // Current b.
                    foreach (XmlNode xmlCol in xmlRow.ChildNodes)
                    {
                        if (xmlCol.InnerText.Trim() != "")
                        {
                            row[xmlCol.Name] = xmlCol.InnerText;
                        }
                    }
                }
                else if (RowStat == "3")
                {
                    //删除
                    foreach (XmlNode xmlCol in xmlRow.ChildNodes)
                    {
                        if (xmlCol.InnerText.Trim() != "")
                        {
                            row[xmlCol.Name] = xmlCol.Attributes["OldValue"].InnerText;
                        }
                    }
                    dt.Rows.Add(row);
                    row.AcceptChanges();

                    foreach (XmlNode xmlCol in xmlRow.ChildNodes)
                    {
                        if (xmlCol.InnerText.Trim() != "")
                        {
                            row[xmlCol.Name] = xmlCol.InnerText;
                        }
                    }
                    // Delete leaves the row in the Deleted state, keeping the committed OldValue
                    // data as its Original version.
                    row.Delete();
                }
            }
            return dt;
        }

        /// <summary>
        /// 静态方法：DataSet转换成xml
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <returns>数据集格式xml字符串</returns>
        public static string GetXmlData(DataSet ds)
        {
            StringBuilder dsStr = new StringBuilder();
            dsStr.Append("<DataSet>");
            dsStr.Append("<Tables>");
            foreach (DataTable dt in ds.Tables)
            {
                // Each table goes through GetTableXml inside a Table wrapper, so ColType and
                // RowStat are not written. A round trip through GetDataSetFromXml therefore yields
                // string columns and unchanged rows.
                dsStr.Append("<Table>" + GetTableXml(dt) + "</Table>");
            }
            dsStr.Append("</Tables>");
            dsStr.Append("</DataSet>");
            return dsStr.ToString();
        }

        /// <summary>
        /// 静态方法：转换xml
        /// </summary>
        /// <param name="XmlStr">数据集格式xml字符串</param>
        /// <returns>数据集</returns>
        public static DataSet GetDataSetFromXml(String XmlStr)
        {
            DataSet ds = new DataSet();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.LoadXml(XmlStr);
            }
            catch
            {
                return null;
            }
            XmlNodeList Nodelist = xmlDoc.GetElementsByTagName("DataSet");
            if (Nodelist.Count == 0)
            {
                //不是xml 
                return null;
            }
            XmlNode xmlTables = Nodelist[0];
            // The InnerXml of each Table child is parsed on its own by GetDataTableFromXml. A
            // child that yields null cannot be added, and two tables with the same TableName make
            // Add throw.
            foreach (XmlNode xmlTable in xmlTables["Tables"].ChildNodes)
            {
                DataTable dtTmp = GetDataTableFromXml(xmlTable.InnerXml);
                ds.Tables.Add(dtTmp);
            }
            return ds;
        }

        #endregion

        #region 其他格式转换

        /// <summary>
        /// 静态方法：转换数组
        /// </summary>
        /// <typeparam name="T">任意基本数据类型</typeparam>
        /// <param name="IL">列表</param>
        /// <returns>xml字符串</returns>
        public static string GetXmlData<T>(IList<T> IL)
        {
            StringBuilder Sb = new StringBuilder();
            Sb.Append("<Array>");
            // Each element's ToString passes through StrFormat only, so elements must be non-null.
            // An empty list gives <Array></Array>.
            for (int i = 0; i < IL.Count; i++)
            {
                Sb.Append("<Value>");
                Sb.Append(StrFormat(IL[i].ToString()));
                Sb.Append("</Value>");
            }
            Sb.Append("</Array>");
            return Sb.ToString();
        }

        /// <summary>
        /// 静态方法：字符串转换成数组
        /// </summary>
        /// <param name="XmlStr">xml字符串</param>
        /// <returns>泛型字符串列表</returns>
        public static List<string> GetArrayFromXml(String XmlStr)
        {
            List<string> arr = new List<String>();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;

            try
            {
                xmlDoc.LoadXml(XmlStr);
            }
            catch
            {
                return null;
            }

            XmlNodeList Nodelist = xmlDoc.GetElementsByTagName("Array");
            if (Nodelist.Count == 0)
            {
                //不是xml 
                return null;
            }

            XmlNode xmlArray = Nodelist[0];
            // Every child node of the first Array element adds its InnerText in document order,
            // whatever the element's name.
            foreach (XmlNode xmlValue in xmlArray.ChildNodes)
            {
                arr.Add(xmlValue.InnerText);
            }
            return arr;
        }

        /// <summary>
        /// 静态方法：转换字典
        /// </summary>
        /// <typeparam name="T">键</typeparam>
        /// <typeparam name="T1">值</typeparam>
        /// <param name="dic">任意格式字典</param>
        /// <returns>xml字符串</returns>
        public static string GetXmlData<T, T1>(Dictionary<T, T1> dic)
        {
            StringBuilder Sb = new StringBuilder();
            Sb.Append("<Dictionary>");
            foreach (KeyValuePair<T, T1> Kv in dic)
            {
                // Each key's ToString becomes the element name, so keys must form valid XML names.
                // For example, key a with value 1 gives <a>1</a> inside Dictionary.
                Sb.Append("<" + Kv.Key.ToString() + ">");
                Sb.Append(StrFormat(Kv.Value.ToString()));
                Sb.Append("</" + Kv.Key.ToString() + ">");
            }
            Sb.Append("</Dictionary>");
            return Sb.ToString();
        }

        /// <summary>
        /// 静态方法：转换字典
        /// </summary>
        /// <param name="XmlStr">xml字符串</param>
        /// <returns>字典</returns>
        public static Dictionary<string, object> GetDictionaryFromXml(String XmlStr)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;

            try
            {
                xmlDoc.LoadXml(XmlStr);
            }
            catch
            {
                return null;
            }

            XmlNodeList Nodelist = xmlDoc.GetElementsByTagName("Dictionary");
            if (Nodelist.Count == 0)
            {
                //不是xml 
                return null;
            }
            XmlNode xmlDic = Nodelist[0];
            foreach (XmlNode xmlCol in xmlDic.ChildNodes)
            {
                // Element names become keys and InnerText becomes the value, which is always a
                // string. A repeated element name makes Add throw ArgumentException.
                dic.Add(xmlCol.Name, xmlCol.InnerText);
            }
            return dic;
        }

        #endregion
    }
}
