/*
 * Keeps eight delay sliders and their phase buttons in step with the current device's message
 * object, read from CSysMess.CurDevRow["mess"]. RefreshForm copies the stored delays (held in
 * milliseconds) and phases onto the bars, converting to the chosen unit. level_ValueChanged writes
 * a moved bar back as milliseconds and shifts every linked bar by the same amount. It then arms
 * tm_Send, whose Elapsed handler builds frames for that output and its linked outputs and then
 * disables the timer. Phase toggles skip the timer and build their frame at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevOperate;
using AppControl;
using AppHelper;

namespace AppClient
{
    public partial class Frm005 : BaseForm, IForm, IColorForm, ILangForm
    {

        #region Component Designer generated code

        private MyPanel pnl;
        private AppClient.LevelBar Out7;
        private AppClient.LevelBar Out6;
        private AppClient.LevelBar Out5;
        private AppClient.LevelBar Out4;
        private AppClient.LevelBar Out3;
        private AppClient.LevelBar Out2;
        private AppClient.LevelBar Out1;
        private AppClient.LevelBar Out0;
        #endregion
        private MyTimer tm_Send;
        SelectButton btn_inch;
        SelectButton btn_cm;
        SelectButton btn_ms;
        SelectButton link_Out6;
        SelectButton link_Out5;
        SelectButton link_Out4;
        SelectButton link_Out3;
        SelectButton link_Out2;
        SelectButton link_Out1;
        SelectButton link_Out0;
        SelectButton link_Out7;
        private AppControl.MyLable myLable1;

        public string Chn { get; set; }
        /// <summary>
        /// Display unit: "ms", "cm" or "inch", taken from the unit button's name. The conversion
        /// helpers are passed "in" rather than "inch".
        /// </summary>
        private string _unit = "ms";
        /// <summary>
        /// Names of the linked outputs, kept sorted. link_Click leaves it either empty or holding
        /// at least two names.
        /// </summary>
        private List<string> _linkList = new List<string>();
        /// <summary>
        /// Selected output. Its link button is always drawn selected, and link_Click adds it to the
        /// group when the first link is made.
        /// </summary>
        private string _chn = "Out0";//当前通道

        /// <summary>
        /// Handlers are attached by scanning pnl.Controls, so any LevelBar placed on the panel gets
        /// all five. Link buttons are found by the "link_" name prefix. The unit buttons are wired
        /// in the designer instead.
        /// </summary>
        public Frm005()
        {
            InitializeComponent();
            foreach (Control con in pnl.Controls)
            {
                if (con is LevelBar)
                {
                    LevelBar btn = con as LevelBar;
                    btn.ValueChanged += new EventHandler(level_ValueChanged);
                    btn.BarMouseUp += new MouseEventHandler(level_BarMouseUp);
                    btn.MuteButtonClick += new EventHandler(level_MuteButtonClick);
                    btn.MouseDown += new MouseEventHandler(level_MouseDown);
                    btn.Click += new EventHandler(level_Click);
                }
                else if (con.Name.Contains("link_"))
                {
                    con.Click += new EventHandler(link_Click);
                }
            }

            tm_Send.Elapsed += new System.Timers.ElapsedEventHandler(tm_Send_Elapsed);
        }

        public void InitilFrom()
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            _chn = "Out0";
        }

        /// <summary>
        /// The range is fixed at 0–25 ms. In cm or inch mode the limits and key steps are converted
        /// too, so the bar covers the same delay span. Each bar's Name must exist as a key in both
        /// GainList and DelayList.
        /// </summary>
        public void RefreshForm()
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            float maxv = 25.0f;
            float minv = 0f;

            foreach (Control con in pnl.Controls)
            {
                if (!(con is LevelBar))
                {
                    continue;
                }
                LevelBar lb = con as LevelBar;
                lb.MuteValue = mess.GainList[lb.Name].Gain.Phase;

                // If _unit matches no case, the bars keep their previous limits and values.
                switch (_unit)
                {
                    case "ms":
                        lb.MaxValue = maxv;
                        lb.MinValue = minv;
                        lb.UpDownKeyIncrement = 21.0f / 1000.0f;
                        lb.LeftRightKeyIncrement = 42.0f / 1000.0f;
                        lb.MouseWheelIncrement = 42.0f / 1000.0f;
                        lb.Value = mess.DelayList[lb.Name].Delay.Time;
                        break;

                    case "cm":
                        lb.MaxValue = AppCommon.MsToOther(maxv, "cm");
                        lb.MinValue = AppCommon.MsToOther(minv, "cm");
                        lb.UpDownKeyIncrement = AppCommon.MsToOther(21.0f / 1000.0f, "cm");
                        lb.LeftRightKeyIncrement = AppCommon.MsToOther(42.0f / 1000.0f, "cm");
                        lb.MouseWheelIncrement = AppCommon.MsToOther(42.0f / 1000.0f, "cm");
                        lb.Value = AppCommon.MsToOther(mess.DelayList[lb.Name].Delay.Time, "cm");
                        break;

                    case "inch":
                        lb.MaxValue = AppCommon.MsToOther(maxv, "in");
                        lb.MinValue = AppCommon.MsToOther(minv, "in");
                        lb.UpDownKeyIncrement = AppCommon.MsToOther(21.0f / 1000.0f, "in");
                        lb.LeftRightKeyIncrement = AppCommon.MsToOther(42.0f / 1000.0f, "in");
                        lb.MouseWheelIncrement = AppCommon.MsToOther(42.0f / 1000.0f, "in");
                        lb.Value = AppCommon.MsToOther(mess.DelayList[lb.Name].Delay.Time, "in");
                        break;
                }

            }
        }

        /// <summary>
        /// childv is the change in display units, taken before the stored time is overwritten.
        /// Example in ms: Out0 is stored at 3.0 and moved to 3.5, so childv is 0.5. A linked Out2
        /// at 24.8 would reach 25.3, so it is clamped to 25. A linked Out3 at 1.0 becomes 1.5.
        /// </summary>
        private void level_ValueChanged(object sender, EventArgs e)
        {
            LevelBar lb = sender as LevelBar;
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            float childv = 0;
            switch (_unit)
            {
                case "ms":
                    childv = lb.Value - mess.DelayList[lb.Name].Delay.Time;
                    mess.DelayList[lb.Name].Delay.Time = lb.Value;
                    break;
                case "cm":
                    childv = lb.Value - AppCommon.MsToOther(mess.DelayList[lb.Name].Delay.Time, "cm");
                    mess.DelayList[lb.Name].Delay.Time = AppCommon.OtherToMs(lb.Value, "cm");
                    break;
                case "inch":
                    childv = lb.Value - AppCommon.MsToOther(mess.DelayList[lb.Name].Delay.Time, "in");
                    mess.DelayList[lb.Name].Delay.Time = AppCommon.OtherToMs(lb.Value, "in");
                    break;
            }
            // Links are followed only when the moved bar is itself in the group.
            if (_linkList.Count > 0 && _linkList.Contains(lb.Name))
            {
                string[] chl = _linkList.ToArray();
                List<string> li = chl.ToList();
                foreach (string str in li)
                {
                    if (str == lb.Name)
                    {
                        continue;
                    }
                    LevelBar barv = (pnl.Controls[str] as LevelBar);
                    if ((barv.Value + childv) > barv.MaxValue)
                    {
                        barv.Value = barv.MaxValue;
                    }
                    else if ((barv.Value + childv) < barv.MinValue)
                    {
                        barv.Value = barv.MinValue;
                    }
                    else
                    {
                        barv.Value += childv;
                    }

                    // Each linked bar's clamped value is converted back to milliseconds before it
                    // is stored.
                    switch (_unit)
                    {
                        case "ms":
                            mess.DelayList[str].Delay.Time = barv.Value;
                            break;
                        case "cm":
                            mess.DelayList[str].Delay.Time = AppCommon.OtherToMs(barv.Value, "cm");
                            break;
                        case "inch":
                            mess.DelayList[str].Delay.Time = AppCommon.OtherToMs(barv.Value, "in");
                            break;
                    }
                }
            }

            // Only the most recently moved channel is recorded. The Elapsed handler derives the
            // rest of the group from _linkList.
            tm_Send.Channel = lb.Name;
            tm_Send.Enabled = true;
        }

        private void level_BarMouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Stores the toggled phase and builds its frame immediately. tm_Send is stopped first, and
        /// a delay change still waiting on the timer is built at once instead.
        /// </summary>
        private void level_MuteButtonClick(object sender, EventArgs e)
        {
            if (tm_Send.Enabled)
            {
                tm_Send.Enabled = false;
                tm_Send_Elapsed(tm_Send, null);
            }
            LevelBar bar = sender as LevelBar;
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            mess.GainList[bar.Name].Gain.Phase = bar.MuteValue;
            FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.GainList[bar.Name], 5, false);
        }

        /// <summary>
        /// Moves the selection to the pressed bar. Its Activity flag and link button are set, and
        /// all others are cleared. If the new channel belongs to the link group, the group's
        /// buttons are lit as well. Every bar named X needs a "link_X" button on the panel, or the
        /// cast yields null.
        /// </summary>
        private void level_MouseDown(object sender, MouseEventArgs e)
        {
            LevelBar bar = sender as LevelBar;
            if (bar.Name == _chn) return;
            _chn = bar.Name;

            LevelBar LvBar;
            SelectButton sele;

            foreach (Control con in pnl.Controls)
            {
                if (!(con is LevelBar))
                {
                    continue;
                }
                LvBar = con as LevelBar;
                LvBar.Activity = LvBar.Name == _chn ? true : false;
                sele = pnl.Controls["link_" + LvBar.Name] as SelectButton;
                sele.Selected = LvBar.Name == _chn ? true : false;
            }

            if (!_linkList.Contains(_chn))
                return;
            foreach (string item in _linkList)
            {
                if (item == _chn)
                {
                    continue;
                }
                sele = pnl.Controls["link_" + item] as SelectButton;
                sele.Selected = true;
            }
        }

        /// <summary>
        /// Builds the frame for the moved channel first. That channel is then removed from a copy
        /// of the group so it is not sent twice. The timer disables itself at the end, so each
        /// arming leads to one round of sends.
        /// </summary>
        private void tm_Send_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;
            FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.DelayList[tm_Send.Channel], 5, false);
            if (_linkList.Count > 0 && _linkList.Contains(tm_Send.Channel))
            {
                string[] chl = _linkList.ToArray();
                List<string> li = chl.ToList();
                li.Remove(tm_Send.Channel);
                foreach (string str in li)
                {
                    FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.DelayList[str], 5, false);
                }
            }
            tm_Send.Enabled = false;
        }

        /// <summary>
        /// Recolours only the level bars.
        /// </summary>
        public void SetColor(Color c)
        {
            foreach (Control con in pnl.Controls)
            {
                if (!(con is LevelBar))
                {
                    continue;
                }
                LevelBar lb = con as LevelBar;
                lb.TrackBarColor = c;
            }
        }

        /// <summary>
        /// Sets Activity on the clicked bar without clearing the others; level_MouseDown does that
        /// clearing.
        /// </summary>
        private void level_Click(object sender, EventArgs e)
        {
            LevelBar lb = sender as LevelBar;
            lb.Activity = true;
        }

        /// <summary>
        /// The unit is the part of the button name after the underscore, e.g. "btn_cm" gives "cm".
        /// RefreshForm then reconverts every bar from the stored milliseconds, so switching units
        /// never changes the device values.
        /// </summary>
        private void uint_Click(object sender, EventArgs e)
        {
            SelectButton btn = sender as SelectButton;
            string[] sarr = btn.Name.Split('_');
            _unit = sarr[1];

            switch (sarr[1])
            {
                case "ms":

                    btn_cm.Selected = false;
                    btn_inch.Selected = false;
                    btn_ms.Selected = true;
                    break;

                case "cm":

                    btn_cm.Selected = true;
                    btn_inch.Selected = false;
                    btn_ms.Selected = false;
                    break;

                case "inch":

                    btn_cm.Selected = false;
                    btn_inch.Selected = true;
                    btn_ms.Selected = false;
                    break;

            }
            RefreshForm();
        }


        /// <summary>
        /// Toggles one output in the single link group. Clicking the selected channel's own button
        /// only keeps it lit. Example with Out0 selected: clicking link_Out3 gives [Out0, Out3],
        /// then link_Out5 gives [Out0, Out3, Out5]. Clicking link_Out3 again leaves [Out0, Out5],
        /// and clicking link_Out5 leaves one name, so the list is cleared. Selecting another output
        /// and linking adds it to the existing group.
        /// </summary>
        private void link_Click(object sender, EventArgs e)
        {
            SelectButton btn = sender as SelectButton;
            string[] sarr = btn.Name.Split('_');

            if (sarr[1] == _chn)
            {
                btn.Selected = true;
                return;
            }


            if (_linkList.Contains(sarr[1]))
            {
                _linkList.Remove(sarr[1]);
                if (_linkList.Count == 1) _linkList.Clear();
            }
            else
            {
                if (!_linkList.Contains(_chn))
                    _linkList.Add(_chn);
                _linkList.Add(sarr[1]);
                // Names differ only in a single trailing digit, so the string sort also orders
                // them by number.
                _linkList.Sort();
            }


            // Redraws every link button from the list plus the selected channel.
            foreach (Control con in pnl.Controls)
            {
                if (!(con is SelectButton))
                {
                    continue;
                }

                if (!con.Name.Contains("link_"))
                {
                    continue;
                }
                SelectButton sele = con as SelectButton;
                string[] s = sele.Name.Split('_');
                if (_linkList.Contains(s[1]) || s[1] == _chn)
                {
                    sele.Selected = true;
                }
                else
                {
                    sele.Selected = false;
                }

            }

        }

        public void SetLanguage()
        {
            AppCommon.SetText(this);
        }

        /// <summary>
        /// 0x2000000 is the Win32 WS_EX_COMPOSITED extended style, which paints the window and its
        /// child controls together in a double-buffered pass.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams result = base.CreateParams;
                result.ExStyle |= 0x2000000;
                return result;
            }
        }
    }
}
