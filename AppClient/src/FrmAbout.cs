/*
 * About box filled on load. The software version comes from CSysMess.Ver and this assembly's
 * revision number. The hardware version and date come from the current device and are shown only
 * while that device is online.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevOperate;

namespace AppClient
{
    public class FrmAbout : BaseForm
    {
        private AppControl.MyBaseButton btn_Close;
        private AppControl.MyLable myLable1;
        private AppControl.MyPanel pnl;
        private AppControl.MyLable myLable7;
        private AppControl.MyLable lbl_ver1;
        private AppControl.MyPanel myPanel3;
        private AppControl.MyPanel myPanel5;
        private AppControl.MyLable lbl_HwVer;
        private AppControl.MyLable myLable11;
        private AppControl.MyLable myLable2;
        private System.ComponentModel.IContainer components = null;
        #region 构造函数
        public FrmAbout()
        {
            InitializeComponent();
        }
        #endregion

        #region 窗体初始化加载
        private void FrmAbout_Load(object sender, EventArgs e)
        {
            AppCommon.InitilSystemSet(this);


            string revision = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision.ToString();
            string date = "  Date: ";

            // Every "V" is removed and the revision is appended in parentheses, e.g. Ver "V1.2.3"
            // with revision 45 gives "1.2.3(45)".
            this.lbl_ver1.Text = CSysMess.Ver.Replace("V", "") + "(" + revision + ")";
            
            // Without a current device, or with one that is offline, the hardware label is
            // cleared, leaving only its caption.
            if (CSysMess.CurDevRow == null)
            {
                this.lbl_HwVer.Text = "";
            }
            else
            {
                DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;

                if (mess.Online)
                {
                    // The three revision parts are joined by dots, then the date follows a fixed
                    // separator, e.g. 2, 0, 5 gives "2.0.5  Date: " followed by DevDate.
                    this.lbl_HwVer.Text = mess.DevInf.DevVer.Rev1 + "." + mess.DevInf.DevVer.Rev2 + "." + mess.DevInf.DevVer.Rev3;
                    this.lbl_HwVer.Text += date + mess.DevInf.DevDate;
                }
                else
                {
                    this.lbl_HwVer.Text = "";
                }
            }




        }
        #endregion

        #region 按钮事件
        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region 释放资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Each version value label shares an AutoSize panel with its caption, and both dock left,
        /// so the value sits right after the caption whatever its length. Load overwrites both
        /// value texts.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbout));
            this.pnl = new AppControl.MyPanel();
            this.myLable2 = new AppControl.MyLable();
            this.myPanel5 = new AppControl.MyPanel();
            this.lbl_HwVer = new AppControl.MyLable();
            this.myLable11 = new AppControl.MyLable();
            this.myPanel3 = new AppControl.MyPanel();
            this.lbl_ver1 = new AppControl.MyLable();
            this.myLable7 = new AppControl.MyLable();
            this.myLable1 = new AppControl.MyLable();
            this.btn_Close = new AppControl.MyBaseButton();
            this.pnl.SuspendLayout();
            this.myPanel5.SuspendLayout();
            this.myPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl
            // 
            this.pnl.Border3DStyle = AppControl.MyPanel.BorderMode.Rect;
            this.pnl.BorderColor = Color.FromArgb(180, 180, 180);
            this.pnl.Controls.Add(this.myLable2);
            this.pnl.Controls.Add(this.myPanel5);
            this.pnl.Controls.Add(this.myPanel3);
            this.pnl.Controls.Add(this.myLable1);
            this.pnl.Controls.Add(this.btn_Close);
            this.pnl.Dock = DockStyle.Fill;
            this.pnl.Location = new Point(0, 0);
            this.pnl.MouseWheelScroll = true;
            this.pnl.Name = "pnl";
            this.pnl.Padding = new Padding(2);
            this.pnl.Size = new Size(301, 196);
            this.pnl.TabIndex = 5;
            // 
            // myLable2
            // 
            this.myLable2.AutoSize = true;
            this.myLable2.BorderColor = SystemColors.ControlDarkDark;
            this.myLable2.BorderSize = 2;
            this.myLable2.Font = new Font("微软雅黑", 21.75F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(134)));
            this.myLable2.ForeColor = Color.FromArgb(224, 224, 224);
            this.myLable2.Location = new Point(81, 12);
            this.myLable2.Name = "myLable2";
            this.myLable2.Size = new Size(138, 39);
            this.myLable2.TabIndex = 14;
            this.myLable2.Text = "GARLERA DSP";
            this.myLable2.TextAlign = ContentAlignment.MiddleCenter;
            this.myLable2.TextStyle = AppControl.TextStyle.Border;
            // 
            // myPanel5
            // 
            this.myPanel5.AutoSize = true;
            this.myPanel5.Border3DStyle = AppControl.MyPanel.BorderMode.None;
            this.myPanel5.BorderColor = Color.FromArgb(180, 180, 180);
            this.myPanel5.Controls.Add(this.lbl_HwVer);
            this.myPanel5.Controls.Add(this.myLable11);
            this.myPanel5.Location = new Point(40, 96);
            this.myPanel5.MouseWheelScroll = true;
            this.myPanel5.Name = "myPanel5";
            this.myPanel5.Padding = new Padding(0);
            this.myPanel5.Size = new Size(220, 15);
            this.myPanel5.TabIndex = 13;
            // 
            // lbl_HwVer
            // 
            this.lbl_HwVer.AutoSize = true;
            this.lbl_HwVer.Dock = DockStyle.Left;
            this.lbl_HwVer.Location = new Point(84, 1);
            this.lbl_HwVer.Name = "lbl_HwVer";
            this.lbl_HwVer.Size = new Size(35, 12);
            this.lbl_HwVer.TabIndex = 10;
            this.lbl_HwVer.Text = "1.0.1";
            this.lbl_HwVer.TextStyle = AppControl.TextStyle.Normal;
            // 
            // myLable11
            // 
            this.myLable11.AutoSize = true;
            this.myLable11.Dock = DockStyle.Left;
            this.myLable11.Location = new Point(1, 1);
            this.myLable11.Name = "myLable11";
            this.myLable11.Size = new Size(83, 12);
            this.myLable11.TabIndex = 11;
            this.myLable11.Text = "Hardware Ver:";
            this.myLable11.TextAlign = ContentAlignment.MiddleLeft;
            this.myLable11.TextStyle = AppControl.TextStyle.Normal;
            // 
            // myPanel3
            // 
            this.myPanel3.AutoSize = true;
            this.myPanel3.Border3DStyle = AppControl.MyPanel.BorderMode.None;
            this.myPanel3.BorderColor = Color.FromArgb(180, 180, 180);
            this.myPanel3.Controls.Add(this.lbl_ver1);
            this.myPanel3.Controls.Add(this.myLable7);
            this.myPanel3.Location = new Point(40, 70);
            this.myPanel3.MouseWheelScroll = true;
            this.myPanel3.Name = "myPanel3";
            this.myPanel3.Padding = new Padding(0);
            this.myPanel3.Size = new Size(220, 15);
            this.myPanel3.TabIndex = 12;
            // 
            // lbl_ver1
            // 
            this.lbl_ver1.AutoSize = true;
            this.lbl_ver1.Dock = DockStyle.Left;
            this.lbl_ver1.Location = new Point(60, 1);
            this.lbl_ver1.Name = "lbl_ver1";
            this.lbl_ver1.Size = new Size(35, 12);
            this.lbl_ver1.TabIndex = 10;
            this.lbl_ver1.Text = "1.0.1";
            this.lbl_ver1.TextStyle = AppControl.TextStyle.Normal;
            // 
            // myLable7
            // 
            this.myLable7.AutoSize = true;
            this.myLable7.Dock = DockStyle.Left;
            this.myLable7.Location = new Point(1, 1);
            this.myLable7.Name = "myLable7";
            this.myLable7.Size = new Size(59, 12);
            this.myLable7.TabIndex = 11;
            this.myLable7.Text = "Soft Ver:";
            this.myLable7.TextAlign = ContentAlignment.MiddleLeft;
            this.myLable7.TextStyle = AppControl.TextStyle.Normal;
            // 
            // myLable1
            // 
            this.myLable1.AutoSize = true;
            this.myLable1.Location = new Point(41, 121);
            this.myLable1.Name = "myLable1";
            this.myLable1.Size = new Size(221, 12);
            this.myLable1.TabIndex = 0;
            this.myLable1.Text = "Copyright © 2020 All Rights Reserved";
            this.myLable1.TextStyle = AppControl.TextStyle.Normal;
            // 
            // btn_Close
            // 
            this.btn_Close.Location = new Point(114, 155);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.RoundStyle = AppControl.RoundStyle.None;
            this.btn_Close.Size = new Size(75, 23);
            this.btn_Close.TabIndex = 3;
            this.btn_Close.Text = "OK";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            // 
            // FrmAbout
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 240, 240);
            this.ClientSize = new Size(301, 196);
            this.Controls.Add(this.pnl);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About";
            this.Load += new EventHandler(this.FrmAbout_Load);
            this.pnl.ResumeLayout(false);
            this.pnl.PerformLayout();
            this.myPanel5.ResumeLayout(false);
            this.myPanel5.PerformLayout();
            this.myPanel3.ResumeLayout(false);
            this.myPanel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
