/*
 * Connects the main form to the device link. On load it builds a placeholder project row for one
 * device, subscribes to the receive and send events of DataReceive and UsbDataSend, and starts the
 * timers. Device discovery runs from a broadcast (tm once at start, then tm_Broadcast and bworker
 * for retries) to InitiEvents, which rebuilds the device row from the reported info and starts
 * reading parameters. From then on each acknowledgement from the device arrives in ReadForAck.
 * ReadForAck sends the next frame from the shared _tempDic queue according to _readMark, so a
 * multi-frame transfer advances one frame per ack. Handlers raised on other threads go through
 * Invoke before they touch controls or the shared flags.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using DevOperate;
using AppControl;
using AppHelper;
using FirmwareUpdate;

namespace AppClient
{
    public partial class FrmMain : BaseForm, ILangForm
    {

        #region 系统事件

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The key becomes the guid of the single project row, and the send queues in DataSend
            // are looked up by it. InitiDevice must run before SetLanguage, because SetLanguage
            // reads CSysMess.CurDevRow.
            string newKey = DevOperate.CCommon.BuiltNewKey();
            InitiDevice(newKey);
            //初始化语言
            SetLanguage();
            //启动数据监视线程
            UsbDataSend.SendThreadStart();
            // A background thread does not keep the process alive after the form has gone.
            UsbDataSend.SendThd.IsBackground = true;
            //设备状态发生变化,刷新设备状态
            DataReceive.OnLineState += new DataReceive.RecEvents(SetState);
            //初始化设备回调函数
            DataReceive.InitiEvents += new DataReceive.NewEvents(this.InitiEvents);
            //设备断开事件
            UsbDataSend.DevOffLine += new UsbDataSend.OffLine(this.Broadcast_Event);
            // The designer sets SynchronizingObject to this form for all three timers, so their
            // Elapsed handlers run through the form's thread.
            this.tm_OnlineTest.Elapsed += new System.Timers.ElapsedEventHandler(tm_OnlineTest_Elapsed);
            // ReadForAck drives every multi-frame transfer, so it must be subscribed before any
            // read or load starts.
            DataReceive.RecAckEvents += new DataReceive.AckEvents(ReadForAck);
            this.tm_Broadcast.Elapsed += new System.Timers.ElapsedEventHandler(tm_Broadcast_Elapsed);
            this.tm.Elapsed += new System.Timers.ElapsedEventHandler(this.tm_Elapsed);
            //开启连接监视功能
            #region
            this.tm_OnlineTest.AutoReset = true;
            // The keep-alive check repeats every 1500 ms (the designer interval) for the whole
            // session.
            this.tm_OnlineTest.Enabled = true;
            #endregion
            #region
            this.tm_Broadcast.AutoReset = true;
            // The retry timer stays off until ts_Connect_Click or Broadcast_Event enables it.
            this.tm_Broadcast.Enabled = false;
            #endregion
            // tm is one-shot (AutoReset false in the designer, 1000 ms), and tm_Elapsed also
            // disables it after it broadcasts once.
            this.tm.Enabled = true;
        }
        /// <summary>
        /// 初始化输出通道表
        /// </summary>
        private void InitiOutTable()
        {
            // The table is rebuilt from scratch on each call, so no rows from an earlier device
            // remain. It ends with one row per key in ChModeList.
            AppCommon.OutSetDt = new DataTable();
            AppCommon.OutSetDt.Columns.Add("chn", typeof(string));
            AppCommon.OutSetDt.Columns.Add("text", typeof(string));
            AppCommon.OutSetDt.Columns.Add("Site", typeof(Byte));
            AppCommon.OutSetDt.Columns.Add("Side", typeof(Byte));
            AppCommon.OutSetDt.Columns.Add("Spk", typeof(Byte));
            // Precondition: CurDevRow is already set and holds a DevMess. InitiDevice and
            // InitiNewDev both set it before calling here.
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            foreach (string chn in dm.ChModeList.Keys)
            {
                DataRow nRow = AppCommon.OutSetDt.NewRow();
                nRow["chn"] = chn;
                nRow["Site"] = dm.ChModeList[chn].ChMode.Site;
                nRow["Side"] = dm.ChModeList[chn].ChMode.Side;
                nRow["Spk"] = dm.ChModeList[chn].ChMode.Speaker;
                // The display text is built from the same site, side and speaker values that are
                // stored in the row.
                nRow["text"] = AppCommon.SetOutName(dm.ChModeList[chn].ChMode.Site, dm.ChModeList[chn].ChMode.Side, dm.ChModeList[chn].ChMode.Speaker);
                AppCommon.OutSetDt.Rows.Add(nRow);
            }
            // AcceptChanges leaves every new row in the Unchanged state.
            AppCommon.OutSetDt.AcceptChanges();
        }
        /// <summary>
        /// 初始化设备连接
        /// </summary>
        /// <param name="newKey"></param>
        private void InitiDevice(string newKey)
        {
            // DevHelper.InlitTable is called only when the project table has never been created.
            if (CSysMess.ProjectDt == null)
            {
                DevHelper.InlitTable();
            }

            DataRow row = null;
            // The project keeps a single device row: the existing first row is reused, and only a
            // freshly made row is added (see isNew below).
            bool isNew = false;
            //初始化设备
            if (CSysMess.ProjectDt.Rows.Count == 0)
            {
                row = CSysMess.ProjectDt.NewRow();
                isNew = true;
            }
            else
            {
                row = CSysMess.ProjectDt.Rows[0];
            }
            row["guid"] = newKey;
            // _proid is a string field. Convert.ToUInt32 throws if it does not parse as a 32-bit
            // unsigned value.
            uint proId = Convert.ToUInt32(_proid);
            row["proid"] = proId;
            // The device name follows the sequence number, for example xh 1 gives "Device1".
            row["xh"] = DevOperate.CCommon.AutoId("", 0, "xh", CSysMess.ProjectDt);
            row["addr"] = 0;
            row["cpuid"] = 0;
            row["devname"] = "Device" + row["xh"];

            //获得通道设置及Unit 
            DataRow[] rows = CSysMess.DevListDt.Select("proid='" + proId + "'");
            // The unit name is set only when DevListDt has a row for this proid; otherwise the
            // column stays as it was.
            if (rows.Length > 0)
            {
                row["unit"] = rows[0]["devname"];
            }
            row["dt"] = CSysMess.ModuleDt[proId];
            row["defdt"] = CSysMess.DefValueDt[proId];
            DevMess dm = DevHelper.InlitDevMess(CSysMess.ModuleDt[proId], CSysMess.DefValueDt[proId], row);
            row["mess"] = dm;
            // CpVer 3 is the version InitiEvents compares with the one the device reports. A
            // mismatch in either direction stops initialisation.
            dm.CpVer = 3;
            // CurDevRow must be set before InitiOutTable, which reads it through CSysMess.
            CSysMess.CurDevRow = row;
            if (isNew) CSysMess.ProjectDt.Rows.Add(row);
            DevArchive aRchive = AppCommon.BuildArchive(row);
            // Archive slot 1 holds the "Default" preset, built from the values just loaded.
            // PresetFlag[1] = 1 marks that slot as present among the ten slots.
            dm.Aarhive[1] = aRchive;
            dm.PresetFlag = new byte[10];
            dm.PresetFlag[1] = 1;
            dm.BootPreset = 2;
            dm.ArchiveNames[1] = "Default";
            InitiOutTable();
            InitilFrom();
            RefreshForm();
        }

        /// <summary>
        /// 监测到连接新设备
        /// </summary>
        /// <param name="bm">方法</param>
        /// <param name="devInf"></param>
        /// <param name="devUint"></param>
        private void InitiNewDev(BaseMode bm, ProDevInf devInf,string devUint, bool online)
        {
            #region
            // Row 0 is overwritten rather than replaced, so its guid, and the DataSend queue keyed
            // by it, stay valid.
            DataRow nRow = CSysMess.ProjectDt.Rows[0];
            nRow["proid"] = devInf.ProId;
            nRow["addr"] = devInf.DevAddr;
            nRow["cpuid"] = devInf.CpuId;
            nRow["unit"] = devUint;
            nRow["dt"] = CSysMess.ModuleDt[devInf.ProId];
            nRow["defdt"] = CSysMess.DefValueDt[devInf.ProId];
            // A new DevMess replaces the old one with default values. The real device values are
            // read later by ReadForAck case 0.
            DevMess dm = DevHelper.InlitDevMess(CSysMess.ModuleDt[devInf.ProId], CSysMess.DefValueDt[devInf.ProId], nRow);
            dm.CpVer = 3;
            nRow["mess"] = dm;
            dm.BaseMode = bm;
            dm.DevInf = devInf;
            dm.Online = online;
            //更新预设1的数据
            DevArchive aRchive = AppCommon.BuildArchive(nRow);
            dm.Aarhive[1] = aRchive;
            // All ten flags start at 0 here, unlike InitiDevice, which marks slot 1.
            dm.PresetFlag = new byte[10];
            dm.ArchiveNames[1] = "Default";
           
            InitiOutTable();
            // No RefreshForm here. The forms are refreshed when ReadForAck case 0 has sent its
            // last frame.
            InitilFrom();
            #endregion
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitilFrom()
        {
            // Only entries that implement IForm are re-initialised; other open forms are skipped.
            foreach (string key in AppCommon.OpenForm.Keys)
            {
                if (!(AppCommon.OpenForm[key] is IForm)) continue;
                IForm frm = AppCommon.OpenForm[key] as IForm;
                frm.InitilFrom();
            }
        }
        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshForm()
        {
            // The output mode is refreshed from the current row before the child forms redraw.
            AppCommon.RefreshOutMode(CSysMess.CurDevRow);
            foreach (string key in AppCommon.OpenForm.Keys)
            {
                if (!(AppCommon.OpenForm[key] is IForm)) continue;
                IForm frm = AppCommon.OpenForm[key] as IForm;
                frm.RefreshForm();
            }
        }
        /// <summary>
        /// 设备连接状态发生改变
        /// </summary>
        /// <param name="key">设备key</param>
        private void SetState(string key)
        {
            // SetState is raised from the receive side, so the work is marshalled to the UI
            // thread. Invoke waits until that work has run.
            this.Invoke(new MethodInvoker(() =>
            {
                if (CSysMess.ProjectDt == null) return;
                if (_isDisConect) return;
                // The key is the device guid, the same value stored in ProjectDt and used for the
                // send queues.
                DataRow[] rows = CSysMess.ProjectDt.Select("guid='" + key + "'");
                if (rows.Length == 0) return;
                DevMess dm = rows[0]["mess"] as DevMess;
                CSysMess.Connected = dm.Online;
                // The Connect menu item can be used only while the device is offline.
                this.ts_Connect.Enabled = !dm.Online;
                this.lbl_State.ForeColor = dm.Online ? Color.Lime : Color.Red;
                this.
                    lbl_State.Text = dm.Online ? AppCommon.GetText("C0045") : AppCommon.GetText("C0046");
            }));
        }

        /// <summary>
        /// Disabling both panels stops the user from editing values while a multi-frame transfer is
        /// running.
        /// </summary>
        public void SetEnable(bool enable)
        {
            pnl_top.Enabled = enable;
            pnl_eq.Enabled = enable;
        }

        #region
        /// <summary>
        /// 不断发送保持串口的状态为连接，与主线程无关
        /// </summary>
        /// 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tm_OnlineTest_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // During a firmware update the USB link is closed, so no keep-alive is queued.
                if (_isUpdate) return;
                if (CSysMess.CurDevRow == null) return;
                DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
                if (!dm.Online) return;
                string key = CSysMess.CurDevRow["guid"].ToString();
                // A keep-alive is queued only when the device queue is empty. At most one waits at
                // a time, and none is mixed into a transfer already queued.
                if (DataSend.DevFrameList[key].Count > 0) return;
                DataFrame frame = FrameBuild.OnlineTest(CSysMess.CurDevRow);
                DataSend.DevFrameList[key].Enqueue(frame);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the repeating timer keeps running.
                LogHelper.WriteLog(CSysMess.DBConnecting, ex);
            }
        }
        #endregion

        /// <summary>
        /// 启动后广播设备一次
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tm_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Broadcasts once after start-up. Disabling the timer keeps it from firing again.
            FrameBuild.Broadcast(CSysMess.CurDevRow["guid"].ToString());
            this.tm.Enabled = false;
        }

        /// <summary>
        /// Runs every 1000 ms while enabled and counts the ticks on which the device is still
        /// offline.
        /// </summary>
        void tm_Broadcast_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (_isDisConect) return;
            if (_stop) return;
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            // Once the device answers, retries stop and the counter resets. _showOfflineTip is
            // also cleared, so the offline prompt below is shown only while that flag is still
            // true.
            if (dm.Online)
            {
                this.tm_Broadcast.Enabled = false;
                _num = 0;
                _showOfflineTip = false;
            }
            else
            {
                _num++;
                // Gives up after five offline ticks (about 5 s at 1000 ms): it stops broadcasting,
                // cancels the worker and wakes it from its wait.
                if (_num >= 5 && !dm.Online)
                {
                    _stop = true;
                    _num = 0;
                    if (this.bworker.IsBusy)
                    {
                        this.bworker.CancelAsync();
                        // CancelAsync only sets a request flag. Set is what releases the WaitOne
                        // that blocks bworker_DoWork.
                        this.manualReset.Set();
                    }
                    this.tm_Broadcast.Enabled = false;
                    CSysMess.IsConnecting = false;
                    if (!_showOfflineTip) return;
                    _showOfflineTip = false;
                    AppCommon.ShowTips("M0016");//设备未连接，无法通讯
                    // Yes keeps the application open; any other answer closes the main form.
                    if (AppCommon.ShowYesNoQuestion("M0049") == DialogResult.Yes) return;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It sends one broadcast, then blocks until manualReset is set.
        /// </summary>
        private void bworker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (_isDisConect) return;
                string newKey = CSysMess.ProjectDt.Rows[0]["guid"].ToString();
                DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
                if (dm.Online) return;
                // The USB connection is opened only when there is no port or no device attached to
                // it.
                if (UsbDataSend.UsbPort == null || UsbDataSend.UsbPort.SpecifiedDevice == null)
                {
                    bool b = UsbDataSend.USBConect();
                }
                CSysMess.IsConnecting = true;
                //广播设备
                DataSend.DevFrameList[newKey].Clear();
                FrameBuild.Broadcast(newKey);
                // Blocking here keeps bworker busy, so Broadcast_Event signals this run instead of
                // starting a second one.
                this.manualReset.WaitOne();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(CSysMess.DBConnecting, ex);
            }
        }

        #endregion
        /// <summary>
        /// 首次发现设备
        /// </summary>
        /// <param name="bm"></param>
        /// <param name="devInf"></param>
        private void InitiEvents(string key, BaseMode bm, ProDevInf inf)
        {
            // Invoke cannot run before the window handle exists, so events that arrive that early
            // are dropped.
            if (!this.IsHandleCreated) return;
            this.Invoke(new MethodInvoker(() =>
            {
              
                // Only product ids that have both a module table and a default-value table are
                // accepted; others are ignored without a message.
                if (!CSysMess.ModuleDt.ContainsKey(inf.ProId) || !CSysMess.DefValueDt.ContainsKey(inf.ProId)) return;
                DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
                // The reported version must equal dm.CpVer (3) exactly. For example, 4 shows M0050
                // and 2 shows M0051, and in both cases the device is not initialised.
                if (inf.CpVer > dm.CpVer)
                {
                    AppCommon.ShowTips("M0050");
                    return;
                }
                else if (inf.CpVer < dm.CpVer)
                {
                    AppCommon.ShowTips("M0051");
                    return;
                }
                //需要输入密码进行初始化
                if (inf.Pw1.ToString() != "")
                {
                    this.tm_Broadcast.Enabled = false;
                    DataSend.DevFrameList[CSysMess.CurDevRow["guid"].ToString()].Clear();
                    Frm010 frm = new Frm010(inf);
                    DialogResult dr = frm.ShowDialog();
                    frm.Dispose();
                    this.tm_Broadcast.Enabled = true;
                    if (dr != DialogResult.OK)
                    {
                        dm.Online = false;
                        SetState(CSysMess.ProjectDt.Rows[0]["guid"].ToString());
                        return;
                    }
                }

                CSysMess.IsConnecting = false;
                DataRow[] devName = CSysMess.DevListDt.Select("proid='" + inf.ProId + "'");
                // "DSP6-8" is used as the unit name only when DevListDt has no row for the proid.
                string unit = "DSP6-8";
                if (devName.Length > 0) unit = devName[0]["devname"].ToString();
                InitiNewDev(bm, inf, unit, true);
                SetState(CSysMess.ProjectDt.Rows[0]["guid"].ToString());
                // These flags arm the read sequence. _readMark 0 with _isAddFrame true makes the
                // first ack build the full read queue.
                _isRead = true;
                _isAddFrame = true;
                _readMark = 0;
                _stop = false;
                AppCommon.SetBar(this);
                ProPresetInfoGet inFo = new ProPresetInfoGet();
                 // This preset-info request is the first frame. Its acknowledgement enters case 0
                 // of ReadForAck.
                 FrameBuild.BuildFrame(CSysMess.CurDevRow, inFo, (ushort)CmdType.CMDSET_GLOBAL_GET_PRESETINFO, false);
            }));
        }
        /// <summary>
        /// 收到反馈帧
        /// </summary>
        /// <param name="key"></param>
        /// <param name="err"></param>
        private void ReadForAck(string key,uint err)
        {
            if (!this.IsHandleCreated) return;
            this.Invoke(new MethodInvoker(() =>
            {
                if (err != 0)
                {
                    // The message is the C0073 text followed by the numeric error code.
                    string eMess = AppCommon.GetText("C0073") + err;
                    AppCommon.ShowTips(eMess);
                    // A nonzero error ends a running read or load: the remaining frames are
                    // dropped, a save-all puts the current values back, and the main form is
                    // enabled again.
                    if (!_isRead) return;
                    DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
                    // For a save-all, _fac.Presets[0] holds the values captured from the current
                    // row before any preset was read.
                    if (_readMark == 1) AppCommon.TbCurrPreset(mess, _fac.Presets[0]);
                    mess.PresetIndex = 0;
                    _tempDic.Clear();
                    _isRead = false;
                    _readMark = 0;
                    SetEnable(true);
                    // The progress bar is a child control named "FrmBar", which AppCommon.SetBar
                    // adds to this form.
                    FrmBar efb = this.Controls["FrmBar"] as FrmBar;
                    if (efb != null) efb.Close();
                    return;
                }
                
                // Acks that arrive while no read is running, or when no progress bar is shown, are
                // ignored.
                if (!_isRead) return;
                FrmBar fb = this.Controls["FrmBar"] as FrmBar;
                if (fb == null) return;
                DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
                // Every branch sends at most one next frame per ack, so the device's replies set
                // the pace of the transfer.
                switch (_readMark)
                {
                    //上传全部数据
                    case 0:
                        if (_isAddFrame)
                        {
                            // The queue is built once: MCU parameters first, then the parameters
                            // of preset 0. The bar maximum is the total frame count.
                            Queue<DataFrame> dataQue = AppCommon.GetDevParam(CSysMess.CurDevRow, FrameBuild.GetParam, 0, true);
                            _tempDic = AppCommon.GetMcuParam(CSysMess.CurDevRow, (ushort)CmdType.CMDSET_GET_ALL_PARAM);
                            while (dataQue.Count > 0)
                            {
                                _tempDic.Enqueue(dataQue.Dequeue());
                            }
                            _isAddFrame = false;
                            fb.BarValue = 0;
                            fb.Maximum = _tempDic.Count;
                            SetEnable(false);
                        }
                        // An empty queue means the last frame has been acknowledged, so the
                        // sequence finishes and the forms are refreshed.
                        if (_tempDic.Count == 0)
                        {
                            fb.BarValue = fb.Maximum;
                            SetEnable(true);
                            RefreshForm();
                            _readMark = 0;
                            _isRead = false;
                            fb.Close();
                        }
                        else
                        {
                            // The bar shows the frames already sent. For example, with Maximum 40
                            // and 15 frames left it shows 25.
                            fb.BarValue = fb.Maximum - _tempDic.Count;
                            DataSend.DevFrameList[key].Enqueue(_tempDic.Dequeue());
                        }
                        break;
                    //保存预设文件
                    case 1:
                        // An empty queue means one preset has been read into the current row. It
                        // is captured into its _fac slot, and the next flagged slot is searched
                        // for.
                        if (_tempDic.Count == 0)
                        {
                            _fac.Presets[(int)_presetIndex] = AppCommon.BuildArchive(CSysMess.CurDevRow);
                            _fac.PresetNames[(int)_presetIndex] = dm.ArchiveNames[(int)_presetIndex];
                            bool isOver = false;
                            // Only later slots are scanned. For example, with flags on slots 2 and
                            // 5, finishing 2 starts 5, and finishing 5 finds nothing more.
                            for (int i = (int)_presetIndex + 1; i < _fac.Presets.Length; i++)
                            {
                                if (dm.PresetFlag[i] != 1) continue;
                                _presetIndex = (byte)i;
                                _tempDic = AppCommon.GetDevParam(CSysMess.CurDevRow, FrameBuild.GetParam,_presetIndex, false);
                                DataSend.DevFrameList[key].Enqueue(_tempDic.Dequeue());
                                isOver = true;
                                break;
                            }
                            if (!isOver)
                            {
                                fb.BarValue = fb.Maximum;
                                _readMark = 0;
                                // Reading the presets overwrote the current row, so the values
                                // captured in slot 0 are put back.
                                AppCommon.TbCurrPreset(dm, _fac.Presets[0]);
                                SetEnable(true);
                                _isRead = false;
                                dm.PresetIndex = 0;
                                fb.Close();
                                // The file is written only after the last flagged preset has been
                                // read.
                                SaveFac(_fac, _savePath);
                            }
                        }
                        else
                        {
                            // _barCount counts down across all presets, because the bar maximum is
                            // frames per preset times the number of presets.
                            _barCount--;
                            fb.BarValue = fb.Maximum - _barCount;
                            DataSend.DevFrameList[key].Enqueue(_tempDic.Dequeue());
                        }
                        break;
                    //加载全部预设文件
                    case 2:
                        if (_tempDic.Count == 0)
                        {
                            fb.BarValue = fb.Maximum;
                            // Aarhive[0] was set to the boot preset by ts_LoadAll_Click, so the
                            // view ends on that preset.
                            AppCommon.TbCurrPreset(dm, dm.Aarhive[0]);
                            dm.PresetIndex = 0;
                            SetEnable(true);
                            _isRead = false;
                            _readMark = 0;
                            RefreshForm();
                            fb.Close();
                        }
                        else
                        {
                            fb.BarValue = fb.Maximum - _tempDic.Count;
                            DataSend.DevFrameList[key].Enqueue(_tempDic.Dequeue());
                        }
                        break;
                    //从文件加载到DSP或恢复出厂设置
                    case 3:
                        if (_tempDic.Count == 0)
                        {
                            fb.BarValue = fb.Maximum;
                            // Case 3 serves both single-file loads and factory reset, and it
                            // finishes by refreshing every form.
                            RefreshForm();
                            SetEnable(true);
                            _isRead = false;
                            _readMark = 0;
                            fb.Close();
                        }
                        else
                        {
                            fb.BarValue = fb.Maximum - _tempDic.Count;
                            DataSend.DevFrameList[key].Enqueue(_tempDic.Dequeue());
                        }
                        break;
                }
            }));
        }
        /// <summary>
        /// 断开提醒
        /// </summary>
        private void Broadcast_Event(string key)
        {
            // Raised by UsbDataSend.DevOffLine. The work is marshalled to the UI thread with
            // Invoke.
            MethodInvoker inv = null;
            #region
            try
            {
                if (!this.IsHandleCreated) return;
                if (inv == null) inv = new MethodInvoker(() =>
                {
                    // While _stop is set, these events do nothing until ts_Connect_Click clears
                    // it.
                    if (_stop) return;
                    SetState(key);
                    DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
                    // Online: retries stop and a waiting worker is released. Offline: the worker
                    // and the retry timer start, or, if the worker is already running, it is
                    // released from its wait.
                    if (dm.Online)
                    {
                        _stop = true;
                        _num = 0;
                        this.tm_Broadcast.Enabled = false;
                        CSysMess.IsConnecting = false;
                        if (this.bworker.IsBusy) { this.bworker.CancelAsync(); this.manualReset.Set(); }
                    }
                    else
                    {
                        if (!this.bworker.IsBusy)
                        {
                            CSysMess.IsConnecting = true;
                            this.tm_Broadcast.Enabled = true;
                            this.bworker.RunWorkerAsync();
                        }
                        else this.manualReset.Set();
                    }
                });
                // Invoke is synchronous. Any exception, including one from a closed form, is
                // swallowed by the empty catch.
                this.Invoke(inv);
            }
            catch { }
            #endregion
        }
    }
}
