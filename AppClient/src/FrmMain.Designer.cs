namespace AppClient
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.bworker = new System.ComponentModel.BackgroundWorker();
            this.pBox = new System.Windows.Forms.PictureBox();
            this.pnl_eq = new AppControl.MyPanel();
            this.pnl_top = new AppControl.MyPanel();
            this.pnl_gain = new AppControl.MyPanel();
            this.pnl_delay = new AppControl.MyPanel();
            this.pnl_ch = new AppControl.MyPanel();
            this.pnl_title = new AppClient.MovePanel();
            this.lbl_State = new AppControl.MyLable();
            this.btn_File = new AppControl.MyImageButton();
            this.btn_SaveAll = new AppControl.MyImageButton();
            this.btn_Min = new AppControl.MyImageButton();
            this.btn_Close = new AppControl.MyImageButton();
            this.Menu_File = new AppControl.MyContextMenuStrip();
            this.ts_Connect = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_Lang = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_L001 = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_L002 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ts_Load = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_LoadAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ts_PwSet = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_Reset = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_FirUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ts_About = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.tm_OnlineTest = new AppControl.MyTimer();
            this.tm_Broadcast = new AppControl.MyTimer();
            this.tm = new AppControl.MyTimer();
            ((System.ComponentModel.ISupportInitialize)(this.pBox)).BeginInit();
            this.pBox.SuspendLayout();
            this.pnl_top.SuspendLayout();
            this.pnl_gain.SuspendLayout();
            this.pnl_title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_File)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Close)).BeginInit();
            this.Menu_File.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tm_OnlineTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tm_Broadcast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tm)).BeginInit();
            this.SuspendLayout();
            // 
            // bworker
            // 
            this.bworker.WorkerSupportsCancellation = true;
            this.bworker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bworker_DoWork);
            // 
            // pBox
            // 
            this.pBox.Controls.Add(this.pnl_eq);
            this.pBox.Controls.Add(this.pnl_top);
            this.pBox.Controls.Add(this.pnl_title);
            this.pBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBox.Image = ((System.Drawing.Image)(resources.GetObject("pBox.Image")));
            this.pBox.Location = new System.Drawing.Point(0, 0);
            this.pBox.Name = "pBox";
            this.pBox.Size = new System.Drawing.Size(1102, 702);
            this.pBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pBox.TabIndex = 2;
            this.pBox.TabStop = false;
            // 
            // pnl_eq
            // 
            this.pnl_eq.BackColor = System.Drawing.Color.Transparent;
            this.pnl_eq.Border3DStyle = AppControl.MyPanel.BorderMode.Flat;
            this.pnl_eq.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.pnl_eq.BorderWith = 0F;
            this.pnl_eq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_eq.Location = new System.Drawing.Point(0, 341);
            this.pnl_eq.MouseWheelScroll = true;
            this.pnl_eq.Name = "pnl_eq";
            this.pnl_eq.Padding = new System.Windows.Forms.Padding(0);
            this.pnl_eq.Size = new System.Drawing.Size(1102, 361);
            this.pnl_eq.TabIndex = 4;
            // 
            // pnl_top
            // 
            this.pnl_top.BackColor = System.Drawing.Color.Transparent;
            this.pnl_top.Border3DStyle = AppControl.MyPanel.BorderMode.Flat;
            this.pnl_top.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.pnl_top.BorderWith = 0F;
            this.pnl_top.Controls.Add(this.pnl_gain);
            this.pnl_top.Controls.Add(this.pnl_ch);
            this.pnl_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_top.Location = new System.Drawing.Point(0, 28);
            this.pnl_top.MouseWheelScroll = true;
            this.pnl_top.Name = "pnl_top";
            this.pnl_top.Padding = new System.Windows.Forms.Padding(0);
            this.pnl_top.Size = new System.Drawing.Size(1102, 313);
            this.pnl_top.TabIndex = 3;
            // 
            // pnl_gain
            // 
            this.pnl_gain.BackColor = System.Drawing.Color.Transparent;
            this.pnl_gain.Border3DStyle = AppControl.MyPanel.BorderMode.Flat;
            this.pnl_gain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.pnl_gain.BorderWith = 0F;
            this.pnl_gain.Controls.Add(this.pnl_delay);
            this.pnl_gain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_gain.Location = new System.Drawing.Point(431, 0);
            this.pnl_gain.MouseWheelScroll = true;
            this.pnl_gain.Name = "pnl_gain";
            this.pnl_gain.Padding = new System.Windows.Forms.Padding(0);
            this.pnl_gain.Size = new System.Drawing.Size(670, 312);
            this.pnl_gain.TabIndex = 5;
            // 
            // pnl_delay
            // 
            this.pnl_delay.Border3DStyle = AppControl.MyPanel.BorderMode.Flat;
            this.pnl_delay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.pnl_delay.BorderWith = 0F;
            this.pnl_delay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_delay.Location = new System.Drawing.Point(0, 0);
            this.pnl_delay.MouseWheelScroll = true;
            this.pnl_delay.Name = "pnl_delay";
            this.pnl_delay.Padding = new System.Windows.Forms.Padding(0);
            this.pnl_delay.Size = new System.Drawing.Size(669, 311);
            this.pnl_delay.TabIndex = 2;
            // 
            // pnl_ch
            // 
            this.pnl_ch.BackColor = System.Drawing.Color.Transparent;
            this.pnl_ch.Border3DStyle = AppControl.MyPanel.BorderMode.Flat;
            this.pnl_ch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.pnl_ch.BorderWith = 0F;
            this.pnl_ch.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_ch.Location = new System.Drawing.Point(0, 0);
            this.pnl_ch.MouseWheelScroll = true;
            this.pnl_ch.Name = "pnl_ch";
            this.pnl_ch.Padding = new System.Windows.Forms.Padding(0);
            this.pnl_ch.Size = new System.Drawing.Size(431, 312);
            this.pnl_ch.TabIndex = 4;
            // 
            // pnl_title
            // 
            this.pnl_title.BackColor = System.Drawing.Color.Transparent;
            this.pnl_title.Controls.Add(this.lbl_State);
            this.pnl_title.Controls.Add(this.btn_File);
            this.pnl_title.Controls.Add(this.btn_SaveAll);
            this.pnl_title.Controls.Add(this.btn_Min);
            this.pnl_title.Controls.Add(this.btn_Close);
            this.pnl_title.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_title.Location = new System.Drawing.Point(0, 0);
            this.pnl_title.Name = "pnl_title";
            this.pnl_title.Size = new System.Drawing.Size(1102, 28);
            this.pnl_title.TabIndex = 4;
            // 
            // lbl_State
            // 
            this.lbl_State.AutoSize = true;
            this.lbl_State.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_State.ForeColor = System.Drawing.Color.Red;
            this.lbl_State.Location = new System.Drawing.Point(527, 7);
            this.lbl_State.Name = "lbl_State";
            this.lbl_State.Size = new System.Drawing.Size(44, 17);
            this.lbl_State.TabIndex = 3;
            this.lbl_State.Text = "未联机";
            this.lbl_State.TextStyle = AppControl.TextStyle.Normal;
            // 
            // btn_File
            // 
            this.btn_File.BackColor = System.Drawing.Color.Transparent;
            this.btn_File.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_File.DisEnableImage = null;
            this.btn_File.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_File.DownImage")));
            this.btn_File.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_File.FontColor = System.Drawing.SystemColors.ControlText;
            this.btn_File.HoverImage = ((System.Drawing.Image)(resources.GetObject("btn_File.HoverImage")));
            this.btn_File.IsEnabled = true;
            this.btn_File.Location = new System.Drawing.Point(12, 6);
            this.btn_File.Name = "btn_File";
            this.btn_File.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_File.NormalImage")));
            this.btn_File.Size = new System.Drawing.Size(52, 19);
            this.btn_File.TabIndex = 2;
            this.btn_File.TabStop = false;
            this.btn_File.Text = "File";
            this.btn_File.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_File.ToolTipText = null;
            this.btn_File.Click += new System.EventHandler(this.btn_File_Click);
            // 
            // btn_SaveAll
            // 
            this.btn_SaveAll.BackColor = System.Drawing.Color.Transparent;
            this.btn_SaveAll.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_SaveAll.FontColor = System.Drawing.SystemColors.ControlText;
            this.btn_SaveAll.IsEnabled = true;
            this.btn_SaveAll.Location = new System.Drawing.Point(70, 6);
            this.btn_SaveAll.Name = "btn_SaveAll";
            this.btn_SaveAll.Size = new System.Drawing.Size(72, 19);
            this.btn_SaveAll.TabStop = false;
            this.btn_SaveAll.Text = "Save All";
            this.btn_SaveAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_SaveAll.Click += new System.EventHandler(this.btn_SaveAll_Click);
            // 
            // btn_Min
            // 
            this.btn_Min.BackColor = System.Drawing.Color.Transparent;
            this.btn_Min.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Min.DisEnableImage = null;
            this.btn_Min.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Min.DownImage")));
            this.btn_Min.FontColor = System.Drawing.SystemColors.ControlText;
            this.btn_Min.HoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Min.HoverImage")));
            this.btn_Min.IsEnabled = true;
            this.btn_Min.Location = new System.Drawing.Point(1058, 5);
            this.btn_Min.Name = "btn_Min";
            this.btn_Min.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Min.NormalImage")));
            this.btn_Min.Size = new System.Drawing.Size(19, 19);
            this.btn_Min.TabIndex = 1;
            this.btn_Min.TabStop = false;
            this.btn_Min.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Min.ToolTipText = null;
            this.btn_Min.Click += new System.EventHandler(this.btn_Min_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.BackColor = System.Drawing.Color.Transparent;
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Close.DisEnableImage = null;
            this.btn_Close.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Close.DownImage")));
            this.btn_Close.FontColor = System.Drawing.SystemColors.ControlText;
            this.btn_Close.HoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Close.HoverImage")));
            this.btn_Close.IsEnabled = true;
            this.btn_Close.Location = new System.Drawing.Point(1078, 5);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Close.NormalImage")));
            this.btn_Close.Size = new System.Drawing.Size(19, 19);
            this.btn_Close.TabIndex = 0;
            this.btn_Close.TabStop = false;
            this.btn_Close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Close.ToolTipText = null;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // Menu_File
            // 
            this.Menu_File.Arrow = System.Drawing.Color.Black;
            this.Menu_File.Back = System.Drawing.Color.WhiteSmoke;
            this.Menu_File.BackRadius = 4;
            this.Menu_File.Base = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(200)))), ((int)(((byte)(254)))));
            this.Menu_File.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.Menu_File.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Menu_File.Fore = System.Drawing.SystemColors.ControlText;
            this.Menu_File.HoverFore = System.Drawing.SystemColors.ControlText;
            this.Menu_File.ItemAnamorphosis = false;
            this.Menu_File.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.Menu_File.ItemBorderShow = true;
            this.Menu_File.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.Menu_File.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.Menu_File.ItemRadius = 4;
            this.Menu_File.ItemRadiusStyle = AppControl.RoundStyle.None;
            this.Menu_File.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ts_Connect,
            this.ts_Lang,
            this.toolStripSeparator2,
            this.ts_Load,
            this.ts_LoadAll,
            this.ts_Save,
            this.ts_SaveAs,
            this.toolStripSeparator1,
            this.ts_PwSet,
            this.ts_Reset,
            this.ts_FirUpdate,
            this.toolStripSeparator3,
            this.ts_About,
            this.ts_Exit});
            this.Menu_File.ItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.Menu_File.Name = "Menu";
            this.Menu_File.RadiusStyle = AppControl.RoundStyle.None;
            this.Menu_File.Size = new System.Drawing.Size(153, 264);
            this.Menu_File.TitleAnamorphosis = true;
            this.Menu_File.TitleColor = System.Drawing.Color.Gainsboro;
            this.Menu_File.TitleRadius = 4;
            this.Menu_File.TitleRadiusStyle = AppControl.RoundStyle.None;
            // 
            // ts_Connect
            // 
            this.ts_Connect.Name = "ts_Connect";
            this.ts_Connect.Size = new System.Drawing.Size(152, 22);
            this.ts_Connect.Text = "连接";
            this.ts_Connect.Click += new System.EventHandler(this.ts_Connect_Click);
            // 
            // ts_Lang
            // 
            this.ts_Lang.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ts_L001,
            this.ts_L002});
            this.ts_Lang.Name = "ts_Lang";
            this.ts_Lang.Size = new System.Drawing.Size(152, 22);
            this.ts_Lang.Text = "语言";
            this.ts_Lang.Visible = false;
            // 
            // ts_L001
            // 
            this.ts_L001.Name = "ts_L001";
            this.ts_L001.Size = new System.Drawing.Size(152, 22);
            this.ts_L001.Text = "简体中文";
            this.ts_L001.Click += new System.EventHandler(this.ts_Lang_Click);
            // 
            // ts_L002
            // 
            this.ts_L002.Name = "ts_L002";
            this.ts_L002.Size = new System.Drawing.Size(152, 22);
            this.ts_L002.Text = "English";
            this.ts_L002.Click += new System.EventHandler(this.ts_Lang_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // ts_Load
            // 
            this.ts_Load.Name = "ts_Load";
            this.ts_Load.Size = new System.Drawing.Size(152, 22);
            this.ts_Load.Text = "打开";
            this.ts_Load.Click += new System.EventHandler(this.ts_Load_Click);
            // 
            // ts_LoadAll
            // 
            this.ts_LoadAll.Name = "ts_LoadAll";
            this.ts_LoadAll.Size = new System.Drawing.Size(152, 22);
            this.ts_LoadAll.Text = "Load All";
            this.ts_LoadAll.Click += new System.EventHandler(this.ts_LoadAll_Click);
            // 
            // ts_Save
            // 
            this.ts_Save.Name = "ts_Save";
            this.ts_Save.Size = new System.Drawing.Size(152, 22);
            this.ts_Save.Text = "保存";
            this.ts_Save.Click += new System.EventHandler(this.ts_Save_Click);
            // 
            // ts_SaveAs
            // 
            this.ts_SaveAs.Name = "ts_SaveAs";
            this.ts_SaveAs.Size = new System.Drawing.Size(152, 22);
            this.ts_SaveAs.Text = "另存为";
            this.ts_SaveAs.Click += new System.EventHandler(this.ts_SaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // ts_PwSet
            // 
            this.ts_PwSet.Name = "ts_PwSet";
            this.ts_PwSet.Size = new System.Drawing.Size(152, 22);
            this.ts_PwSet.Text = "密码维护";
            this.ts_PwSet.Click += new System.EventHandler(this.ts_PwSet_Click);
            // 
            // ts_Reset
            // 
            this.ts_Reset.Name = "ts_Reset";
            this.ts_Reset.Size = new System.Drawing.Size(152, 22);
            this.ts_Reset.Text = "恢复出厂设置";
            this.ts_Reset.Click += new System.EventHandler(this.ts_Reset_Click);
            // 
            // ts_FirUpdate
            // 
            this.ts_FirUpdate.Name = "ts_FirUpdate";
            this.ts_FirUpdate.Size = new System.Drawing.Size(152, 22);
            this.ts_FirUpdate.Text = "固件升级";
            this.ts_FirUpdate.Click += new System.EventHandler(this.ts_FirUpdate_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // ts_About
            // 
            this.ts_About.Name = "ts_About";
            this.ts_About.Size = new System.Drawing.Size(152, 22);
            this.ts_About.Text = "关于";
            this.ts_About.Click += new System.EventHandler(this.ts_About_Click);
            // 
            // ts_Exit
            // 
            this.ts_Exit.Name = "ts_Exit";
            this.ts_Exit.Size = new System.Drawing.Size(152, 22);
            this.ts_Exit.Text = "退出";
            this.ts_Exit.Click += new System.EventHandler(this.ts_Exit_Click);
            // 
            // tm_OnlineTest
            // 
            this.tm_OnlineTest.AutoReset = false;
            this.tm_OnlineTest.Channel = null;
            this.tm_OnlineTest.EqIndex = 0;
            this.tm_OnlineTest.HlpfType = "0";
            this.tm_OnlineTest.Interval = 1500D;
            this.tm_OnlineTest.SynchronizingObject = this;
            this.tm_OnlineTest.Tag = null;
            // 
            // tm_Broadcast
            // 
            this.tm_Broadcast.AutoReset = false;
            this.tm_Broadcast.Channel = null;
            this.tm_Broadcast.EqIndex = 0;
            this.tm_Broadcast.HlpfType = "0";
            this.tm_Broadcast.Interval = 1000D;
            this.tm_Broadcast.SynchronizingObject = this;
            this.tm_Broadcast.Tag = null;
            // 
            // tm
            // 
            this.tm.AutoReset = false;
            this.tm.Channel = null;
            this.tm.EqIndex = 0;
            this.tm.HlpfType = "0";
            this.tm.Interval = 1000D;
            this.tm.SynchronizingObject = this;
            this.tm.Tag = null;
            // 
            // FrmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(0)))));
            this.ClientSize = new System.Drawing.Size(1102, 702);
            this.Controls.Add(this.pBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GARLERA DSP";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pBox)).EndInit();
            this.pBox.ResumeLayout(false);
            this.pnl_top.ResumeLayout(false);
            this.pnl_gain.ResumeLayout(false);
            this.pnl_title.ResumeLayout(false);
            this.pnl_title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_File)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Close)).EndInit();
            this.Menu_File.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tm_OnlineTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tm_Broadcast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tm)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.BackgroundWorker bworker;
        private AppControl.MyContextMenuStrip Menu_File;
        private System.Windows.Forms.ToolStripMenuItem ts_Load;
        private System.Windows.Forms.ToolStripMenuItem ts_Save;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ts_FirUpdate;
        private System.Windows.Forms.ToolStripMenuItem ts_Exit;
        private AppControl.MyTimer tm;
        private AppControl.MyTimer tm_OnlineTest;
        private AppControl.MyTimer tm_Broadcast;
        private System.Windows.Forms.PictureBox pBox;
        private MovePanel pnl_title;
        private AppControl.MyPanel pnl_top;
        private AppControl.MyPanel pnl_eq;
        private AppControl.MyPanel pnl_ch;
        private AppControl.MyPanel pnl_gain;
        private AppControl.MyImageButton btn_Close;
        private AppControl.MyImageButton btn_Min;
        private AppControl.MyPanel pnl_delay;
        private AppControl.MyImageButton btn_File;
        private AppControl.MyImageButton btn_SaveAll;
        private System.Windows.Forms.ToolStripMenuItem ts_LoadAll;
        private System.Windows.Forms.ToolStripMenuItem ts_Connect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ts_Reset;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ts_About;
        private System.Windows.Forms.ToolStripMenuItem ts_PwSet;
        private System.Windows.Forms.ToolStripMenuItem ts_Lang;
        private System.Windows.Forms.ToolStripMenuItem ts_SaveAs;
        private System.Windows.Forms.ToolStripMenuItem ts_L001;
        private System.Windows.Forms.ToolStripMenuItem ts_L002;
        private AppControl.MyLable lbl_State;


    }
}
