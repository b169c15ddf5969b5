/*
 * Runs a firmware upgrade over a USB HID link. Settings live in Update.XML beside the executable,
 * in two tables: a one-row settings table kept in dt, and a language-text table kept in
 * CCommon.LangDt. Choosing a .bin file, by button or by drag-drop, stores its path in dt, rewrites
 * the XML and splits the file into a product id, a change summary and payload bytes. Start sends
 * one command frame. Each device reply then arrives in DevRecData: the first reply triggers a
 * reconnect and builds the full frame queue, and every later reply releases the next frame.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AppControl;
using System.Threading;
using System.IO;
using System.Xml;

namespace FirmwareUpdate
{
    public partial class UpdateFrm : Win8Form
    { 
        /// <summary>
        /// InitializeComponent must run before BindingDrop, because BindingDrop walks the child
        /// controls the designer creates. Any failure while loading settings is swallowed, so dt
        /// can stay null and no firmware is preloaded.
        /// </summary>
        public UpdateFrm()
        {
            InitializeComponent();           
            BindingDrop(this);
            try
            {
                string path = Application.StartupPath + "\\Update.XML";
                if (!File.Exists(path))
                {
                    InitiTable();
                }
                else
                {
                    // When no language has been chosen yet, a zh-CN UI culture selects L001 and
                    // any other culture selects L003.
                    if (CCommon.LangType == null || CCommon.LangType == "")
                    {
                        string sysLan = System.Globalization.CultureInfo.InstalledUICulture.Name;
                        CCommon.LangType = (sysLan == "zh-CN") ? "L001" : "L003";
                    }
                    // ReadXmlTable writes the current LangType into the file first, so the DataSet
                    // read next already carries it in dt row 0; Tables[1] becomes the text table
                    // used by CCommon.
                    ReadXmlTable(path);
                    DataSet ds = new DataSet();
                    ds.ReadXml(path);
                    dt = ds.Tables[0];
                    CCommon.LangDt = ds.Tables[1];
                }
                // ReadBinMess copies langtype from dt back into CCommon.LangType, so dt must be
                // loaded before this call.
                ReadBinMess();
            }
            catch { }
        }
        /// <summary>
        /// Stores the language and persists it to the XML file. When the file is missing, a fresh
        /// default file is written instead. dt and the control texts are not refreshed here.
        /// </summary>
        public string Lang
        {
            set
            {
                CCommon.LangType = value;
                try
                {
                    string path = Application.StartupPath + "\\Update.XML";
                    if (!File.Exists(path))
                    {
                        InitiTable();
                    }
                    else
                    {
                        ReadXmlTable(path);
                    }
                }
                catch { }
            }
        }
        private bool f = false;
        /// <summary>
        /// When false, closing the form ends the whole process through Environment.Exit; when true,
        /// only this form is closed.
        /// </summary>
        public bool ExitApp
        {
            get
            {
                return f;
            }
            set
            {
                f = value;
            }
        }
        /// <summary>
        /// Reads the whole DataSet before opening the file with FileMode.Create, because Create
        /// truncates the file. Row 0 of the first table must exist, otherwise the indexer throws
        /// and the callers' catch blocks discard the error. The output uses gb2312 with indentation
        /// 6, the same format as the other writers.
        /// </summary>
        static void ReadXmlTable(string path)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(path);
            ds.Tables[0].Rows[0]["langtype"] = CCommon.LangType;

            FileStream fileStream = new FileStream(path, FileMode.Create);
            XmlTextWriter xmlTextWriter = new XmlTextWriter(fileStream, System.Text.Encoding.GetEncoding("gb2312"));
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.Indentation = 6;
            xmlTextWriter.WriteStartDocument();
            ds.WriteXml(xmlTextWriter);
            xmlTextWriter.Close();
            fileStream.Close();
        } 

        /// <summary>
        /// Settings table with columns ports, brate, filename, filepath and langtype; every method
        /// reads and writes row 0 only.
        /// </summary>
        DataTable dt = null;
        
        /// <summary>
        /// 是否删除应用数据
        /// </summary>
        private bool _del = false;

        /// <summary>
        /// 收到回复
        /// </summary>
        private ManualResetEvent manualReset = new ManualResetEvent(false);

        /// <summary>
        /// 升级或回复 1为升级
        /// </summary>
        private int _num = 0;

        /// <summary>
        /// 超时判断
        /// </summary>
        private bool _stop = true;

        /// <summary>
        /// 发送暂存队列
        /// </summary>
        private Queue<byte[]> _tempList = new Queue<byte[]>();

        /// <summary>
        /// 是否需要生成数据帧
        /// </summary>
        private bool _addData = true;

        /// <summary>
        /// 设备在线状态
        /// </summary>
        private bool _online = false;
        
        /// <summary>
        /// 升级的数据
        /// </summary>
        private byte[] _binData = null;

        /// <summary>
        /// 升级的产品ID
        /// </summary>
        uint proId;
         
        /// <summary>
        /// The send thread is marked background so it cannot keep the process alive. DevRecData is
        /// subscribed here, so device replies are only handled once the form has loaded.
        /// </summary>
        private void UpdateFrm_Load(object sender, EventArgs e)
        { 
             
            SetColor();
            SetLang();
            UsbDataSend.SendThreadStart();//发送数据
            UsbDataSend.UpdateSendThd.IsBackground = true;
            UsbDataSend.DevRecData += new UsbDataSend.RecEvents(DevRecData);
        }

        /// <summary>
        /// 界面样式
        /// </summary>
        void SetColor()
        {
            Color c = AppControl.ControlMess.AppColor;
            ColorTable.CaptionActive = c;
            ColorTable.CaptionText = Color.White;
            btn_Ok.BaseColor = c;
            btn_Close.BaseColor = c;


        }

        /// <summary>
        /// 绑定拖拽
        /// </summary>
        /// <param name="p"></param>
        private void BindingDrop(Control p)
        {
            // The container itself gets the handlers too, not only its leaf controls, so a drop
            // anywhere on the form reaches c_DragDrop.
            p.AllowDrop = true;
            p.DragDrop += new DragEventHandler(c_DragDrop);
            p.DragEnter += new DragEventHandler(c_DragEnter);

            foreach (Control c in p.Controls)
            {
                if (c.Controls.Count > 0)
                {
                    BindingDrop(c);
                }
                else
                {
                    c.AllowDrop = true;
                    c.DragDrop += new DragEventHandler(c_DragDrop);
                    c.DragEnter += new DragEventHandler(c_DragEnter);
                }
            }
        }  

        /// <summary>
        /// 读取固件文件
        /// </summary>
        void ReadBinMess()
        {
            _binData = null;
            try
            {
                CCommon.LangType = dt.Rows[0]["langtype"].ToString();
                string path = dt.Rows[0]["filepath"].ToString();
                string filename = dt.Rows[0]["filename"].ToString();
                if (path == "" || filename == "") return;
                if (!File.Exists(path)) return;
                FileStream fss = new FileStream(path, FileMode.Open, FileAccess.Read);
                int len = (int)fss.Length;

                Encoding gout = Encoding.GetEncoding("gb2312");
                byte[] mess = new byte[4];

                fss.Position = 4;
                fss.Read(mess, 0, 4);
                int binMessLen = BitConverter.ToInt32(mess, 0);

                fss.Position = 8;
                byte[] messData = new byte[binMessLen];
                fss.Read(messData, 0, binMessLen);
                string strMess = gout.GetString(messData).TrimEnd();

                // The last character of the summary is a flag: "T" means the device's application
                // data is to be erased; any other character means no erase.
                if (strMess != "")
                {
                    string deltmp = strMess.Substring(strMess.Length - 1, 1); 
                    _del = deltmp == "T" ? true : false;
                }
                // The flag character is stripped before the summary is shown.
                txt_Update.Text = strMess.TrimEnd('T').TrimEnd('F');

                txt_BinPath.Text = path;
                byte[] _remainder = new byte[4];
                fss.Position = 0;
                fss.Read(_remainder, 0, 4);
                proId = BitConverter.ToUInt32(_remainder, 0);

                fss.Position = 4;
                fss.Read(mess, 0, 4);

                // Payload length is the total length minus the summary and the two 4-byte header
                // fields.
                int binLen = (int)fss.Length - binMessLen - 4 - 4;

                fss.Position = binMessLen + 4 + 4;
                byte[] bin = new byte[binLen];

                byte[] one = new byte[1];
                int num = 0;
                while (binLen > 0)
                {
                    fss.Read(one, 0, 1);
                    bin[num++] = one[0];
                    binLen -= 1;
                }

                _binData = bin;
                fss.Close();
            }
            catch 
            {
               
            }
        }

        /// <summary>
        /// 初始化XML文件
        /// </summary>
        void InitiTable()
        {
            dt = new DataTable();
            dt.Columns.Add("ports");
            dt.Columns.Add("brate");
            dt.Columns.Add("filename");
            dt.Columns.Add("filepath");
            dt.Columns.Add("langtype");

            DataRow dr = dt.NewRow();
            dr["ports"] = "COM1";
            dr["brate"] = 115200;
            dr["filename"] = "";
            dr["filepath"] = "";
            dr["langtype"] = "L001";
            dt.Rows.Add(dr);


            string path = Application.StartupPath + "\\Update.XML";
            DataSet ds = new DataSet();
            ds.Tables.Add(dt.Copy());
            ds.Tables[0].TableName = "dt1";
            
            DataTable extmp = CCommon.LoadDataFromExcel();

            ds.Tables.Add(extmp.Copy());
            ds.Tables[1].TableName = "dt2";
            CCommon.LangDt = ds.Tables[1];

            FileStream fileStream = new FileStream(path, FileMode.Create);
            XmlTextWriter xmlTextWriter = new XmlTextWriter(fileStream, System.Text.Encoding.GetEncoding("gb2312"));
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.Indentation = 6;
            xmlTextWriter.WriteStartDocument();
            ds.WriteXml(xmlTextWriter);
            xmlTextWriter.Close();
            fileStream.Close();
        }
 

        /// <summary>
        /// Cancel leaves everything unchanged. Otherwise the chosen path goes into dt, the firmware
        /// is reloaded, and both tables are written back, so the choice survives a restart. Any
        /// error is shown in a message box.
        /// </summary>
        private void btn_BinPath_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.DefaultExt = "bin";
                dlg.Filter = "Files(*.bin)|*.bin";
                dlg.Multiselect = false;
                if (dlg.ShowDialog() == DialogResult.Cancel) return;
                string file = dlg.FileName; 
                dt.Rows[0]["filepath"] = file;
                dt.Rows[0]["filename"] = dlg.SafeFileName;
                dt.Rows[0]["langtype"] = CCommon.LangType;
                ReadBinMess();

                string path = Application.StartupPath + "\\Update.XML";
                DataSet ds = new DataSet();
                ds.Tables.Add(dt.Copy());
                ds.Tables.Add(CCommon.LangDt.Copy());
                FileStream fileStream = new FileStream(path, FileMode.Create);
                XmlTextWriter xmlTextWriter = new XmlTextWriter(fileStream, System.Text.Encoding.GetEncoding("gb2312"));
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.Indentation = 6;
                xmlTextWriter.WriteStartDocument();
                ds.WriteXml(xmlTextWriter);
                xmlTextWriter.Close();
                fileStream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Requires a loaded payload, and asks for confirmation when the file's flag requests
        /// erasing application data. It then resets the progress and queue state and, if the USB
        /// device connects, sends a single start frame. The device's reply to that frame drives the
        /// rest of the upgrade through DevRecData.
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            if (_binData == null)
            {
                CCommon.ShowTips("C0008");
                return;
            }
            if (_del)//删除应用数据
            {
                if (CCommon.ShowYesNoQuestion("C0009") != DialogResult.Yes) return;
            }
            _tempList.Clear();
            // The maximum is the payload length plus three 128-unit steps, matching the three
            // command frames queued ahead of the data blocks. DevRecData adds 128 per released
            // frame.
            pBar.Maximum = _binData.Length + 128 * 3;
            pBar.Value = 0;
            _online = false;
            txt_Mess.AppendText(CCommon.GetText("C0010") + "\r\n\r\n");
            _stop = false;
            _num = 0;
            // Setting _addData to true makes the first reply build the frame queue instead of
            // reporting completion.
            _addData = true;

            bool u = false;
            try
            {
                // An exception from the connect call is treated the same as a failed connection.
                u = UsbDataSend.USBConect();
            }
            catch
            {
            }


            if (u)
            {
                //发送第一帧
                Ask ask = new Ask();
                ask.AskId = 0;
                byte[] fram = BuildFrame.CommandFormat(proId, 0x0100, ask);
                UsbDataSend.DevFrameList.Enqueue(fram);
            }
            else 
            {
                txt_Mess.AppendText(CCommon.GetText("C0011") + "\r\n\r\n");
            }
        }

        /// <summary>
        /// Stops the send thread and closes the USB device before the process exits or the form
        /// closes, depending on ExitApp.
        /// </summary>
        private void btn_Close_Click(object sender, EventArgs e)
        { 
            UsbDataSend.SendThreadClose();
            UsbDataSend.CloseUSB(); 
            if (!ExitApp)
            {
                Environment.Exit(0);
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Runs the body through Invoke so the controls, the queue and the flags are only touched
        /// on the UI thread. It returns early when the form has no handle, because Invoke needs
        /// one.
        /// </summary>
        private void DevRecData(byte[] returndata, uint err)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            this.Invoke((MethodInvoker)delegate
                 {
                     // A non-zero error code is logged and the progress is cleared. No further
                     // frame is sent, so the upgrade stops here.
                     if (err != 0)
                     {
                         txt_Mess.AppendText(CCommon.GetText("C0016") + err + "\r\n\r\n");
                         pBar.Value = 0;
                         return;
                     } 
                     _online = true;
                     _stop = true;
                     _num = 0;
                     // An empty queue has two meanings: with _addData still true this is the reply
                     // to the start frame, and with it false every queued frame has been answered.
                     if (_tempList.Count == 0)
                     {
                         if (_addData)
                         {
                             txt_Mess.AppendText(CCommon.GetText("C0012") + "\r\n\r\n");
                             //等待一个时间,确保设备重启成功,然后在进入倒计时
                             Thread.Sleep(1000);
                             DateTime dt = DateTime.Now;
                             bool Udevu = false;
                             while (dt.AddMilliseconds(7000) > DateTime.Now)
                             {
                                 UsbDataSend.CloseUSB();
                                 bool u1= UsbDataSend.USBConect();
                                 if (u1)
                                 {
                                     Udevu = true;
                                     break;
                                 }
                                 System.Threading.Thread.Sleep(2);
                             }
                             if (!Udevu)
                             {
                                 txt_Mess.AppendText(CCommon.GetText("C0013") + "\r\n\r\n");
                                 return;
                             }

                             // Cleared before the queue is built, so the reply to the final frame
                             // takes the completion branch.
                             _addData = false;
                             Ask ask = new Ask();
                             ask.AskId = 0;
                             //第一帧
                             byte[] fram = BuildFrame.CommandFormat(proId, 0x0100, ask);
                             _tempList.Enqueue(fram);
                             //第二帧
                             DataLen dl = new DataLen();
                             dl.Len = (uint)_binData.Length;
                             fram = BuildFrame.CommandFormat(proId, 0x0101, dl);
                             _tempList.Enqueue(fram);
                             //第三帧是否擦除应用数据
                             PresetDel pr = new PresetDel();
                             pr.Del = (uint)(_del ? 1 : 0);
                             fram = BuildFrame.CommandFormat(proId, 0x0103, pr);
                             _tempList.Enqueue(fram);

                             // Rounds the payload length up to a multiple of 128 to count the
                             // blocks. For example, 300 bytes rounds to 384, giving 3 blocks:
                             // offsets 0 and 128 with 128 bytes each, and offset 256 with the
                             // remaining 44 bytes. Their block numbers, yu1 - yu, are 0, 1 and 2.
                             int cplen = _binData.Length;
                             while (cplen % (128) != 0)
                                 cplen++;

                             int yu = cplen / 128;//128整数倍数据帧数
                             int yu1 = yu;
                             int index = 0;
                             while (yu > 0)
                             {
                                 if (yu > 1)
                                 {
                                     fram = BuildFrame.BuildBlock(proId, _binData, index, 128, yu1 - yu);
                                     _tempList.Enqueue(fram);
                                 }
                                 else if (yu == 1)
                                 {
                                     fram = BuildFrame.BuildBlock(proId, _binData, index, _binData.Length - index, yu1 - yu);
                                     _tempList.Enqueue(fram);
                                 }
                                 index += 128;
                                 yu--;
                             }
                             ask = new Ask();
                             ask.AskId = 1;
                             //结束帧
                             fram = BuildFrame.CommandFormat(proId, 0x0100, ask);
                             _tempList.Enqueue(fram);

                             // Only the first queued frame is sent now; each later reply releases
                             // one more.
                             UsbDataSend.DevFrameList.Enqueue(_tempList.Dequeue());
                         }
                         else
                         {
                             // Reaching here means the end frame was acknowledged, so the bar is
                             // filled regardless of the rounded step count.
                             pBar.Value = pBar.Maximum;
                             txt_Mess.AppendText(CCommon.GetText("C0014") + "\r\n\r\n");
                         }
                     }
                     else
                     {
                         // Capped at the maximum because the steps can overshoot. A 300-byte
                         // payload gives a maximum of 684, while its 6 released frames after the
                         // first would add 768.
                         pBar.Value = Math.Min(pBar.Value + 128, pBar.Maximum);
                         UsbDataSend.DevFrameList.Enqueue(_tempList.Dequeue());
                     }
                 });
        }

        /// <summary>
        /// Only the first dropped file is used. Its name must contain ".bin" anywhere, otherwise a
        /// tip is shown and nothing changes. On success it is stored and persisted exactly like a
        /// file picked with the button.
        /// </summary>
        void c_DragDrop(object sender, DragEventArgs e)
        {
            string file = ((Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString();
            

            string filename = Path.GetFileName(file);
            if (!filename.Contains(".bin"))
            {
                CCommon.ShowTips("C0015");
                return;
            }
            txt_BinPath.Text = file;
            dt.Rows[0]["filepath"] = file;
            dt.Rows[0]["filename"] = filename;
            dt.Rows[0]["langtype"] = CCommon.LangType;
            ReadBinMess();

            string path = Application.StartupPath + "\\Update.XML";
            DataSet ds = new DataSet();
            ds.Tables.Add(dt.Copy());
            ds.Tables.Add(CCommon.LangDt.Copy());
            FileStream fileStream = new FileStream(path, FileMode.Create);
            XmlTextWriter xmlTextWriter = new XmlTextWriter(fileStream, System.Text.Encoding.GetEncoding("gb2312"));
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.Indentation = 6;
            xmlTextWriter.WriteStartDocument();
            ds.WriteXml(xmlTextWriter);
            xmlTextWriter.Close();
            fileStream.Close();
        }

        /// <summary>
        /// Offers a link effect only for file drops, so other dragged data never reaches
        /// c_DragDrop.
        /// </summary>
        void c_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Link;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Performs the same shutdown as the close button. The process ends unless ExitApp is set.
        /// </summary>
        private void UpdateFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            UsbDataSend.SendThreadClose();
            UsbDataSend.CloseUSB(); 
            if (!ExitApp)
            {
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// 设置文字
        /// </summary>
        void SetLang()
        {
            Text = CCommon.GetText("C0001") + "  V1.0.8";
            lbl_FileText.Text = CCommon.GetText("C0002");
            lbl_Information.Text = CCommon.GetText("C0007");
            lbl_Proess.Text = CCommon.GetText("C0003");
            btn_Ok.Text = CCommon.GetText("C0004");
            btn_Close.Text = CCommon.GetText("C0005");
            lbl_Summary.Text = CCommon.GetText("C0006"); 
        }

    }
}
