/*
 * Static helpers for a device-configuration tool. They find USB serial ports through WMI, turn
 * bytes and strings into each other, and pick unused ids or addresses by scanning the shared
 * project table CSysMess.ProjectDt. They also save and load binary-serialized settings and
 * equalizer presets through ObjHelper. The SQL helpers read each row's RowState and build insert,
 * update or delete text. For that they first fetch an empty result from CSysMess.DB so the
 * database column list and types drive which fields are written and how they are quoted.
 */
using System;
using System.Collections.Generic;
using System.Management;
using AppHelper;
using System.IO.Ports;
using System.Data;
using System.IO;
using AppControl;
using System.Windows.Forms;
using System.Threading;
using System.Text;

namespace DevOperate
{
    /// <summary>
    /// Holds no state of its own; shared data is read and written through CSysMess and DataSend.
    /// </summary>
    public class CCommon
    {
         /// <summary>
        /// 获取所有USB串口COMn
        /// </summary>
        /// <returns></returns>
        public static List<string> FindUsbComPort()
        {
            // The list is returned even when empty, so an empty result means no USB ports were
            // found, while null means the WMI query failed.
            List<string> portList = new List<string>();
            try
            {
                // Each MSSerial_PortName instance in the root\WMI namespace carries an
                // InstanceName (the device path) and a PortName such as COM3.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSSerial_PortName");


                foreach (ManagementObject obj in searcher.Get())
                {
                    // Ordinal, case-sensitive substring test, so only device paths containing
                    // upper-case "USB" are kept.
                    if (obj["InstanceName"].ToString().Contains("USB"))
                    {
                        portList.Add(obj["PortName"].ToString());
                    }
                }
                return portList;
            }
            catch (ManagementException e)
            {

                // Only ManagementException is caught and logged here; any other exception reaches
                // the caller.
                LogHelper.WriteLog(CSysMess.DBConnecting, e);
                return null;
            }
        }
                
        /// <summary>
        /// byte数组转string，以空格隔开
        /// </summary>
        /// <param name="b"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string ByteToString(byte[] b, int len)
        {
            string tmpray = "";
            // Reads the first len bytes, so len must not exceed b.Length or indexing throws.
            // Example: {0x0A, 0xFF} with len 2 gives "0A FF ", with a trailing space after the
            // last byte.
            for (int i = 0; i < len; i++)
            {
                tmpray += b[i].ToString("X2") + " ";
            }
            return tmpray;
        }

        /// <summary>
        /// byte数组转string不带空格
        /// </summary>
        /// <param name="b"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string ByteArrToStr(byte[] b, int len)
        {
            string tmpray = "";
            // Same walk as the spaced version but with no separator: {0x0A, 0xFF} with len 2 gives
            // "0AFF".
            for (int i = 0; i < len; i++)
            {
                tmpray += b[i].ToString("X2");
            }
            return tmpray;
        }

        /// <summary>
        /// 字节数组转字符串
        /// </summary>
        /// <param name="bytes">要转换的字节数组</param>
        /// <returns>转换完成后的字符串</returns>
        public static string ByteToString(byte[] bytes)
        {
            // Decodes the bytes as UTF-8 text rather than as hex digits; a null array makes
            // GetString throw ArgumentNullException.
            string parsedStr = Encoding.UTF8.GetString(bytes);
            return parsedStr;
        }

        /// <summary>
        /// 字符串数组转byte数组
        /// </summary>
        /// <param name="arr">要转换的数组</param>
        /// <param name="isHex">是否是16进制的字符数组</param>
        /// <returns></returns>
        public static byte[] ArrStringToArrByte(string[] arr, bool isHex)
        {
            // Null input gives null, and an empty array gives an empty byte array.
            if (arr == null)
                return null;
            byte[] bytes = new byte[arr.Length];
            for (int i = 0; i < arr.Length; i++)
            {
                if (isHex)
                {
                    // Base-16 parse: "FF" gives 255, and "100" throws OverflowException because
                    // 256 does not fit a byte.
                    bytes[i] = Convert.ToByte(arr[i], 16);//十六进制
                }
                else
                {
                    // Decimal parse: "255" gives 255, and "256" or non-numeric text throws.
                    bytes[i] = Convert.ToByte(arr[i]);
                }        
            }
            return bytes; 
          
        }
        /// <summary>
        /// xml字符串转datatable
        /// </summary>
        /// <param name="xmlString"></param>
        /// <returns></returns>
        public static DataTable XmlStrToDt(string xmlString)
        {
            // Only the empty string is short-circuited; null reaches Encoding.GetBytes, which
            // throws ArgumentNullException.
            if (xmlString == "") return null;
            Stream stream = new MemoryStream(Encoding.Default.GetBytes(xmlString));
            DataSet ds = new DataSet();
            // ReadXml infers the schema from the elements, so the columns of the returned table
            // come from the XML itself.
            ds.ReadXml(stream);
            // When the XML yields no tables the method returns null, and when it yields several
            // only the first is returned.
            if (ds != null && ds.Tables.Count > 0) return ds.Tables[0];
            return null;
        }
        /// <summary>
        /// 根据规定的表头，找到数据库中没有的数字头
        /// </summary>
        /// <param name="headEx"></param>
        /// <returns></returns>
        public static string AutoId(string headEx,int len,string filedName,DataTable dt)
        {
            string newId = "";
            int seed=1;
            // "0".PadLeft(len, '0') builds a format of len zeros, so len 3 with seed 1 gives
            // "001", and headEx "DEV" gives "DEV001". A len of 0 or 1 leaves the format "0".
            if (dt == null) return headEx + seed.ToString("0".PadLeft(len, '0'));
            while (true)
            {
                newId = headEx + seed.ToString("0".PadLeft(len, '0'));
                // Counts upward from 1 and returns the first id not present in filedName. Example:
                // with DEV001 and DEV002 taken, DEV003 is returned. Past the padded width the
                // number simply grows, so seed 1000 with len 3 gives "1000".
                DataRow[] ary = dt.Select(filedName + "='" + newId + "'");
                if (ary.Length == 0) return newId;
                // Each taken candidate adds a 2 ms pause, so n consecutive taken ids cost about 2n
                // ms before the result returns.
                System.Threading.Thread.Sleep(2);
                seed++;
            }
        }

        /// <summary>
        /// 搜索整个工程中未用到的最小卡号
        /// </summary>
        /// <returns></returns>
        public static ushort FindMaxAddr()
        {
            // Starts at 1 and returns the smallest addr value with no matching row, so addresses
            // 1, 2 and 4 in use give 3. A missing project table returns 0, which the loop itself
            // never returns.
            UInt16 MaxId = 1 ;
            if (CSysMess.ProjectDt==null) return 0;
            while (true)
            {
                // The filter is a numeric comparison on the addr column, e.g. "addr=3".
                DataRow[] ary = CSysMess.ProjectDt.Select("addr=" + MaxId);
                if (ary.Length == 0) return MaxId;
                System.Threading.Thread.Sleep(1);
                MaxId++;
            }
        }
        /// <summary>
        /// 搜索整个工程中没有用到的随机数
        /// </summary>
        /// <returns></returns>
        public static int GetRandomNum()
        {
            // The seed comes from the current tick count cast to int, so two calls within the same
            // clock tick can draw the same sequence.
            Random rd = new Random((int)DateTime.Now.Ticks);
            int s = 0;
            while (true)
            {
                // Next(1, 65535) excludes its upper bound, so s lies in 1..65534.
                s = rd.Next(1, 65535);
                if (CSysMess.ProjectDt != null)
                {
                    DataRow[] ary = CSysMess.ProjectDt.Select("addr=" + s);
                    // Draws again until the value is not an existing addr; when there is no
                    // project table the first draw is accepted.
                    if (ary.Length > 0) continue;
                }
                break;
            }
            return s;
        }

        /// <summary>
        /// 将string[]转为uint[]
        /// </summary>
        /// <param name="Content"></param>
        /// <returns></returns>
        public static UInt32[] ToUInt32Array(string[] Content)
        {
            UInt32[] uintArray = new UInt32[Content.Length];
            for (int i = 0; i < Content.Length; i++)
            {
                // Each entry is parsed as a decimal UInt32, so negative, fractional or non-numeric
                // text throws and a null array throws at Content.Length.
                uintArray[i] = Convert.ToUInt32(Content[i].ToString());
            }
            return uintArray;
        }

        /// <summary>
        /// 在有序数组中查找目标值
        /// </summary>
        /// <param name="array"></param>
        /// <param name="targetNum"></param>
        /// <returns></returns>
        public static int binarysearchKey(UInt32 [] array,int targetNum)
        {
            int low = 0;
            int high = 0;
            high = array.Length - 1;
            // The array is assumed sorted ascending. An exact hit returns the index mid. Because
            // low and high move to mid rather than past it, the range can stop shrinking at width
            // 1, and the d <= 1 break ends the loop there.
            while (low != high)
            {
                int mid = (high + low) / 2;
                int d = high - low;
                int key = (int)array[mid];
                if (targetNum == key) { return mid; }
                // Example: {10, 20, 30, 40} with target 25 narrows low/high from 0/3 to 1/3, then
                // 1/2, and the loop breaks with low 1 and high 2.
                if (targetNum > key) { low = mid; }
                else { high = mid; }
                if (d <= 1) { break; }
            }
            int keyHigh = (int)array[high];  int keyLow = (int)array[low];
            // Picks keyHigh only when the target is strictly closer to it than half the gap
            // between the bracketing values. With 20 and 30 and a target of 25, 5 > 5 is false, so
            // 20 is chosen; ties go to keyLow.
            int maxSub = (Math.Abs(keyHigh - keyLow) / 2 > Math.Abs(keyHigh - targetNum)) ? keyHigh : keyLow;
            return maxSub;
        }

		 /// <summary>
        /// 保存系统设置
        /// </summary>
        /// <returns></returns>
        public static bool SaveSystemSet()
        {
            try
            {
                // The file lives next to the executable, and FileMode.Create truncates any earlier
                // SystemSet.dat before the new bytes are written.
                string datname = Application.StartupPath + "\\SystemSet.dat";
                byte[] bytes = AppHelper.ObjHelper.SerializeObject(CSysMess.SystemSet);
                FileStream f = new FileStream(datname, FileMode.Create);
                f.Write(bytes, 0, bytes.Length);
                f.Flush();
                f.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure in serializing or writing is logged and reported as false instead of
                // being thrown.
                LogHelper.WriteLog(CSysMess.DBConnecting, ex);
                return false;
            }
        }

        /// <summary>
        /// 将一个dataTable的内容覆盖到另外一行
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="sourceRow"></param>
        public static void MergeDataRow(ref DataRow dr, DataRow sourceRow)
        {
           foreach (DataColumn dc in dr.Table.Columns)
           {
                // Copies values column by column for names that exist in both tables; columns of
                // dr missing from the source table keep their current values.
                if (sourceRow.Table.Columns.Contains(dc.ColumnName)) dr[dc] = sourceRow[dc];
           }
        }
        /// <summary>
        /// 创建新的key，并删除无用的key
        /// </summary>
        /// <returns></returns>
        public static string BuiltNewKey()
        {
            //创建一个新的key
            string newKey = Guid.NewGuid().ToString();
            // Keys are gathered first and removed after the loop, because removing from
            // DevFrameList while enumerating its Keys would throw InvalidOperationException.
            List<string> removelist = new List<string>();

            //删除无用的项目
            foreach (string s in DataSend.DevFrameList.Keys)
            {
                string key = s;
                if (CSysMess.ProjectDt != null)
                {
                    // A frame key counts as in use when some project row has the same value in its
                    // guid column.
                    DataRow[] ary = CSysMess.ProjectDt.Select("guid='" + key + "'");
                    //没有的话就表示无用，可清空
                    if (ary.Length == 0) { removelist.Add(key); break; }
                }
                else
                {
                    //没有工程数据时，全部清除
                    removelist.Add(key);
                }
            }
            foreach (string s in removelist)
            {
                string key = s;
                DataSend.DevFrameList.Remove(key);
            }
            // The new GUID is only returned; it is not added to DevFrameList here.
            return newKey;
        }

        #region 均衡器方案的读写
        /// <summary>
        /// Reads the whole file into memory and deserializes it with ObjHelper. There is no catch,
        /// so I/O errors and an InvalidCastException for a non-DevEqPreset object go to the caller.
        /// </summary>
        public static DevEqPreset ReadEqPreset(string path)
        {
            using (FileStream fsr = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                byte[] by = new byte[fsr.Length];
                fsr.Read(by, 0, (int)fsr.Length);
                fsr.Close();
                object obj = ObjHelper.DeserializeObject(by);
                DevEqPreset evp = (DevEqPreset)obj;
                return evp;
            }
        }

        /// <summary>
        /// Overwrites any file at path. On failure it shows the exception text to the user in the
        /// current UI language rather than logging it, then returns false.
        /// </summary>
        public static bool SaveEqPreset(DevEqPreset eqpreset, string path)
        {
            try
            {
                //保存质量参数
                byte[] bytes = ObjHelper.SerializeObject(eqpreset);
                FileStream f = new FileStream(path, FileMode.Create);
                f.Write(bytes, 0, bytes.Length);
                f.Flush();
                f.Close();
                return true;
            }
            catch (Exception ex)
            {
                string tips = LanguageHelper.AppLanguage == LanguageHelper.Language.中文简体 ? 
                    "执行失败，原因：" + ex.ToString() : "Failed, reason:" + ex.ToString();
                MyMessageBox.Show(tips, "Tips", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }
        #endregion

        #region 根据DataTable或DataRow自动生成针对SqlServer语句
        /// <summary>
        /// 将值转为可放入单引号内的SQL文本
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Doubles each single quote so the text can sit inside '...', e.g. O'Brien becomes
            // O''Brien; DBNull.Value becomes the empty string.
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 根据DataTable中各行的修改状况，生成相应insert/update/delete语句
        /// </summary>
        /// <param name="tbname">要更新的表</param>
        /// <param name="dt">内存dataTable</param>
        /// <param name="Pkey">主键字段</param>
        /// <returns></returns>
        public static List<string> AutoSql(string tbname, DataTable dt,string Pkey)
        {
            // Rows that are Unchanged or Detached add no statement, so a table with no pending
            // changes yields an empty list.
            List<string> lsSql=new List<string>();
            if (tbname == "") return null;
            // "where 1=2" returns no rows, only the database column list and types. A null result
            // from ExecSql makes the method return null.
            DataTable dbDt = CSysMess.DB.ExecSql("select * from " + tbname + " where 1=2", false);
            if (dbDt == null) return null;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState == DataRowState.Added)//当行被添加后，并未AcceptChanges时，包含此种状态
                {                   
                    //CRUD-Add 大五条sql语句
                    string col = "";
                    string val = "";
                    for (int i = 0; i < dbDt.Columns.Count; i++)
                    {
                        // Only columns present in both the database table and the in-memory table
                        // are written; the column named exactly "Id" is never inserted.
                        if (!dr.Table.Columns.Contains(dbDt.Columns[i].ColumnName)) continue;
                        if (dbDt.Columns[i].ColumnName == "Id") continue;
                        col = col + "[" + dbDt.Columns[i].ColumnName + "],";
                        // short, int and Double columns are written bare, with an empty value
                        // becoming 0, and every other type is quoted. Example: Name "A" and Vol 5
                        // give insert into T([Name],[Vol]) values ('A',5).
                        if (dbDt.Columns[i].DataType == typeof(short) || dbDt.Columns[i].DataType == typeof(int) || dbDt.Columns[i].DataType == typeof(Double))
                        {
                            if (dr[dbDt.Columns[i].ColumnName].ToString() == "") val += "0,";
                            else val += dr[dbDt.Columns[i].ColumnName].ToString() + ",";
                        }
                        else
                        {
                            val += "'" + SqlText(dr[dbDt.Columns[i].ColumnName]) + "',";
                        }
                    }
                    //插入语句
                    lsSql.Add("insert into " + tbname + "(" + col.Trim(',') + ") values (" + val.Trim(',') + ")");
                }

                else if (dr.RowState == DataRowState.Modified)//有修改
                {
                    string col = "";
                    string val = "";
                    int pkCount = 0;
                    //更新语句
                    for (int i = 0; i < dbDt.Columns.Count; i++)
                    {
                        if (!dr.Table.Columns.Contains(dbDt.Columns[i].ColumnName)) continue;
                        //同时找主键
                        if (Pkey.Contains(dbDt.Columns[i].ColumnName))
                        {
                            // The first key column opens the WHERE text, and each later one is
                            // prefixed with " and ". The Original row version is used so the WHERE
                            // still finds the stored row after key values have been edited in
                            // memory.
                            if (pkCount > 0)
                            {
                                if (dbDt.Columns[i].DataType == typeof(short) || dbDt.Columns[i].DataType == typeof(int) || dbDt.Columns[i].DataType == typeof(Double))
                                {
                                    val = val + " and " + dbDt.Columns[i].ColumnName + "=" + dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original];//获取该行原值
                                }
                                else
                                {
                                    val = val + " and " + dbDt.Columns[i].ColumnName + "='" + SqlText(dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original]) + "'";//获取该行原值
                                }
                            }
                            else
                            {
                                if (dbDt.Columns[i].DataType == typeof(short) || dbDt.Columns[i].DataType == typeof(int) || dbDt.Columns[i].DataType == typeof(Double))
                                {
                                    val = val + dbDt.Columns[i].ColumnName + "=" + dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original];//获取该行原值
                                }
                                else
                                {
                                    val = val + dbDt.Columns[i].ColumnName + "='" + SqlText(dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original]) + "'";//获取该行原值
                                }
                                pkCount++;
                            }
                        }
                        // A key column is also eligible for the SET list, so a changed key value
                        // is both matched by its old value and set to its new one.
                        if (dbDt.Columns[i].DataType == typeof(short) || dbDt.Columns[i].DataType == typeof(int))
                        {
                            // An empty current value always writes "=0", without comparing against
                            // the original.
                            if (dr[dbDt.Columns[i].ColumnName].ToString() == "")
                            {
                                col = col + dbDt.Columns[i].ColumnName + "=0,";
                            }
                            else
                            {
                                // Numeric values are compared as doubles, and an unchanged column
                                // is left out of SET: original 5 and current 5 are skipped, while
                                // 5 changed to 6 adds Vol=6.
                                if (double.Parse(dr[dbDt.Columns[i].ColumnName, DataRowVersion.Current].ToString()) == double.Parse(dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original].ToString())) continue;//相等则不执行更新
                                col = col + dbDt.Columns[i].ColumnName + "=" + dr[dbDt.Columns[i].ColumnName] + ",";
                            }
                        }
                        else
                        {
                            if (dr[dbDt.Columns[i].ColumnName, DataRowVersion.Current].ToString() == dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original].ToString()) continue;//相等则不执行更新
                            col = col + dbDt.Columns[i].ColumnName + "='" + SqlText(dr[dbDt.Columns[i].ColumnName]) + "',";
                        }
                    }
                    // A modified row whose compared values all match its originals produces no
                    // statement and processing moves to the next row.
                    if (col == "") continue;
                    // Example result: update T set Vol=6 where Guid='abc'.
                    lsSql.Add("update " + tbname + " set " + col.Trim(',') + " where " + val);
                }

                else if (dr.RowState == DataRowState.Deleted)//行已被删除
                {
                    //删除语句
                    string val = "";
                    int pkeyCount = 0;
                    for (int i = 0; i < dbDt.Columns.Count; i++)
                    {
                        // A Deleted row has no Current version, so only Original values are read
                        // here to build the key match.
                        if (!dr.Table.Columns.Contains(dbDt.Columns[i].ColumnName)) continue;//数据库有，而界面上没有的字段，跳过不写
                        if (Pkey.Contains(dbDt.Columns[i].ColumnName))
                        {
                            if (pkeyCount > 0)
                            {
                                if (dbDt.Columns[i].DataType == typeof(short) || dbDt.Columns[i].DataType == typeof(int) || dbDt.Columns[i].DataType == typeof(Double))
                                {
                                    val = val + " and " + dbDt.Columns[i].ColumnName + "=" + dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original];//获取该行原值
                                }
                                else
                                {
                                    val = val + " and " + dbDt.Columns[i].ColumnName + "='" + SqlText(dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original]) + "'";//获取该行原值
                                }
                            }
                            else
                            {
                                if (dbDt.Columns[i].DataType == typeof(short) || dbDt.Columns[i].DataType == typeof(int) || dbDt.Columns[i].DataType == typeof(Double))
                                    val = val + dbDt.Columns[i].ColumnName + "=" + dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original];//获取该行原值
                                else
                                {
                                    val = val + dbDt.Columns[i].ColumnName + "='" + SqlText(dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original]) + "'";//获取该行原值
                                }
                                pkeyCount++;
                            }
                        }
                    }
                    // Example result: delete from T where Guid='abc' and Addr=3.
                    lsSql.Add("delete from " + tbname + " where " + val);
                }
            }
            return lsSql;
        }
        /// <summary>
        /// 根据DataRow的修改状况，生成相应insert/update/delete语句
        /// </summary>
        /// <param name="tbname"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static List<string> AutoSql(string tbname, DataRow dr,string Pkey)
        {
            // Handles a single row the same way as the table overload. Unlike that overload, it
            // leaves column names in inserts unbracketed, treats Double as numeric in updates, and
            // returns null instead of skipping when nothing changed.
            List<string> lsSql = new List<string>();
            if (tbname== "") return null;
            // Same empty schema query as the table overload, run once per call.
            DataTable dbDt = CSysMess.DB.ExecSql("select * from " + tbname + " where 1=2", false);

            if (dbDt == null) return null;
            if (dr.RowState == DataRowState.Added)//当行被添加后，并未AcceptChanges时，包含此种状态
            {               
                //CRUD-Add 大五条sql语句
                string col = ""; string val = "";
                for (int i = 0; i < dbDt.Columns.Count; i++)
                {
                    if (!dr.Table.Columns.Contains(dbDt.Columns[i].ColumnName)) continue;
                    if (dbDt.Columns[i].ColumnName == "Id") continue;
                    // Column names are written bare here, so the insert reads insert into
                    // T(Name,Vol) values ('A',5).
                    col = col + dbDt.Columns[i].ColumnName + ",";
                    if (dbDt.Columns[i].DataType == typeof(short) || dbDt.Columns[i].DataType == typeof(int) || dbDt.Columns[i].DataType == typeof(Double))
                    {
                        if (dr[dbDt.Columns[i].ColumnName].ToString() == "") val += "0,";
                        else val += dr[dbDt.Columns[i].ColumnName].ToString() + ",";
                    }
                    else
                    {
                        val += "'" + SqlText(dr[dbDt.Columns[i].ColumnName]) + "',";
                    }
                }
                //插入语句
                lsSql.Add("insert into " + tbname + "(" + col.Trim(',') + ") values (" + val.Trim(',') + ")");
            }

            else if (dr.RowState == DataRowState.Modified)//有修改
            {
                string col = ""; string val = "";
                //更新语句
                int pkCount = 0;
                for (int i = 0; i < dbDt.Columns.Count; i++)
                {
                    if (!dr.Table.Columns.Contains(dbDt.Columns[i].ColumnName)) continue;
                    // Same substring key test and first-versus-later " and " joining as the table
                    // overload, also reading the Original version.
                    if (Pkey.Contains(dbDt.Columns[i].ColumnName))
                    {
                        //同时找主键
                        if (pkCount > 0)
                        {
                            if (dbDt.Columns[i].DataType == typeof(short) || dbDt.Columns[i].DataType == typeof(int) || dbDt.Columns[i].DataType == typeof(Double))
                            {
                                val = val + " and " + dbDt.Columns[i].ColumnName + "=" + dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original];//获取该行原值
                            }
                            else
                            {
                                val = val + " and " + dbDt.Columns[i].ColumnName + "='" + SqlText(dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original]) + "'";//获取该行原值
                            }
                        }
                        else
                        {
                            if (dbDt.Columns[i].DataType == typeof(short) || dbDt.Columns[i].DataType == typeof(int) || dbDt.Columns[i].DataType == typeof(Double))
                            {
                                val = val + dbDt.Columns[i].ColumnName + "=" + dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original];//获取该行原值
                            }
                            else
                            {
                                val = val + dbDt.Columns[i].ColumnName + "='" + SqlText(dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original]) + "'";//获取该行原值
                            }
                            pkCount++;
                        }
                    }
                    // Double is included with short and int here, so Double columns are compared
                    // as numbers and written unquoted.
                    if (dbDt.Columns[i].DataType == typeof(short) || dbDt.Columns[i].DataType == typeof(int) || dbDt.Columns[i].DataType == typeof(Double))
                    {
                        if (dr[dbDt.Columns[i].ColumnName].ToString() == "")
                        {
                            col = col + dbDt.Columns[i].ColumnName + "=0,";
                        }
                        else
                        {
                            if (double.Parse(dr[dbDt.Columns[i].ColumnName, DataRowVersion.Current].ToString()) == double.Parse(dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original].ToString())) continue;//相等则不执行更新
                            col = col + dbDt.Columns[i].ColumnName + "=" + dr[dbDt.Columns[i].ColumnName] + ",";
                        }
                    }
                    else
                    {
                        if (dr[dbDt.Columns[i].ColumnName, DataRowVersion.Current].ToString() == dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original].ToString()) continue;//相等则不执行更新
                        col = col + dbDt.Columns[i].ColumnName + "='" + SqlText(dr[dbDt.Columns[i].ColumnName]) + "',";
                    }
                }
                // Null here means the modified row had no changed column, while an empty list
                // means the row state was Unchanged or Detached.
                if (col == "") return null;
                lsSql.Add("update " + tbname + " set " + col.Trim(',') + " where " + val);
            }

            else if (dr.RowState == DataRowState.Deleted)//行已被删除
            {
                //删除语句
                string val = ""; int keyCount = 0;
                for (int i = 0; i < dbDt.Columns.Count; i++)
                {
                    if (!dr.Table.Columns.Contains(dbDt.Columns[i].ColumnName)) continue;//数据库有，而界面上没有的字段，跳过不写
                    if (Pkey.Contains(dbDt.Columns[i].ColumnName))
                    {
                        if (keyCount > 0)
                        {
                            if (dbDt.Columns[i].DataType == typeof(short) || dbDt.Columns[i].DataType == typeof(int) || dbDt.Columns[i].DataType == typeof(Double))
                            {
                                // The key values are again read from the Original version, since a
                                // deleted row has no Current version.
                                val = val + " and " + dbDt.Columns[i].ColumnName + "=" + dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original].ToString();
                            }
                            else
                            {
                                val = val + " and " + dbDt.Columns[i].ColumnName + "='" + SqlText(dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original]) + "'";
                            }
                        }
                        else
                        {
                            if (dbDt.Columns[i].DataType == typeof(short) || dbDt.Columns[i].DataType == typeof(int) || dbDt.Columns[i].DataType == typeof(Double))
                                val = val + dbDt.Columns[i].ColumnName + "=" + dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original].ToString();
                            else
                            {
                                val = val + dbDt.Columns[i].ColumnName + "='" + SqlText(dr[dbDt.Columns[i].ColumnName, DataRowVersion.Original]) + "'";
                            }
                            keyCount++;
                        }
                    }
                }
                lsSql.Add("delete from " + tbname + " where " + val);
            }
            // Holds at most one statement, because a single row has one RowState.
            return lsSql;
        }
        #endregion
    }
}
