/*
 * Keeps three views of one output channel's equalizer in step: the slider strip in pnl_Eqc, the
 * curve graph Eq, and the device model DevMess stored in CSysMess.CurDevRow["mess"]. An edit can
 * start at a slider or at a point dragged on the graph. It is written into the PeqList, HpfList or
 * LpfList entry for _chn and mirrored into the linked channel returned by
 * AppCommon.FindOtherChannel. It is then sent with FrameBuild.BuildFrame, either at once on
 * mouse-up or later from a timer while dragging. InitilFrom must run before RefreshForm, because
 * it fills EqhltpList and Eq.ColorList, which the refresh code indexes. Channels named in
 * _filterList are drawn on the graph as extra curves.
 */
using AppClient;
using System.IO.Ports;
using AppControl;
using AppResource;
using AppHelper;
using DevOperate;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace AppClient
{
    public class Frm002 : BaseForm, IForm, IColorForm, ILangForm
    {
        /// <summary>
        /// Curve graph. Its PeqMoved, HlpMoved, EqPressed, HLpPressed, HlpMouseUp and EqMouseUp
        /// events are wired in InitializeComponent.
        /// </summary>
        private EqualizerList Eq;
        private MyPanel myPanel1;
        /// <summary>
        /// Holds the band sliders. Handlers find the band index by parsing a slider's name, so each
        /// EqControl here must be named "eqc_" plus its band number.
        /// </summary>
        private MyPanel pnl_Eqc;
        private EqControl eqc_30;
        private EqControl eqc_29;
        private EqControl eqc_28;
        private EqControl eqc_27;
        private EqControl eqc_26;
        private EqControl eqc_25;
        private EqControl eqc_24;
        private EqControl eqc_23;
        private EqControl eqc_22;
        private EqControl eqc_21;
        private EqControl eqc_20;
        private EqControl eqc_19;
        private EqControl eqc_18;
        private EqControl eqc_17;
        private EqControl eqc_16;
        private EqControl eqc_15;
        private EqControl eqc_14;
        private EqControl eqc_13;
        private EqControl eqc_12;
        private EqControl eqc_11;
        private EqControl eqc_10;
        private EqControl eqc_9;
        private EqControl eqc_8;
        private EqControl eqc_7;
        private EqControl eqc_6;
        private EqControl eqc_5;
        private EqControl eqc_4;
        private EqControl eqc_3;
        private EqControl eqc_2;
        private EqControl eqc_1;
        private EqControl eqc_0;
        private MyPanel myPanel2;
        private SelectButton btn_Bypass;
        private MyImageButton btn_Reset;
        private SelectButton btn_Freq;
        private SelectButton btn_Qvalue;
        private SelectButton btn_dB;
        /// <summary>
        /// Deferred sender for high/low-pass changes. Its HlpfType is "H" or "L" and selects which
        /// filter list tmHlp_Elapsed sends.
        /// </summary>
        private MyTimer tmHlp;
        /// <summary>
        /// Deferred sender for parametric bands. It is enabled by slider and graph drags and turns
        /// itself off after one send.
        /// </summary>
        private MyTimer tm_Send;
        private MyLable myLable2;
        private MyLable myLable1;

        /// <summary>
        /// Command code passed to every FrameBuild.BuildFrame call in this form.
        /// </summary>
        private const ushort SET_PARAM = 5;

        /// <summary>
        /// Channel key such as "Out0". The digits after "Out" are parsed as the zero-based channel
        /// number throughout, so a key in any other form fails int.Parse.
        /// </summary>
        public string Chn { get { return _chn; } set { _chn = value; } }
        private string _chn = "Out0";
        private string _chnName = "CH 1";
        /// <summary>
        /// True only when every band of _chn is bypassed. It is recomputed in RefreshEq and
        /// btn_Bypass_Click and drives btn_Bypass.Selected and Eq.AllByPass.
        /// </summary>
        private bool _eqBypass = true;
        /// <summary>
        /// Filled by InitilFrom from the first '|' section of the HPF Type row. Its "Family_value"
        /// entries are split into bwList, lwList and bsList by family name.
        /// </summary>
        List<string> hltpList = new List<string>();
        List<string> bwList = new List<string>();
        List<string> lwList = new List<string>();
        List<string> bsList = new List<string>();
        /// <summary>
        /// Hex codes from the second '|' section of the same row. A filter's Hlpf.Type is used as
        /// the index into this list, and the entry is parsed as base-16 into the byte the graph
        /// draws with.
        /// </summary>
        List<string> EqhltpList = new List<string>();
        /// <summary>
        /// Band most recently touched from a slider or the graph. tm_Send_Elapsed and the mirroring
        /// code read this, not tm_Send.EqIndex.
        /// </summary>
        private int _eqIndex = 0;
        /// <summary>
        /// Channel keys whose curves are overlaid on the graph. Mirrored edits redraw the linked
        /// channel only when its key is listed here.
        /// </summary>
        private List<string> _filterList = new List<string>();
        /// <summary>
        /// Curve colour per channel number. InitilFrom indexes it by channel, so the device must
        /// report no more channels than its eleven entries.
        /// </summary>
        Color[] colorlist = new Color[] { Color.Green, Color.FromArgb(255, 255, 255), Color.FromArgb(192, 0, 192), Color.Red,
                Color.FromArgb(156, 116, 132),Color.FromArgb(145, 230, 232),Color.FromArgb(255, 192, 255),Color.FromArgb(185, 244, 45),
            Color.FromArgb(103,165,216),Color.Gold,Color.FromArgb(238, 106, 167)};
        private IContainer components = null;

        /// <summary>
        /// Attaches the same four handlers to every EqControl found in pnl_Eqc, so a slider added
        /// to the panel only needs the "eqc_N" name to take part.
        /// </summary>
        public Frm002()
        {
            InitializeComponent();

            foreach (Control c in pnl_Eqc.Controls)
            {
                if (!(c is EqControl))
                    continue;

                EqControl eqc = c as EqControl;

                eqc.GotFocus += new EventHandler(eqc_GotFocus);
                eqc.ValueChanged += new EventHandler(eqc_ValueChanged);
                eqc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.eqc_MouseDown);
                eqc.BarMouseUp += new System.Windows.Forms.MouseEventHandler(this.eqc_BarMouseUp);
            }

            this.tm_Send.Elapsed += new System.Timers.ElapsedEventHandler(this.tm_Send_Elapsed);

            this.tmHlp.Elapsed += new System.Timers.ElapsedEventHandler(this.tmHlp_Elapsed);
        }

        /// <summary>
        /// Reads the filter type table and prepares channel colours for the current device. It
        /// resets _chn to "Out0", so index is always 0 here and the main curve starts in
        /// colorlist[0]. A fixedval without a '|' makes the Split(...)[1] access throw. Newlines
        /// are removed first so they do not end up in the last list entries. Entries whose family
        /// is not ButterWorth, Bessel or Linkwitz are dropped. An entry without '_' makes items[1]
        /// throw.
        /// </summary>
        public void InitilFrom()
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            _chn = "Out0";
            hltpList.Clear();
            bwList.Clear();
            lwList.Clear();
            bsList.Clear();
            DataTable outSetDt = CSysMess.CurDevRow["defdt"] as DataTable;
            
            DataRow[] dr = outSetDt.Select("module='HPF' and chntype='Out' and parmname='Type' ");
            string list = dr[0]["fixedval"].ToString().Replace("\n","");
            var list1 = list.Split('|')[0];
            var list2 = list.Split('|')[1];
            hltpList =list1.Split(',').ToList();
            EqhltpList = list2.Split(',').ToList();
            foreach (string item in hltpList)
            {
                var items = item.Split('_');
                if (items[0].Equals("ButterWorth"))
                {
                    bwList.Add(items[1]);
                }
                else if (items[0].Equals("Bessel"))
                {
                    bsList.Add(items[1]);
                }
                else if (items[0].Equals("Linkwitz"))
                {
                    lwList.Add(items[1]);
                }
            }

            // Cleared and refilled with keys 0..n-1, where n is the HpfList channel count.
            // RefreshEq later reads ColorList[ch - 1], so every channel number must be one of
            // these keys.
            Eq.ColorList.Clear();

            int index = int.Parse(_chn.Replace("Out", ""));
            for (int i = 0; i < mess.HpfList.Keys.Count; i++)
            {
                if (index == i)
                {
                    Eq.MainCurveColor = colorlist[i];
                }
                Eq.ColorList.Add(i, colorlist[i]);
            }
        }

        /// <summary>
        /// Bands first, then filters. RefreshHlp ends by rebuilding the overlay curves from the
        /// mess values.
        /// </summary>
        public void RefreshForm()
        {
            RefreshEq();
            RefreshHlp();
        }

        /// <summary>
        /// Copies every band of _chn from mess into its slider and the graph. Bands without a
        /// matching "eqc_N" slider are skipped entirely, including on the graph.
        /// </summary>
        private void RefreshEq()
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            // Starts as true and is cleared by the first band with Bypass 0. The bypass button
            // therefore lights only when all bands are bypassed.
            _eqBypass = true;
            for (int i = 0; i < mess.PeqList[_chn].Length; i++)
            {
                EqControl eqc = pnl_Eqc.Controls["eqc_" + i] as EqControl;

                if (eqc == null)
                {
                    continue;
                }
                eqc.Gain = mess.PeqList[_chn][i].Peq.Gain;
                eqc.Fc = mess.PeqList[_chn][i].Peq.Fc;
                eqc.Q = mess.PeqList[_chn][i].Peq.Q;
                eqc.Bypass = mess.PeqList[_chn][i].Peq.Bypass;
                if (mess.PeqList[_chn][i].Peq.Bypass == 0)
                    _eqBypass = false;
                Eq.SetEq(i, mess.PeqList[_chn][i].Peq.Type, mess.PeqList[_chn][i].Peq.Fc, mess.PeqList[_chn][i].Peq.Gain, mess.PeqList[_chn][i].Peq.Q, mess.PeqList[_chn][i].Peq.Bypass);
            }
            btn_Bypass.Selected = _eqBypass;
            Eq.AllByPass = _eqBypass;
            // The zero-based key becomes a one-based label, for example "Out3" gives ch 4, the
            // title "CH 4" and main colour ColorList[3].
            int ch = int.Parse(_chn.Replace("Out", "")) + 1;
            _chnName = "CH " + ch;
            Eq.Text = _chnName;

            Eq.MainCurveColor = Eq.ColorList[ch - 1];

        }

        /// <summary>
        /// Draws the current channel's high-pass and low-pass curves. For example, an EqhltpList
        /// entry "1A" at the filter's Type index is passed as byte 26. It then rebuilds the
        /// overlays from the current _filterList.
        /// </summary>
        public void RefreshHlp()
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            var htlp = Convert.ToByte(EqhltpList[(int)mess.HpfList[_chn].Hlpf.Type],16);
            var ltlp = Convert.ToByte(EqhltpList[(int)mess.LpfList[_chn].Hlpf.Type],16);
            Eq.SetHlp("H", mess.HpfList[_chn].Hlpf.Fc, htlp, mess.HpfList[_chn].Hlpf.Bypass);
            Eq.SetHlp("L", mess.LpfList[_chn].Hlpf.Fc, ltlp, mess.LpfList[_chn].Hlpf.Bypass);
            SetFilterList(_filterList,_chn);
        }

        /// <summary>
        /// Applies the theme colour to the track of every band slider.
        /// </summary>
        public void SetColor(Color c)
        {
            foreach (Control ctrl in pnl_Eqc.Controls)
            {
                if (!(ctrl is EqControl))
                    continue;

                EqControl eqc = ctrl as EqControl;
                eqc.TrackBarColor = c;
            }
        }

        /// <summary>
        /// The three value buttons act as a radio group. Each selects one and sets every slider to
        /// edit the same parameter: Fc here, Q and Gain in the next two handlers.
        /// </summary>
        private void btn_Fre_Click(object sender, EventArgs e)
        {
            this.btn_Qvalue.Selected = false;
            this.btn_dB.Selected = false;
            this.btn_Freq.Selected = true;

            foreach (Control c in pnl_Eqc.Controls)
            {
                if (!(c is EqControl))
                    continue;

                EqControl eqc = c as EqControl;
                eqc.ValueType = EqControl.ChangeType.Fc;
            }
        }

        private void btn_Q_Click(object sender, EventArgs e)
        {
            this.btn_Qvalue.Selected = true;
            this.btn_dB.Selected = false;
            this.btn_Freq.Selected = false;
            foreach (Control c in pnl_Eqc.Controls)
            {
                if (!(c is EqControl))
                    continue;

                EqControl eqc = c as EqControl;
                eqc.ValueType = EqControl.ChangeType.Q;
            }
        }

        private void btn_dB_Click(object sender, EventArgs e)
        {
            this.btn_Qvalue.Selected = false;
            this.btn_dB.Selected = true;
            this.btn_Freq.Selected = false;
            foreach (Control c in pnl_Eqc.Controls)
            {
                if (!(c is EqControl))
                    continue;

                EqControl eqc = c as EqControl;
                eqc.ValueType = EqControl.ChangeType.Gain;
            }
        }

        /// <summary>
        /// Fires while a slider changes. Band index comes from the name, for example "eqc_12" gives
        /// 12. The slider's values go into mess, the graph is redrawn, and the band is mirrored to
        /// the linked channel. Sending is not done here: the handler only enables tm_Send, and its
        /// Elapsed handler sends whatever mess holds when it fires.
        /// </summary>
        private void eqc_ValueChanged(object sender, EventArgs e)
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            EqControl eqc = sender as EqControl;

            int eqi = int.Parse(eqc.Name.Replace("eqc_",""));
            _eqIndex = eqi;

            mess.PeqList[_chn][_eqIndex].Peq.Gain = eqc.Gain;
            mess.PeqList[_chn][_eqIndex].Peq.Bypass = eqc.Bypass;
            mess.PeqList[_chn][_eqIndex].Peq.Fc = eqc.Fc;
            mess.PeqList[_chn][_eqIndex].Peq.Q = eqc.Q;

            Eq.SetEq(_eqIndex, mess.PeqList[_chn][_eqIndex].Peq.Type, mess.PeqList[_chn][_eqIndex].Peq.Fc, mess.PeqList[_chn][_eqIndex].Peq.Gain, mess.PeqList[_chn][_eqIndex].Peq.Q, mess.PeqList[_chn][_eqIndex].Peq.Bypass);

            // An empty string means the channel is not linked. Every mirror block in this form
            // tests for that value.
            string otherch = AppCommon.FindOtherChannel(_chn);
            if(otherch!="")
            {
                // The linked channel gets a Clone of this band rather than the same Peq reference.
                // Its overlay is redrawn only if that channel is shown in _filterList.
                mess.PeqList[otherch][_eqIndex].Peq = (Peq)mess.PeqList[_chn][_eqIndex].Peq.Clone();
                if (_filterList.Contains(otherch))
                {
                    int channel = int.Parse(otherch.Replace("Out", "").ToString());
                    Eq.SetOtherEq(channel,_eqIndex, mess.PeqList[otherch][_eqIndex].Peq.Type,
                        mess.PeqList[otherch][_eqIndex].Peq.Fc, mess.PeqList[otherch][_eqIndex].Peq.Gain, mess.PeqList[otherch][_eqIndex].Peq.Q, mess.PeqList[otherch][_eqIndex].Peq.Bypass);
                }
            }
            tm_Send.EqIndex = _eqIndex;
            tm_Send.Enabled = true;
        }

        /// <summary>
        /// Deferred send for a band edit. It sends band _eqIndex of _chn, then copies that band to
        /// the linked channel again and sends it too. Disabling the timer at the end makes each
        /// enable produce one send.
        /// </summary>
        private void tm_Send_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;


            FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.PeqList[_chn][_eqIndex], SET_PARAM, false);

            string otherch = AppCommon.FindOtherChannel(_chn);
            if (otherch != "")
            {
                mess.PeqList[otherch][_eqIndex].Peq = (Peq)mess.PeqList[_chn][_eqIndex].Peq.Clone();
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.PeqList[otherch][_eqIndex], SET_PARAM, false);
            }

            tm_Send.Enabled = false;
        }

        /// <summary>
        /// Final send when the user releases a slider. tm_Send is stopped first so the timed send
        /// does not repeat this one. The values are then stored, drawn, sent at once and mirrored,
        /// and the linked copy is sent as well.
        /// </summary>
        private void eqc_BarMouseUp(object sender, MouseEventArgs e)
        {
            tm_Send.Enabled = false;
            EqControl eqc = sender as EqControl;
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;

            int eqi = int.Parse(eqc.Name.Replace("eqc_", ""));
            _eqIndex = eqi;

            mess.PeqList[_chn][_eqIndex].Peq.Gain = eqc.Gain;
            mess.PeqList[_chn][_eqIndex].Peq.Bypass = eqc.Bypass;
            mess.PeqList[_chn][_eqIndex].Peq.Fc = eqc.Fc;
            mess.PeqList[_chn][_eqIndex].Peq.Q = eqc.Q;

            Eq.SetEq(_eqIndex, mess.PeqList[_chn][_eqIndex].Peq.Type, mess.PeqList[_chn][_eqIndex].Peq.Fc, mess.PeqList[_chn][_eqIndex].Peq.Gain, mess.PeqList[_chn][_eqIndex].Peq.Q, mess.PeqList[_chn][_eqIndex].Peq.Bypass);

            FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.PeqList[_chn][_eqIndex], SET_PARAM, false);

            string othercfg = AppCommon.FindOtherChannel(_chn);
            if (othercfg != "")
            {
                mess.PeqList[othercfg][_eqIndex].Peq = (Peq)mess.PeqList[_chn][_eqIndex].Peq.Clone();
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.PeqList[othercfg][_eqIndex], SET_PARAM, false);
                if (_filterList.Contains(othercfg))
                {
                    
                    int channel = int.Parse(othercfg.Replace("Out","").ToString());
                    Eq.SetOtherEq(channel, _eqIndex, mess.PeqList[othercfg][_eqIndex].Peq.Type,
                        mess.PeqList[othercfg][_eqIndex].Peq.Fc, mess.PeqList[othercfg][_eqIndex].Peq.Gain, mess.PeqList[othercfg][_eqIndex].Peq.Q, mess.PeqList[othercfg][_eqIndex].Peq.Bypass);
                }
            }

        }
        /// <summary>
        /// Selects the pressed band on the graph, making it the current parametric item. Only that
        /// slider is marked Activity, so exactly one band is highlighted.
        /// </summary>
        private void eqc_MouseDown(object sender, MouseEventArgs e)
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            EqControl eqc = sender as EqControl;

            int eqi = int.Parse(eqc.Name.Replace("eqc_", ""));

            _eqIndex = eqi;

            Eq.CurrEqIndex = _eqIndex;
            Eq.SelectType = EqualizerList.Select.Peq;
            foreach (Control c in pnl_Eqc.Controls)
            {
                if (!(c is EqControl))
                    continue;

                EqControl eqctrl = c as EqControl;
                eqctrl.Activity = eqctrl.Name == eqc.Name;
            }
        }

        /// <summary>
        /// Keyboard focus moving to a slider highlights it the same way a mouse press does, though
        /// the graph selection is left unchanged.
        /// </summary>
        private void eqc_GotFocus(object sender, EventArgs e)
        {
            EqControl eqc = sender as EqControl;
            foreach (Control c in pnl_Eqc.Controls)
            {
                if (!(c is EqControl))
                    continue;

                EqControl ctrl = c as EqControl;
                ctrl.Activity = ctrl.Name == eqc.Name;

            }
        }

        /// <summary>
        /// Runs while a point is dragged on the graph. The dragged band in MainPeqList, Type
        /// included, is copied into mess and shown on its slider. Bypass is not pushed back to the
        /// slider. As with slider edits, the send is left to tm_Send.
        /// </summary>
        private void Eq_PeqMoved(object sender, EventArgs e)
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;

            int index = Eq.CurrEqIndex;

            mess.PeqList[_chn][index].Peq.Bypass = Eq.MainPeqList[index].Bypass;
            mess.PeqList[_chn][index].Peq.Fc = Eq.MainPeqList[index].Fc;
            mess.PeqList[_chn][index].Peq.Gain = Eq.MainPeqList[index].Gain;
            mess.PeqList[_chn][index].Peq.Q = Eq.MainPeqList[index].Q;
            mess.PeqList[_chn][index].Peq.Type = Eq.MainPeqList[index].Type;

            EqControl ctrl = pnl_Eqc.Controls["eqc_" + Eq.CurrEqIndex] as EqControl;

            ctrl.Fc = mess.PeqList[_chn][Eq.CurrEqIndex].Peq.Fc;
            ctrl.Gain = mess.PeqList[_chn][Eq.CurrEqIndex].Peq.Gain;
            ctrl.Q = mess.PeqList[_chn][Eq.CurrEqIndex].Peq.Q;

            string otherch = AppCommon.FindOtherChannel(_chn);
            if (otherch != "")
            {
                mess.PeqList[otherch][_eqIndex].Peq = (Peq)mess.PeqList[_chn][_eqIndex].Peq.Clone();
                if (_filterList.Contains(otherch))
                {
                    int channel = int.Parse(otherch.Replace("Out", "").ToString());
                    Eq.SetOtherEq(channel, _eqIndex, mess.PeqList[otherch][_eqIndex].Peq.Type,
                        mess.PeqList[otherch][_eqIndex].Peq.Fc, mess.PeqList[otherch][_eqIndex].Peq.Gain, mess.PeqList[otherch][_eqIndex].Peq.Q, mess.PeqList[otherch][_eqIndex].Peq.Bypass);
                }
            }

            tm_Send.EqIndex = index;

            tm_Send.Enabled = true;

        }

        /// <summary>
        /// Selecting a point on the graph activates and focuses the matching slider. The loop casts
        /// every panel child without a type test, so pnl_Eqc must contain only EqControls.
        /// </summary>
        private void Eq_EqPressed(object sender, EventArgs e)
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;

            int index = Eq.CurrEqIndex;
            _eqIndex = index;
            EqControl ctrl = pnl_Eqc.Controls["eqc_" + Eq.CurrEqIndex] as EqControl;

            foreach (Control c in pnl_Eqc.Controls)
            {

                EqControl eqctrl = c as EqControl;
                eqctrl.Activity = eqctrl.Name == ctrl.Name;

                if (eqctrl.Activity)
                    eqctrl.Focus();

            }

        }

        /// <summary>
        /// Final send when a graph drag ends: it stores the graph values, sends the band, then
        /// mirrors and sends the linked channel's copy.
        /// </summary>
        private void Eq_EqMouseUp(object sender, EventArgs e)
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            int index = Eq.CurrEqIndex;
            mess.PeqList[_chn][index].Peq.Bypass = Eq.MainPeqList[index].Bypass;
            mess.PeqList[_chn][index].Peq.Fc = Eq.MainPeqList[index].Fc;
            mess.PeqList[_chn][index].Peq.Gain = Eq.MainPeqList[index].Gain;
            mess.PeqList[_chn][index].Peq.Q = Eq.MainPeqList[index].Q;
            mess.PeqList[_chn][index].Peq.Type = Eq.MainPeqList[index].Type;
            FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.PeqList[_chn][index], SET_PARAM, false);

            string otherch = AppCommon.FindOtherChannel(_chn);
            
            if (otherch != "")
            {
                mess.PeqList[otherch][_eqIndex].Peq = (Peq)mess.PeqList[_chn][_eqIndex].Peq.Clone();
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.PeqList[otherch][index], SET_PARAM, false);
                if (_filterList.Contains(otherch))
                {
                    int channel = int.Parse(otherch.Replace("Out", "").ToString());
                    Eq.SetOtherEq(channel, _eqIndex, mess.PeqList[otherch][_eqIndex].Peq.Type,
                        mess.PeqList[otherch][_eqIndex].Peq.Fc, mess.PeqList[otherch][_eqIndex].Peq.Gain, mess.PeqList[otherch][_eqIndex].Peq.Q, mess.PeqList[otherch][_eqIndex].Peq.Bypass);
                }
            }
        }

        /// <summary>
        /// Runs while a high- or low-pass handle is dragged. MainHLpList[0] is the high-pass and
        /// [1] the low-pass, as chosen by SelectedHlpItem.HorL. Only Fc is copied into mess and the
        /// linked channel. The linked overlay is redrawn only when SetFilterList added that channel
        /// to Eq.HLpList. Frm003 must be registered in AppCommon.OpenForm, because its frequency
        /// display is refreshed here. The send itself waits for tmHlp.
        /// </summary>
        private void Eq_HlpMoved(object sender, EventArgs e)
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            DataRow[] drs = AppCommon.OutSetDt.Select("chn='" + _chn + "'");
            byte spk = Convert.ToByte(drs[0]["spk"]);

            Frm003 frm003 = AppCommon.OpenForm["Frm003"] as Frm003;


            var othercfg = AppCommon.FindOtherChannel(_chn);
            if (Eq.SelectedHlpItem.HorL == "H") 
            {
                mess.HpfList[_chn].Hlpf.Fc = (uint)Eq.MainHLpList[0].Fc;

                if (othercfg != "")
                {
                    mess.HpfList[othercfg].Hlpf.Fc = mess.HpfList[_chn].Hlpf.Fc;
                    int octh = int.Parse(othercfg.Replace("Out", "").ToString());
                    if (Eq.HLpList.ContainsKey(octh))
                    {
                        var type = Convert.ToByte(EqhltpList[(int)mess.HpfList[othercfg].Hlpf.Type],16);
                        Eq.SetOtherHlp(octh, "H", mess.HpfList[othercfg].Hlpf.Fc, type, mess.HpfList[othercfg].Hlpf.Bypass);
                    }
                }
                

            }
            else
            {
                mess.LpfList[_chn].Hlpf.Fc = (uint)Eq.MainHLpList[1].Fc;
                if (othercfg != "")
                {
                    mess.LpfList[othercfg].Hlpf.Fc = mess.LpfList[_chn].Hlpf.Fc;
                    int octh = int.Parse(othercfg.Replace("Out", "").ToString());
                    if (Eq.HLpList.ContainsKey(octh))
                    {
                        var type = Convert.ToByte(EqhltpList[(int)mess.LpfList[othercfg].Hlpf.Type],16);
                        Eq.SetOtherHlp(octh, "L", mess.LpfList[othercfg].Hlpf.Fc, type, mess.LpfList[othercfg].Hlpf.Bypass);
                    }
                }
            }

            frm003.RefreshFc();
            tmHlp.HlpfType = Eq.SelectedHlpItem.HorL;
            tmHlp.Enabled = true;
        }

        /// <summary>
        /// Final send when a filter handle is released. The chosen filter's Fc is stored and sent
        /// at once, then copied to the linked channel and sent. Frm003 is fully refreshed
        /// afterwards.
        /// </summary>
        private void Eq_HlpMouseUp(object sender, EventArgs e)
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;

            var othercfg = AppCommon.FindOtherChannel(_chn);
            if (Eq.SelectedHlpItem.HorL == "H")
            {
                mess.HpfList[_chn].Hlpf.Fc = (uint)Eq.MainHLpList[0].Fc;
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.HpfList[_chn], SET_PARAM, false);
                if (othercfg != "")
                {
                    mess.HpfList[othercfg].Hlpf.Fc = mess.HpfList[_chn].Hlpf.Fc;
                    FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.HpfList[othercfg], SET_PARAM, false);
                    int octh = int.Parse(othercfg.Replace("Out", "").ToString());
                    if (Eq.HLpList.ContainsKey(octh))
                    {
                        var type = Convert.ToByte(EqhltpList[(int)mess.HpfList[othercfg].Hlpf.Type],16);
                        Eq.SetOtherHlp(octh, "H", mess.HpfList[othercfg].Hlpf.Fc, type, mess.HpfList[othercfg].Hlpf.Bypass);
                    }
                }

            }
            else
            {
                mess.LpfList[_chn].Hlpf.Fc =(uint)Eq.MainHLpList[1].Fc;
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.LpfList[_chn], SET_PARAM, false);

                if (othercfg != "")
                {
                    mess.LpfList[othercfg].Hlpf.Fc = mess.LpfList[_chn].Hlpf.Fc;
                    FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.LpfList[othercfg], SET_PARAM, false);
                    int octh = int.Parse(othercfg.Replace("Out", "").ToString());
                    if (Eq.HLpList.ContainsKey(octh))
                    {
                        var type = Convert.ToByte(EqhltpList[(int)mess.LpfList[othercfg].Hlpf.Type],16);
                        Eq.SetOtherHlp(octh, "L", mess.LpfList[othercfg].Hlpf.Fc, type, mess.LpfList[othercfg].Hlpf.Bypass);
                    }
                }

            }

            Frm003 frm003 = AppCommon.OpenForm["Frm003"] as Frm003;
            frm003.RefreshForm();

        }

        /// <summary>
        /// Tells Frm003 which filter, "H" or "L", was picked on the graph.
        /// </summary>
        private void Eq_HLpPressed(object sender, EventArgs e)
        {
            Frm003 frm = AppCommon.OpenForm["Frm003"] as Frm003;
            frm.SetActivity(Eq.SelectedHlpItem.HorL);
        }

        /// <summary>
        /// Deferred filter send. Eq_HlpMoved has already copied Fc into both channels, so this only
        /// sends the filter named by tmHlp.HlpfType for _chn and its linked channel, then stops.
        /// </summary>
        private void tmHlp_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            var othercfg = AppCommon.FindOtherChannel(_chn);
            if (tmHlp.HlpfType == "H")
            {

                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.HpfList[_chn], SET_PARAM, false);

                if (othercfg != "")
                {
                    FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.HpfList[othercfg], SET_PARAM, false);
                }
            }
            else
            {                    
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.LpfList[_chn], SET_PARAM, false);

                if (othercfg != "")
                {
                    FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.LpfList[othercfg], SET_PARAM, false);
                }
            }

            tmHlp.Enabled = false;
        }

        /// <summary>
        /// Toggles bypass for all bands of _chn. Each band is sent on its own, plus its linked
        /// copy, so a linked channel doubles the frames. Every band gets the same value, so the
        /// any-band-active check in the loop leaves _eqBypass at the toggled value. For example,
        /// true turns to false, every band gets 0, and the button ends unselected. The graph is
        /// given only the bypass state of each band.
        /// </summary>
        private void btn_Bypass_Click(object sender, EventArgs e)
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            _eqBypass = !_eqBypass;
            string otherch = AppCommon.FindOtherChannel(_chn);
            for (int i = 0; i < mess.PeqList[_chn].Length; i++)
            {
                mess.PeqList[_chn][i].Peq.Bypass = _eqBypass ? (byte)1 : (byte)0;
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.PeqList[_chn][i], SET_PARAM, false);
                if (otherch != "")
                {
                    mess.PeqList[otherch][i].Peq = (Peq)mess.PeqList[_chn][i].Peq.Clone();
                    FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.PeqList[otherch][i], SET_PARAM, false);
                }

                EqControl eqc = pnl_Eqc.Controls["eqc_" + i] as EqControl;
                if (eqc == null)
                {
                    continue;
                }
                eqc.Gain = mess.PeqList[_chn][i].Peq.Gain;
                eqc.Fc = mess.PeqList[_chn][i].Peq.Fc;
                eqc.Q = mess.PeqList[_chn][i].Peq.Q;
                eqc.Bypass = mess.PeqList[_chn][i].Peq.Bypass;
                if (mess.PeqList[_chn][i].Peq.Bypass == 0)
                    _eqBypass = false;
                Eq.SetEqBypass(i, mess.PeqList[_chn][i].Peq.Bypass);
                eqc.Bypass = mess.PeqList[_chn][i].Peq.Bypass;
            }
            Eq.AllByPass = _eqBypass;
            btn_Bypass.Selected = _eqBypass;
        }

        /// <summary>
        /// Restores factory band values from the device's defdt table. The Fc default is a comma
        /// list with one entry per band, so it needs at least as many entries as PeqList[_chn] has
        /// bands. Bypass, Gain, Q and Type each have a single default applied to every band. Each
        /// band is sent and mirrored before its slider and curve are updated. Parsing uses the
        /// current culture.
        /// </summary>
        private void ResetEq()
        {
            DataTable dt = CSysMess.CurDevRow["defdt"] as DataTable;
            DataRow[] dr = dt.Select("module='PEQ' and chntype='Out' and parmname='Fc'");
            string Fcdata = dr[0]["defvalue"].ToString();
            string[] Fcdefaultdata = Fcdata.Split(',');
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            string moduleStr = "module='PEQ' and chntype='Out'";
            DataRow[] byTy = dt.Select("module='PEQ' and chntype='Out' and parmname='Fc'");
            string bypsdata = byTy[0]["defvalue"].ToString();
            string[] bypsdefaultdata = bypsdata.Split(',');
            string otherch = AppCommon.FindOtherChannel(_chn);
            for (int i = 0; i < mess.PeqList[_chn].Length; i++)
            {
                DataRow[] drByps = dt.Select(moduleStr + " and parmname='Bypass'");
                mess.PeqList[_chn][i].Peq.Bypass = Convert.ToByte(drByps[0]["defvalue"].ToString());
                mess.PeqList[_chn][i].Peq.Fc = Convert.ToUInt32(Fcdefaultdata[i]);
                DataRow[] gainDr = dt.Select(moduleStr + " and parmname='Gain'");
                mess.PeqList[_chn][i].Peq.Gain = float.Parse(gainDr[0]["defvalue"].ToString());
                DataRow[] qDr = dt.Select(moduleStr + " and parmname='Q'");
                mess.PeqList[_chn][i].Peq.Q = float.Parse(qDr[0]["defvalue"].ToString());
                DataRow[] typeDr = dt.Select(moduleStr + " and parmname='Type'");
                mess.PeqList[_chn][i].Peq.Type = Convert.ToByte(typeDr[0]["defvalue"].ToString());
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.PeqList[_chn][i], SET_PARAM, false);

                if (otherch != "")
                {
                    mess.PeqList[otherch][i].Peq = (Peq)mess.PeqList[_chn][i].Peq.Clone();
                    FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.PeqList[otherch][i], SET_PARAM, false);
                }
                EqControl eqc = pnl_Eqc.Controls["eqc_" + i] as EqControl;

                if (eqc == null)
                {
                    continue;
                }
                eqc.Gain = mess.PeqList[_chn][i].Peq.Gain;
                eqc.Fc = mess.PeqList[_chn][i].Peq.Fc;
                eqc.Q = mess.PeqList[_chn][i].Peq.Q;
                eqc.Bypass = mess.PeqList[_chn][i].Peq.Bypass;
                Eq.SetEq(i, mess.PeqList[_chn][i].Peq.Type, mess.PeqList[_chn][i].Peq.Fc, mess.PeqList[_chn][i].Peq.Gain, mess.PeqList[_chn][i].Peq.Q, mess.PeqList[_chn][i].Peq.Bypass);
            }
            // Forced off after reset: the button and graph show the bands as active without
            // checking each band.
            _eqBypass = false;
            Eq.AllByPass = _eqBypass;
            btn_Bypass.Selected = _eqBypass;
        }

        /// <summary>
        /// Resets only after the user answers Yes to the confirmation text keyed "M0006".
        /// </summary>
        private void btn_Reset_Click(object sender, EventArgs e)
        {
            if (AppCommon.ShowYesNoQuestion("M0006") != DialogResult.Yes)
                return;

            ResetEq();
        }

        /// <summary>
        /// Rebuilds the overlay curves of the graph. Every existing overlay is removed. The keys
        /// are copied to an array first, because removing while enumerating Keys would throw. Then
        /// each channel in outlist other than currChn gets two filter slots and one slot per band,
        /// filled from mess. Both dictionaries gain their keys together here, which is why clearing
        /// by the PeqList keys also clears HLpList. A channel listed twice makes the second Add
        /// throw.
        /// </summary>
        public void SetFilterList(List<string> outlist, string currChn)
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            int[] keylist = Eq.PeqList.Keys.ToArray();
            foreach (int item in keylist)
            {
                if (Eq.PeqList.ContainsKey(item))
                    Eq.PeqList.Remove(item);
                if (Eq.HLpList.ContainsKey(item))
                    Eq.HLpList.Remove(item);
            }

            foreach (string ch in outlist)
            {
                int index = int.Parse(ch.Replace("Out", "").ToString());
                if (ch == _chn)
                    continue;
                EqualizerList.Hlp[] Hlp = new EqualizerList.Hlp[2];
                Hlp[1].Type = 1;
                Eq.HLpList.Add(index, Hlp);

                byte htlp = Convert.ToByte(EqhltpList[(int)mess.HpfList[ch].Hlpf.Type], 16);
                byte ltlp = Convert.ToByte(EqhltpList[(int)mess.LpfList[ch].Hlpf.Type], 16);
                Eq.SetOtherHlp(index, "H", mess.HpfList[ch].Hlpf.Fc, htlp, mess.HpfList[ch].Hlpf.Bypass);
                Eq.SetOtherHlp(index, "L", mess.LpfList[ch].Hlpf.Fc, ltlp, mess.LpfList[ch].Hlpf.Bypass);

                EqualizerList.Peq[] Peqs = new EqualizerList.Peq[mess.PeqList[ch].Length];
                Eq.PeqList.Add(index, Peqs);

                for (int i = 0; i < mess.PeqList[ch].Length; i++)
                {
                    Eq.SetOtherEq(index, i, mess.PeqList[ch][i].Peq.Type, mess.PeqList[ch][i].Peq.Fc, mess.PeqList[ch][i].Peq.Gain, mess.PeqList[ch][i].Peq.Q, mess.PeqList[ch][i].Peq.Bypass);
                }
            }

            Eq.Invalidate();
        }
        /// <summary>
        /// Reapplies the localized text to this form's controls through AppCommon.SetText.
        /// </summary>
        public void SetLanguage()
        {
            AppCommon.SetText(this);
        }

        /// <summary>
        /// Composited painting draws all child controls in one buffered pass, which keeps the many
        /// sliders and the graph from flickering while they redraw together.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the graph, its 31 band items and its two filter handles, the 31 sliders and the
        /// side buttons. The slider loops run from eqc_30 down to eqc_0, and the controls are added
        /// to pnl_Eqc in that order. Each slider is named "eqc_" plus its index, which the handlers
        /// parse. Sliders sit at x = 6 + 33 * i, so eqc_0 is at 6 and eqc_30 at 996. Both timers
        /// use this form as SynchronizingObject, so their Elapsed handlers run on the UI thread,
        /// which lets them touch controls and the shared mess.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Frm002));
            this.Eq = new EqualizerList();
            this.myPanel1 = new MyPanel();
            this.pnl_Eqc = new MyPanel();
            this.eqc_30 = new EqControl();
            this.eqc_29 = new EqControl();
            this.eqc_28 = new EqControl();
            this.eqc_27 = new EqControl();
            this.eqc_26 = new EqControl();
            this.eqc_25 = new EqControl();
            this.eqc_24 = new EqControl();
            this.eqc_23 = new EqControl();
            this.eqc_22 = new EqControl();
            this.eqc_21 = new EqControl();
            this.eqc_20 = new EqControl();
            this.eqc_19 = new EqControl();
            this.eqc_18 = new EqControl();
            this.eqc_17 = new EqControl();
            this.eqc_16 = new EqControl();
            this.eqc_15 = new EqControl();
            this.eqc_14 = new EqControl();
            this.eqc_13 = new EqControl();
            this.eqc_12 = new EqControl();
            this.eqc_11 = new EqControl();
            this.eqc_10 = new EqControl();
            this.eqc_9 = new EqControl();
            this.eqc_8 = new EqControl();
            this.eqc_7 = new EqControl();
            this.eqc_6 = new EqControl();
            this.eqc_5 = new EqControl();
            this.eqc_4 = new EqControl();
            this.eqc_3 = new EqControl();
            this.eqc_2 = new EqControl();
            this.eqc_1 = new EqControl();
            this.eqc_0 = new EqControl();
            this.myPanel2 = new MyPanel();
            this.myLable2 = new MyLable();
            this.myLable1 = new MyLable();
            this.btn_Qvalue = new SelectButton();
            this.btn_dB = new SelectButton();
            this.btn_Freq = new SelectButton();
            this.btn_Reset = new MyImageButton();
            this.btn_Bypass = new SelectButton();
            this.tmHlp = new MyTimer();
            this.tm_Send = new MyTimer();

            EqControl[] eqcs = new EqControl[] {
                eqc_0, eqc_1, eqc_2, eqc_3, eqc_4, eqc_5, eqc_6, eqc_7, eqc_8, eqc_9,
                eqc_10, eqc_11, eqc_12, eqc_13, eqc_14, eqc_15, eqc_16, eqc_17, eqc_18, eqc_19,
                eqc_20, eqc_21, eqc_22, eqc_23, eqc_24, eqc_25, eqc_26, eqc_27, eqc_28, eqc_29,
                eqc_30 };

            ((ISupportInitialize)(this.Eq)).BeginInit();
            this.myPanel1.SuspendLayout();
            this.pnl_Eqc.SuspendLayout();
            for (int i = eqcs.Length - 1; i >= 0; i--)
                ((ISupportInitialize)(eqcs[i])).BeginInit();
            this.myPanel2.SuspendLayout();
            ((ISupportInitialize)(this.btn_Qvalue)).BeginInit();
            ((ISupportInitialize)(this.btn_dB)).BeginInit();
            ((ISupportInitialize)(this.btn_Freq)).BeginInit();
            ((ISupportInitialize)(this.btn_Reset)).BeginInit();
            ((ISupportInitialize)(this.btn_Bypass)).BeginInit();
            ((ISupportInitialize)(this.tmHlp)).BeginInit();
            ((ISupportInitialize)(this.tm_Send)).BeginInit();
            this.SuspendLayout();
            // 
            // Eq
            // 
            this.Eq.ActiveItemColor = Color.Yellow;
            this.Eq.AllByPass = false;
            this.Eq.AllVisible = true;
            this.Eq.BackColor = Color.Transparent;
            this.Eq.BrightLineColor = Color.FromArgb(93, 107, 118);
            this.Eq.BtnTextFont = new Font("微软雅黑", 8F);
            this.Eq.ChnFont = new Font("微软雅黑", 21.75F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.Eq.ChnFontColor = Color.White;
            this.Eq.ColorList = (Dictionary<int, Color>)resources.GetObject("Eq.ColorList");
            this.Eq.CurrEqIndex = 0;
            this.Eq.DarkLineColor = Color.FromArgb(93, 107, 118);
            this.Eq.DecCount = 12;
            for (int i = 0; i < 31; i++)
            {
                EqItem eqItem = new EqItem();
                eqItem.BackColor = Color.FromArgb(9, 231, 251);
                eqItem.Bypass = 0;
                eqItem.EqIndex = i;
                eqItem.Fc = 0;
                eqItem.Gain = 0F;
                eqItem.HoverImage = null;
                eqItem.IsSelect = false;
                eqItem.MouseState = default(ControlState);
                eqItem.Name = i.ToString();
                eqItem.NorImage = null;
                eqItem.Q = 0F;
                eqItem.Rect = new Rectangle(0, 0, 0, 0);
                eqItem.Rectangle = (RectangleF)resources.GetObject("eqItem" + (i + 1) + ".Rectangle");
                eqItem.SelectedHoverImage = null;
                eqItem.SelectedImage = null;
                eqItem.Tag = null;
                eqItem.Text = (i + 1).ToString();
                eqItem.Type = 0;
                this.Eq.EqItems.Add(eqItem);
            }
            this.Eq.EqItemSize = new Size(6, 6);
            this.Eq.EqType = default(EqualizerList.OprateType);
            this.Eq.FcPlaces = 0;
            this.Eq.Font = new Font("宋体", 8.5F);
            this.Eq.FontColor = SystemColors.ControlText;
            this.Eq.FormStyle = default(EqualizerList.EqStyle);
            HlpItem hlpItemH = new HlpItem();
            hlpItemH.BackColor = Color.FromArgb(9, 231, 251);
            hlpItemH.Bypass = 0;
            hlpItemH.Fc = 0;
            hlpItemH.HlpIndex = 0;
            hlpItemH.HorL = "H";
            hlpItemH.IsSelect = false;
            hlpItemH.MouseState = default(ControlState);
            hlpItemH.Name = "0_H";
            hlpItemH.Rectangle = (RectangleF)resources.GetObject("hlpItem1.Rectangle");
            hlpItemH.Slope = 0;
            hlpItemH.Tag = null;
            hlpItemH.Text = "H";
            hlpItemH.Type = 0;
            hlpItemH.Visible = true;
            HlpItem hlpItemL = new HlpItem();
            hlpItemL.BackColor = Color.FromArgb(9, 231, 251);
            hlpItemL.Bypass = 0;
            hlpItemL.Fc = 0;
            hlpItemL.HlpIndex = 0;
            hlpItemL.HorL = "L";
            hlpItemL.IsSelect = false;
            hlpItemL.MouseState = default(ControlState);
            hlpItemL.Name = "0_L";
            hlpItemL.Rectangle = (RectangleF)resources.GetObject("hlpItem2.Rectangle");
            hlpItemL.Slope = 0;
            hlpItemL.Tag = null;
            hlpItemL.Text = "L";
            hlpItemL.Type = 0;
            hlpItemL.Visible = true;
            this.Eq.HlpItems.Add(hlpItemH);
            this.Eq.HlpItems.Add(hlpItemL);
            this.Eq.HlpItemSize = new Size(10, 10);
            this.Eq.IsDrawText = false;
            this.Eq.ItemColor = Color.FromArgb(9, 231, 251);
            this.Eq.ItemDiffColor = false;
            this.Eq.Location = new Point(43, 1);
            this.Eq.MainCurveColor = Color.FromArgb(0, 100, 0);
            this.Eq.MaxGain = 15;
            this.Eq.MaxTickGain = 18;
            this.Eq.MinGain = -15;
            this.Eq.MinTickGain = -18;
            this.Eq.Name = "Eq";
            this.Eq.PeqBtnColorList = (List<Color>)resources.GetObject("Eq.PeqBtnColorList");
            this.Eq.PStyte = EqualizerList.PointStyle.Circle;
            this.Eq.SelectedHlpIndex = 0;
            this.Eq.SelectType = EqualizerList.Select.Peq;
            this.Eq.ShowLockMenu = false;
            this.Eq.ShowPhase = false;
            this.Eq.Size = new Size(1011, 152);
            this.Eq.SteptGain = 3;
            this.Eq.TabIndex = 6;
            this.Eq.TableBottom = 10F;
            this.Eq.TableLeft = 10F;
            this.Eq.TableRight = 5F;
            this.Eq.TableTop = 10F;
            this.Eq.TabStop = false;
            this.Eq.TextFont = new Font("微软雅黑", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Eq.TickColor = Color.FromArgb(199, 210, 216);
            this.Eq.TickStept = 2;
            this.Eq.PeqMoved += new EventHandler(this.Eq_PeqMoved);
            this.Eq.HlpMoved += new EventHandler(this.Eq_HlpMoved);
            this.Eq.EqPressed += new EventHandler(this.Eq_EqPressed);
            this.Eq.HLpPressed += new EventHandler(this.Eq_HLpPressed);
            this.Eq.HlpMouseUp += new EventHandler(this.Eq_HlpMouseUp);
            this.Eq.EqMouseUp += new EventHandler(this.Eq_EqMouseUp);
            // 
            // myPanel1
            // 
            this.myPanel1.Border3DStyle = MyPanel.BorderMode.Etched;
            this.myPanel1.BorderColor = Color.FromArgb(180, 180, 180);
            this.myPanel1.BorderWith = 0F;
            this.myPanel1.Controls.Add(this.pnl_Eqc);
            this.myPanel1.Controls.Add(this.myPanel2);
            this.myPanel1.Dock = DockStyle.Bottom;
            this.myPanel1.Location = new Point(0, 178);
            this.myPanel1.MouseWheelScroll = true;
            this.myPanel1.Name = "myPanel1";
            this.myPanel1.Padding = new Padding(0);
            this.myPanel1.Size = new Size(1107, 188);
            this.myPanel1.TabIndex = 7;
            // 
            // pnl_Eqc
            // 
            this.pnl_Eqc.BackColor = Color.Transparent;
            this.pnl_Eqc.Border3DStyle = MyPanel.BorderMode.Etched;
            this.pnl_Eqc.BorderColor = Color.FromArgb(180, 180, 180);
            this.pnl_Eqc.BorderWith = 0F;
            for (int i = eqcs.Length - 1; i >= 0; i--)
                this.pnl_Eqc.Controls.Add(eqcs[i]);
            this.pnl_Eqc.Dock = DockStyle.Right;
            this.pnl_Eqc.Location = new Point(30, 0);
            this.pnl_Eqc.MouseWheelScroll = true;
            this.pnl_Eqc.Name = "pnl_Eqc";
            this.pnl_Eqc.Padding = new Padding(0);
            this.pnl_Eqc.Size = new Size(1027, 187);
            this.pnl_Eqc.TabIndex = 8;
            // 
            // eqc_0 ... eqc_30
            // 
            for (int i = eqcs.Length - 1; i >= 0; i--)
            {
                EqControl eqc = eqcs[i];
                eqc.Activity = i == 0;
                eqc.BackColor = Color.Transparent;
                eqc.Bypass = 0;
                eqc.DefaultValue = 0F;
                eqc.Fc = 22000;
                eqc.Gain = 0F;
                eqc.IndexText = "";
                eqc.LeftRightKeyIncrement = 0.02F;
                eqc.Location = new Point(6 + 33 * i, 3);
                eqc.MaxValue = 15F;
                eqc.MinValue = -15F;
                eqc.MouseWheelIncrement = 0.2F;
                eqc.Name = "eqc_" + i;
                eqc.Peq = true;
                eqc.Q = 0.27F;
                eqc.Size = new Size(32, 163);
                eqc.TabIndex = i;
                eqc.TabStop = false;
                eqc.TextFont = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
                eqc.TrackBarColor = Color.FromArgb(0, 162, 233);
                eqc.UpDownKeyIncrement = 0.1F;
                eqc.ValueForeColor = Color.White;
                eqc.ValueType = EqControl.ChangeType.Gain;
            }
            // 
            // myPanel2
            // 
            this.myPanel2.Border3DStyle = MyPanel.BorderMode.Etched;
            this.myPanel2.BorderColor = Color.FromArgb(180, 180, 180);
            this.myPanel2.BorderWith = 0F;
            this.myPanel2.Controls.Add(this.myLable2);
            this.myPanel2.Controls.Add(this.myLable1);
            this.myPanel2.Controls.Add(this.btn_Qvalue);
            this.myPanel2.Controls.Add(this.btn_dB);
            this.myPanel2.Controls.Add(this.btn_Freq);
            this.myPanel2.Controls.Add(this.btn_Reset);
            this.myPanel2.Controls.Add(this.btn_Bypass);
            this.myPanel2.Dock = DockStyle.Right;
            this.myPanel2.Location = new Point(1057, 0);
            this.myPanel2.MouseWheelScroll = true;
            this.myPanel2.Name = "myPanel2";
            this.myPanel2.Padding = new Padding(0);
            this.myPanel2.Size = new Size(49, 187);
            this.myPanel2.TabIndex = 0;
            // 
            // myLable2
            // 
            this.myLable2.Font = new Font("Arial Narrow", 7.5F, FontStyle.Bold);
            this.myLable2.ForeColor = Color.White;
            this.myLable2.Location = new Point(-6, 66);
            this.myLable2.Name = "myLable2";
            this.myLable2.Size = new Size(48, 13);
            this.myLable2.TabIndex = 37;
            this.myLable2.Text = "Reset";
            this.myLable2.TextAlign = ContentAlignment.MiddleCenter;
            this.myLable2.TextStyle = default(TextStyle);
            // 
            // myLable1
            // 
            this.myLable1.Font = new Font("Arial Narrow", 7.5F, FontStyle.Bold);
            this.myLable1.ForeColor = Color.White;
            this.myLable1.Location = new Point(-5, 33);
            this.myLable1.Name = "myLable1";
            this.myLable1.Size = new Size(48, 13);
            this.myLable1.TabIndex = 36;
            this.myLable1.Text = "Bypass";
            this.myLable1.TextAlign = ContentAlignment.MiddleCenter;
            this.myLable1.TextStyle = default(TextStyle);
            // 
            // btn_Qvalue
            // 
            this.btn_Qvalue.BackColor = Color.Transparent;
            this.btn_Qvalue.DialogResult = DialogResult.None;
            this.btn_Qvalue.DisEnableImage = null;
            this.btn_Qvalue.Font = new Font("Arial Narrow", 7.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btn_Qvalue.FontColor = Color.White;
            this.btn_Qvalue.IsEnabled = true;
            this.btn_Qvalue.Location = new Point(2, 129);
            this.btn_Qvalue.Name = "btn_Qvalue";
            this.btn_Qvalue.NormalHoverImage = (Image)resources.GetObject("btn_Qvalue.NormalHoverImage");
            this.btn_Qvalue.NormalImage = (Image)resources.GetObject("btn_Qvalue.NormalImage");
            this.btn_Qvalue.OffsetY = 0;
            this.btn_Qvalue.Selected = false;
            this.btn_Qvalue.SelectedImage = (Image)resources.GetObject("btn_Qvalue.SelectedImage");
            this.btn_Qvalue.SelectHoverImage = (Image)resources.GetObject("btn_Qvalue.SelectHoverImage");
            this.btn_Qvalue.Size = new Size(33, 18);
            this.btn_Qvalue.TabIndex = 35;
            this.btn_Qvalue.TabStop = false;
            this.btn_Qvalue.Text = "Q";
            this.btn_Qvalue.TextAlign = ContentAlignment.MiddleCenter;
            this.btn_Qvalue.ToolTipText = null;
            this.btn_Qvalue.Click += new EventHandler(this.btn_Q_Click);
            // 
            // btn_dB
            // 
            this.btn_dB.BackColor = Color.Transparent;
            this.btn_dB.DialogResult = DialogResult.None;
            this.btn_dB.DisEnableImage = null;
            this.btn_dB.Font = new Font("Arial Narrow", 7.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btn_dB.FontColor = Color.White;
            this.btn_dB.IsEnabled = true;
            this.btn_dB.Location = new Point(2, 107);
            this.btn_dB.Name = "btn_dB";
            this.btn_dB.NormalHoverImage = (Image)resources.GetObject("btn_dB.NormalHoverImage");
            this.btn_dB.NormalImage = (Image)resources.GetObject("btn_dB.NormalImage");
            this.btn_dB.OffsetY = 0;
            this.btn_dB.Selected = true;
            this.btn_dB.SelectedImage = (Image)resources.GetObject("btn_dB.SelectedImage");
            this.btn_dB.SelectHoverImage = (Image)resources.GetObject("btn_dB.SelectHoverImage");
            this.btn_dB.Size = new Size(33, 18);
            this.btn_dB.TabIndex = 34;
            this.btn_dB.TabStop = false;
            this.btn_dB.Text = "dB";
            this.btn_dB.TextAlign = ContentAlignment.MiddleCenter;
            this.btn_dB.ToolTipText = null;
            this.btn_dB.Click += new EventHandler(this.btn_dB_Click);
            // 
            // btn_Freq
            // 
            this.btn_Freq.BackColor = Color.Transparent;
            this.btn_Freq.DialogResult = DialogResult.None;
            this.btn_Freq.DisEnableImage = null;
            this.btn_Freq.Font = new Font("Arial Narrow", 7.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btn_Freq.FontColor = Color.White;
            this.btn_Freq.IsEnabled = true;
            this.btn_Freq.Location = new Point(2, 85);
            this.btn_Freq.Name = "btn_Freq";
            this.btn_Freq.NormalHoverImage = (Image)resources.GetObject("btn_Freq.NormalHoverImage");
            this.btn_Freq.NormalImage = (Image)resources.GetObject("btn_Freq.NormalImage");
            this.btn_Freq.OffsetY = 0;
            this.btn_Freq.Selected = false;
            this.btn_Freq.SelectedImage = (Image)resources.GetObject("btn_Freq.SelectedImage");
            this.btn_Freq.SelectHoverImage = (Image)resources.GetObject("btn_Freq.SelectHoverImage");
            this.btn_Freq.Size = new Size(33, 18);
            this.btn_Freq.TabIndex = 33;
            this.btn_Freq.TabStop = false;
            this.btn_Freq.Text = "FREQ";
            this.btn_Freq.TextAlign = ContentAlignment.MiddleCenter;
            this.btn_Freq.ToolTipText = null;
            this.btn_Freq.Click += new EventHandler(this.btn_Fre_Click);
            // 
            // btn_Reset
            // 
            this.btn_Reset.BackColor = Color.Transparent;
            this.btn_Reset.DialogResult = DialogResult.None;
            this.btn_Reset.DisEnableImage = null;
            this.btn_Reset.DownImage = (Image)resources.GetObject("btn_Reset.DownImage");
            this.btn_Reset.FontColor = SystemColors.ControlText;
            this.btn_Reset.HoverImage = (Image)resources.GetObject("btn_Reset.HoverImage");
            this.btn_Reset.IsEnabled = true;
            this.btn_Reset.Location = new Point(11, 50);
            this.btn_Reset.Name = "btn_Reset";
            this.btn_Reset.NormalImage = (Image)resources.GetObject("btn_Reset.NormalImage");
            this.btn_Reset.Size = new Size(15, 14);
            this.btn_Reset.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btn_Reset.TabIndex = 31;
            this.btn_Reset.TabStop = false;
            this.btn_Reset.TextAlign = ContentAlignment.MiddleCenter;
            this.btn_Reset.ToolTipText = null;
            this.btn_Reset.Click += new EventHandler(this.btn_Reset_Click);
            // 
            // btn_Bypass
            // 
            this.btn_Bypass.BackColor = Color.Transparent;
            this.btn_Bypass.DialogResult = DialogResult.None;
            this.btn_Bypass.DisEnableImage = null;
            this.btn_Bypass.Font = new Font("Arial Narrow", 7.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btn_Bypass.FontColor = Color.White;
            this.btn_Bypass.IsEnabled = true;
            this.btn_Bypass.Location = new Point(11, 18);
            this.btn_Bypass.Name = "btn_Bypass";
            this.btn_Bypass.NormalHoverImage = (Image)resources.GetObject("btn_Bypass.NormalHoverImage");
            this.btn_Bypass.NormalImage = (Image)resources.GetObject("btn_Bypass.NormalImage");
            this.btn_Bypass.OffsetY = 0;
            this.btn_Bypass.Selected = false;
            this.btn_Bypass.SelectedImage = (Image)resources.GetObject("btn_Bypass.SelectedImage");
            this.btn_Bypass.SelectHoverImage = (Image)resources.GetObject("btn_Bypass.SelectHoverImage");
            this.btn_Bypass.Size = new Size(15, 14);
            this.btn_Bypass.TabIndex = 29;
            this.btn_Bypass.TabStop = false;
            this.btn_Bypass.TextAlign = ContentAlignment.MiddleCenter;
            this.btn_Bypass.ToolTipText = null;
            this.btn_Bypass.Click += new EventHandler(this.btn_Bypass_Click);
            // 
            // tmHlp
            // 
            this.tmHlp.Channel = null;
            this.tmHlp.EqIndex = 0;
            this.tmHlp.HlpfType = null;
            this.tmHlp.Interval = 150D;
            this.tmHlp.SynchronizingObject = this;
            this.tmHlp.Tag = null;
            // 
            // tm_Send
            // 
            this.tm_Send.Channel = null;
            this.tm_Send.EqIndex = 0;
            this.tm_Send.HlpfType = "0";
            this.tm_Send.Interval = 200D;
            this.tm_Send.SynchronizingObject = this;
            this.tm_Send.Tag = null;
            // 
            // Frm002
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.ClientSize = new Size(1107, 366);
            this.Controls.Add(this.myPanel1);
            this.Controls.Add(this.Eq);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Frm002";
            this.Text = "Frm002";
            ((ISupportInitialize)(this.Eq)).EndInit();
            this.myPanel1.ResumeLayout(false);
            this.pnl_Eqc.ResumeLayout(false);
            for (int i = eqcs.Length - 1; i >= 0; i--)
                ((ISupportInitialize)(eqcs[i])).EndInit();
            this.myPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.btn_Qvalue)).EndInit();
            ((ISupportInitialize)(this.btn_dB)).EndInit();
            ((ISupportInitialize)(this.btn_Freq)).EndInit();
            ((ISupportInitialize)(this.btn_Reset)).EndInit();
            ((ISupportInitialize)(this.btn_Bypass)).EndInit();
            ((ISupportInitialize)(this.tmHlp)).EndInit();
            ((ISupportInitialize)(this.tm_Send)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
