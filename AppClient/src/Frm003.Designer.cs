namespace AppClient
{
    partial class Frm003
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm003));
            this.myPanel2 = new AppControl.MyPanel();
            this.hlp_L = new AppClient.HlpControl();
            this.hlp_H = new AppClient.HlpControl();
            this.pnl_Cro = new AppControl.MyPanel();
            this.btn_OFF = new AppClient.SelectButton();
            this.btn_Lp = new AppClient.SelectButton();
            this.btn_Hp = new AppClient.SelectButton();
            this.btn_Bp = new AppClient.SelectButton();
            this.myPanel1 = new AppControl.MyPanel();
            this.btn_Del = new AppControl.MyImageButton();
            this.btn_Read = new AppClient.SelectButton();
            this.btn_Write = new AppClient.SelectButton();
            this.pnl_preset = new AppControl.MyPanel();
            this.P_9 = new AppClient.SelectButton();
            this.P_8 = new AppClient.SelectButton();
            this.P_7 = new AppClient.SelectButton();
            this.P_6 = new AppClient.SelectButton();
            this.P_5 = new AppClient.SelectButton();
            this.P_4 = new AppClient.SelectButton();
            this.P_3 = new AppClient.SelectButton();
            this.P_2 = new AppClient.SelectButton();
            this.pnl_L = new AppControl.MyPanel();
            this.btnL_48dB = new AppClient.SelectButton();
            this.btnL_42dB = new AppClient.SelectButton();
            this.btnL_36dB = new AppClient.SelectButton();
            this.btnL_30dB = new AppClient.SelectButton();
            this.btnL_24dB = new AppClient.SelectButton();
            this.btnL_18dB = new AppClient.SelectButton();
            this.btnL_12dB = new AppClient.SelectButton();
            this.btnL_06dB = new AppClient.SelectButton();
            this.pnl_H = new AppControl.MyPanel();
            this.btnH_48dB = new AppClient.SelectButton();
            this.btnH_42dB = new AppClient.SelectButton();
            this.btnH_36dB = new AppClient.SelectButton();
            this.btnH_30dB = new AppClient.SelectButton();
            this.btnH_24dB = new AppClient.SelectButton();
            this.btnH_18dB = new AppClient.SelectButton();
            this.btnH_12dB = new AppClient.SelectButton();
            this.btnH_06dB = new AppClient.SelectButton();
            this.pnl_Type = new AppControl.MyPanel();
            this.btn_Bessel = new AppClient.SelectButton();
            this.btn_ButterWorth = new AppClient.SelectButton();
            this.btn_Linkwitz = new AppClient.SelectButton();
            this.myPanel3 = new AppControl.MyPanel();
            this.pnl_Main = new AppControl.MyPanel();
            this.myPanel4 = new AppControl.MyPanel();
            this.btn_Delay = new AppClient.SelectButton();
            this.btn_Gain = new AppClient.SelectButton();
            this.tmHlp = new AppControl.MyTimer();
            this.myPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hlp_L)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hlp_H)).BeginInit();
            this.pnl_Cro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_OFF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Lp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Hp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Bp)).BeginInit();
            this.myPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Del)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Read)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Write)).BeginInit();
            this.pnl_preset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_2)).BeginInit();
            this.pnl_L.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_48dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_42dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_36dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_30dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_24dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_18dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_12dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_06dB)).BeginInit();
            this.pnl_H.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_48dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_42dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_36dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_30dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_24dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_18dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_12dB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_06dB)).BeginInit();
            this.pnl_Type.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Bessel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_ButterWorth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Linkwitz)).BeginInit();
            this.myPanel3.SuspendLayout();
            this.myPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Delay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Gain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmHlp)).BeginInit();
            this.SuspendLayout();
            // 
            // myPanel2
            // 
            this.myPanel2.Border3DStyle = AppControl.MyPanel.BorderMode.Embossed;
            this.myPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.myPanel2.BorderWith = 0F;
            this.myPanel2.Controls.Add(this.hlp_L);
            this.myPanel2.Controls.Add(this.hlp_H);
            this.myPanel2.Controls.Add(this.pnl_Cro);
            this.myPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.myPanel2.Location = new System.Drawing.Point(0, 0);
            this.myPanel2.MouseWheelScroll = true;
            this.myPanel2.Name = "myPanel2";
            this.myPanel2.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel2.Size = new System.Drawing.Size(152, 232);
            this.myPanel2.TabIndex = 3;
            // 
            // hlp_L
            // 
            this.hlp_L.Activity = false;
            this.hlp_L.BarLeft = 20;
            this.hlp_L.HlpText = "LP";
            this.hlp_L.Location = new System.Drawing.Point(78, 71);
            this.hlp_L.Name = "hlp_L";
            this.hlp_L.Size = new System.Drawing.Size(55, 156);
            this.hlp_L.TabIndex = 5;
            this.hlp_L.TabStop = false;
            this.hlp_L.TrackBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(233)))));
            this.hlp_L.Value = ((uint)(20000u));
            this.hlp_L.ValueChanged += new System.EventHandler(this.hlp_L_ValueChanged);
            this.hlp_L.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hlp_L_MouseDown);
            // 
            // hlp_H
            // 
            this.hlp_H.Activity = true;
            this.hlp_H.BarLeft = 20;
            this.hlp_H.HlpText = "HP";
            this.hlp_H.Location = new System.Drawing.Point(15, 71);
            this.hlp_H.Name = "hlp_H";
            this.hlp_H.Size = new System.Drawing.Size(55, 156);
            this.hlp_H.TabIndex = 4;
            this.hlp_H.TabStop = false;
            this.hlp_H.TrackBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(233)))));
            this.hlp_H.Value = ((uint)(20000u));
            this.hlp_H.ValueChanged += new System.EventHandler(this.hlp_H_ValueChanged);
            this.hlp_H.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hlp_H_MouseDown);
            // 
            // pnl_Cro
            // 
            this.pnl_Cro.Border3DStyle = AppControl.MyPanel.BorderMode.Embossed;
            this.pnl_Cro.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.pnl_Cro.BorderWith = 0F;
            this.pnl_Cro.Controls.Add(this.btn_OFF);
            this.pnl_Cro.Controls.Add(this.btn_Lp);
            this.pnl_Cro.Controls.Add(this.btn_Hp);
            this.pnl_Cro.Controls.Add(this.btn_Bp);
            this.pnl_Cro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Cro.Location = new System.Drawing.Point(0, 0);
            this.pnl_Cro.MouseWheelScroll = true;
            this.pnl_Cro.Name = "pnl_Cro";
            this.pnl_Cro.Padding = new System.Windows.Forms.Padding(0);
            this.pnl_Cro.Size = new System.Drawing.Size(151, 50);
            this.pnl_Cro.TabIndex = 3;
            // 
            // btn_OFF
            // 
            this.btn_OFF.BackColor = System.Drawing.Color.Transparent;
            this.btn_OFF.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_OFF.DisEnableImage = null;
            this.btn_OFF.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_OFF.FontColor = System.Drawing.Color.White;
            this.btn_OFF.IsEnabled = true;
            this.btn_OFF.Location = new System.Drawing.Point(7, 24);
            this.btn_OFF.Name = "btn_OFF";
            this.btn_OFF.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_OFF.NormalHoverImage")));
            this.btn_OFF.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_OFF.NormalImage")));
            this.btn_OFF.OffsetX = 0;
            this.btn_OFF.OffsetY = 0;
            this.btn_OFF.Selected = false;
            this.btn_OFF.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_OFF.SelectedImage")));
            this.btn_OFF.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_OFF.SelectHoverImage")));
            this.btn_OFF.Size = new System.Drawing.Size(34, 20);
            this.btn_OFF.TabIndex = 39;
            this.btn_OFF.TabStop = false;
            this.btn_OFF.Text = "OFF";
            this.btn_OFF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_OFF.ToolTipText = null;
            // 
            // btn_Lp
            // 
            this.btn_Lp.BackColor = System.Drawing.Color.Transparent;
            this.btn_Lp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Lp.DisEnableImage = null;
            this.btn_Lp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Lp.FontColor = System.Drawing.Color.White;
            this.btn_Lp.IsEnabled = true;
            this.btn_Lp.Location = new System.Drawing.Point(112, 24);
            this.btn_Lp.Name = "btn_Lp";
            this.btn_Lp.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Lp.NormalHoverImage")));
            this.btn_Lp.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Lp.NormalImage")));
            this.btn_Lp.OffsetX = 0;
            this.btn_Lp.OffsetY = 0;
            this.btn_Lp.Selected = false;
            this.btn_Lp.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Lp.SelectedImage")));
            this.btn_Lp.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Lp.SelectHoverImage")));
            this.btn_Lp.Size = new System.Drawing.Size(34, 20);
            this.btn_Lp.TabIndex = 38;
            this.btn_Lp.TabStop = false;
            this.btn_Lp.Text = "LP";
            this.btn_Lp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Lp.ToolTipText = null;
            // 
            // btn_Hp
            // 
            this.btn_Hp.BackColor = System.Drawing.Color.Transparent;
            this.btn_Hp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Hp.DisEnableImage = null;
            this.btn_Hp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Hp.FontColor = System.Drawing.Color.White;
            this.btn_Hp.IsEnabled = true;
            this.btn_Hp.Location = new System.Drawing.Point(42, 24);
            this.btn_Hp.Name = "btn_Hp";
            this.btn_Hp.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Hp.NormalHoverImage")));
            this.btn_Hp.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Hp.NormalImage")));
            this.btn_Hp.OffsetX = 0;
            this.btn_Hp.OffsetY = 0;
            this.btn_Hp.Selected = false;
            this.btn_Hp.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Hp.SelectedImage")));
            this.btn_Hp.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Hp.SelectHoverImage")));
            this.btn_Hp.Size = new System.Drawing.Size(34, 20);
            this.btn_Hp.TabIndex = 36;
            this.btn_Hp.TabStop = false;
            this.btn_Hp.Text = "HP";
            this.btn_Hp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Hp.ToolTipText = null;
            // 
            // btn_Bp
            // 
            this.btn_Bp.BackColor = System.Drawing.Color.Transparent;
            this.btn_Bp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Bp.DisEnableImage = null;
            this.btn_Bp.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Bp.FontColor = System.Drawing.Color.White;
            this.btn_Bp.IsEnabled = true;
            this.btn_Bp.Location = new System.Drawing.Point(77, 24);
            this.btn_Bp.Name = "btn_Bp";
            this.btn_Bp.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Bp.NormalHoverImage")));
            this.btn_Bp.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Bp.NormalImage")));
            this.btn_Bp.OffsetX = 0;
            this.btn_Bp.OffsetY = 0;
            this.btn_Bp.Selected = true;
            this.btn_Bp.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Bp.SelectedImage")));
            this.btn_Bp.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Bp.SelectHoverImage")));
            this.btn_Bp.Size = new System.Drawing.Size(34, 20);
            this.btn_Bp.TabIndex = 37;
            this.btn_Bp.TabStop = false;
            this.btn_Bp.Text = "BP";
            this.btn_Bp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Bp.ToolTipText = null;
            // 
            // myPanel1
            // 
            this.myPanel1.Border3DStyle = AppControl.MyPanel.BorderMode.Embossed;
            this.myPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.myPanel1.BorderWith = 0F;
            this.myPanel1.Controls.Add(this.btn_Del);
            this.myPanel1.Controls.Add(this.btn_Read);
            this.myPanel1.Controls.Add(this.btn_Write);
            this.myPanel1.Controls.Add(this.pnl_preset);
            this.myPanel1.Controls.Add(this.pnl_L);
            this.myPanel1.Controls.Add(this.pnl_H);
            this.myPanel1.Controls.Add(this.pnl_Type);
            this.myPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.myPanel1.Location = new System.Drawing.Point(0, 232);
            this.myPanel1.MouseWheelScroll = true;
            this.myPanel1.Name = "myPanel1";
            this.myPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel1.Size = new System.Drawing.Size(669, 80);
            this.myPanel1.TabIndex = 2;
            // 
            // btn_Del
            // 
            this.btn_Del.BackColor = System.Drawing.Color.Transparent;
            this.btn_Del.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Del.DisEnableImage = null;
            this.btn_Del.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Del.DownImage")));
            this.btn_Del.FontColor = System.Drawing.SystemColors.ControlText;
            this.btn_Del.HoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Del.HoverImage")));
            this.btn_Del.IsEnabled = true;
            this.btn_Del.Location = new System.Drawing.Point(504, 8);
            this.btn_Del.Name = "btn_Del";
            this.btn_Del.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Del.NormalImage")));
            this.btn_Del.Size = new System.Drawing.Size(15, 14);
            this.btn_Del.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btn_Del.TabIndex = 57;
            this.btn_Del.TabStop = false;
            this.btn_Del.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Del.ToolTipText = "Delete Preset";
            this.btn_Del.Visible = false;
            this.btn_Del.Click += new System.EventHandler(this.btn_Del_Click);
            // 
            // btn_Read
            // 
            this.btn_Read.BackColor = System.Drawing.Color.Transparent;
            this.btn_Read.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Read.DisEnableImage = null;
            this.btn_Read.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.btn_Read.FontColor = System.Drawing.Color.White;
            this.btn_Read.IsEnabled = true;
            this.btn_Read.Location = new System.Drawing.Point(581, 4);
            this.btn_Read.Name = "btn_Read";
            this.btn_Read.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Read.NormalHoverImage")));
            this.btn_Read.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Read.NormalImage")));
            this.btn_Read.OffsetX = 0;
            this.btn_Read.OffsetY = 0;
            this.btn_Read.Selected = false;
            this.btn_Read.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Read.SelectedImage")));
            this.btn_Read.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Read.SelectHoverImage")));
            this.btn_Read.Size = new System.Drawing.Size(48, 20);
            this.btn_Read.TabIndex = 56;
            this.btn_Read.TabStop = false;
            this.btn_Read.Text = "READ";
            this.btn_Read.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Read.ToolTipText = null;
            this.btn_Read.Click += new System.EventHandler(this.btn_Read_Click);
            // 
            // btn_Write
            // 
            this.btn_Write.BackColor = System.Drawing.Color.Transparent;
            this.btn_Write.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Write.DisEnableImage = null;
            this.btn_Write.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.btn_Write.FontColor = System.Drawing.Color.White;
            this.btn_Write.IsEnabled = true;
            this.btn_Write.Location = new System.Drawing.Point(528, 4);
            this.btn_Write.Name = "btn_Write";
            this.btn_Write.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Write.NormalHoverImage")));
            this.btn_Write.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Write.NormalImage")));
            this.btn_Write.OffsetX = 0;
            this.btn_Write.OffsetY = 0;
            this.btn_Write.Selected = true;
            this.btn_Write.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Write.SelectedImage")));
            this.btn_Write.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Write.SelectHoverImage")));
            this.btn_Write.Size = new System.Drawing.Size(48, 20);
            this.btn_Write.TabIndex = 55;
            this.btn_Write.TabStop = false;
            this.btn_Write.Text = "WRITE";
            this.btn_Write.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Write.ToolTipText = null;
            this.btn_Write.Click += new System.EventHandler(this.btn_Write_Click);
            // 
            // pnl_preset
            // 
            this.pnl_preset.Border3DStyle = AppControl.MyPanel.BorderMode.Embossed;
            this.pnl_preset.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.pnl_preset.BorderWith = 0F;
            this.pnl_preset.Controls.Add(this.P_9);
            this.pnl_preset.Controls.Add(this.P_8);
            this.pnl_preset.Controls.Add(this.P_7);
            this.pnl_preset.Controls.Add(this.P_6);
            this.pnl_preset.Controls.Add(this.P_5);
            this.pnl_preset.Controls.Add(this.P_4);
            this.pnl_preset.Controls.Add(this.P_3);
            this.pnl_preset.Controls.Add(this.P_2);
            this.pnl_preset.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_preset.Location = new System.Drawing.Point(492, 26);
            this.pnl_preset.MouseWheelScroll = true;
            this.pnl_preset.Name = "pnl_preset";
            this.pnl_preset.Padding = new System.Windows.Forms.Padding(0);
            this.pnl_preset.Size = new System.Drawing.Size(176, 53);
            this.pnl_preset.TabIndex = 6;
            // 
            // P_9
            // 
            this.P_9.BackColor = System.Drawing.Color.Transparent;
            this.P_9.DialogResult = System.Windows.Forms.DialogResult.None;
            this.P_9.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("P_9.DisEnableImage")));
            this.P_9.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_9.FontColor = System.Drawing.Color.White;
            this.P_9.IsEnabled = true;
            this.P_9.Location = new System.Drawing.Point(126, 25);
            this.P_9.Name = "P_9";
            this.P_9.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("P_9.NormalHoverImage")));
            this.P_9.NormalImage = ((System.Drawing.Image)(resources.GetObject("P_9.NormalImage")));
            this.P_9.OffsetX = 0;
            this.P_9.OffsetY = 0;
            this.P_9.Selected = false;
            this.P_9.SelectedImage = ((System.Drawing.Image)(resources.GetObject("P_9.SelectedImage")));
            this.P_9.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("P_9.SelectHoverImage")));
            this.P_9.Size = new System.Drawing.Size(38, 20);
            this.P_9.TabIndex = 58;
            this.P_9.TabStop = false;
            this.P_9.Text = "POS8";
            this.P_9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.P_9.ToolTipText = null;
            // 
            // P_8
            // 
            this.P_8.BackColor = System.Drawing.Color.Transparent;
            this.P_8.DialogResult = System.Windows.Forms.DialogResult.None;
            this.P_8.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("P_8.DisEnableImage")));
            this.P_8.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_8.FontColor = System.Drawing.Color.White;
            this.P_8.IsEnabled = true;
            this.P_8.Location = new System.Drawing.Point(86, 25);
            this.P_8.Name = "P_8";
            this.P_8.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("P_8.NormalHoverImage")));
            this.P_8.NormalImage = ((System.Drawing.Image)(resources.GetObject("P_8.NormalImage")));
            this.P_8.OffsetX = 0;
            this.P_8.OffsetY = 0;
            this.P_8.Selected = false;
            this.P_8.SelectedImage = ((System.Drawing.Image)(resources.GetObject("P_8.SelectedImage")));
            this.P_8.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("P_8.SelectHoverImage")));
            this.P_8.Size = new System.Drawing.Size(38, 20);
            this.P_8.TabIndex = 57;
            this.P_8.TabStop = false;
            this.P_8.Text = "POS7";
            this.P_8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.P_8.ToolTipText = null;
            // 
            // P_7
            // 
            this.P_7.BackColor = System.Drawing.Color.Transparent;
            this.P_7.DialogResult = System.Windows.Forms.DialogResult.None;
            this.P_7.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("P_7.DisEnableImage")));
            this.P_7.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_7.FontColor = System.Drawing.Color.White;
            this.P_7.IsEnabled = true;
            this.P_7.Location = new System.Drawing.Point(46, 25);
            this.P_7.Name = "P_7";
            this.P_7.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("P_7.NormalHoverImage")));
            this.P_7.NormalImage = ((System.Drawing.Image)(resources.GetObject("P_7.NormalImage")));
            this.P_7.OffsetX = 0;
            this.P_7.OffsetY = 0;
            this.P_7.Selected = false;
            this.P_7.SelectedImage = ((System.Drawing.Image)(resources.GetObject("P_7.SelectedImage")));
            this.P_7.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("P_7.SelectHoverImage")));
            this.P_7.Size = new System.Drawing.Size(38, 20);
            this.P_7.TabIndex = 56;
            this.P_7.TabStop = false;
            this.P_7.Text = "POS6";
            this.P_7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.P_7.ToolTipText = null;
            // 
            // P_6
            // 
            this.P_6.BackColor = System.Drawing.Color.Transparent;
            this.P_6.DialogResult = System.Windows.Forms.DialogResult.None;
            this.P_6.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("P_6.DisEnableImage")));
            this.P_6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_6.FontColor = System.Drawing.Color.White;
            this.P_6.IsEnabled = true;
            this.P_6.Location = new System.Drawing.Point(6, 25);
            this.P_6.Name = "P_6";
            this.P_6.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("P_6.NormalHoverImage")));
            this.P_6.NormalImage = ((System.Drawing.Image)(resources.GetObject("P_6.NormalImage")));
            this.P_6.OffsetX = 0;
            this.P_6.OffsetY = 0;
            this.P_6.Selected = false;
            this.P_6.SelectedImage = ((System.Drawing.Image)(resources.GetObject("P_6.SelectedImage")));
            this.P_6.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("P_6.SelectHoverImage")));
            this.P_6.Size = new System.Drawing.Size(38, 20);
            this.P_6.TabIndex = 55;
            this.P_6.TabStop = false;
            this.P_6.Text = "POS5";
            this.P_6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.P_6.ToolTipText = null;
            // 
            // P_5
            // 
            this.P_5.BackColor = System.Drawing.Color.Transparent;
            this.P_5.DialogResult = System.Windows.Forms.DialogResult.None;
            this.P_5.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("P_5.DisEnableImage")));
            this.P_5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_5.FontColor = System.Drawing.Color.White;
            this.P_5.IsEnabled = true;
            this.P_5.Location = new System.Drawing.Point(126, 2);
            this.P_5.Name = "P_5";
            this.P_5.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("P_5.NormalHoverImage")));
            this.P_5.NormalImage = ((System.Drawing.Image)(resources.GetObject("P_5.NormalImage")));
            this.P_5.OffsetX = 0;
            this.P_5.OffsetY = 0;
            this.P_5.Selected = false;
            this.P_5.SelectedImage = ((System.Drawing.Image)(resources.GetObject("P_5.SelectedImage")));
            this.P_5.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("P_5.SelectHoverImage")));
            this.P_5.Size = new System.Drawing.Size(38, 20);
            this.P_5.TabIndex = 54;
            this.P_5.TabStop = false;
            this.P_5.Text = "POS4";
            this.P_5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.P_5.ToolTipText = null;
            // 
            // P_4
            // 
            this.P_4.BackColor = System.Drawing.Color.Transparent;
            this.P_4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.P_4.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("P_4.DisEnableImage")));
            this.P_4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_4.FontColor = System.Drawing.Color.White;
            this.P_4.IsEnabled = true;
            this.P_4.Location = new System.Drawing.Point(86, 2);
            this.P_4.Name = "P_4";
            this.P_4.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("P_4.NormalHoverImage")));
            this.P_4.NormalImage = ((System.Drawing.Image)(resources.GetObject("P_4.NormalImage")));
            this.P_4.OffsetX = 0;
            this.P_4.OffsetY = 0;
            this.P_4.Selected = false;
            this.P_4.SelectedImage = ((System.Drawing.Image)(resources.GetObject("P_4.SelectedImage")));
            this.P_4.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("P_4.SelectHoverImage")));
            this.P_4.Size = new System.Drawing.Size(38, 20);
            this.P_4.TabIndex = 53;
            this.P_4.TabStop = false;
            this.P_4.Text = "POS3";
            this.P_4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.P_4.ToolTipText = null;
            // 
            // P_3
            // 
            this.P_3.BackColor = System.Drawing.Color.Transparent;
            this.P_3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.P_3.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("P_3.DisEnableImage")));
            this.P_3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_3.FontColor = System.Drawing.Color.White;
            this.P_3.IsEnabled = true;
            this.P_3.Location = new System.Drawing.Point(46, 2);
            this.P_3.Name = "P_3";
            this.P_3.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("P_3.NormalHoverImage")));
            this.P_3.NormalImage = ((System.Drawing.Image)(resources.GetObject("P_3.NormalImage")));
            this.P_3.OffsetX = 0;
            this.P_3.OffsetY = 0;
            this.P_3.Selected = false;
            this.P_3.SelectedImage = ((System.Drawing.Image)(resources.GetObject("P_3.SelectedImage")));
            this.P_3.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("P_3.SelectHoverImage")));
            this.P_3.Size = new System.Drawing.Size(38, 20);
            this.P_3.TabIndex = 52;
            this.P_3.TabStop = false;
            this.P_3.Text = "POS2";
            this.P_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.P_3.ToolTipText = null;
            // 
            // P_2
            // 
            this.P_2.BackColor = System.Drawing.Color.Transparent;
            this.P_2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.P_2.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("P_2.DisEnableImage")));
            this.P_2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.P_2.FontColor = System.Drawing.Color.White;
            this.P_2.IsEnabled = true;
            this.P_2.Location = new System.Drawing.Point(6, 2);
            this.P_2.Name = "P_2";
            this.P_2.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("P_2.NormalHoverImage")));
            this.P_2.NormalImage = ((System.Drawing.Image)(resources.GetObject("P_2.NormalImage")));
            this.P_2.OffsetX = 0;
            this.P_2.OffsetY = 0;
            this.P_2.Selected = true;
            this.P_2.SelectedImage = ((System.Drawing.Image)(resources.GetObject("P_2.SelectedImage")));
            this.P_2.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("P_2.SelectHoverImage")));
            this.P_2.Size = new System.Drawing.Size(38, 20);
            this.P_2.TabIndex = 51;
            this.P_2.TabStop = false;
            this.P_2.Text = "POS1";
            this.P_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.P_2.ToolTipText = null;
            // 
            // pnl_L
            // 
            this.pnl_L.Border3DStyle = AppControl.MyPanel.BorderMode.Embossed;
            this.pnl_L.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.pnl_L.BorderWith = 0F;
            this.pnl_L.Controls.Add(this.btnL_48dB);
            this.pnl_L.Controls.Add(this.btnL_42dB);
            this.pnl_L.Controls.Add(this.btnL_36dB);
            this.pnl_L.Controls.Add(this.btnL_30dB);
            this.pnl_L.Controls.Add(this.btnL_24dB);
            this.pnl_L.Controls.Add(this.btnL_18dB);
            this.pnl_L.Controls.Add(this.btnL_12dB);
            this.pnl_L.Controls.Add(this.btnL_06dB);
            this.pnl_L.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_L.Location = new System.Drawing.Point(322, 0);
            this.pnl_L.MouseWheelScroll = true;
            this.pnl_L.Name = "pnl_L";
            this.pnl_L.Padding = new System.Windows.Forms.Padding(0);
            this.pnl_L.Size = new System.Drawing.Size(170, 79);
            this.pnl_L.TabIndex = 5;
            // 
            // btnL_48dB
            // 
            this.btnL_48dB.BackColor = System.Drawing.Color.Transparent;
            this.btnL_48dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnL_48dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnL_48dB.DisEnableImage")));
            this.btnL_48dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnL_48dB.FontColor = System.Drawing.Color.White;
            this.btnL_48dB.IsEnabled = true;
            this.btnL_48dB.Location = new System.Drawing.Point(126, 51);
            this.btnL_48dB.Name = "btnL_48dB";
            this.btnL_48dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_48dB.NormalHoverImage")));
            this.btnL_48dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnL_48dB.NormalImage")));
            this.btnL_48dB.OffsetX = 0;
            this.btnL_48dB.OffsetY = 0;
            this.btnL_48dB.Selected = false;
            this.btnL_48dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnL_48dB.SelectedImage")));
            this.btnL_48dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_48dB.SelectHoverImage")));
            this.btnL_48dB.Size = new System.Drawing.Size(38, 20);
            this.btnL_48dB.TabIndex = 58;
            this.btnL_48dB.TabStop = false;
            this.btnL_48dB.Text = "48";
            this.btnL_48dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnL_48dB.ToolTipText = null;
            // 
            // btnL_42dB
            // 
            this.btnL_42dB.BackColor = System.Drawing.Color.Transparent;
            this.btnL_42dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnL_42dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnL_42dB.DisEnableImage")));
            this.btnL_42dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnL_42dB.FontColor = System.Drawing.Color.White;
            this.btnL_42dB.IsEnabled = false;
            this.btnL_42dB.Location = new System.Drawing.Point(86, 51);
            this.btnL_42dB.Name = "btnL_42dB";
            this.btnL_42dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_42dB.NormalHoverImage")));
            this.btnL_42dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnL_42dB.NormalImage")));
            this.btnL_42dB.OffsetX = 0;
            this.btnL_42dB.OffsetY = 0;
            this.btnL_42dB.Selected = false;
            this.btnL_42dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnL_42dB.SelectedImage")));
            this.btnL_42dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_42dB.SelectHoverImage")));
            this.btnL_42dB.Size = new System.Drawing.Size(38, 20);
            this.btnL_42dB.TabIndex = 57;
            this.btnL_42dB.TabStop = false;
            this.btnL_42dB.Text = "42";
            this.btnL_42dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnL_42dB.ToolTipText = null;
            // 
            // btnL_36dB
            // 
            this.btnL_36dB.BackColor = System.Drawing.Color.Transparent;
            this.btnL_36dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnL_36dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnL_36dB.DisEnableImage")));
            this.btnL_36dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnL_36dB.FontColor = System.Drawing.Color.White;
            this.btnL_36dB.IsEnabled = true;
            this.btnL_36dB.Location = new System.Drawing.Point(46, 51);
            this.btnL_36dB.Name = "btnL_36dB";
            this.btnL_36dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_36dB.NormalHoverImage")));
            this.btnL_36dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnL_36dB.NormalImage")));
            this.btnL_36dB.OffsetX = 0;
            this.btnL_36dB.OffsetY = 0;
            this.btnL_36dB.Selected = false;
            this.btnL_36dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnL_36dB.SelectedImage")));
            this.btnL_36dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_36dB.SelectHoverImage")));
            this.btnL_36dB.Size = new System.Drawing.Size(38, 20);
            this.btnL_36dB.TabIndex = 56;
            this.btnL_36dB.TabStop = false;
            this.btnL_36dB.Text = "36";
            this.btnL_36dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnL_36dB.ToolTipText = null;
            // 
            // btnL_30dB
            // 
            this.btnL_30dB.BackColor = System.Drawing.Color.Transparent;
            this.btnL_30dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnL_30dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnL_30dB.DisEnableImage")));
            this.btnL_30dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnL_30dB.FontColor = System.Drawing.Color.White;
            this.btnL_30dB.IsEnabled = false;
            this.btnL_30dB.Location = new System.Drawing.Point(6, 51);
            this.btnL_30dB.Name = "btnL_30dB";
            this.btnL_30dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_30dB.NormalHoverImage")));
            this.btnL_30dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnL_30dB.NormalImage")));
            this.btnL_30dB.OffsetX = 0;
            this.btnL_30dB.OffsetY = 0;
            this.btnL_30dB.Selected = false;
            this.btnL_30dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnL_30dB.SelectedImage")));
            this.btnL_30dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_30dB.SelectHoverImage")));
            this.btnL_30dB.Size = new System.Drawing.Size(38, 20);
            this.btnL_30dB.TabIndex = 55;
            this.btnL_30dB.TabStop = false;
            this.btnL_30dB.Text = "30";
            this.btnL_30dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnL_30dB.ToolTipText = null;
            // 
            // btnL_24dB
            // 
            this.btnL_24dB.BackColor = System.Drawing.Color.Transparent;
            this.btnL_24dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnL_24dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnL_24dB.DisEnableImage")));
            this.btnL_24dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnL_24dB.FontColor = System.Drawing.Color.White;
            this.btnL_24dB.IsEnabled = true;
            this.btnL_24dB.Location = new System.Drawing.Point(126, 28);
            this.btnL_24dB.Name = "btnL_24dB";
            this.btnL_24dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_24dB.NormalHoverImage")));
            this.btnL_24dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnL_24dB.NormalImage")));
            this.btnL_24dB.OffsetX = 0;
            this.btnL_24dB.OffsetY = 0;
            this.btnL_24dB.Selected = false;
            this.btnL_24dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnL_24dB.SelectedImage")));
            this.btnL_24dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_24dB.SelectHoverImage")));
            this.btnL_24dB.Size = new System.Drawing.Size(38, 20);
            this.btnL_24dB.TabIndex = 54;
            this.btnL_24dB.TabStop = false;
            this.btnL_24dB.Text = "24";
            this.btnL_24dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnL_24dB.ToolTipText = null;
            // 
            // btnL_18dB
            // 
            this.btnL_18dB.BackColor = System.Drawing.Color.Transparent;
            this.btnL_18dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnL_18dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnL_18dB.DisEnableImage")));
            this.btnL_18dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnL_18dB.FontColor = System.Drawing.Color.White;
            this.btnL_18dB.IsEnabled = true;
            this.btnL_18dB.Location = new System.Drawing.Point(86, 28);
            this.btnL_18dB.Name = "btnL_18dB";
            this.btnL_18dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_18dB.NormalHoverImage")));
            this.btnL_18dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnL_18dB.NormalImage")));
            this.btnL_18dB.OffsetX = 0;
            this.btnL_18dB.OffsetY = 0;
            this.btnL_18dB.Selected = false;
            this.btnL_18dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnL_18dB.SelectedImage")));
            this.btnL_18dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_18dB.SelectHoverImage")));
            this.btnL_18dB.Size = new System.Drawing.Size(38, 20);
            this.btnL_18dB.TabIndex = 53;
            this.btnL_18dB.TabStop = false;
            this.btnL_18dB.Text = "18";
            this.btnL_18dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnL_18dB.ToolTipText = null;
            // 
            // btnL_12dB
            // 
            this.btnL_12dB.BackColor = System.Drawing.Color.Transparent;
            this.btnL_12dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnL_12dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnL_12dB.DisEnableImage")));
            this.btnL_12dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnL_12dB.FontColor = System.Drawing.Color.White;
            this.btnL_12dB.IsEnabled = true;
            this.btnL_12dB.Location = new System.Drawing.Point(46, 28);
            this.btnL_12dB.Name = "btnL_12dB";
            this.btnL_12dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_12dB.NormalHoverImage")));
            this.btnL_12dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnL_12dB.NormalImage")));
            this.btnL_12dB.OffsetX = 0;
            this.btnL_12dB.OffsetY = 0;
            this.btnL_12dB.Selected = false;
            this.btnL_12dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnL_12dB.SelectedImage")));
            this.btnL_12dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_12dB.SelectHoverImage")));
            this.btnL_12dB.Size = new System.Drawing.Size(38, 20);
            this.btnL_12dB.TabIndex = 52;
            this.btnL_12dB.TabStop = false;
            this.btnL_12dB.Text = "12";
            this.btnL_12dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnL_12dB.ToolTipText = null;
            // 
            // btnL_06dB
            // 
            this.btnL_06dB.BackColor = System.Drawing.Color.Transparent;
            this.btnL_06dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnL_06dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnL_06dB.DisEnableImage")));
            this.btnL_06dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnL_06dB.FontColor = System.Drawing.Color.White;
            this.btnL_06dB.IsEnabled = true;
            this.btnL_06dB.Location = new System.Drawing.Point(6, 28);
            this.btnL_06dB.Name = "btnL_06dB";
            this.btnL_06dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_06dB.NormalHoverImage")));
            this.btnL_06dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnL_06dB.NormalImage")));
            this.btnL_06dB.OffsetX = 0;
            this.btnL_06dB.OffsetY = 0;
            this.btnL_06dB.Selected = true;
            this.btnL_06dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnL_06dB.SelectedImage")));
            this.btnL_06dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnL_06dB.SelectHoverImage")));
            this.btnL_06dB.Size = new System.Drawing.Size(38, 20);
            this.btnL_06dB.TabIndex = 51;
            this.btnL_06dB.TabStop = false;
            this.btnL_06dB.Text = "6";
            this.btnL_06dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnL_06dB.ToolTipText = null;
            // 
            // pnl_H
            // 
            this.pnl_H.Border3DStyle = AppControl.MyPanel.BorderMode.Embossed;
            this.pnl_H.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.pnl_H.BorderWith = 0F;
            this.pnl_H.Controls.Add(this.btnH_48dB);
            this.pnl_H.Controls.Add(this.btnH_42dB);
            this.pnl_H.Controls.Add(this.btnH_36dB);
            this.pnl_H.Controls.Add(this.btnH_30dB);
            this.pnl_H.Controls.Add(this.btnH_24dB);
            this.pnl_H.Controls.Add(this.btnH_18dB);
            this.pnl_H.Controls.Add(this.btnH_12dB);
            this.pnl_H.Controls.Add(this.btnH_06dB);
            this.pnl_H.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_H.Location = new System.Drawing.Point(152, 0);
            this.pnl_H.MouseWheelScroll = true;
            this.pnl_H.Name = "pnl_H";
            this.pnl_H.Padding = new System.Windows.Forms.Padding(0);
            this.pnl_H.Size = new System.Drawing.Size(170, 79);
            this.pnl_H.TabIndex = 4;
            // 
            // btnH_48dB
            // 
            this.btnH_48dB.BackColor = System.Drawing.Color.Transparent;
            this.btnH_48dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnH_48dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnH_48dB.DisEnableImage")));
            this.btnH_48dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnH_48dB.FontColor = System.Drawing.Color.White;
            this.btnH_48dB.IsEnabled = true;
            this.btnH_48dB.Location = new System.Drawing.Point(126, 51);
            this.btnH_48dB.Name = "btnH_48dB";
            this.btnH_48dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_48dB.NormalHoverImage")));
            this.btnH_48dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnH_48dB.NormalImage")));
            this.btnH_48dB.OffsetX = 0;
            this.btnH_48dB.OffsetY = 0;
            this.btnH_48dB.Selected = false;
            this.btnH_48dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnH_48dB.SelectedImage")));
            this.btnH_48dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_48dB.SelectHoverImage")));
            this.btnH_48dB.Size = new System.Drawing.Size(38, 20);
            this.btnH_48dB.TabIndex = 58;
            this.btnH_48dB.TabStop = false;
            this.btnH_48dB.Text = "48";
            this.btnH_48dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnH_48dB.ToolTipText = null;
            // 
            // btnH_42dB
            // 
            this.btnH_42dB.BackColor = System.Drawing.Color.Transparent;
            this.btnH_42dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnH_42dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnH_42dB.DisEnableImage")));
            this.btnH_42dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnH_42dB.FontColor = System.Drawing.Color.White;
            this.btnH_42dB.IsEnabled = false;
            this.btnH_42dB.Location = new System.Drawing.Point(86, 51);
            this.btnH_42dB.Name = "btnH_42dB";
            this.btnH_42dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_42dB.NormalHoverImage")));
            this.btnH_42dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnH_42dB.NormalImage")));
            this.btnH_42dB.OffsetX = 0;
            this.btnH_42dB.OffsetY = 0;
            this.btnH_42dB.Selected = false;
            this.btnH_42dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnH_42dB.SelectedImage")));
            this.btnH_42dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_42dB.SelectHoverImage")));
            this.btnH_42dB.Size = new System.Drawing.Size(38, 20);
            this.btnH_42dB.TabIndex = 57;
            this.btnH_42dB.TabStop = false;
            this.btnH_42dB.Text = "42";
            this.btnH_42dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnH_42dB.ToolTipText = null;
            // 
            // btnH_36dB
            // 
            this.btnH_36dB.BackColor = System.Drawing.Color.Transparent;
            this.btnH_36dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnH_36dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnH_36dB.DisEnableImage")));
            this.btnH_36dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnH_36dB.FontColor = System.Drawing.Color.White;
            this.btnH_36dB.IsEnabled = true;
            this.btnH_36dB.Location = new System.Drawing.Point(46, 51);
            this.btnH_36dB.Name = "btnH_36dB";
            this.btnH_36dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_36dB.NormalHoverImage")));
            this.btnH_36dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnH_36dB.NormalImage")));
            this.btnH_36dB.OffsetX = 0;
            this.btnH_36dB.OffsetY = 0;
            this.btnH_36dB.Selected = false;
            this.btnH_36dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnH_36dB.SelectedImage")));
            this.btnH_36dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_36dB.SelectHoverImage")));
            this.btnH_36dB.Size = new System.Drawing.Size(38, 20);
            this.btnH_36dB.TabIndex = 56;
            this.btnH_36dB.TabStop = false;
            this.btnH_36dB.Text = "36";
            this.btnH_36dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnH_36dB.ToolTipText = null;
            // 
            // btnH_30dB
            // 
            this.btnH_30dB.BackColor = System.Drawing.Color.Transparent;
            this.btnH_30dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnH_30dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnH_30dB.DisEnableImage")));
            this.btnH_30dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnH_30dB.FontColor = System.Drawing.Color.White;
            this.btnH_30dB.IsEnabled = false;
            this.btnH_30dB.Location = new System.Drawing.Point(6, 51);
            this.btnH_30dB.Name = "btnH_30dB";
            this.btnH_30dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_30dB.NormalHoverImage")));
            this.btnH_30dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnH_30dB.NormalImage")));
            this.btnH_30dB.OffsetX = 0;
            this.btnH_30dB.OffsetY = 0;
            this.btnH_30dB.Selected = false;
            this.btnH_30dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnH_30dB.SelectedImage")));
            this.btnH_30dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_30dB.SelectHoverImage")));
            this.btnH_30dB.Size = new System.Drawing.Size(38, 20);
            this.btnH_30dB.TabIndex = 55;
            this.btnH_30dB.TabStop = false;
            this.btnH_30dB.Text = "30";
            this.btnH_30dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnH_30dB.ToolTipText = null;
            // 
            // btnH_24dB
            // 
            this.btnH_24dB.BackColor = System.Drawing.Color.Transparent;
            this.btnH_24dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnH_24dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnH_24dB.DisEnableImage")));
            this.btnH_24dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnH_24dB.FontColor = System.Drawing.Color.White;
            this.btnH_24dB.IsEnabled = true;
            this.btnH_24dB.Location = new System.Drawing.Point(126, 28);
            this.btnH_24dB.Name = "btnH_24dB";
            this.btnH_24dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_24dB.NormalHoverImage")));
            this.btnH_24dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnH_24dB.NormalImage")));
            this.btnH_24dB.OffsetX = 0;
            this.btnH_24dB.OffsetY = 0;
            this.btnH_24dB.Selected = false;
            this.btnH_24dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnH_24dB.SelectedImage")));
            this.btnH_24dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_24dB.SelectHoverImage")));
            this.btnH_24dB.Size = new System.Drawing.Size(38, 20);
            this.btnH_24dB.TabIndex = 54;
            this.btnH_24dB.TabStop = false;
            this.btnH_24dB.Text = "24";
            this.btnH_24dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnH_24dB.ToolTipText = null;
            // 
            // btnH_18dB
            // 
            this.btnH_18dB.BackColor = System.Drawing.Color.Transparent;
            this.btnH_18dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnH_18dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnH_18dB.DisEnableImage")));
            this.btnH_18dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnH_18dB.FontColor = System.Drawing.Color.White;
            this.btnH_18dB.IsEnabled = true;
            this.btnH_18dB.Location = new System.Drawing.Point(86, 28);
            this.btnH_18dB.Name = "btnH_18dB";
            this.btnH_18dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_18dB.NormalHoverImage")));
            this.btnH_18dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnH_18dB.NormalImage")));
            this.btnH_18dB.OffsetX = 0;
            this.btnH_18dB.OffsetY = 0;
            this.btnH_18dB.Selected = false;
            this.btnH_18dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnH_18dB.SelectedImage")));
            this.btnH_18dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_18dB.SelectHoverImage")));
            this.btnH_18dB.Size = new System.Drawing.Size(38, 20);
            this.btnH_18dB.TabIndex = 53;
            this.btnH_18dB.TabStop = false;
            this.btnH_18dB.Text = "18";
            this.btnH_18dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnH_18dB.ToolTipText = null;
            // 
            // btnH_12dB
            // 
            this.btnH_12dB.BackColor = System.Drawing.Color.Transparent;
            this.btnH_12dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnH_12dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnH_12dB.DisEnableImage")));
            this.btnH_12dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnH_12dB.FontColor = System.Drawing.Color.White;
            this.btnH_12dB.IsEnabled = true;
            this.btnH_12dB.Location = new System.Drawing.Point(46, 28);
            this.btnH_12dB.Name = "btnH_12dB";
            this.btnH_12dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_12dB.NormalHoverImage")));
            this.btnH_12dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnH_12dB.NormalImage")));
            this.btnH_12dB.OffsetX = 0;
            this.btnH_12dB.OffsetY = 0;
            this.btnH_12dB.Selected = false;
            this.btnH_12dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnH_12dB.SelectedImage")));
            this.btnH_12dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_12dB.SelectHoverImage")));
            this.btnH_12dB.Size = new System.Drawing.Size(38, 20);
            this.btnH_12dB.TabIndex = 52;
            this.btnH_12dB.TabStop = false;
            this.btnH_12dB.Text = "12";
            this.btnH_12dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnH_12dB.ToolTipText = null;
            // 
            // btnH_06dB
            // 
            this.btnH_06dB.BackColor = System.Drawing.Color.Transparent;
            this.btnH_06dB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnH_06dB.DisEnableImage = ((System.Drawing.Image)(resources.GetObject("btnH_06dB.DisEnableImage")));
            this.btnH_06dB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnH_06dB.FontColor = System.Drawing.Color.White;
            this.btnH_06dB.IsEnabled = true;
            this.btnH_06dB.Location = new System.Drawing.Point(6, 28);
            this.btnH_06dB.Name = "btnH_06dB";
            this.btnH_06dB.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_06dB.NormalHoverImage")));
            this.btnH_06dB.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnH_06dB.NormalImage")));
            this.btnH_06dB.OffsetX = 0;
            this.btnH_06dB.OffsetY = 0;
            this.btnH_06dB.Selected = true;
            this.btnH_06dB.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnH_06dB.SelectedImage")));
            this.btnH_06dB.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btnH_06dB.SelectHoverImage")));
            this.btnH_06dB.Size = new System.Drawing.Size(38, 20);
            this.btnH_06dB.TabIndex = 51;
            this.btnH_06dB.TabStop = false;
            this.btnH_06dB.Text = "6";
            this.btnH_06dB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnH_06dB.ToolTipText = null;
            // 
            // pnl_Type
            // 
            this.pnl_Type.Border3DStyle = AppControl.MyPanel.BorderMode.Embossed;
            this.pnl_Type.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.pnl_Type.BorderWith = 0F;
            this.pnl_Type.Controls.Add(this.btn_Bessel);
            this.pnl_Type.Controls.Add(this.btn_ButterWorth);
            this.pnl_Type.Controls.Add(this.btn_Linkwitz);
            this.pnl_Type.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_Type.Location = new System.Drawing.Point(0, 0);
            this.pnl_Type.MouseWheelScroll = true;
            this.pnl_Type.Name = "pnl_Type";
            this.pnl_Type.Padding = new System.Windows.Forms.Padding(0);
            this.pnl_Type.Size = new System.Drawing.Size(152, 79);
            this.pnl_Type.TabIndex = 3;
            // 
            // btn_Bessel
            // 
            this.btn_Bessel.BackColor = System.Drawing.Color.Transparent;
            this.btn_Bessel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Bessel.DisEnableImage = null;
            this.btn_Bessel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Bessel.FontColor = System.Drawing.Color.White;
            this.btn_Bessel.IsEnabled = true;
            this.btn_Bessel.Location = new System.Drawing.Point(15, 39);
            this.btn_Bessel.Name = "btn_Bessel";
            this.btn_Bessel.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Bessel.NormalHoverImage")));
            this.btn_Bessel.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Bessel.NormalImage")));
            this.btn_Bessel.OffsetX = 0;
            this.btn_Bessel.OffsetY = 0;
            this.btn_Bessel.Selected = false;
            this.btn_Bessel.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Bessel.SelectedImage")));
            this.btn_Bessel.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Bessel.SelectHoverImage")));
            this.btn_Bessel.Size = new System.Drawing.Size(14, 14);
            this.btn_Bessel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btn_Bessel.TabIndex = 44;
            this.btn_Bessel.TabStop = false;
            this.btn_Bessel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Bessel.ToolTipText = null;
            // 
            // btn_ButterWorth
            // 
            this.btn_ButterWorth.BackColor = System.Drawing.Color.Transparent;
            this.btn_ButterWorth.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_ButterWorth.DisEnableImage = null;
            this.btn_ButterWorth.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ButterWorth.FontColor = System.Drawing.Color.White;
            this.btn_ButterWorth.IsEnabled = true;
            this.btn_ButterWorth.Location = new System.Drawing.Point(15, 56);
            this.btn_ButterWorth.Name = "btn_ButterWorth";
            this.btn_ButterWorth.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_ButterWorth.NormalHoverImage")));
            this.btn_ButterWorth.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_ButterWorth.NormalImage")));
            this.btn_ButterWorth.OffsetX = 0;
            this.btn_ButterWorth.OffsetY = 0;
            this.btn_ButterWorth.Selected = false;
            this.btn_ButterWorth.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_ButterWorth.SelectedImage")));
            this.btn_ButterWorth.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_ButterWorth.SelectHoverImage")));
            this.btn_ButterWorth.Size = new System.Drawing.Size(14, 14);
            this.btn_ButterWorth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btn_ButterWorth.TabIndex = 43;
            this.btn_ButterWorth.TabStop = false;
            this.btn_ButterWorth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_ButterWorth.ToolTipText = null;
            // 
            // btn_Linkwitz
            // 
            this.btn_Linkwitz.BackColor = System.Drawing.Color.Transparent;
            this.btn_Linkwitz.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Linkwitz.DisEnableImage = null;
            this.btn_Linkwitz.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Linkwitz.FontColor = System.Drawing.Color.White;
            this.btn_Linkwitz.IsEnabled = true;
            this.btn_Linkwitz.Location = new System.Drawing.Point(15, 22);
            this.btn_Linkwitz.Name = "btn_Linkwitz";
            this.btn_Linkwitz.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Linkwitz.NormalHoverImage")));
            this.btn_Linkwitz.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Linkwitz.NormalImage")));
            this.btn_Linkwitz.OffsetX = 0;
            this.btn_Linkwitz.OffsetY = 0;
            this.btn_Linkwitz.Selected = true;
            this.btn_Linkwitz.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Linkwitz.SelectedImage")));
            this.btn_Linkwitz.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Linkwitz.SelectHoverImage")));
            this.btn_Linkwitz.Size = new System.Drawing.Size(14, 14);
            this.btn_Linkwitz.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btn_Linkwitz.TabIndex = 42;
            this.btn_Linkwitz.TabStop = false;
            this.btn_Linkwitz.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Linkwitz.ToolTipText = null;
            // 
            // myPanel3
            // 
            this.myPanel3.Border3DStyle = AppControl.MyPanel.BorderMode.Embossed;
            this.myPanel3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.myPanel3.BorderWith = 0F;
            this.myPanel3.Controls.Add(this.pnl_Main);
            this.myPanel3.Controls.Add(this.myPanel4);
            this.myPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPanel3.Location = new System.Drawing.Point(152, 0);
            this.myPanel3.MouseWheelScroll = true;
            this.myPanel3.Name = "myPanel3";
            this.myPanel3.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel3.Size = new System.Drawing.Size(517, 232);
            this.myPanel3.TabIndex = 4;
            // 
            // pnl_Main
            // 
            this.pnl_Main.Border3DStyle = AppControl.MyPanel.BorderMode.Embossed;
            this.pnl_Main.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.pnl_Main.BorderWith = 0F;
            this.pnl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Main.Location = new System.Drawing.Point(0, 45);
            this.pnl_Main.MouseWheelScroll = true;
            this.pnl_Main.Name = "pnl_Main";
            this.pnl_Main.Padding = new System.Windows.Forms.Padding(0);
            this.pnl_Main.Size = new System.Drawing.Size(516, 186);
            this.pnl_Main.TabIndex = 3;
            // 
            // myPanel4
            // 
            this.myPanel4.Border3DStyle = AppControl.MyPanel.BorderMode.Embossed;
            this.myPanel4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.myPanel4.BorderWith = 0F;
            this.myPanel4.Controls.Add(this.btn_Delay);
            this.myPanel4.Controls.Add(this.btn_Gain);
            this.myPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.myPanel4.Location = new System.Drawing.Point(0, 0);
            this.myPanel4.MouseWheelScroll = true;
            this.myPanel4.Name = "myPanel4";
            this.myPanel4.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel4.Size = new System.Drawing.Size(516, 45);
            this.myPanel4.TabIndex = 2;
            // 
            // btn_Delay
            // 
            this.btn_Delay.BackColor = System.Drawing.Color.Transparent;
            this.btn_Delay.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Delay.DisEnableImage = null;
            this.btn_Delay.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Delay.FontColor = System.Drawing.Color.White;
            this.btn_Delay.IsEnabled = true;
            this.btn_Delay.Location = new System.Drawing.Point(270, 11);
            this.btn_Delay.Name = "btn_Delay";
            this.btn_Delay.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Delay.NormalHoverImage")));
            this.btn_Delay.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Delay.NormalImage")));
            this.btn_Delay.OffsetX = 0;
            this.btn_Delay.OffsetY = 0;
            this.btn_Delay.Selected = false;
            this.btn_Delay.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Delay.SelectedImage")));
            this.btn_Delay.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Delay.SelectHoverImage")));
            this.btn_Delay.Size = new System.Drawing.Size(61, 29);
            this.btn_Delay.TabIndex = 58;
            this.btn_Delay.TabStop = false;
            this.btn_Delay.Text = "DELAY";
            this.btn_Delay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Delay.ToolTipText = null;
            this.btn_Delay.Click += new System.EventHandler(this.btn_Delay_Click);
            // 
            // btn_Gain
            // 
            this.btn_Gain.BackColor = System.Drawing.Color.Transparent;
            this.btn_Gain.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Gain.DisEnableImage = null;
            this.btn_Gain.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Gain.FontColor = System.Drawing.Color.White;
            this.btn_Gain.IsEnabled = true;
            this.btn_Gain.Location = new System.Drawing.Point(185, 11);
            this.btn_Gain.Name = "btn_Gain";
            this.btn_Gain.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Gain.NormalHoverImage")));
            this.btn_Gain.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Gain.NormalImage")));
            this.btn_Gain.OffsetX = 0;
            this.btn_Gain.OffsetY = 0;
            this.btn_Gain.Selected = true;
            this.btn_Gain.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Gain.SelectedImage")));
            this.btn_Gain.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Gain.SelectHoverImage")));
            this.btn_Gain.Size = new System.Drawing.Size(61, 29);
            this.btn_Gain.TabIndex = 57;
            this.btn_Gain.TabStop = false;
            this.btn_Gain.Text = "GAIN";
            this.btn_Gain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Gain.ToolTipText = null;
            this.btn_Gain.Click += new System.EventHandler(this.btn_Gain_Click);
            // 
            // tmHlp
            // 
            this.tmHlp.Channel = null;
            this.tmHlp.EqIndex = ((byte)(0));
            this.tmHlp.HlpfType = null;
            this.tmHlp.Interval = 150D;
            this.tmHlp.SynchronizingObject = this;
            this.tmHlp.Tag = null;
            // 
            // Frm003
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ClientSize = new System.Drawing.Size(669, 312);
            this.Controls.Add(this.myPanel3);
            this.Controls.Add(this.myPanel2);
            this.Controls.Add(this.myPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Frm003";
            this.Text = "Frm003";
            this.myPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hlp_L)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hlp_H)).EndInit();
            this.pnl_Cro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn_OFF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Lp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Hp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Bp)).EndInit();
            this.myPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn_Del)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Read)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Write)).EndInit();
            this.pnl_preset.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.P_9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_2)).EndInit();
            this.pnl_L.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnL_48dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_42dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_36dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_30dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_24dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_18dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_12dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnL_06dB)).EndInit();
            this.pnl_H.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnH_48dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_42dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_36dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_30dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_24dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_18dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_12dB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnH_06dB)).EndInit();
            this.pnl_Type.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn_Bessel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_ButterWorth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Linkwitz)).EndInit();
            this.myPanel3.ResumeLayout(false);
            this.myPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn_Delay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Gain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmHlp)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        private AppControl.MyPanel myPanel2;
        private AppControl.MyPanel myPanel1;
        private AppControl.MyPanel myPanel3;
        private AppControl.MyPanel pnl_Main;
        private AppControl.MyPanel myPanel4;
        private AppControl.MyPanel pnl_Cro;
        private AppClient.SelectButton btn_Hp;
        private AppClient.SelectButton btn_Lp;
        private AppClient.SelectButton btn_Bp;
        private AppClient.HlpControl hlp_L;
        private AppClient.HlpControl hlp_H;
        private AppControl.MyTimer tmHlp;
        private AppControl.MyPanel pnl_Type;
        private SelectButton btn_Bessel;
        private SelectButton btn_ButterWorth;
        private SelectButton btn_Linkwitz;
        private AppControl.MyPanel pnl_H;
        private AppControl.MyPanel pnl_L;
        private AppClient.SelectButton btnL_48dB;
        private AppClient.SelectButton btnL_42dB;
        private AppClient.SelectButton btnL_36dB;
        private AppClient.SelectButton btnL_30dB;
        private AppClient.SelectButton btnL_24dB;
        private AppClient.SelectButton btnL_18dB;
        private AppClient.SelectButton btnL_12dB;
        private AppClient.SelectButton btnL_06dB;
        private AppClient.SelectButton btnH_48dB;
        private AppClient.SelectButton btnH_42dB;
        private AppClient.SelectButton btnH_36dB;
        private AppClient.SelectButton btnH_30dB;
        private AppClient.SelectButton btnH_24dB;
        private AppClient.SelectButton btnH_18dB;
        private AppClient.SelectButton btnH_12dB;
        private AppClient.SelectButton btnH_06dB;
        private AppControl.MyPanel pnl_preset;
        private AppClient.SelectButton P_9;
        private AppClient.SelectButton P_8;
        private AppClient.SelectButton P_7;
        private AppClient.SelectButton P_6;
        private AppClient.SelectButton P_5;
        private AppClient.SelectButton P_4;
        private AppClient.SelectButton P_3;
        private AppClient.SelectButton P_2;
        private AppClient.SelectButton btn_Read;
        private AppClient.SelectButton btn_Write;
        private SelectButton btn_Delay;
        private SelectButton btn_Gain;
        private AppControl.MyImageButton btn_Del;
        private SelectButton btn_OFF;
    }
}
