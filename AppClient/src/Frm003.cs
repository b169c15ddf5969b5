/*
 * Drives the settings page for one output channel. Every button click or slider move edits the
 * filter records in the shared DevMess object at CSysMess.CurDevRow["mess"]. If
 * AppCommon.FindOtherChannel names a linked channel, the edit is copied there too; a device frame
 * is then built through FrameBuild and the Frm002 form is told to redraw. Filter types are stored
 * as byte indexes into a list of "Family_Slope" strings that InitilFrom parses from the device
 * definition table, so InitilFrom must run before RefreshForm or any handler reads a type. Cut-off
 * slider moves are sent later by a one-shot timer. Preset recall queues many frames and sends them
 * one per device acknowledgement, with a progress bar on the main form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AppControl;
using DevOperate;

namespace AppClient
{
    public partial class Frm003 : BaseForm, IForm, IColorForm, ILangForm
    {
        private string _chn = "Out0";
        /// <summary>
        /// Setting a new channel pushes it to every IForm child in pnl_Main (the gain and delay
        /// sub-pages), so they edit the same channel; an equal value returns early without touching
        /// the children.
        /// </summary>
        public string Chn { get { return _chn; } set { if (_chn == value) return; _chn = value; foreach (var c in pnl_Main.Controls) { if (!(c is IForm)) continue; var form = (IForm)c; form.Chn = _chn; } } }
        /// <summary>
        /// Every filter type name in device order; a Hlpf.Type byte is an index into this list,
        /// e.g. Type 3 means the fourth entry.
        /// </summary>
        private List<string> hltpList = new List<string>();
        /// <summary>
        /// Slope suffixes (the text after the underscore) for each family; their first entry is the
        /// fallback slope when a family switch leaves an unsupported slope.
        /// </summary>
        private List<string> bwList = new List<string>();           //ButterWorth
        private List<string> lwList = new List<string>();           //Linkwitz
        private List<string> bsList = new List<string>();           //Bessel
        private List<string> EqhltpList = new List<string>();
        /// <summary>
        /// False means preset buttons save the current settings into a slot; true means they load a
        /// stored preset.
        /// </summary>
        private bool _rw = false;//Read or Write
        /// <summary>
        /// True only while a preset load is being streamed to the device; ReadForAck ignores
        /// acknowledgements when it is false.
        /// </summary>
        private bool _isRead = false;
        /// <summary>
        /// Slot number of the preset being loaded, kept so ReadForAck can record it as the boot
        /// preset once the last frame is acknowledged.
        /// </summary>
        private int PresetLoadNo { get; set; }

        /// <summary>
        /// Frames still waiting to be sent during a preset load; one is dequeued per
        /// acknowledgement.
        /// </summary>
        private Queue<DataFrame> _tempDic = new Queue<DataFrame>();
        public Frm003()
        {
            InitializeComponent();

            // The gain and delay sub-pages are embedded as child windows of pnl_Main;
            // btn_Gain_Click and btn_Delay_Click later switch between them by bringing one to the
            // front.
            var f4 = new Frm004 { TopLevel = false, BackColor = Color.Transparent };
            pnl_Main.Controls.Add(f4);
            f4.Show();
            var f5 = new Frm005 { TopLevel = false, BackColor = Color.Transparent };
            pnl_Main.Controls.Add(f5);
            f5.Show();

            // Handlers are attached to every SelectButton in each panel rather than one by one, so
            // each handler finds its meaning from the button's Name (e.g. "btnH_24dB",
            // "btn_Bessel", "P_3") or Text.
            foreach (var c in pnl_Type.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                item.Click += new EventHandler(type_Click);
            }
            foreach (var c in pnl_H.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                item.Click += new EventHandler(hv_Click);
            }

            foreach (var c in pnl_L.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                item.Click += new EventHandler(lv_Click);
            }
            foreach (var c in pnl_Cro.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                item.Click += new EventHandler(mode_Click);
            }

            foreach (var c in pnl_preset.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                item.Click += new EventHandler(p_Click);
            }

            tmHlp.Elapsed += new System.Timers.ElapsedEventHandler(tmHlp_Elapsed);

            // Acknowledgements from the device drive the preset-load sequence; see ReadForAck.
            DataReceive.RecAckEvents += new DataReceive.AckEvents(ReadForAck);
        }


        public void InitilFrom()
        {
            var mess = (DevMess)CSysMess.CurDevRow["mess"];

            // Assigns the field directly, so the sub-pages keep their old channel until
            // RefreshForm pushes _chn to them.
            _chn = "Out0";

            hltpList.Clear();
            lwList.Clear();
            bwList.Clear();
            bsList.Clear();


            // The HPF Type row of the definition table holds the type names; there must be at
            // least one matching row, or row[0] throws.
            var dt = (DataTable)CSysMess.CurDevRow["defdt"];
            var row = dt.Select("module='HPF' and chntype='Out' and parmname='Type' ");
            // Newlines are removed before splitting. The text must contain a '|' so that items[1]
            // exists: the part before it is the HPF/LPF type list and the part after it fills
            // EqhltpList.
            var s = row[0]["fixedval"].ToString().Replace("\n", "");
            var items = s.Split('|');


            var nlist = items[0].Split(',');
            hltpList = nlist.ToList();
            EqhltpList = items[1].Split(',').ToList();


            // Sorts slope suffixes by family, e.g. "ButterWorth_12dB" splits into "ButterWorth"
            // and "12dB", and "12dB" goes to bwList. Entries without an underscore would make
            // sy[1] throw, and entries of other families are ignored.
            foreach (var hltp in nlist)
            {
                var sy = hltp.Split('_');
                if (sy[0].Equals(@"ButterWorth"))
                {
                    bwList.Add(sy[1]);
                }
                else if (sy[0].Equals("Bessel"))
                {
                    bsList.Add(sy[1]);
                }
                else if (sy[0].Equals("Linkwitz"))
                {
                    lwList.Add(sy[1]);
                }
            }
        }
        /// <summary>
        /// Re-reads all state from DevMess: slope and cut-off controls, the crossover mode buttons,
        /// both sub-pages, and the preset slot buttons.
        /// </summary>
        public void RefreshForm()
        {
            var mess = (DevMess)CSysMess.CurDevRow["mess"];
            RefreshHlp();
            // The mode buttons are derived from the two bypass flags (0x01 means bypassed). HPF
            // bypassed with LPF active shows LP, LPF bypassed with HPF active shows HP, neither
            // bypassed shows BP, and both bypassed shows OFF.
            if (mess.HpfList[_chn].Hlpf.Bypass == 0x01 && mess.LpfList[_chn].Hlpf.Bypass != 0x01)
            {
                btn_Bp.Selected = false;
                btn_Hp.Selected = false;
                btn_Lp.Selected = true;
                btn_OFF.Selected = false;
            }
            else if (mess.HpfList[_chn].Hlpf.Bypass != 0x01 && mess.LpfList[_chn].Hlpf.Bypass == 0x01)
            {
                btn_Bp.Selected = false;
                btn_Hp.Selected = true;
                btn_Lp.Selected = false;
                btn_OFF.Selected = false;
            }
            else if (mess.HpfList[_chn].Hlpf.Bypass != 0x01 && mess.LpfList[_chn].Hlpf.Bypass != 0x01)
            {
                btn_Bp.Selected = true;
                btn_Hp.Selected = false;
                btn_Lp.Selected = false;
                btn_OFF.Selected = false;
            }
            if (mess.HpfList[_chn].Hlpf.Bypass == 0x01 && mess.LpfList[_chn].Hlpf.Bypass == 0x01)
            {
                btn_Bp.Selected = false;
                btn_Hp.Selected = false;
                btn_Lp.Selected = false;
                btn_OFF.Selected = true;
            }
            // Sub-pages get the current channel before refreshing, because InitilFrom may have
            // changed _chn without going through the Chn setter.
            foreach (var c in pnl_Main.Controls)
            {
                if (!(c is IForm)) continue;
                var item = (IForm)c;
                item.Chn = _chn;
                item.RefreshForm();
            }
            // Preset buttons are named "P_n", and n indexes PresetFlag, where 1 marks a stored
            // slot. Buttons already disabled are skipped, so in load mode an empty slot stays
            // disabled until btn_Write_Click re-enables all of them.
            foreach (var c in pnl_preset.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                if (!item.IsEnabled) continue;
                var names = item.Name.Split('_');
                var number = int.Parse(names[1]);
                if (!_rw)
                {
                    item.Selected = mess.PresetFlag[number] == 1;
                    item.SelectedImage = Properties.Resources.save;
                    item.SelectHoverImage = Properties.Resources.save;
                }
                else
                {
                    item.Selected = mess.PresetFlag[number] == 1;
                    // In load mode the slot equal to BootPreset shows the load image, so the user
                    // can tell which stored preset is active.
                    if (mess.BootPreset == number)
                    {
                        item.SelectedImage = Properties.Resources.load;
                        item.SelectHoverImage = Properties.Resources.load;
                    }
                    else
                    {
                        item.SelectedImage = Properties.Resources.save;
                        item.SelectHoverImage = Properties.Resources.save;
                    }
                    item.IsEnabled = mess.PresetFlag[number] != 0;
                }
            }
        }
        /// <summary>
        /// Converts each filter's Type index back to its "Family_Slope" name and selects the
        /// matching buttons. Type must be a valid index into hltpList, or the lookup throws.
        /// </summary>
        public void RefreshHlp()
        {
            var mess = (DevMess)CSysMess.CurDevRow["mess"];

            hlp_H.Value = mess.HpfList[_chn].Hlpf.Fc;
            hlp_L.Value = mess.LpfList[_chn].Hlpf.Fc;
            var hp = hltpList[mess.HpfList[_chn].Hlpf.Type];
            var lp = hltpList[mess.LpfList[_chn].Hlpf.Type];

            string[] hs = hp.Split('_');
            string[] ls = lp.Split('_');
            foreach (Control c in pnl_Type.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;

                // Family buttons match by substring, e.g. "btn_Linkwitz" contains "Linkwitz".
                if (item.Name.Contains(hs[0]))
                {
                    item.Selected = true;
                }
                else
                {
                    item.Selected = false;
                }
            }
            foreach (Control c in pnl_H.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;

                // Slope buttons match by substring of the suffix, e.g. "btnH_24dB" contains
                // "24dB".
                if (item.Name.Contains(hs[1]))
                {
                    item.Selected = true;
                }
                else
                {
                    item.Selected = false;
                }
                // A slope button is enabled only if the current family supports it, e.g. with
                // Bessel selected, btnH_42dB is disabled when "Bessel_42dB" is not in hltpList.
                var n = item.Name.Split('_')[1];
                var text = string.Format("{0}_{1}", hs[0], n);
                var index = this.hltpList.IndexOf(text);
                item.IsEnabled = index >= 0;
            }
            foreach (Control c in pnl_L.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;

                if (item.Name.Contains(ls[1]))
                {
                    item.Selected = true;
                }
                else
                {
                    item.Selected = false;
                }
                var n = item.Name.Split('_')[1];
                // The LP slope buttons are also enabled by the HPF's family (hs[0]); type_Click
                // always gives both filters the same family.
                var text = string.Format("{0}_{1}", hs[0], n);
                var index = this.hltpList.IndexOf(text);
                item.IsEnabled = index >= 0;
            }

            // A bypassed filter (Bypass not 0) has its slider and slope buttons disabled.
            hlp_H.Enabled = mess.HpfList[_chn].Hlpf.Bypass == 0;
            hlp_L.Enabled = mess.LpfList[_chn].Hlpf.Bypass == 0;
            pnl_H.Enabled = mess.HpfList[_chn].Hlpf.Bypass == 0;
            pnl_L.Enabled = mess.LpfList[_chn].Hlpf.Bypass == 0;

        }
        /// <summary>
        /// Updates only the two sliders, leaving the button selections untouched.
        /// </summary>
        public void RefreshFc()
        {
            var mess = (DevMess)CSysMess.CurDevRow["mess"];

            hlp_H.Value = mess.HpfList[_chn].Hlpf.Fc;
            hlp_L.Value = mess.LpfList[_chn].Hlpf.Fc;
        }

        /// <summary>
        /// Keeps the high-pass cut-off at or below the low-pass cut-off: with LP at 4000 and the
        /// slider moved to 5000, the slider is set back to 4000 before it is stored.
        /// </summary>
        private void hlp_H_ValueChanged(object sender, EventArgs e)
        {
            var mess = (DevMess)CSysMess.CurDevRow["mess"];
            var form2 = (Frm002)AppCommon.OpenForm["Frm002"];

            if (Convert.ToUInt32(hlp_H.Value) > mess.LpfList[_chn].Hlpf.Fc) hlp_H.Value = mess.LpfList[_chn].Hlpf.Fc;
            mess.HpfList[_chn].Hlpf.Fc = Convert.ToUInt32(hlp_H.Value);
            var chn = AppCommon.FindOtherChannel(_chn);
            if (chn != "")
            {
                mess.HpfList[chn].Hlpf.Fc = mess.HpfList[_chn].Hlpf.Fc;
            }
            form2.RefreshHlp();
            // The frame is not sent here; the timer sends it after its 150 ms interval from the
            // designer. HlpfType records which filter to send, and only the side named at expiry
            // is sent, so a pending send of the other side goes out first.
            if (tmHlp.Enabled && tmHlp.HlpfType != "H") tmHlp_Elapsed(tmHlp, null);
            tmHlp.HlpfType = "H";
            tmHlp.Enabled = true;
        }
        private void hlp_L_ValueChanged(object sender, EventArgs e)
        {
            var mess = (DevMess)CSysMess.CurDevRow["mess"];
            var form2 = (Frm002)AppCommon.OpenForm["Frm002"];

            // Mirror of the HP rule: the low-pass cut-off cannot drop below the high-pass cut-off.
            if (Convert.ToUInt32(hlp_L.Value) < mess.HpfList[_chn].Hlpf.Fc) hlp_L.Value = mess.HpfList[_chn].Hlpf.Fc;
            mess.LpfList[_chn].Hlpf.Fc = Convert.ToUInt32(hlp_L.Value);
            var chn = AppCommon.FindOtherChannel(_chn);
            if (chn != "")
            {
                mess.LpfList[chn].Hlpf.Fc = mess.LpfList[_chn].Hlpf.Fc;
            }
            form2.RefreshHlp();
            if (tmHlp.Enabled && tmHlp.HlpfType != "L") tmHlp_Elapsed(tmHlp, null);
            tmHlp.HlpfType = "L";
            tmHlp.Enabled = true;
        }
        /// <summary>
        /// Runs on the UI thread because the designer sets the timer's SynchronizingObject to this
        /// form. It sends the current record of the filter named by HlpfType, plus the linked
        /// channel's copy, then stops the timer so each arm sends once.
        /// </summary>
        private void tmHlp_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            var mess = (DevMess)CSysMess.CurDevRow["mess"];
            var chn = AppCommon.FindOtherChannel(_chn);
            if (tmHlp.HlpfType == "H")
            {
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.HpfList[_chn], (ushort)PC_Command.SetPeqParam, false);
                if (chn != "")
                {
                    FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.HpfList[chn], (ushort)PC_Command.SetPeqParam, false);
                }
            }
            else
            {
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.LpfList[_chn], (ushort)PC_Command.SetPeqParam, false);
                if (chn != "")
                {
                    FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.LpfList[chn], (ushort)PC_Command.SetPeqParam, false);
                }
            }
            tmHlp.Enabled = false;
        }

        private void hlp_H_MouseDown(object sender, MouseEventArgs e)
        {
            SetActivity("H");
        }

        private void hlp_L_MouseDown(object sender, MouseEventArgs e)
        {
            SetActivity("L");
        }
        /// <summary>
        /// Marks which of the two sliders is active; any value other than "H" activates the LP
        /// slider.
        /// </summary>
        public void SetActivity(string HorL)
        {
            if (HorL == "H")
            {
                hlp_H.Activity = true;
                hlp_L.Activity = false;
            }
            else
            {
                hlp_H.Activity = false;
                hlp_L.Activity = true;
            }
        }

        /// <summary>
        /// Switches both filters to the clicked family while trying to keep their current slopes.
        /// The family comes from the button name, e.g. "btn_Bessel" gives "Bessel".
        /// </summary>
        private void type_Click(object sender, EventArgs e)
        {
            var btn = sender as SelectButton;
            foreach (Control c in pnl_Type.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                item.Selected = (btn.Name == item.Name);
            }
            var names = btn.Name.Split('_');
            var mess = (DevMess)CSysMess.CurDevRow["mess"];
            var hltp = "";
            // Finds the slope of the selected HP slope button; if none is selected, hltp stays
            // empty and the lookup below fails on purpose, falling back to the family's first
            // slope.
            foreach (Control c in pnl_H.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                var n = item.Name.Split('_')[1];
                if (!item.Selected) continue;
                {
                    hltp = n;
                    break;
                }
            }
            var text = string.Format("{0}_{1}", names[1], hltp);
            var index = hltpList.IndexOf(text);
            // The current slope may not exist in the new family, e.g. switching to Bessel with
            // 42dB selected when "Bessel_42dB" is absent. The type then becomes the family's first
            // listed slope, bsList[0].
            if (index < 0)
            {
                switch (names[1])
                {
                    case "ButterWorth":
                        text = string.Format("{0}_{1}", names[1], bwList[0]);
                        break;
                    case "Bessel":
                        text = string.Format("{0}_{1}", names[1], bsList[0]);
                        break;
                    case "Linkwitz":
                        text = string.Format("{0}_{1}", names[1], lwList[0]);
                        break;
                }
            }
            // Looked up again because text may have been replaced by the fallback; the byte cast
            // relies on hltpList having at most 256 entries.
            index = hltpList.IndexOf(text);
            mess.HpfList[_chn].Hlpf.Type = (byte)index;
            var ltp = "";
            foreach (Control c in pnl_L.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                var n = item.Name.Split('_')[1];
                if (!item.Selected) continue;
                {
                    ltp = n;
                    break;
                }
            }
            // Same slope-keeping rule for the low-pass filter, using the selected LP slope button.
            text = string.Format("{0}_{1}", names[1], ltp);
            index = hltpList.IndexOf(text);
            if (index < 0)
            {
                switch (names[1])
                {
                    case "ButterWorth":
                        text = string.Format("{0}_{1}", names[1], bwList[0]);
                        break;
                    case "Bessel":
                        text = string.Format("{0}_{1}", names[1], bsList[0]);
                        break;
                    case "Linkwitz":
                        text = string.Format("{0}_{1}", names[1], lwList[0]);
                        break;
                }
            }
            index = hltpList.IndexOf(text);
            mess.LpfList[_chn].Hlpf.Type = (byte)index;
            FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.HpfList[_chn], (ushort)PC_Command.SetPeqParam, false);
            FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.LpfList[_chn], (ushort)PC_Command.SetPeqParam, false);
            // The linked channel receives the same type indexes and its own frames, so paired
            // outputs stay identical.
            var chn = AppCommon.FindOtherChannel(_chn);
            if (chn != "")
            {
                mess.HpfList[chn].Hlpf.Type = mess.HpfList[_chn].Hlpf.Type;
                mess.LpfList[chn].Hlpf.Type = mess.LpfList[_chn].Hlpf.Type;
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.HpfList[chn], (ushort)PC_Command.SetPeqParam, false);
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.LpfList[chn], (ushort)PC_Command.SetPeqParam, false);
            }
            var form2 = (Frm002)AppCommon.OpenForm["Frm002"];
            form2.RefreshHlp();
            // Refreshing here re-enables only the slope buttons that the new family supports.
            RefreshHlp();
        }

        private void lv_Click(object sender, EventArgs e)
        {
            var btn = sender as SelectButton;
            var mess = (DevMess)CSysMess.CurDevRow["mess"];

            // Disabled slope buttons keep their state, so an unsupported slope never becomes
            // selected.
            foreach (Control c in pnl_L.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                if (!item.IsEnabled) continue;
                item.Selected = (btn.Name == item.Name);
            }
            var names = btn.Name.Split('_');
            var text = names[1];
            // Prefixes the family of the selected type button, e.g. "btn_Linkwitz" with
            // "btnL_24dB" gives "Linkwitz_24dB", whose position in hltpList becomes the LPF Type.
            foreach (Control c in pnl_Type.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                if (!item.Selected) continue;
                var n = item.Name.Split('_')[1];
                text = n + "_" + text;
                break;
            }
            var index = hltpList.IndexOf(text);
            mess.LpfList[_chn].Hlpf.Type = (byte)index;

            FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.LpfList[_chn], (ushort)PC_Command.SetPeqParam, false);
            var chn = AppCommon.FindOtherChannel(_chn);
            if (chn != "")
            {
                mess.LpfList[chn].Hlpf.Type = mess.LpfList[_chn].Hlpf.Type;
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.LpfList[chn], (ushort)PC_Command.SetPeqParam, false);
            }
            var form2 = (Frm002)AppCommon.OpenForm["Frm002"];
            form2.RefreshHlp();
        }
        /// <summary>
        /// Same as lv_Click, but for the high-pass slope buttons and HpfList.
        /// </summary>
        private void hv_Click(object sender, EventArgs e)
        {
            var btn = sender as SelectButton;
            var mess = (DevMess)CSysMess.CurDevRow["mess"];

            foreach (Control c in pnl_H.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                if (!item.IsEnabled) continue;
                item.Selected = (btn.Name == item.Name);
            }
            var names = btn.Name.Split('_');
            var text = names[1];
            foreach (Control c in pnl_Type.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                if (!item.Selected) continue;
                var n = item.Name.Split('_')[1];
                text = n + "_" + text;
                break;
            }
            var index = hltpList.IndexOf(text);
            mess.HpfList[_chn].Hlpf.Type = (byte)index;

            FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.HpfList[_chn], (ushort)PC_Command.SetPeqParam, false);
            var chn = AppCommon.FindOtherChannel(_chn);
            if (chn != "")
            {
                mess.HpfList[chn].Hlpf.Type = mess.HpfList[_chn].Hlpf.Type;
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.HpfList[chn], (ushort)PC_Command.SetPeqParam, false);
            }
            var form2 = (Frm002)AppCommon.OpenForm["Frm002"];
            form2.RefreshHlp();
        }

        /// <summary>
        /// Applies a crossover mode chosen by the button's Text ("HP", "LP", "BP" or "OFF") by
        /// setting the two bypass flags. For some ChMode.Speaker values it also loads preset
        /// cut-offs.
        /// </summary>
        private void mode_Click(object sender, EventArgs e)
        {
            var btn = sender as SelectButton;
            var mess = (DevMess)CSysMess.CurDevRow["mess"];
            foreach (Control c in pnl_Cro.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                item.Selected = (btn.Name == item.Name);
            }
            switch (btn.Text)
            {
                case "HP":
                    // HP: the low-pass filter is bypassed and its cut-off parked at 20000; Speaker
                    // 4 additionally starts the high-pass at 4000.
                    if (mess.ChModeList[_chn].ChMode.Speaker == 4)
                    {
                        mess.LpfList[_chn].Hlpf.Bypass = 0x01;//关
                        mess.HpfList[_chn].Hlpf.Bypass = 0x00;//开
                        mess.HpfList[_chn].Hlpf.Fc = 4000;
                        mess.LpfList[_chn].Hlpf.Fc = 20000;
                    }
                    else
                    {
                        mess.LpfList[_chn].Hlpf.Bypass = 0x01;//关
                        mess.HpfList[_chn].Hlpf.Bypass = 0x00;//开
                        mess.LpfList[_chn].Hlpf.Fc = 20000;
                    }
                    break;
                case "LP":
                    if (mess.ChModeList[_chn].ChMode.Speaker == 8)
                    {
                        mess.HpfList[_chn].Hlpf.Bypass = 0x01;//关
                        mess.LpfList[_chn].Hlpf.Bypass = 0x00;//开
                        // LP with Speaker 8 lowers the low-pass cut-off to 80 only if it was
                        // higher, e.g. 120 becomes 80 but 60 stays; other speakers park the
                        // high-pass at 20.
                        if (mess.LpfList[_chn].Hlpf.Fc > 80) mess.LpfList[_chn].Hlpf.Fc = 80;
                    }
                    else
                    {
                        mess.HpfList[_chn].Hlpf.Bypass = 0x01;//关
                        mess.LpfList[_chn].Hlpf.Bypass = 0x00;//开
                        mess.HpfList[_chn].Hlpf.Fc = 20;
                    }
                    break;
                case "BP":
                    // BP loads cut-off pairs by Speaker value: 500/4000 for 2, 80/500 for 1, and
                    // otherwise keeps the existing cut-offs with both filters active.
                    if (mess.ChModeList[_chn].ChMode.Speaker == 2)
                    {
                        mess.HpfList[_chn].Hlpf.Bypass = 0x00;//开
                        mess.LpfList[_chn].Hlpf.Bypass = 0x00;//开
                        mess.HpfList[_chn].Hlpf.Fc = 500;
                        mess.LpfList[_chn].Hlpf.Fc = 4000;
                    }
                    else
                        if (mess.ChModeList[_chn].ChMode.Speaker == 1)
                        {
                            mess.HpfList[_chn].Hlpf.Bypass = 0x00;//开
                            mess.LpfList[_chn].Hlpf.Bypass = 0x00;//开
                            mess.HpfList[_chn].Hlpf.Fc = 80;
                            mess.LpfList[_chn].Hlpf.Fc = 500;
                        }
                        else
                        {
                            mess.HpfList[_chn].Hlpf.Bypass = 0x00;//开
                            mess.LpfList[_chn].Hlpf.Bypass = 0x00;//开
                        }

                    break;
                case "OFF":
                    mess.HpfList[_chn].Hlpf.Bypass = 0x01;//关
                    mess.LpfList[_chn].Hlpf.Bypass = 0x01;//关
                    break;
            }
            // Every mode change resets both filters to ButterWorth 12dB, whatever type was
            // selected before.
            const string text = "ButterWorth_12dB";
            var index = (byte)hltpList.IndexOf(text);
            mess.HpfList[_chn].Hlpf.Type = index;
            mess.LpfList[_chn].Hlpf.Type = index;

            FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.HpfList[_chn], (ushort)PC_Command.SetPeqParam, false);
            FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.LpfList[_chn], (ushort)PC_Command.SetPeqParam, false);
            var chn = AppCommon.FindOtherChannel(_chn);
            if (chn != "")
            {
                // The linked channel gets full clones of both filter settings (bypass, cut-off and
                // type), not just the changed fields.
                mess.HpfList[chn].Hlpf = (Hlpf)mess.HpfList[_chn].Hlpf.Clone();
                mess.LpfList[chn].Hlpf = (Hlpf)mess.LpfList[_chn].Hlpf.Clone();

                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.HpfList[chn], (ushort)PC_Command.SetPeqParam, false);
                FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.LpfList[chn], (ushort)PC_Command.SetPeqParam, false);
            }

            var form2 = (Frm002)AppCommon.OpenForm["Frm002"];
            form2.RefreshHlp();
            RefreshHlp();
        }

        /// <summary>
        /// Enters save mode: all slots become clickable, stored ones show as selected with the save
        /// image, and the delete button is hidden.
        /// </summary>
        private void btn_Write_Click(object sender, EventArgs e)
        {
            _rw = false;
            var mess = (DevMess)CSysMess.CurDevRow["mess"];
            btn_Read.Selected = false;
            btn_Write.Selected = true;
            btn_Del.Visible = false;
            foreach (Control c in pnl_preset.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                item.IsEnabled = true;
                var names = item.Name.Split('_');
                var number = int.Parse(names[1]);
                item.Selected = mess.PresetFlag[number] == 1;
                item.SelectedImage = Properties.Resources.save;
                item.SelectHoverImage = Properties.Resources.save;
                item.NormalHoverImage = Properties.Resources.normal;
                item.NormalImage = Properties.Resources.normal;
            }
        }

        /// <summary>
        /// Enters load mode: empty slots are disabled, the boot preset shows the load image, and
        /// the delete button is shown.
        /// </summary>
        private void btn_Read_Click(object sender, EventArgs e)
        {
            _rw = true;
            btn_Write.Selected = false;
            btn_Read.Selected = true;
            btn_Del.Visible = true;
            var mess = (DevMess)CSysMess.CurDevRow["mess"];
            foreach (Control c in pnl_preset.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                if (!item.IsEnabled) continue;
                var names = item.Name.Split('_');
                var number = int.Parse(names[1]);
                item.IsEnabled = mess.PresetFlag[number] != 0;
                if (!item.IsEnabled) continue;
                item.Selected = mess.PresetFlag[number] == 1;
                if (mess.BootPreset == number)
                {
                    item.SelectedImage = Properties.Resources.load;
                    item.SelectHoverImage = Properties.Resources.load;
                }
                else
                {
                    item.SelectedImage = Properties.Resources.save;
                    item.SelectHoverImage = Properties.Resources.save;
                }
            }
        }

        /// <summary>
        /// Saves to or loads from slot n of button "P_n", depending on _rw. Nothing happens offline
        /// except a tip and the button being unselected.
        /// </summary>
        private void p_Click(object sender, EventArgs e)
        {
            var btn = sender as SelectButton;
            btn.Selected = true;
            var names = btn.Name.Split('_');
            var number = int.Parse(names[1]);
            var mess = (DevMess)CSysMess.CurDevRow["mess"];
            if (!mess.Online)
            {
                btn.Selected = false;
                AppCommon.ShowTips("M0008");
                return;
            }

            if (!_rw)
            {
                #region 存储
                // Overwriting a stored slot needs confirmation; on refusal every enabled slot
                // button is reset from PresetFlag, undoing the selection made above.
                if (mess.PresetFlag[number] == 1)
                {
                    if (AppCommon.ShowYesNoQuestion("M0052") != System.Windows.Forms.DialogResult.Yes)
                    {
                        foreach (Control c in pnl_preset.Controls)
                        {
                            if (!(c is SelectButton)) continue;
                            var item = (SelectButton)c;
                            if (!item.IsEnabled) continue;
                            var ns = item.Name.Split('_');
                            var num = int.Parse(ns[1]);
                            item.Selected = mess.PresetFlag[num] == 1;
                            item.SelectedImage = Properties.Resources.save;
                            item.SelectHoverImage = Properties.Resources.save;
                        }

                        return;
                    }
                }
                var preset = new ProPresetSave();
                preset.PresetNo = (byte)number;
                // The slot's name sent to the device is the button's text in UTF-8.
                preset.PresetName = Encoding.GetEncoding("utf-8").GetBytes(btn.Text);
                var arch = AppCommon.BuildArchive(CSysMess.CurDevRow);
                // A local snapshot of the current settings is kept under the slot number together
                // with its name before the save frame goes out.
                mess.Aarhive[number] = arch;
                mess.ArchiveNames[number] = btn.Text;
                FrameBuild.BuildFrame(CSysMess.CurDevRow, preset, (ushort)PC_Command.PresetSave, false);
                mess.PresetFlag[number] = 1;
                AppCommon.ShowTips("M0010");
                #endregion
            }
            else
            {
                #region 调用

                // On refusal the slot buttons are reset the same way as in btn_Read_Click.
                if (AppCommon.ShowYesNoQuestion("M0011") != System.Windows.Forms.DialogResult.Yes)
                {
                    foreach (Control c in pnl_preset.Controls)
                    {
                        if (!(c is SelectButton)) continue;
                        var item = (SelectButton)c;
                        if (!item.IsEnabled) continue;
                        var ns = item.Name.Split('_');
                        var num = int.Parse(ns[1]);
                        item.Selected = mess.PresetFlag[num] == 1;

                        if (mess.BootPreset == num)
                        {
                            item.SelectedImage = Properties.Resources.load;
                            item.SelectHoverImage = Properties.Resources.load;
                        }
                        else
                        {
                            item.SelectedImage = Properties.Resources.save;
                            item.SelectHoverImage = Properties.Resources.save;
                        }
                    }

                    return;
                }
                // Slot 20 of Aarhive receives a snapshot of the settings in effect before the
                // load.
                mess.Aarhive[20] = AppCommon.BuildArchive(CSysMess.CurDevRow);
                _tempDic.Clear();
                PresetLoadNo = number;
                // PresetIndex holds the slot number while GetPresetParam and BuildFrame run, and
                // is reset to 0 once the frames are queued.
                mess.PresetIndex = (byte)PresetLoadNo;
                mess.BootPreset = (uint)number;
                // GetPresetParam returns the whole queue of frames for this preset, and the load
                // command frame (0x0A) is appended last, so the device gets it after every
                // parameter frame.
                _tempDic = AppCommon.GetPresetParam(CSysMess.CurDevRow, FrameBuild.GetParam, (byte)number);
                var preload = new ProPresetLoad();
                preload.LoadNo =Convert.ToUInt32(number);
                PresetLoadNo = number;
                var presetLoad = FrameBuild.BuildFrame(CSysMess.CurDevRow, preload, (ushort)PC_Command.PresetLoad);
                _tempDic.Enqueue(presetLoad);
                mess.PresetIndex = 0;
                FrmMain form1 = null;
                foreach (var f in Application.OpenForms)
                {
                    if (((Form)f).Name != "FrmMain") continue;
                    form1 = (FrmMain)f;
                    break;
                }
                // Only the first frame is sent here; each further frame is sent from ReadForAck
                // after the previous one is acknowledged. The progress bar maximum is the queue
                // length before that first dequeue.
                if (mess.Online)
                {
                    AppCommon.SetBar(form1);
                    var Bar = (FrmBar)form1.Controls["FrmBar"];
                    Bar.Maximum = _tempDic.Count;
                    _isRead = true;
                    form1.SetEnable(false);
                    DataSend.DevFrameList[CSysMess.CurDevRow["guid"].ToString()].Enqueue(_tempDic.Dequeue());
                }
                else
                {
                    form1.RefreshForm();
                }


                #endregion
            }



        }

        /// <summary>
        /// Applies the theme colour to both sliders and passes it on to the sub-pages.
        /// </summary>
        public void SetColor(Color c)
        {
            hlp_H.TrackBarColor = c;
            hlp_L.TrackBarColor = c;
            foreach (var ctrl in pnl_Main.Controls)
            {
                if (!(ctrl is IColorForm)) continue;
                var item = (IColorForm)ctrl;
                item.SetColor(c);
            }
        }
        /// <summary>
        /// Advances the preset load by one frame per acknowledgement. The event may come from a
        /// non-UI thread, so the work is marshalled with Invoke, and it returns early if the window
        /// handle does not exist yet.
        /// </summary>
        private void ReadForAck(string key,uint err)
        {
            if (!this.IsHandleCreated) return;
            this.Invoke(new MethodInvoker(delegate
            {
                // A nonzero error code during a load stops the chain: no further frame is sent and
                // the load is ended below, re-enabling the main form.
                if (err != 0 && _isRead) _tempDic.Clear();
                if (!_isRead) return;
                var mess = (DevMess)CSysMess.CurDevRow["mess"];
                FrmMain form1 = null;
                foreach (var f in Application.OpenForms)
                {
                    if (((Form)f).Name != "FrmMain") continue;
                    form1 = (FrmMain)f;
                    break;
                }
                var Bar = (FrmBar)form1.Controls["FrmBar"];
                // An empty queue means the acknowledgement is for the last frame. The load is then
                // finished: the boot preset is recorded, the main form is re-enabled and
                // refreshed, and the progress bar closes.
                if (_tempDic.Count == 0)
                {
                    mess.PresetIndex = 0;
                    mess.BootPreset = (uint)PresetLoadNo;
                    form1.SetEnable(true);
                    _isRead = false;
                    form1.RefreshForm();
                    Bar.Close();

                }
                else
                {
                    // Progress is the number of frames already sent, e.g. Maximum 10 with 3 still
                    // queued shows 7. The next frame goes to the same device queue key that was
                    // acknowledged.
                    Bar.BarValue = Bar.Maximum - _tempDic.Count;
                    DataSend.DevFrameList[key].Enqueue(_tempDic.Dequeue());
                }

            }));
        }


        private void btn_Gain_Click(object sender, EventArgs e)
        {
            btn_Gain.Selected = true;
            btn_Delay.Selected = false;
            // The sub-pages are looked up in pnl_Main by control name.
            pnl_Main.Controls["Frm004"].BringToFront();
        }

        private void btn_Delay_Click(object sender, EventArgs e)
        {
            btn_Gain.Selected = false;
            btn_Delay.Selected = true;
            pnl_Main.Controls["Frm005"].BringToFront();
        }

        /// <summary>
        /// After the Frm009 dialog closes, the slot buttons are rebuilt from PresetFlag, so slots
        /// emptied there become disabled.
        /// </summary>
        private void btn_Del_Click(object sender, EventArgs e)
        {
            var mess = (DevMess)CSysMess.CurDevRow["mess"];
            var frm = new Frm009();
            frm.ShowDialog();
            foreach (Control c in pnl_preset.Controls)
            {
                if (!(c is SelectButton)) continue;
                var item = (SelectButton)c;
                if (!item.IsEnabled) continue;
                var names = item.Name.Split('_');
                var number = int.Parse(names[1]);
                item.IsEnabled = mess.PresetFlag[number] != 0;
                if (!item.IsEnabled) continue;
                item.Selected = mess.PresetFlag[number] == 1;
                if (mess.BootPreset == number)
                {
                    item.SelectedImage = Properties.Resources.load;
                    item.SelectHoverImage = Properties.Resources.load;
                }
                else
                {
                    item.SelectedImage = Properties.Resources.save;
                    item.SelectHoverImage = Properties.Resources.save;
                }
            }
        }


        /// <summary>
        /// Translates this page's own texts, then lets each language-aware sub-page do the same.
        /// </summary>
        public void SetLanguage()
        {
            AppCommon.SetText(this);
            foreach (Control c in pnl_Main.Controls)
            {
                if (!(c is ILangForm)) continue;
                var item = (ILangForm)c;
                item.SetLanguage();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds the WS_EX_COMPOSITED extended style, so Windows paints the form and all its
                // children together, double-buffered, which reduces flicker with the many
                // transparent controls.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
