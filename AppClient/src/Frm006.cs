/*
 * Copies one channel's high-pass, low-pass and PEQ settings onto the other channel of the current
 * device's DevMess. If the device is online, it then sends the changed settings one frame at a
 * time. btn_Ok_Click fills _tempDic with frames and sends the first one. ReadForAck sends the next
 * frame after every error-free ack, and once the queue is empty it refreshes FrmMain and closes
 * the form with OK. _loading stays true from the OK click until the last ack, blocking a second
 * click and Cancel.
 */
using DevOperate;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AppClient
{
    public partial class Frm006 : BaseForm
    {
        public Frm006()
        {
            InitializeComponent();
            // Acks from the device arrive through this shared event and drive the send loop in
            // ReadForAck.
            DataReceive.RecAckEvents += new DataReceive.AckEvents(ReadForAck);
        }

        /// <summary>
        /// 1 preselects left-to-right and 2 preselects right-to-left; any other value keeps the
        /// designer default, which is left-to-right.
        /// </summary>
        byte _lr;
        public byte LeftRight
        {
            get { return _lr; }
            set { _lr = value; }
        }
        string _linkKey;
        public string LinkKey
        {
            get { return _linkKey; }
            set { _linkKey = value; }
        }

        /// <summary>
        /// Frames waiting to be sent; only one at a time is handed to DataSend, and the next goes
        /// out on its ack.
        /// </summary>
        Queue<DataFrame> _tempDic = new Queue<DataFrame>();
        bool _loading = false;
        string _devKey;
        private void Frm006_Load(object sender, EventArgs e)
        {
            AppCommon.InitilSystemSet(this);
            rb_LtoR.Text = AppCommon.GetText("C0032");
            rb_RtoL.Text = AppCommon.GetText("C0034");

            if (LeftRight == 1 || LeftRight == 2)
            {
                rb_LtoR.Checked = LeftRight == 1 ? true : false;
                rb_RtoL.Checked = LeftRight == 2 ? true : false;
            }
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            if (_loading) return;
            _loading = true;
            // LinkKey holds two channel ids joined by an underscore; for "1_2", left-to-right
            // copies from "1" to "2", while right-to-left sets colNo to "2" and leaves key as "1".
            string[] par = LinkKey.Split('_');
            string colNo = par[0];
            if (rb_RtoL.Checked) colNo = par[1];
            DevMess dev = CSysMess.CurDevRow["mess"] as DevMess;
            string key = LinkKey.Replace(colNo, "").Replace("_", "");
            // Cloning keeps the two channels from sharing one filter object; the model is changed
            // here even when the device is offline.
            dev.HpfList[key].Hlpf = (Hlpf)dev.HpfList[colNo].Hlpf.Clone();
            DataFrame df = FrameBuild.BuildFrame(CSysMess.CurDevRow, dev.HpfList[key], (ushort)PC_Command.SetPeqParam);
            _tempDic.Enqueue(df);
            dev.LpfList[key].Hlpf = (Hlpf)dev.LpfList[colNo].Hlpf.Clone();
            DataFrame df1 = FrameBuild.BuildFrame(CSysMess.CurDevRow, dev.LpfList[key], (ushort)PC_Command.SetPeqParam);
            _tempDic.Enqueue(df1);
            for (int i = 0; i < dev.PeqList[colNo].Length; i++)
            {
                dev.PeqList[key][i].Peq = (Peq)dev.PeqList[colNo][i].Peq.Clone();
                DataFrame df2 = FrameBuild.BuildFrame(CSysMess.CurDevRow, dev.PeqList[key][i], (ushort)PC_Command.SetPeqParam);
                _tempDic.Enqueue(df2);
            }
            // Offline, the model keeps the copied values but the queued frames are not sent.
            if (!dev.Online)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                if (_tempDic.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
                FrmBar bar = new FrmBar();
                bar.ProStyle = FrmBar.Style.ProcessBar;
                // One less than the count because the first frame goes out below without waiting
                // for an ack; with 3 frames, Maximum is 2 and the two acks before the last raise
                // the bar to 2.
                bar.Maximum = this._tempDic.Count - 1;
                bar.TopLevel = false;
                bar.Width = pnl.Width;
                bar.Height = pnl.Height;
                bar.FormBorderStyle = FormBorderStyle.None;
                bar.Show();
                bar.Top = 0;
                bar.Left = 0;
                pnl.Controls.Add(bar);
                bar.BringToFront();
                // Starts the chain; the device's send queue is keyed by the row's guid, and each
                // ack for that key sends the next frame.
                this._devKey = CSysMess.CurDevRow["guid"].ToString();
                DataSend.DevFrameList[this._devKey].Enqueue(this._tempDic.Dequeue());
            }
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            if (_loading) return;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void ReadForAck(string key, uint err)
        {
            // Invoke needs a window handle, and the event can fire before this form is shown or
            // after it has closed.
            if (!this.IsHandleCreated) return;
            this.Invoke(new MethodInvoker(delegate()
            {
                FrmBar bar = pnl.Controls["FrmBar"] as FrmBar;
                // Without a bar in pnl no transfer from this form is running, so the ack is
                // ignored.
                if (bar == null) return;
                if (key != this._devKey) return;
                // A nonzero error sends nothing further, drops the remaining frames and clears _loading.
                if (err != 0)
                {
                    this._tempDic.Clear();
                    bar.Close();
                    this._loading = false;
                    return;
                }
                if (this._tempDic.Count == 0)
                {
                    InitiRefresh();
                    bar.BarValue = bar.Maximum;
                    bar.Close();
                    this._loading = false;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    bar.BarValue += 1;
                    DataSend.DevFrameList[key].Enqueue(this._tempDic.Dequeue());
                }
            }));
        }

        /// <summary>
        /// Redraws every open FrmMain so it shows the copied settings.
        /// </summary>
        private static void InitiRefresh()
        {
            foreach (Form fr in Application.OpenForms)
            {
                if (fr.Name != "FrmMain") continue;
                FrmMain f = (fr as FrmMain);
                f.RefreshForm();
            }
        }
    }
}
