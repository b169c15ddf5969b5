/*
 * Manages device presets in slots 2 to 9, which the user sees as [1] to [8]. InitilCob lists the
 * occupied slots from dev.PresetFlag and dev.ArchiveNames, and it runs again after every save or
 * delete. Saving and deleting update the local DevMess and build a single command. Loading queues
 * the preset's parameter frames followed by a load command, then sends them one per ack through
 * ReadForAck. The panel stays disabled and a FrmBar shows progress until the last ack, which sets
 * BootPreset and refreshes FrmMain.
 */
using DevOperate;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace AppClient
{
    public partial class Frm009 : BaseForm
    {
        public Frm009()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Slot being loaded, kept so ReadForAck can store it as BootPreset when the transfer ends.
        /// </summary>
        int _loadNo;
        int PresetLoadNo
        {
            get { return _loadNo; }
            set { _loadNo = value; }
        }
        /// <summary>
        /// Backs cob_Load: xh is the slot number and name is the text shown.
        /// </summary>
        DataTable dt = null;
        bool _isRead = false;//是否开始回检
        /// <summary>
        /// Frames of the current load still to be sent, front first.
        /// </summary>
        Queue<DataFrame> _tempDic = new Queue<DataFrame>();
        private void Frm009_Load(object sender, EventArgs e)
        {
            dt = new DataTable();
            dt.Columns.Add("xh", typeof(int));
            dt.Columns.Add("name");
            DevMess dev = CSysMess.CurDevRow["mess"] as DevMess;
            // Entry index n maps to slot n+2, which btn_Save_Click and
            // cob_Save_SelectedIndexChanged rely on.
            for (int i = 2; i < 10; i++)
            {
                cob_Save.Items.Add("[" + (i-1) + "]");
            }
            InitilCob();
            DataReceive.RecAckEvents += new DataReceive.AckEvents(ReadForAck);
            // Offline, loading and saving are disabled; btn_Del_Click checks Online itself.
            btn_Load.Enabled = dev.Online;
            btn_Save.Enabled = dev.Online;
        }

        void InitilCob()
        {
            dt.Rows.Clear();
            DevMess dev = CSysMess.CurDevRow["mess"] as DevMess;
            for (int i = 2; i < 10; i++)
            {
                // Flag 0 marks an empty slot. Any other flag gets a row, but the stored name is
                // appended only for flag 1; for example, slot 3 with flag 1 and name Hall shows as
                // "[2] Hall" with value 3.
                if(dev.PresetFlag[i]==0) continue;

                DataRow dr = dt.NewRow();
                dr["xh"] = i;
                string name = "[" + (i - 1) + "]";
                if (dev.PresetFlag[i] == 1) name += " " + dev.ArchiveNames[i];
                dr["name"] = name;
                dt.Rows.Add(dr);
            }
            cob_Load.DataSource = dt;
            // ValueMember xh gives SelectedValue the slot number that btn_Load_Click and
            // btn_Del_Click parse.
            cob_Load.ValueMember = "xh";
            cob_Load.DisplayMember = "name";
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            if( cob_Save.SelectedIndex<0)
            {
                AppCommon.ShowTips("M0050");
                return;
            }
            if (string.IsNullOrEmpty(txt_Save.Text))
            {
                AppCommon.ShowTips("M0046");//预设名称不能为空！
                return;
            }

            DevMess dev = CSysMess.CurDevRow["mess"] as DevMess;
            // Entry 0 is slot 2.
            int id = cob_Save.SelectedIndex + 2;
            ProPresetSave pro = new ProPresetSave();
            pro.PresetNo = (byte)id;
            pro.PresetName = Encoding.GetEncoding("utf-8").GetBytes(txt_Save.Text);
            // The 32 limit applies to UTF-8 bytes, so a name shorter than 32 characters can still
            // be rejected if it uses multibyte characters.
            if (pro.PresetName.Length > FrameBuild.NameSize)
            {
                AppCommon.ShowTips("M0051");//预设名称太长！
                return;
            }
            // Flag 1 means the slot already holds a named preset, so overwriting it is confirmed
            // first.
            if (dev.PresetFlag[id] == 1)
            {
                if (AppCommon.ShowYesNoQuestion("M0052") != DialogResult.Yes) return;
            }
            // Snapshots the current settings into the slot locally before the save command is
            // built.
            DevArchive arc = AppCommon.BuildArchive(CSysMess.CurDevRow);
            dev.Aarhive[id] = arc;
            dev.ArchiveNames[id] = txt_Save.Text;

            FrameBuild.BuildFrame(CSysMess.CurDevRow, pro, (ushort)PC_Command.PresetSave, false);
            // The flag and the list change right after the command is built; no ack is awaited.
            dev.PresetFlag[id] = 1;
            InitilCob();
            AppCommon.ShowTips("M0010");//保存成功！

        }

        private void SetEnable(bool b)
        {
            pnl.Enabled = b;
        }

        private void ReadForAck(string key, uint err)
        {
            if (!this.IsHandleCreated) return;
            this.Invoke(new MethodInvoker(delegate()
            {
                // A nonzero error during a load drops the remaining frames, ends the load and
                // enables the panel again.
                if (err != 0)
                {
                    if (!_isRead) return;
                    _tempDic.Clear();
                    _isRead = false;
                    SetEnable(true);
                    FrmBar errBar = pnl.Controls["FrmBar"] as FrmBar;
                    if (errBar != null) errBar.Close();
                    return;
                }
                if (!_isRead) return;
                DevMess dev = CSysMess.CurDevRow["mess"] as DevMess;
                FrmBar bar = pnl.Controls["FrmBar"] as FrmBar;
                // An empty queue means this ack answers the last frame, which is the load command.
                if (this._tempDic.Count == 0)
                {
                    dev.PresetIndex = 0;
                    // The slot just loaded becomes the boot preset, which btn_Del_Click refuses to
                    // delete.
                    dev.BootPreset = (uint)PresetLoadNo;
                    SetEnable(true);
                    _isRead = false;
                    foreach (Form fr in Application.OpenForms)
                    {
                        if (fr.Name != "FrmMain") continue;
                        FrmMain f = (fr as FrmMain);
                        f.RefreshForm();
                        // Only the first FrmMain found is refreshed.
                        break;
                    }
                    bar.Close();
                }
                else
                {
                    // Progress counts the frames already answered. With Maximum 4, acks arrive
                    // when 3, 2 and 1 frames remain, moving the bar to 1, 2 and 3; the fourth ack
                    // finishes the load.
                    bar.BarValue = bar.Maximum - _tempDic.Count;
                    DataSend.DevFrameList[key].Enqueue(this._tempDic.Dequeue());
                }
            }));
           
        }

        private void btn_Load_Click(object sender, EventArgs e)
        {
            DevMess dev = CSysMess.CurDevRow["mess"] as DevMess;
            if (cob_Load.SelectedValue == null) return;
            int presetNo = int.Parse(cob_Load.SelectedValue.ToString());
            if (dev.PresetFlag[presetNo] == 0)
            {
                AppCommon.ShowTips("M0038");
                return;
            }
            // The current settings are kept in archive entry 20 before the preset's settings
            // replace them.
            dev.Aarhive[20] = AppCommon.BuildArchive(CSysMess.CurDevRow);

            _tempDic.Clear();
            PresetLoadNo = presetNo;
            // PresetIndex holds the slot number while the preset's frames and the load command are
            // built, and is reset to 0 afterwards.
            dev.PresetIndex = (byte)PresetLoadNo;
            // Replaces the cleared queue; the load command appended below is therefore sent after
            // every parameter frame.
            _tempDic = AppCommon.GetPresetParam(CSysMess.CurDevRow, FrameBuild.GetParam, (byte)presetNo);
            ProPresetLoad pro = new ProPresetLoad();
            pro.LoadNo = (uint)presetNo;
            PresetLoadNo = presetNo;
            DataFrame df = FrameBuild.BuildFrame(CSysMess.CurDevRow, pro, (ushort)PC_Command.PresetLoad);
            _tempDic.Enqueue(df);
            dev.PresetIndex = 0;

            FrmBar bar = new FrmBar();
            bar.ProStyle = FrmBar.Style.ProcessBar;
            bar.TopLevel = false;
            bar.FormBorderStyle = FormBorderStyle.None;
            bar.Width = pnl.Width;
            // The bar is added only if pnl has none, so ReadForAck finds a single bar by its name.
            if (!pnl.Controls.ContainsKey("FrmBar"))
            {
                bar.Left = 0;
                bar.Top = pnl.Height - bar.Height;
                pnl.Controls.Add(bar);
                bar.Show();
            }
            
            // Maximum is the full count, taken before the first frame is dequeued below.
            bar.Maximum = this._tempDic.Count;
            _isRead = true;
            // Disables the whole panel, including Delete and Close, until the final ack.
            SetEnable(false);
            DataSend.DevFrameList[CSysMess.CurDevRow["guid"].ToString()].Enqueue(this._tempDic.Dequeue());
        }

        
        private void cob_Save_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevMess dev = CSysMess.CurDevRow["mess"] as DevMess;
            int id = cob_Save.SelectedIndex + 2;
            // Shows the stored name of slot index+2 for editing.
            txt_Save.Text = dev.ArchiveNames[id];

        }

        private void btn_Del_Click(object sender, EventArgs e)
        {
            DevMess dev = CSysMess.CurDevRow["mess"] as DevMess;
            if (dev.Online == false) return;
            if (cob_Load.SelectedValue == null) return;
            int ii = int.Parse(cob_Load.SelectedValue.ToString());
            // The boot preset cannot be deleted.
            if (ii == dev.BootPreset)
            {
                AppCommon.ShowTips("M0013");
                return;
            }
            if (AppCommon.ShowYesNoQuestion("M0012") != DialogResult.Yes) return;
            ProDelPreset pro = new ProDelPreset();
            // Local state is cleared before the command is built, without waiting for an ack.
            dev.ArchiveNames[ii] = "";
            dev.Aarhive[ii] = null;
            dev.PresetFlag[ii] = 0;
            // The command carries a bit mask for the slot; slot 3 gives 1 << 3 = 8.
            int par = 1 << ii;
            pro.Valid = (uint)par;
            FrameBuild.BuildFrame(CSysMess.CurDevRow, pro, (ushort)PC_Command.PresetValid,false);// 更新预设数据

            AppCommon.ShowTips("M0035");
            InitilCob();
            // The dialog closes with OK right after a single deletion.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void myBaseButton2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
