/*
 * A mixer page: eight output faders Out0 to Out7 plus Main and Sub, all LevelBar controls inside
 * pnl, each backed by a gain entry in the current device's DevMess. Moving a fader writes the
 * value into the model at once and mirrors it to a linked partner. It then arms tm_Send, whose
 * Elapsed handler later builds the frames for that channel. Releasing the fader or clicking mute
 * stops the timer and builds the frames straight away. The link buttons edit the shared
 * AppCommon.GainLink list, and _chn remembers which output bar is marked active.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AppClient
{
    public partial class Frm004 : BaseForm, IForm, IColorForm, ILangForm
    {
        private string _chnText;

        public string Chn
        {
            get
            {
                return _chnText;
            }

            set
            {
                _chnText = value;
            }
        }
        /// <summary>
        /// Name of the output bar last marked active; it starts as "Out0", the same bar the
        /// designer gives Activity = true. level_MouseDown compares against it to ignore repeat
        /// presses, and the mouse-up and mute handlers look up a partner from it.
        /// </summary>
        private string _chn = "Out0";

        public Frm004()
        {
            InitializeComponent();

            //临时修改显示效果
            Main.TextEnable = false;
            Sub.TextEnable = false;
            
            // Every LevelBar gets the value, mouse-up and mute handlers. Only output bars get
            // MouseDown and Click selection, because Main and Sub have their own Click handlers
            // that clear Activity. Each SelectButton becomes a link toggle.
            foreach (Control c in pnl.Controls)
            {
                if (c is LevelBar)
                {
                    LevelBar temp = c as LevelBar;
                    temp.ValueChanged += new EventHandler(level_ValueChanged);
                    temp.BarMouseUp += new MouseEventHandler(level_BarMouseUp);
                    temp.MuteButtonClick += new EventHandler(level_MuteButtonClick);

                    if (temp.Name == "Main" || temp.Name == "Sub")
                    {
                        continue;
                    }
                    temp.MouseDown += new MouseEventHandler(level_MouseDown);
                    temp.Click += new EventHandler(level_Click);
                }
                else if (c is SelectButton)
                {
                    c.Click += new EventHandler(link_Click);
                }
            }

            // The designer sets Interval to 200 and SynchronizingObject to this form, so a send
            // happens one interval after the timer is armed.
            tm_Send.Elapsed += new System.Timers.ElapsedEventHandler(tm_Send_Elapsed);
        }

        #region  初始化窗体
        public void InitilFrom()
        {
            DevOperate.DevMess mess = DevOperate.CSysMess.CurDevRow["mess"] as DevOperate.DevMess;

            // Puts the active-bar marker back on the first output, matching the designer's initial
            // Activity.
            _chn = "Out0";
        }

        /// <summary>
        /// 刷新设备界面
        /// </summary>
        public void RefreshForm()
        {
            DevOperate.DevMess mess = DevOperate.CSysMess.CurDevRow["mess"] as DevOperate.DevMess;

            LevelBar levelBar;

            //Main，sub 没有耦合值
            foreach(Control control in pnl.Controls)
            {
                if (!(control is LevelBar))
                    continue;

                levelBar = control as LevelBar;

                // Entries found in GainList are read from there; every other bar name is read from
                // McuGainList.
                if (!mess.GainList.ContainsKey(levelBar.Name))
                {
                    levelBar.Value = mess.McuGainList[levelBar.Name].Gain.Value;
                    levelBar.MuteValue = mess.McuGainList[levelBar.Name].Gain.Mute;
                }
                else
                {
                    levelBar.Value = mess.GainList[levelBar.Name].Gain.Value;
                    levelBar.MuteValue = mess.GainList[levelBar.Name].Gain.Mute;
                }
            }
        }
        #endregion

        #region  调音台事件
        /// <summary>
        /// 值改变时响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void level_ValueChanged(object sender, EventArgs e)
        {
            LevelBar temp = sender as LevelBar;
            DevOperate.DevMess mess = DevOperate.CSysMess.CurDevRow["mess"] as DevOperate.DevMess;
            // When the name is in GainList, the value is also copied to the partner from
            // FindOtherChannel, both in the model and on screen. An empty result means no partner
            // is touched.
            if (mess.GainList.ContainsKey(temp.Name))
            {
                mess.GainList[temp.Name].Gain.Value = temp.Value;
                string chn1 = AppCommon.FindOtherChannel(AppCommon.GainLink, temp.Name);
                if (chn1 != "")
                {
                    mess.GainList[chn1].Gain.Value = temp.Value;
                    LevelBar target = pnl.Controls[chn1] as LevelBar;
                    target.Value = temp.Value;
                }
            }
            else
            {
                mess.McuGainList[temp.Name].Gain.Value = temp.Value;
            }

            //延时发送数据
            tm_Send.Channel = temp.Name;
            tm_Send.Enabled = true;
        }

        private void level_BarMouseUp(object sender, MouseEventArgs e)
        {
            // Stops any pending delayed send, since this handler sends the final value itself.
            tm_Send.Enabled = false;
            LevelBar temp = sender as LevelBar;
            DevOperate.DevMess mess = DevOperate.CSysMess.CurDevRow["mess"] as DevOperate.DevMess;

            if (mess.GainList.ContainsKey(temp.Name))
            {
                mess.GainList[temp.Name].Gain.Value = temp.Value;
                // GainList entries are sent with code 5 and McuGainList entries with code 26;
                // tm_Send_Elapsed uses the same pairing.
                DevOperate.FrameBuild.BuildFrame(DevOperate.CSysMess.CurDevRow, mess.GainList[temp.Name], 5, false);

                string chn1 = AppCommon.FindOtherChannel(AppCommon.GainLink, temp.Name);
                if (chn1 != "")
                {
                    mess.GainList[chn1].Gain.Value = temp.Value;
                    LevelBar target = pnl.Controls[chn1] as LevelBar;
                    target.Value = temp.Value;
                    DevOperate.FrameBuild.BuildFrame(DevOperate.CSysMess.CurDevRow, mess.GainList[chn1], 5, false);
                }
            }
            else
            {
                mess.McuGainList[temp.Name].Gain.Value = temp.Value;
                DevOperate.FrameBuild.BuildFrame(DevOperate.CSysMess.CurDevRow, mess.McuGainList[temp.Name], 26, false);
            }
        }

        private void level_MuteButtonClick(object sender, EventArgs e)
        {
            // A fader send still waiting on tm_Send is built at once, before the mute state.
            if (tm_Send.Enabled)
            {
                tm_Send.Enabled = false;
                tm_Send_Elapsed(tm_Send, null);
            }
            LevelBar temp = sender as LevelBar;
            DevOperate.DevMess mess = DevOperate.CSysMess.CurDevRow["mess"] as DevOperate.DevMess;

            if (mess.GainList.ContainsKey(temp.Name))
            {
                mess.GainList[temp.Name].Gain.Mute = temp.MuteValue;
                DevOperate.FrameBuild.BuildFrame(DevOperate.CSysMess.CurDevRow, mess.GainList[temp.Name], 5, false);

                string chn1 = AppCommon.FindOtherChannel(AppCommon.GainLink, temp.Name);
                if (chn1 != "")
                {
                    mess.GainList[chn1].Gain.Mute = temp.MuteValue;
                    LevelBar target = pnl.Controls[chn1] as LevelBar;
                    target.MuteValue = temp.MuteValue;
                    DevOperate.FrameBuild.BuildFrame(DevOperate.CSysMess.CurDevRow, mess.GainList[chn1], 5, false);
                }
            }
            else
            {
                mess.McuGainList[temp.Name].Gain.Mute = temp.MuteValue;
                DevOperate.FrameBuild.BuildFrame(DevOperate.CSysMess.CurDevRow, mess.McuGainList[temp.Name], 26, false);
            }
        }

        /// <summary>
        /// 混音器点击事件 设置相应的Activiy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void level_MouseDown(object sender, MouseEventArgs e)
        {
            LevelBar temp = sender as LevelBar;

            // A repeated press on the active bar changes nothing.
            if (temp.Name == _chn)
                return; //重复点击

            _chn = temp.Name;
            LevelBar level;

            foreach (Control c in pnl.Controls)
            {
                if (!(c is LevelBar))
                {
                    continue;
                }

                // Main and Sub keep their own Activity; only output bars take part in the
                // selection. For example, pressing Out3 while _chn is "Out0" sets _chn to "Out3",
                // gives Out3 Activity true, and sets it false on the other seven outputs.
                if (c.Name == "Main" || c.Name == "Sub")
                {
                    continue;
                }
                level = c as LevelBar;

                level.Activity = level.Name == _chn;
            }
        }

        private void tm_Send_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            DevOperate.DevMess mess = DevOperate.CSysMess.CurDevRow["mess"] as DevOperate.DevMess;

            // Sends what level_ValueChanged already stored, including the partner's copy, so
            // nothing is written to the model here.
            if (mess.GainList.ContainsKey(tm_Send.Channel))
            {
                DevOperate.FrameBuild.BuildFrame(DevOperate.CSysMess.CurDevRow, mess.GainList[tm_Send.Channel], 5, false);

                string chn1 = AppCommon.FindOtherChannel(AppCommon.GainLink, tm_Send.Channel);
                if (chn1 != "")
                {
                    DevOperate.FrameBuild.BuildFrame(DevOperate.CSysMess.CurDevRow, mess.GainList[chn1], 5, false);
                }
            }
            else
            {
                DevOperate.FrameBuild.BuildFrame(DevOperate.CSysMess.CurDevRow, mess.McuGainList[tm_Send.Channel], 26, false);
            }
            // Disabling the timer after one send means a burst of value changes produces one
            // delayed send per arming.
            tm_Send.Enabled = false;
        }
        #endregion


        #region  界面方法
        /// <summary>
        /// 设置界面颜色
        /// </summary>
        /// <param name="c"></param>
        public void SetColor(Color c)
        {
            LevelBar lb;
            // The colour goes to every LevelBar, Main and Sub included.
            foreach (Control ctrl in pnl.Controls)
            {
                if (!(ctrl is LevelBar))
                {
                    continue;
                }

                lb = ctrl as LevelBar;
                lb.TrackBarColor = c;
            }
        }

        private void Sub_Click(object sender, EventArgs e)
        {
            Sub.Activity = false;
        }

        private void Main_Click(object sender, EventArgs e)
        {
            Main.Activity = false;
        }

        #endregion

        #region  窗体事件
        /// <summary>
        /// Sets Activity on the clicked bar without clearing the others; clearing the others is
        /// done in level_MouseDown.
        /// </summary>
        private void level_Click(object sender, EventArgs e)
        {
            LevelBar temp = sender as LevelBar;
            if (temp.Name == "Main" || temp.Name == "Sub")
            {
                temp.Activity = false;
            }
            else
            {
                temp.Activity = true;
            }
        }

        private void link_Click(object sender, EventArgs e)
        {
            SelectButton sb = sender as SelectButton;
            // A button name such as "btn_Out2_Out3" becomes the link key "Out2_Out3". Selecting
            // the button adds the key to GainList, and deselecting removes it only if it is
            // present.
            string chn = sb.Name.Replace("btn_", "");
            if (sb.Selected)
            {
                AppCommon.GainLink.Add(chn);
            }
            else
            {
                if (AppCommon.GainLink.Contains(chn))
                    AppCommon.GainLink.Remove(chn);
            }
        }
        #endregion

        #region ILangForm 成员

        public void SetLanguage()
        {
            // Main and Sub captions come from the text table, although the constructor turns their
            // text display off.
            Main.Text = AppCommon.GetText("C0071");
            Sub.Text = AppCommon.GetText("C0072");
        }

        #endregion
    }
}
