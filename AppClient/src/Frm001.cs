/*
 * The output page in FrmMain's pnl_ch. One ChControl row per output (Out0..Out7) selects the
 * current channel, which is handed to every other IForm page (Frm002 EQ, Frm003 crossover) through
 * Chn. A row's output button opens the speaker menu (items "spk_site_side_speaker", texts from
 * AppCommon.SetMenuText); its input button opens the input menu of that output's routes in
 * dm.IOMixerList[dm.Audio.InputMode.Mode]. The SpeakButtons on the seat map move the current
 * output to a site/side. A speaker change is written to ChModeList and AppCommon.OutSetDt and sent
 * as ProChMode; a route change is sent as ProIOMixer. The ChnButton beside each row links that
 * output with the current one: Frm006 syncs the two first, then "OutA_OutB" goes into
 * AppCommon.AmLink. MixControl lists the inputs routed to the current output, the KnobButton sets
 * the gain of the route chosen there, and the mode buttons switch dm.Audio.InputMode.Mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppControl;
using DevOperate;

namespace AppClient
{
    /// <summary>
    /// Output page that keeps the current output in _chn and reads the device model from the mess
    /// object of CSysMess.CurDevRow on each call instead of holding it in a field.
    /// </summary>
    public class Frm001 : BaseForm, IForm, ILangForm
    {
        /// <summary>
        /// Fixed number of output rows, Out0 to Out7; rows whose key is absent from ChModeList are
        /// hidden, not removed.
        /// </summary>
        private const int OUT_COUNT = 8;
        /// <summary>
        /// Current output key; InitilFrom and ResetFac put it back to Out0, and SelectChn or the
        /// Chn setter change it.
        /// </summary>
        private string _chn = "Out0";
        /// <summary>
        /// Route key ("In0-Out3") chosen in mix_Route, whose gain the knob shows.
        /// </summary>
        private string _routeKey = "";
        /// <summary>
        /// Color for the seat holding the current output; _usedColor marks seats holding any output
        /// and the current row's link button.
        /// </summary>
        private Color _selColor = Color.FromArgb(0xff, 0x94, 0x00);
        private Color _usedColor = Color.FromArgb(60, 84, 110);

        /// <summary>
        /// chList and linkList share an index, so row i and link button i both stand for output Out
        /// i.
        /// </summary>
        private ChControl[] chList = new ChControl[OUT_COUNT];
        private ChnButton[] linkList = new ChnButton[OUT_COUNT];
        private SpeakButton[] spkList;
        private MyPanel pnl_Seat;
        private MyPanel pnl_Mode;
        private MixControl mix_Route;
        private KnobButton knob_Gain;
        private MyContextMenuStrip menu_Spk;
        private ContextMenuStrip menu_In;

        /// <summary>
        /// The setter only stores the key; SelectChn calls RefreshForm on each page right after
        /// setting it, and RefreshRoute then picks a route valid for the new output.
        /// </summary>
        public string Chn { get { return _chn; } set { _chn = value; } }

        public Frm001()
        {
            // InitializeComponent fills chList, linkList and spkList, which InitilFrom and
            // RefreshForm index, so it has to run first.
            InitializeComponent();
        }

        public void InitilFrom()
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            _chn = "Out0";
            _routeKey = "";
            // Every output link is dropped on init, so all rows start unlinked.
            AppCommon.AmLink.Clear();
            for (int i = 0; i < OUT_COUNT; i++)
            {
                chList[i].Visible = dm.ChModeList.ContainsKey("Out" + i);
                linkList[i].Visible = chList[i].Visible;
            }
            // 每个输入模式一个按钮，只有一个模式时不显示
            pnl_Mode.Controls.Clear();
            if (dm.IOMixerList.Keys.Count < 2) return;
            foreach (uint mode in dm.IOMixerList.Keys)
            {
                SelectButton btn = new SelectButton();
                btn.Name = "mode_" + mode;
                // Mode values are zero-based, so mode 0 shows as M1 and gets the name mode_0 that
                // mode_Click parses back.
                btn.Text = "M" + (mode + 1);
                btn.Font = new Font("Arial", 9F, FontStyle.Bold);
                btn.FontColor = Color.White;
                btn.Size = new Size(40, 22);
                // The left edge uses the count before this button is added: 0, 44, 88 and so on,
                // leaving 4 px between 40 px buttons.
                btn.Location = new Point(pnl_Mode.Controls.Count * 44, 0);
                btn.Click += new EventHandler(mode_Click);
                pnl_Mode.Controls.Add(btn);
            }
        }

        public void RefreshForm()
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            // Link partner of the current output, or an empty string when it is unlinked; it marks
            // the partner's link button.
            string other = AppCommon.FindOtherChannel(_chn);
            for (int i = 0; i < OUT_COUNT; i++)
            {
                string chn = "Out" + i;
                if (!dm.ChModeList.ContainsKey(chn)) continue;
                ChControl ctl = chList[i];
                // rows[0] requires AppCommon.OutSetDt to hold a row for every output present in
                // ChModeList.
                DataRow[] rows = AppCommon.OutSetDt.Select("chn='" + chn + "'");
                ctl.OutText = rows[0]["text"].ToString();
                ctl.SiteY = dm.ChModeList[chn].ChMode.Site;
                ctl.SideX = dm.ChModeList[chn].ChMode.Side;
                ctl.Speaker = dm.ChModeList[chn].ChMode.Speaker;
                // InputList takes only unmuted routes, while InEnable is true when any route
                // reaches this output, so the input button stays usable even when every route is
                // off.
                ctl.InputList = GetInputs(dm, chn, true);
                ctl.InEnable = GetInputs(dm, chn, false).Count > 0;
                // Input keys become one-based numbers joined by plus signs: connected In0 and In2
                // show as 1+3, and no connected input shows as --.
                ctl.InText = ctl.InputList.Count == 0 ? "--" : string.Join("+", ctl.InputList.Select(x => (int.Parse(x.Replace("In", "")) + 1).ToString()).ToArray());
                // True when this output has any link partner, not only a link to the current
                // output.
                ctl.Link = AppCommon.FindOtherChannel(chn) != "";
                ctl.Activity = chn == _chn;

                ChnButton lb = linkList[i];
                lb.Selected = chn == _chn;
                lb.Link = chn == other;
                lb.BackColor = lb.Selected ? _usedColor : Color.Transparent;
                lb.Invalidate();
            }
            foreach (SpeakButton sb in spkList)
            {
                // Outputs placed at this seat's site and side; with Out0 and Out4 both at site 0,
                // side 1, the seat shows 1 5.
                List<string> chs = dm.ChModeList.Keys.Where(k => dm.ChModeList[k].ChMode.Site == sb.SiteY && dm.ChModeList[k].ChMode.Side == sb.SideX).ToList();
                sb.Text = string.Join(" ", chs.Select(k => (int.Parse(k.Replace("Out", "")) + 1).ToString()).ToArray());
                sb.Used = chs.Count > 0;
                sb.Selected = chs.Contains(_chn);
                // Selected wins over used, and a seat with no output falls back to the dark panel
                // color.
                sb.BackColor = sb.Selected ? _selColor : (sb.Used ? _usedColor : Color.FromArgb(39, 52, 68));
                sb.Invalidate();
            }
            foreach (Control c in pnl_Mode.Controls)
            {
                SelectButton btn = c as SelectButton;
                btn.Selected = btn.Name == "mode_" + dm.Audio.InputMode.Mode;
            }
            // The route bar and knob are rebuilt last, from the same input mode the rows used.
            RefreshRoute();
        }

        /// <summary>
        /// 恢复出厂设置后：取消联调，回到第一个输出通道
        /// </summary>
        public void ResetFac()
        {
            // Clears links and the route choice like InitilFrom does, but leaves the mode buttons
            // as they are.
            AppCommon.AmLink.Clear();
            _chn = "Out0";
            _routeKey = "";
            RefreshForm();
        }

        public void SetLanguage()
        {
            AppCommon.SetText(this);
            AppCommon.SetMenuText(menu_Spk);
            RefreshForm();
        }

        /// <summary>
        /// 当前输入模式下通往输出chn的输入（onlyOn时只取已接通的，Mute为0）
        /// </summary>
        private static List<string> GetInputs(DevMess dm, string chn, bool onlyOn)
        {
            List<string> list = new List<string>();
            // A mode without a route table gives an empty list instead of a failed lookup.
            if (!dm.IOMixerList.ContainsKey(dm.Audio.InputMode.Mode)) return list;
            Dictionary<string, ProIOMixer> routes = dm.IOMixerList[dm.Audio.InputMode.Mode];
            foreach (string key in routes.Keys)
            {
                // Route keys look like In0-Out3, so io[0] is the input and io[1] the output.
                string[] io = key.Split('-');
                if (io[1] != chn) continue;
                // Mute 0 means the route is connected.
                if (onlyOn && routes[key].Mixer.Mute != 0) continue;
                list.Add(io[0]);
            }
            return list;
        }

        /// <summary>
        /// 选择当前输出通道，并通知其它页面
        /// </summary>
        private void SelectChn(string chn)
        {
            _chn = chn;
            // Route keys include the output, so a route of the old output can't apply to the new
            // one.
            _routeKey = "";
            // Each other open page that implements IForm gets the new output and refreshes before
            // this page does; this page and other forms are skipped.
            foreach (string key in AppCommon.OpenForm.Keys)
            {
                if (!(AppCommon.OpenForm[key] is IForm) || AppCommon.OpenForm[key] == this) continue;
                IForm frm = AppCommon.OpenForm[key] as IForm;
                frm.Chn = chn;
                frm.RefreshForm();
            }
            RefreshForm();
        }

        private void ch_MouseDown(object sender, MouseEventArgs e)
        {
            ChControl ctl = sender as ChControl;
            // Pressing the row that is already current does not rebroadcast to the other pages.
            if (ctl.Name != _chn) SelectChn(ctl.Name);
        }

        private void ch_OutputClick(object sender, EventArgs e)
        {
            ChControl ctl = sender as ChControl;
            menu_Spk.Show(ctl, new Point(55, ctl.Height));
        }

        private void ch_InputClick(object sender, EventArgs e)
        {
            ChControl ctl = sender as ChControl;
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            menu_In.Items.Clear();
            // Every route to this output is listed, muted or not; the item name is the route key
            // in_Click looks up, and the check mark shows whether it is connected now.
            foreach (string input in GetInputs(dm, ctl.Name, false))
            {
                ToolStripMenuItem item = new ToolStripMenuItem("CH " + (int.Parse(input.Replace("In", "")) + 1));
                item.Name = input + "-" + ctl.Name;
                item.Checked = ctl.InputList.Contains(input);
                item.Click += new EventHandler(in_Click);
                menu_In.Items.Add(item);
            }
            menu_In.Show(ctl, new Point(0, ctl.Height));
        }

        /// <summary>
        /// 接通或断开一路输入，并发送该路由
        /// </summary>
        private void in_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            ProIOMixer route = dm.IOMixerList[dm.Audio.InputMode.Mode][item.Name];
            // With CheckOnClick at its default of false, Checked still holds the state before the
            // click, so a checked route gets muted and an unchecked one connected.
            route.Mixer.Mute = (byte)(item.Checked ? 1 : 0);
            FrameBuild.BuildFrame(CSysMess.CurDevRow, route, (ushort)CmdType.CMDSET_INIT_MCU_PARAM, false);
            RefreshForm();
        }

        /// <summary>
        /// 选择扬声器：名称为 spk_site_side_speaker；spk_0 为模块（speaker 0）。
        /// side 为0时保留通道原来的左右（中置为0）
        /// </summary>
        private void spk_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // Items that open a submenu only expand it; leaf items alone change the speaker.
            if (item.DropDownItems.Count > 0) return;
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            ChannelMode mode = dm.ChModeList[_chn].ChMode;
            string[] arr = item.Name.Split('_');
            // spk_0 splits into two parts and sets speaker 0 while keeping the output's site and
            // side.
            if (arr.Length < 4)
            {
                SetChMode(_chn, mode.Site, mode.Side, 0);
                return;
            }
            byte site = Convert.ToByte(arr[1]);
            byte side = Convert.ToByte(arr[2]);
            // Side 0 in the name keeps the output's side, and site 1 keeps side 0; an output with
            // no side yet gets 1 for even and 2 for odd indexes, so Out3 with side 0 choosing
            // spk_2_0_4 becomes site 2, side 2, speaker 4.
            if (side == 0 && site != 1) side = mode.Side != 0 ? mode.Side : (byte)(int.Parse(_chn.Replace("Out", "")) % 2 + 1);
            SetChMode(_chn, site, side, Convert.ToByte(arr[3]));
        }

        /// <summary>
        /// 把当前通道移到座位图上的位置
        /// </summary>
        private void seat_Click(object sender, EventArgs e)
        {
            SpeakButton sb = sender as SpeakButton;
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            // The seat map moves only site and side; the speaker type stays.
            SetChMode(_chn, sb.SiteY, sb.SideX, dm.ChModeList[_chn].ChMode.Speaker);
        }

        /// <summary>
        /// 设置输出通道的位置、左右与扬声器类型，更新输出表并发送
        /// </summary>
        private void SetChMode(string chn, byte site, byte side, byte speaker)
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            dm.ChModeList[chn].ChMode.Site = site;
            dm.ChModeList[chn].ChMode.Side = side;
            dm.ChModeList[chn].ChMode.Speaker = speaker;
            // The shared output table is updated from the changed model before the frame goes out
            // and before RefreshForm reads it.
            AppCommon.RefreshOutMode(CSysMess.CurDevRow);
            // The channel mode is sent with CMDSET_CROSS_SETATT, while routes and the input mode
            // use CMDSET_INIT_MCU_PARAM.
            FrameBuild.BuildFrame(CSysMess.CurDevRow, dm.ChModeList[chn], (ushort)CmdType.CMDSET_CROSS_SETATT, false);
            RefreshForm();
        }

        /// <summary>
        /// 联调：把该通道与当前通道联调（先由Frm006同步数据），再次单击则取消
        /// </summary>
        private void link_Click(object sender, EventArgs e)
        {
            ChnButton lb = sender as ChnButton;
            // A button named link_Out3 stands for Out3; clicking the current output's own button
            // only redraws.
            string chn = lb.Name.Replace("link_", "");
            if (chn != _chn)
            {
                // A stored pair such as Out0_Out3 that holds both outputs, in either order, means
                // they are linked, so this click unlinks them.
                string key = AppCommon.AmLink.FirstOrDefault(k => k.Split('_').Contains(_chn) && k.Split('_').Contains(chn));
                if (key != null)
                {
                    AppCommon.AmLink.Remove(key);
                }
                else
                {
                    // Frm006 gets the pair with the current output first, and nothing is linked
                    // unless the dialog returns OK.
                    Frm006 frm = new Frm006();
                    frm.LinkKey = _chn + "_" + chn;
                    frm.LeftRight = 1;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // Pairs touching either output are removed first, so each output sits in
                        // at most one pair; Cancel leaves the links unchanged.
                        AppCommon.AmLink.RemoveAll(k => k.Split('_').Contains(_chn) || k.Split('_').Contains(chn));
                        AppCommon.AmLink.Add(frm.LinkKey);
                    }
                }
            }
            RefreshForm();
        }

        private void mode_Click(object sender, EventArgs e)
        {
            SelectButton btn = sender as SelectButton;
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            // Button names are mode_ plus the mode value, so mode_1 selects mode 1; the whole
            // Audio block is then sent.
            dm.Audio.InputMode.Mode = Convert.ToUInt32(btn.Name.Replace("mode_", ""));
            FrameBuild.BuildFrame(CSysMess.CurDevRow, dm.Audio, (ushort)CmdType.CMDSET_INIT_MCU_PARAM, false);
            // Routes differ per mode, so the chosen route key is cleared.
            _routeKey = "";
            RefreshForm();
        }

        /// <summary>
        /// 刷新当前通道的输入路由条与增益旋钮
        /// </summary>
        private void RefreshRoute()
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            Dictionary<string, string> routes = new Dictionary<string, string>();
            foreach (string input in GetInputs(dm, _chn, true))
            {
                // Only connected routes reach the bar, keyed like In0-Out3; every entry gets the
                // same value text.
                routes.Add(input + "-" + _chn, "Empty");
            }
            mix_Route.RouteList = routes;
            mix_Route.SetRoute();
            // The earlier chosen route is kept while it is still connected; otherwise the bar's
            // current key is taken.
            if (!routes.ContainsKey(_routeKey)) _routeKey = mix_Route.CurrKey;
            RefreshKnob();
        }

        private void RefreshKnob()
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            // The knob is hidden when no connected route is chosen.
            knob_Gain.Visible = mix_Route.RouteList.ContainsKey(_routeKey);
            if (knob_Gain.Visible)
                knob_Gain.Value = dm.IOMixerList[dm.Audio.InputMode.Mode][_routeKey].Mixer.Gain;
        }

        /// <summary>
        /// 单击路由按钮选择该路由，旋钮显示其增益（不重建按钮，以免打断双击）
        /// </summary>
        private void mix_ItemMouseClick(object sender, MouseEventArgs e)
        {
            _routeKey = mix_Route.CurrKey;
            RefreshKnob();
        }

        private void knob_ValueChanged(object sender, EventArgs e)
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            // Turning only updates the model; knob_MouseUp sends the route once on release, so a
            // drag does not send a frame per step.
            dm.IOMixerList[dm.Audio.InputMode.Mode][_routeKey].Mixer.Gain = knob_Gain.Value;
        }

        /// <summary>
        /// 松开旋钮时发送一次增益
        /// </summary>
        private void knob_MouseUp(object sender, MouseEventArgs e)
        {
            DevMess dm = CSysMess.CurDevRow["mess"] as DevMess;
            FrameBuild.BuildFrame(CSysMess.CurDevRow, dm.IOMixerList[dm.Audio.InputMode.Mode][_routeKey], (ushort)CmdType.CMDSET_INIT_MCU_PARAM, false);
        }

        /// <summary>
        /// 扬声器菜单：每个位置一项，子项为扬声器类型（Atmos 分左右）
        /// </summary>
        private void BuildSpeakMenu()
        {
            // Top-level item for speaker 0; spk_Click handles its two-part name.
            ToolStripMenuItem module = new ToolStripMenuItem();
            module.Name = "spk_0";
            module.Click += new EventHandler(spk_Click);
            menu_Spk.Items.Add(module);
            for (int site = 0; site < 3; site++)
            {
                // Site items get no Click handler and only hold the submenu of speaker types.
                ToolStripMenuItem top = new ToolStripMenuItem();
                top.Name = "spk_" + site + "_0";
                // Each suffix is side_speaker: under site 2, 0_4 gives spk_2_0_4 with side 0 and
                // speaker 4, while 1_8 and 2_8 give speaker 8 a fixed side 1 or 2.
                foreach (string s in new string[] { "0_1", "0_2", "0_3", "0_4", "0_6", "1_8", "2_8" })
                {
                    ToolStripMenuItem sub = new ToolStripMenuItem();
                    sub.Name = "spk_" + site + "_" + s;
                    sub.Click += new EventHandler(spk_Click);
                    top.DropDownItems.Add(sub);
                }
                menu_Spk.Items.Add(top);
            }
            AppCommon.SetMenuText(menu_Spk);
        }

        /// <summary>
        /// Rows sit 30 px apart with link buttons beside them; the seat table pairs site and side,
        /// so the five seats span sites 0 to 2 with the center seat at side 0, and the knob runs
        /// from -40 to 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            for (int i = 0; i < OUT_COUNT; i++)
            {
                ChControl ctl = new ChControl();
                ctl.Name = "Out" + i;
                ctl.ChnText = "CH" + (i + 1);
                ctl.BackColor = Color.Transparent;
                ctl.Location = new Point(4, 4 + i * 30);
                ctl.MouseDown += new MouseEventHandler(ch_MouseDown);
                ctl.OutputClick += new EventHandler(ch_OutputClick);
                ctl.InputClick += new EventHandler(ch_InputClick);
                chList[i] = ctl;
                this.Controls.Add(ctl);

                ChnButton lb = new ChnButton();
                lb.Name = "link_Out" + i;
                lb.Text = "LINK";
                lb.Font = new Font("Arial", 8F, FontStyle.Bold);
                lb.FontColor = Color.White;
                lb.Size = new Size(56, 24);
                lb.Location = new Point(240, 4 + i * 30);
                lb.Click += new EventHandler(link_Click);
                linkList[i] = lb;
                this.Controls.Add(lb);
            }

            // 座位图：前左、前右、中置、环绕左、环绕右
            this.pnl_Seat = new MyPanel();
            this.pnl_Seat.BackColor = Color.FromArgb(30, 40, 52);
            this.pnl_Seat.Location = new Point(302, 4);
            this.pnl_Seat.Size = new Size(125, 234);
            byte[,] seats = new byte[,] { { 0, 1 }, { 0, 2 }, { 1, 0 }, { 2, 1 }, { 2, 2 } };
            Point[] pos = new Point[] { new Point(6, 20), new Point(67, 20), new Point(36, 90), new Point(6, 170), new Point(67, 170) };
            spkList = new SpeakButton[pos.Length];
            for (int i = 0; i < pos.Length; i++)
            {
                SpeakButton sb = new SpeakButton();
                sb.Name = "seat_" + seats[i, 0] + "_" + seats[i, 1];
                sb.SiteY = seats[i, 0];
                sb.SideX = seats[i, 1];
                sb.Font = new Font("Arial", 8F, FontStyle.Bold);
                sb.FontColor = Color.White;
                sb.Size = new Size(52, 40);
                sb.Location = pos[i];
                sb.Click += new EventHandler(seat_Click);
                spkList[i] = sb;
                this.pnl_Seat.Controls.Add(sb);
            }
            this.Controls.Add(this.pnl_Seat);

            this.mix_Route = new MixControl();
            this.mix_Route.Location = new Point(4, 254);
            this.mix_Route.Size = new Size(350, 20);
            this.mix_Route.ItemMouseClick += new MouseEventHandler(mix_ItemMouseClick);
            this.Controls.Add(this.mix_Route);

            this.pnl_Mode = new MyPanel();
            this.pnl_Mode.BackColor = Color.Transparent;
            this.pnl_Mode.Location = new Point(4, 282);
            this.pnl_Mode.Size = new Size(350, 24);
            this.Controls.Add(this.pnl_Mode);

            this.knob_Gain = new KnobButton();
            this.knob_Gain.MinValue = -40F;
            this.knob_Gain.MaxValue = 0F;
            this.knob_Gain.Places = 1;
            this.knob_Gain.ForeColor = Color.White;
            this.knob_Gain.Location = new Point(362, 244);
            this.knob_Gain.Size = new Size(64, 64);
            this.knob_Gain.ValueChanged += new EventHandler(knob_ValueChanged);
            this.knob_Gain.MouseUp += new MouseEventHandler(knob_MouseUp);
            this.Controls.Add(this.knob_Gain);

            this.menu_Spk = new MyContextMenuStrip();
            this.menu_In = new ContextMenuStrip();
            BuildSpeakMenu();

            this.ClientSize = new Size(431, 312);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Frm001";
            this.Text = "Frm001";
            this.ResumeLayout(false);
        }
    }
}
