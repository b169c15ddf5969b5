/*
 * Handles the menu and title-bar buttons: connecting, saving and loading settings files, firmware
 * update, language, password, factory reset and closing. A file holds one serialized DevFactory. A
 * single-device file carries one archive plus the MCU preset; a "Sets" file carries every preset
 * slot. Online transfers all follow the same order: fill _tempDic, set _readMark and _isRead,
 * disable the panels, show the progress bar, and enqueue only the first frame. ReadForAck then
 * sends the rest one ack at a time.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevOperate;
using System.IO.Ports;
using System.IO;
using AppControl;
using System.Drawing;
using System.Collections.Generic;
using FirmwareUpdate;
using AppHelper;

namespace AppClient
{
    public partial class FrmMain : BaseForm,ILangForm
    {
        /// <summary>
        /// 按钮打开菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_File_Click(object sender, EventArgs e)
        {
          // The menu opens just below the File button.
          Menu_File.Show(this.btn_File, 0, this.btn_File.Height);
        }
        /// <summary>
        /// 连接设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ts_Connect_Click(object sender, EventArgs e)
        {
            // Clears the stop flags so tm_Broadcast_Elapsed and Broadcast_Event act again.
            // Enabling the retry timer means a device that never answers is given up after five
            // ticks.
            string newKey = CSysMess.ProjectDt.Rows[0]["guid"].ToString();
            UsbDataSend.SetWait(false);
            _isDisConect = false;
            _num = 0;
            _stop = false;
            //广播设备
            this.tm_Broadcast.Enabled = true;
            FrameBuild.Broadcast(newKey);
        }
        /// <summary>
        /// 关于
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ts_About_Click(object sender, EventArgs e)
        {
            FrmAbout frm = new FrmAbout();
            frm.ShowDialog();
        }


        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        #region 保存全部参数
        private void btn_SaveAll_Click(object sender, EventArgs e)
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            // Save-all needs the device, because presets 2 and above are read back from it.
            if (!dm.Online) return;
            SaveFileDialog saveDia = new SaveFileDialog();
            string title = CSysMess.CurDevRow["unit"] + "Sets";
            // The extension is the unit name followed by "Sets"; for example, unit "U1" gives the
            // filter "*.U1Sets".
            saveDia.Filter = title + " files(*." + title + ")|*." + title;
            saveDia.FilterIndex = 1;
            saveDia.RestoreDirectory = true;
            if (!(saveDia.ShowDialog() == DialogResult.OK)) return;
            _savePath = saveDia.FileName;
            //创建出厂
            _fac = new DevFactory();
            _fac.DevUint = CSysMess.CurDevRow["unit"].ToString();
            // Both arrays are sized by PresetFlag, which InitiDevice and InitiNewDev create with
            // ten slots.
            _fac.PresetNames = new string[dm.PresetFlag.Length];
            _fac.Presets = new DevArchive[dm.PresetFlag.Length];
            _fac.ProId = Convert.ToUInt32(CSysMess.CurDevRow["proid"].ToString());
            // Slot 0 holds the current values and slot 1 the default archive. Slots 2 and above
            // are filled from the device by ReadForAck case 1.
            _fac.Presets[0] = AppCommon.BuildArchive(CSysMess.CurDevRow);
            _fac.Presets[1] = dm.Aarhive[1];
            _fac.PresetNames[0] = dm.ArchiveNames[0];
            _fac.PresetNames[1] = dm.ArchiveNames[1];
            _fac.CurrentPreset = dm.CurrentPreset;
            _fac.BootPreset = dm.BootPreset;
            _fac.McuPreset = AppCommon.BuildMcuPreset(CSysMess.CurDevRow);
            int num = 0;
            // Delays are copied in dictionary enumeration order into the array that BuildMcuPreset
            // has prepared.
            foreach (string key in dm.RemDelayList.Keys)
            {
                var tempKey = key;
                _fac.McuPreset.RemDelayList[num] = dm.RemDelayList[tempKey];
                num++;
            }
            if (dm.IOMixerList.Keys.Count > 0)
            {
                // Rows are modes and columns are the keys of the current input mode. The mode
                // value itself is the row index, so modes 0 and 1 fill rows 0 and 1.
                _fac.McuPreset.IOMixerList = new ProIOMixer[dm.IOMixerList.Keys.Count, dm.IOMixerList[dm.Audio.InputMode.Mode].Keys.Count];
                foreach (uint mode in dm.IOMixerList.Keys)
                {
                    num = 0;
                    foreach (string key in dm.IOMixerList[mode].Keys)
                    {
                        var tempKey = key;
                        _fac.McuPreset.IOMixerList[mode, num] = dm.IOMixerList[mode][tempKey];
                        num++;
                    }
                }
            }
            _fac.McuPreset.ChModeList = new ProChMode[dm.ChModeList.Keys.Count];
            num = 0;
            foreach (string key in dm.ChModeList.Keys)
            {
                var tempKey = key;
                _fac.McuPreset.ChModeList[num] = dm.ChModeList[tempKey];
                num++;
            }
            #region 读预设文件
            _presetIndex = 2;
            if (dm.Online)
            {
                // Counts the flagged slots from 2 upward to size the progress bar.
                int presetCount = 0;
                for (int i = _presetIndex; i < _fac.Presets.Length; i++)
                {
                    if (dm.PresetFlag[i] != 1) continue;
                    presetCount++;
                }
                if (presetCount > 0)
                {
                    _tempDic = AppCommon.GetDevParam(CSysMess.CurDevRow, FrameBuild.GetParam, _presetIndex,false);
                    // The total is frames per preset times the number of presets; for example, 30
                    // frames and 3 presets give 90.
                    _barCount = _tempDic.Count * presetCount;
                    AppCommon.SetBar(this);
                    FrmBar fb = this.Controls["FrmBar"] as FrmBar;
                    fb.Maximum = _barCount;
                }
                else
                {
                    // With no flagged presets there is nothing to read, so the file is written at
                    // once.
                    SaveFac(_fac, _savePath);
                }
                _presetIndex = 2;
                // Only the first flagged slot is started here; each later slot is started by
                // ReadForAck case 1.
                for (int i = _presetIndex; i < _fac.Presets.Length; i++)
                {
                    if (dm.PresetFlag[i] != 1) continue;
                    _presetIndex = (byte)i;
                    _tempDic = AppCommon.GetDevParam(CSysMess.CurDevRow, FrameBuild.GetParam,_presetIndex,false);
                    SetEnable(false);
                    _readMark = 1;
                    _isRead = true;
                    // Only the first frame is queued; each ack sends the next.
                    DataSend.DevFrameList[CSysMess.CurDevRow["guid"].ToString()].Enqueue(_tempDic.Dequeue());
                    break;
                }
            }
            #endregion
        }
        /// <summary>
        /// 保存预设方法
        /// </summary>
        /// <param name="fac"></param>
        private void SaveFac(DevFactory fac,string path)
        {
            try
            {
                // FileMode.Create overwrites an existing file. On failure the M0007 text is shown
                // followed by the exception details.
                byte[] b = ObjHelper.SerializeObject(fac);
                FileStream fs = new FileStream(path, FileMode.Create);
                fs.Write(b, 0, b.Length);
                fs.Flush();
                fs.Close();
                AppCommon.ShowTips("M0002");
            }
            catch (Exception ex)
            {
                string mess = AppCommon.GetText("FrmMessBox", "M0007") + ex.ToString();
                AppCommon.ShowTips(mess);
            }
        }
        #endregion

        #region 打开
        /// <summary>
        /// 打开主机全部参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ts_LoadAll_Click(object sender, EventArgs e)
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            // Loading all presets sends them to the device, so nothing is done while offline.
            if (!dm.Online) return;
            OpenFileDialog openFile = new OpenFileDialog();
            string title = CSysMess.CurDevRow["unit"] + "Sets";
            openFile.Filter = title + " files(*." + title + ")|*." + title;
            openFile.FilterIndex = 1;
            openFile.RestoreDirectory = true;
            if (!(openFile.ShowDialog() == DialogResult.OK)) return;
            string path = openFile.FileName;
            // Any "@" in the message text is removed before it is shown.
            string str = AppCommon.GetText("FrmMessBox", "M0009").Replace("@", "");
            if (!(AppCommon.ShowYesNoQuestion(str) == DialogResult.Yes)) return;
            //更新出厂预设
            DevArchive aRchive = AppCommon.BuildArchive(CSysMess.CurDevRow);
            // The current values are captured first; this slot is replaced by the boot preset
            // further down.
            dm.Aarhive[0] = aRchive;
            //读预设文件
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                byte[] s = new byte[fs.Length];
                fs.Read(s, 0, (int)fs.Length);
                fs.Close();
                object obj = ObjHelper.DeserializeObject(s);
                _fac = (DevFactory)obj;
                // A file from another product id is rejected with M0005.
                if (Convert.ToUInt32(CSysMess.CurDevRow["proid"].ToString()) != _fac.ProId)
                {
                    AppCommon.ShowTips("M0005");
                    return;
                }
                _tempDic.Clear();
                DataFrame dataFrame = null;
                _presetIndex = 2;
                //在线情况下进行发送参数
                if (dm.Online)
                {
                    #region
                    //预设
                    Queue<DataFrame> dataQue = new Queue<DataFrame>();
                    // Each non-null slot from 2 upward adds a copy SET frame, the preset
                    // parameters, a save frame with its name, and a copy OVER frame.
                    for (int i = _presetIndex; i < _fac.Presets.Length; i++)
                    {
                        if (_fac.Presets[i] == null) continue;
                        _presetIndex = (byte)i;
                        dm.PresetFlag[_presetIndex] = 1;
                        dm.ArchiveNames[_presetIndex] = _fac.PresetNames[i];

                        //当前预设
                        AppCommon.TbCurrPreset(dm, _fac.Presets[_presetIndex]);
                        //保存预设传输命令
                        ProPresetCopy copy = new ProPresetCopy();
                        copy.PresetNo = (uint)_presetIndex;
                        copy.SaveFlag = (uint)OpFlag.SET;
                        dataFrame = FrameBuild.BuildFrame(CSysMess.CurDevRow, copy, (ushort)CmdType.CMDSET_GLOBAL_COPY_PRESET);
                        _tempDic.Enqueue(dataFrame);
                        //预设参数组合
                        dataQue = AppCommon.GetDevParam(CSysMess.CurDevRow, 5, _presetIndex, false);
                        while (dataQue.Count > 0)
                        {
                            _tempDic.Enqueue(dataQue.Dequeue());
                        }
                        //保持命令
                        ProPresetSave save = new ProPresetSave();
                        save.PresetNo = _presetIndex;
                        // The preset name is sent as UTF-8 bytes.
                        save.PresetName = System.Text.Encoding.GetEncoding("utf-8").GetBytes(_fac.PresetNames[i]);
                        dataFrame = FrameBuild.BuildFrame(CSysMess.CurDevRow, save, (ushort)CmdType.CMDSET_GLOBAL_SAVE_PRESET);
                        _tempDic.Enqueue(dataFrame);
                        //发送完成的指令
                        copy.SaveFlag = (uint)OpFlag.OVER;
                        dataFrame = FrameBuild.BuildFrame(CSysMess.CurDevRow, copy, (ushort)CmdType.CMDSET_GLOBAL_COPY_PRESET);
                        _tempDic.Enqueue(dataFrame);
                    }
                    //返回当前预设
                    AppCommon.TbCurrMcuPreset(dm, _fac.McuPreset);
                    //MCU参数
                    dataQue = AppCommon.GetMcuParam(CSysMess.CurDevRow, (ushort)CmdType.CMDSET_INIT_MCU_PARAM);
                    while (dataQue.Count > 0)
                    {
                        _tempDic.Enqueue(dataQue.Dequeue());
                    }
                    //设置当前预设
                    ProPresetInfoGet info = new ProPresetInfoGet();
                    dataFrame = FrameBuild.BuildFrame(CSysMess.CurDevRow, info, (ushort)CmdType.CMDSET_GLOBAL_GET_PRESETINFO);
                    _tempDic.Enqueue(dataFrame);
                    //加载默认预设
                    _presetIndex = (byte)_fac.BootPreset;
                    ProPresetLoad load = new ProPresetLoad();
                    load.LoadNo = _presetIndex;
                    DataFrame frame = FrameBuild.BuildFrame(CSysMess.CurDevRow, load, (ushort)CmdType.CMDSET_GLOBAL_LOAD_PRESET);
                    _tempDic.Enqueue(frame);
                    ////发电平的预设
                    AppCommon.TbCurrPreset(dm, _fac.Presets[_fac.BootPreset]);
                    //更新出厂预设
                    dm.Aarhive[0] = _fac.Presets[_fac.BootPreset];
                    //执行发送数据命令
                    SetEnable(false);
                    AppCommon.SetBar(this);
                    FrmBar fb = this.Controls["FrmBar"] as FrmBar;
                    // The maximum is taken before the first frame is dequeued, so it counts every
                    // frame.
                    fb.Maximum = _tempDic.Count;
                    _readMark = 2;

                    _isAddFrame = false;
                    _isRead = true;
                    DataSend.DevFrameList[CSysMess.CurDevRow["guid"].ToString()].Enqueue(_tempDic.Dequeue());
                    #endregion
                }
            }
        }
        /// <summary>
        /// 导入单一主机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ts_Load_Click(object sender, EventArgs e)
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            OpenFileDialog openFile = new OpenFileDialog();
            // Single-device files use a fixed extension, unlike the unit-based "Sets" files.
            string title = "LanvirelSet";
            openFile.Filter = title + " files(*." + title + ")|*." + title;
            openFile.FilterIndex = 1;
            openFile.RestoreDirectory = true;
            if (!(openFile.ShowDialog() == DialogResult.OK)) return;
            _path = openFile.FileName;
            using (FileStream fs = new FileStream(_path, FileMode.Open, FileAccess.Read))
            {
                byte[] s = new byte[fs.Length];
                fs.Read(s, 0, (int)fs.Length);
                fs.Close();
                object obj = ObjHelper.DeserializeObject(s);
                _fac = (DevFactory)obj;
                // A file from another product id is ignored without a message.
                if (Convert.ToUInt32(CSysMess.CurDevRow["proid"].ToString()) != _fac.ProId) return;
                //备份当前参数
                dm.Aarhive[20] = AppCommon.BuildArchive(CSysMess.CurDevRow);
                //当前预设
                AppCommon.TbCurrPreset(dm, _fac.Presets[0]);
                if (dm.Online)
                {
                    //导入文件后是否发送电脑端文件
                    if (!(AppCommon.ShowYesNoQuestion("M0032") == DialogResult.Yes)) return;
                    // Answering No leaves the loaded values on screen without sending them.
                    _tempDic = AppCommon.GetDevParam(CSysMess.CurDevRow, 5, 0, false);
                    ////发电平的预设
                    AppCommon.TbCurrMcuPreset(dm, _fac.McuPreset);
                    Queue<DataFrame> dataQue = new Queue<DataFrame>();
                    // MCU frames follow the preset-0 parameter frames in the same queue.
                    dataQue = AppCommon.GetMcuParamForCurr(CSysMess.CurDevRow, (ushort)CmdType.CMDSET_INIT_MCU_PARAM);
                    while (dataQue.Count > 0)
                    {
                        _tempDic.Enqueue(dataQue.Dequeue());
                    }
                    AppCommon.SetBar(this);
                    FrmBar fb = this.Controls["FrmBar"] as FrmBar;
                    fb.Maximum = _tempDic.Count;
                    //执行发送数据命令
                    _isAddFrame = false;
                    SetEnable(false);
                    // Case 3 ends the sequence by refreshing the forms and enabling the panels.
                    _readMark = 3;
                    _isRead = true;
                    DataSend.DevFrameList[CSysMess.CurDevRow["guid"].ToString()].Enqueue(_tempDic.Dequeue());
                }
                else
                {
                    // Offline, the loaded values are only shown.
                    RefreshForm();
                }
            }
        }


        #endregion


        /// <summary>
        /// 保存预设
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        #region 保存当时设置点的预设
        private void ts_Save_Click(object sender, EventArgs e)
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            //预设
            if (_path == "")
            {
                SaveFileDialog saveDia = new SaveFileDialog();
                string title = "LanvirelSet";
                saveDia.Filter = title + " files(*." + title + ")|*." + title;
                saveDia.FilterIndex = 1;
                saveDia.RestoreDirectory = true;
                if (!(saveDia.ShowDialog() == DialogResult.OK)) return;
                _path = saveDia.FileName;
            }
            // A single-device file holds one archive named after the unit, plus the MCU preset.
            _fac = new DevFactory();
            _fac.DevUint = CSysMess.CurDevRow["unit"].ToString();
            _fac.PresetNames = new string[1];
            _fac.Presets = new DevArchive[1];
            _fac.ProId = Convert.ToUInt32(CSysMess.CurDevRow["proid"].ToString());
            _fac.Presets[0] = AppCommon.BuildArchive(CSysMess.CurDevRow);
            _fac.PresetNames[0] = CSysMess.CurDevRow["unit"].ToString();
            _fac.McuPreset = AppCommon.BuildMcuPreset(CSysMess.CurDevRow);
           
            SaveFac(_fac, _path);
        }
        /// <summary>
        /// 单一设备保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ts_SaveAs_Click(object sender, EventArgs e)
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            SaveFileDialog saveDia = new SaveFileDialog();
            string title = "LanvirelSet";
            saveDia.Filter = title + " files(*." + title + ")|*." + title;
            saveDia.FilterIndex = 1;
            saveDia.RestoreDirectory = true;
            if (!(saveDia.ShowDialog() == DialogResult.OK)) return;
            // Save As always asks for a path and stores it, so a later Save writes to the same
            // file.
            _path = saveDia.FileName;
            _fac = new DevFactory();
            _fac.DevUint = CSysMess.CurDevRow["unit"].ToString();
            _fac.PresetNames = new string[1];
            _fac.Presets = new DevArchive[1];
            _fac.ProId = Convert.ToUInt32(CSysMess.CurDevRow["proid"].ToString());
            _fac.Presets[0] = AppCommon.BuildArchive(CSysMess.CurDevRow);
            _fac.PresetNames[0] = CSysMess.CurDevRow["unit"].ToString();
            _fac.McuPreset = AppCommon.BuildMcuPreset(CSysMess.CurDevRow);
            SaveFac(_fac, _path);
        }

        #endregion
        /// <summary>
        /// 固件升级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ts_FirUpdate_Click(object sender, EventArgs e)
        {

            try
            {
                // _isUpdate stops the keep-alive timer from queuing frames while the USB link is
                // closed for the update.
                _isUpdate = true;
                UsbDataSend.SetWait(true);
                UsbDataSend.CloseUSB();
                DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
                // The device is marked offline and SetState updates the status label before the
                // update dialog opens.
                dm.Online = false;
                
                SetState(CSysMess.CurDevRow["guid"].ToString());
                UpdateFrm ufrm = new UpdateFrm();
                ufrm.ExitApp = true;
                ufrm.Lang = CSysMess.SystemSet.SysLang;
                ufrm.ShowDialog();
                ufrm.Dispose();

                // Runs after the modal update dialog closes. Any exception skips these lines
                // through the empty catch.
                UsbDataSend.SetWait(false);
                _isUpdate = false;
            }
            catch { }
        }
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ts_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 语言
        /// <summary>
        /// 切换语言
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ts_Lang_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem sd = sender as ToolStripMenuItem;
            // The language code is the part of the item name after "_"; for example, "ts_L002"
            // gives "L002".
            string[] langkey = sd.Name.Split('_');
            CSysMess.SysLang = langkey[1];
            foreach (ToolStripMenuItem item in ts_Lang.DropDownItems)
            {
                // Only the item whose name contains the chosen code stays checked.
                item.Checked = item.Name.Contains(CSysMess.SysLang);
            }
            CSysMess.SystemSet.SysLang = CSysMess.SysLang;
            //修改配置文件
            DevOperate.CCommon.SaveSystemSet();
            // The text table is reloaded for the new language, ordered by cname, before
            // SetLanguage reads from it.
            CSysMess.TextDt = CSysMess.DB.ExecSql("select * from SysLang where langid='" + CSysMess.SysLang + "' order by cname", true);
            //置值
            SetLanguage();
        }
        /// <summary>
        /// 设置语言
        /// </summary>
        public void SetLanguage()
        {
            // Requires CurDevRow, because the status text depends on the online flag.
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            foreach (ToolStripMenuItem item in ts_Lang.DropDownItems)
            {
                item.Checked = item.Name.Contains(CSysMess.SysLang);
            }
            this.ts_Load.Text = AppCommon.GetText("C0049");
            this.ts_LoadAll.Text = AppCommon.GetText("C0051");
            this.ts_Save.Text = AppCommon.GetText("C0050");
            this.ts_SaveAs.Text = AppCommon.GetText("C0017");
            this.ts_FirUpdate.Text = AppCommon.GetText("C0053");
            this.ts_Exit.Text = AppCommon.GetText("C0054");
            this.ts_Connect.Text = AppCommon.GetText("C0055");
            this.ts_About.Text = AppCommon.GetText("C0056");
            this.ts_Lang.Text = AppCommon.GetText("C0016");
            this.ts_PwSet.Text = AppCommon.GetText("C0018");
            this.ts_Reset.Text = AppCommon.GetText("C0019");
            this.lbl_State.Text = dm.Online ? AppCommon.GetText("C0045") : AppCommon.GetText("C0046");
            // "L001" selects the ch background image; any other code selects en.
            this.pBox.Image = CSysMess.SysLang == "L001" ? Properties.Resources.ch : Properties.Resources.en;
            AppCommon.SetText(this);
            AppCommon.RefreshOutMode(CSysMess.CurDevRow);

            // Open forms that implement ILangForm are updated too; others are skipped.
            foreach (string key in AppCommon.OpenForm.Keys)
            {
                if (!(AppCommon.OpenForm[key] is ILangForm)) continue;
                ILangForm frm = AppCommon.OpenForm[key] as ILangForm;
                frm.SetLanguage();
            }

        }
        #endregion
        #region 关闭主窗体

        /// <summary>
        /// 关闭窗体前询问是否保存开机预设，并关闭USB
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.bworker.IsBusy) this.bworker.CancelAsync();
                DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
                if (dm.Online)
                {
                    // Yes saves the boot preset on the device under its name, No closes without
                    // saving, and Cancel keeps the form open.
                    DialogResult result = AppCommon.ShowYesNoCancelAndQuestion("M0023");
                    if (result == DialogResult.Yes)
                    {
                        ProPresetSave save = new ProPresetSave();
                        save.PresetNo = dm.BootPreset;
                        save.PresetName = System.Text.Encoding.GetEncoding("utf-8").GetBytes(dm.ArchiveNames[dm.BootPreset]);
                        FrameBuild.BuildFrame(CSysMess.CurDevRow, save, (ushort)CmdType.CMDSET_GLOBAL_SAVE_PRESET, false);
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                UsbDataSend.SetWait(true);
                UsbDataSend.CloseUSB();
                UsbDataSend.SetWait(false);
                // Environment.Exit ends the whole process. The catch exits as well, so a failure
                // while closing still ends it.
                Environment.Exit(0);
            }
            catch
            {
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 最小化按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Min_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }
        #endregion

        /// <summary>
        /// 设置密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ts_PwSet_Click(object sender, EventArgs e)
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            // The password dialog opens only while the device is online.
            if (!dm.Online) return;
            Frm013 frm = new Frm013();
            frm.ShowDialog();
        }
        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ts_Reset_Click(object sender, EventArgs e)
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            if (!(AppCommon.ShowYesNoQuestion("M0003") == DialogResult.Yes)) return;
            //重新将界面的参数刷新
            foreach (string key in AppCommon.OpenForm.Keys)
            {
                if (!(AppCommon.OpenForm[key] is IForm)) continue;
                IForm frm = AppCommon.OpenForm[key] as IForm;
                // Every open IForm switches back to channel "Out0".
                frm.Chn = "Out0";
            }
            Frm001 frm001 = AppCommon.OpenForm["Frm001"] as Frm001;
            dm.Audio.InputMode.Mode = 0;
            // Flags from slot 2 upward are cleared; slots 0 and 1 keep theirs.
            for (int i = 2; i < dm.PresetFlag.Length; i++) dm.PresetFlag[i] = 0;
            //在线恢复
            if (dm.Online)
            {
                #region
                // Queue order: MCU get-all, preset info, preset 0 parameters, then three crossover
                // frames for each way-1 output channel.
                _isRead = true;
                _readMark = 3;
                _tempDic = AppCommon.GetMcuParam(CSysMess.CurDevRow, (ushort)CmdType.CMDSET_GET_ALL_PARAM);
                ProPresetInfoGet info = new ProPresetInfoGet();
                DataFrame frame = FrameBuild.BuildFrame(CSysMess.CurDevRow, info, (ushort)CmdType.CMDSET_GLOBAL_GET_PRESETINFO);
                _tempDic.Enqueue(frame);
                Queue<DataFrame> dataQueue = AppCommon.GetDevParam(CSysMess.CurDevRow, FrameBuild.GetParam, 0, false);
                while (dataQueue.Count > 0)
                {
                    _tempDic.Enqueue(dataQueue.Dequeue());
                }

                int way = 1;
                // Default channel modes come from OutSet, and the crossover defaults per speaker
                // come from speakset, both for this proid.
                DataTable dt1 = CSysMess.DB.ExecSql("select * from OutSet where proid='" + CSysMess.CurDevRow["proid"] + "'");
                DataTable dt2 = CSysMess.DB.ExecSql("select * from speakset where proid='" + CSysMess.CurDevRow["proid"] + "'");
                // Only rows with way = 1 are applied.
                DataRow[] tempRow = dt1.Select("way=" + way);
                foreach (DataRow wdRow in tempRow)
                {
                    string chn = wdRow["chn"].ToString();
                    Byte site = Byte.Parse(wdRow["site"].ToString());
                    Byte side = Byte.Parse(wdRow["side"].ToString());
                    Byte speak = Byte.Parse(wdRow["speak"].ToString());
                    DataRow[] wdrow = AppCommon.OutSetDt.Select("chn='" + chn + "'");
                    wdrow[0]["site"] = site;
                    wdrow[0]["side"] = side;
                    wdrow[0]["spk"] = speak;
                    // The output table row and ChModeList are kept in step for the same channel.
                    wdrow[0]["text"] = wdrow[0]["text"] = AppCommon.SetOutName(site, side, speak);
                    dm.ChModeList[chn].ChMode.Side = side;
                    dm.ChModeList[chn].ChMode.Site = site;
                    dm.ChModeList[chn].ChMode.Speaker = speak;

                    // The first speakset row for the speaker id supplies the high-pass and
                    // low-pass values.
                    DataRow[] spkRow = dt2.Select("spk=" + speak);
                    dm.HpfList[chn].Hlpf.Bypass = Convert.ToByte(spkRow[0]["hbp"].ToString());
                    dm.HpfList[chn].Hlpf.Fc = Convert.ToUInt32(spkRow[0]["hp"].ToString());
                    dm.HpfList[chn].Hlpf.Type = Convert.ToByte(spkRow[0]["hs"].ToString());
                    dm.LpfList[chn].Hlpf.Bypass = Convert.ToByte(spkRow[0]["lbp"].ToString());
                    dm.LpfList[chn].Hlpf.Fc = Convert.ToUInt32(spkRow[0]["lp"].ToString());
                    dm.LpfList[chn].Hlpf.Type = Convert.ToByte(spkRow[0]["ls"].ToString());


                    // Each channel sends its high-pass, low-pass and channel-mode settings as
                    // three frames.
                    frame = FrameBuild.BuildFrame(CSysMess.CurDevRow, dm.HpfList[chn], (ushort)CmdType.CMDSET_CROSS_SETATT);
                    _tempDic.Enqueue(frame);
                    frame = FrameBuild.BuildFrame(CSysMess.CurDevRow, dm.LpfList[chn], (ushort)CmdType.CMDSET_CROSS_SETATT);
                    _tempDic.Enqueue(frame);
                    frame = FrameBuild.BuildFrame(CSysMess.CurDevRow, dm.ChModeList[chn], (ushort)CmdType.CMDSET_CROSS_SETATT);
                    _tempDic.Enqueue(frame);
                }

                frm001.ResetFac();
                AppCommon.SetBar(this);
                FrmBar fb = this.Controls["FrmBar"] as FrmBar;
                // Two extra steps count the reset itself. For example, 50 queued frames give
                // Maximum 52, starting at 2, which case 3 also shows when 50 remain.
                fb.Maximum = _tempDic.Count + 2;
                fb.BarValue = 2;
                SetEnable(false);
                //恢复出厂设置
                ProReset reset = new ProReset();
                // The reset frame is sent first; its ack enters ReadForAck case 3, which sends the
                // queued frames.
                FrameBuild.BuildFrame(CSysMess.CurDevRow, reset, (ushort)CmdType.CMDSET_GLOBAL_SET_RESETFACTORY, false);
                #endregion
            }
            else
            {
                // Offline, the default archive in slot 1 is applied locally.
                AppCommon.TbCurrPreset(dm, dm.Aarhive[1]);
                RefreshForm();
            }
        }
    }
}
