namespace AppClient
{
    partial class Frm004
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 取消特性。
        /// 这个属性是fromFlicker的属性函数，取消背景擦除，降低闪烁
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;       // Turn on WS_EX_COMPOSITED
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm004));
            this.pnl = new System.Windows.Forms.PictureBox();
            this.tm_Send = new AppControl.MyTimer();
            this.btn_Out6_Out7 = new AppClient.SelectButton();
            this.btn_Out4_Out5 = new AppClient.SelectButton();
            this.btn_Out2_Out3 = new AppClient.SelectButton();
            this.btn_Out0_Out1 = new AppClient.SelectButton();
            this.Sub = new AppClient.LevelBar();
            this.Main = new AppClient.LevelBar();
            this.Out7 = new AppClient.LevelBar();
            this.Out6 = new AppClient.LevelBar();
            this.Out5 = new AppClient.LevelBar();
            this.Out4 = new AppClient.LevelBar();
            this.Out3 = new AppClient.LevelBar();
            this.Out2 = new AppClient.LevelBar();
            this.Out1 = new AppClient.LevelBar();
            this.Out0 = new AppClient.LevelBar();
            ((System.ComponentModel.ISupportInitialize)(this.pnl)).BeginInit();
            this.pnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tm_Send)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Out6_Out7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Out4_Out5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Out2_Out3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Out0_Out1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out0)).BeginInit();
            this.SuspendLayout();
            // 
            // pnl
            // 
            this.pnl.BackColor = System.Drawing.Color.Transparent;
            this.pnl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnl.Controls.Add(this.btn_Out6_Out7);
            this.pnl.Controls.Add(this.btn_Out4_Out5);
            this.pnl.Controls.Add(this.btn_Out2_Out3);
            this.pnl.Controls.Add(this.btn_Out0_Out1);
            this.pnl.Controls.Add(this.Sub);
            this.pnl.Controls.Add(this.Main);
            this.pnl.Controls.Add(this.Out7);
            this.pnl.Controls.Add(this.Out6);
            this.pnl.Controls.Add(this.Out5);
            this.pnl.Controls.Add(this.Out4);
            this.pnl.Controls.Add(this.Out3);
            this.pnl.Controls.Add(this.Out2);
            this.pnl.Controls.Add(this.Out1);
            this.pnl.Controls.Add(this.Out0);
            this.pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl.Location = new System.Drawing.Point(0, 0);
            this.pnl.Name = "pnl";
            this.pnl.Size = new System.Drawing.Size(516, 186);
            this.pnl.TabIndex = 0;
            this.pnl.TabStop = false;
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
            // btn_Out6_Out7
            // 
            this.btn_Out6_Out7.BackColor = System.Drawing.Color.Transparent;
            this.btn_Out6_Out7.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Out6_Out7.DisEnableImage = null;
            this.btn_Out6_Out7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Out6_Out7.FontColor = System.Drawing.Color.White;
            this.btn_Out6_Out7.IsEnabled = true;
            this.btn_Out6_Out7.Location = new System.Drawing.Point(449, 159);
            this.btn_Out6_Out7.Name = "btn_Out6_Out7";
            this.btn_Out6_Out7.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Out6_Out7.NormalHoverImage")));
            this.btn_Out6_Out7.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Out6_Out7.NormalImage")));
            this.btn_Out6_Out7.OffsetX = 0;
            this.btn_Out6_Out7.OffsetY = 0;
            this.btn_Out6_Out7.Selected = false;
            this.btn_Out6_Out7.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Out6_Out7.SelectedImage")));
            this.btn_Out6_Out7.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Out6_Out7.SelectHoverImage")));
            this.btn_Out6_Out7.Size = new System.Drawing.Size(15, 14);
            this.btn_Out6_Out7.TabIndex = 75;
            this.btn_Out6_Out7.TabStop = false;
            this.btn_Out6_Out7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Out6_Out7.ToolTipText = null;
            // 
            // btn_Out4_Out5
            // 
            this.btn_Out4_Out5.BackColor = System.Drawing.Color.Transparent;
            this.btn_Out4_Out5.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Out4_Out5.DisEnableImage = null;
            this.btn_Out4_Out5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Out4_Out5.FontColor = System.Drawing.Color.White;
            this.btn_Out4_Out5.IsEnabled = true;
            this.btn_Out4_Out5.Location = new System.Drawing.Point(349, 159);
            this.btn_Out4_Out5.Name = "btn_Out4_Out5";
            this.btn_Out4_Out5.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Out4_Out5.NormalHoverImage")));
            this.btn_Out4_Out5.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Out4_Out5.NormalImage")));
            this.btn_Out4_Out5.OffsetX = 0;
            this.btn_Out4_Out5.OffsetY = 0;
            this.btn_Out4_Out5.Selected = false;
            this.btn_Out4_Out5.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Out4_Out5.SelectedImage")));
            this.btn_Out4_Out5.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Out4_Out5.SelectHoverImage")));
            this.btn_Out4_Out5.Size = new System.Drawing.Size(15, 14);
            this.btn_Out4_Out5.TabIndex = 73;
            this.btn_Out4_Out5.TabStop = false;
            this.btn_Out4_Out5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Out4_Out5.ToolTipText = null;
            // 
            // btn_Out2_Out3
            // 
            this.btn_Out2_Out3.BackColor = System.Drawing.Color.Transparent;
            this.btn_Out2_Out3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Out2_Out3.DisEnableImage = null;
            this.btn_Out2_Out3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Out2_Out3.FontColor = System.Drawing.Color.White;
            this.btn_Out2_Out3.IsEnabled = true;
            this.btn_Out2_Out3.Location = new System.Drawing.Point(249, 159);
            this.btn_Out2_Out3.Name = "btn_Out2_Out3";
            this.btn_Out2_Out3.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Out2_Out3.NormalHoverImage")));
            this.btn_Out2_Out3.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Out2_Out3.NormalImage")));
            this.btn_Out2_Out3.OffsetX = 0;
            this.btn_Out2_Out3.OffsetY = 0;
            this.btn_Out2_Out3.Selected = false;
            this.btn_Out2_Out3.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Out2_Out3.SelectedImage")));
            this.btn_Out2_Out3.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Out2_Out3.SelectHoverImage")));
            this.btn_Out2_Out3.Size = new System.Drawing.Size(15, 14);
            this.btn_Out2_Out3.TabIndex = 70;
            this.btn_Out2_Out3.TabStop = false;
            this.btn_Out2_Out3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Out2_Out3.ToolTipText = null;
            // 
            // btn_Out0_Out1
            // 
            this.btn_Out0_Out1.BackColor = System.Drawing.Color.Transparent;
            this.btn_Out0_Out1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Out0_Out1.DisEnableImage = null;
            this.btn_Out0_Out1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Out0_Out1.FontColor = System.Drawing.Color.White;
            this.btn_Out0_Out1.IsEnabled = true;
            this.btn_Out0_Out1.Location = new System.Drawing.Point(148, 159);
            this.btn_Out0_Out1.Name = "btn_Out0_Out1";
            this.btn_Out0_Out1.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Out0_Out1.NormalHoverImage")));
            this.btn_Out0_Out1.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Out0_Out1.NormalImage")));
            this.btn_Out0_Out1.OffsetX = 0;
            this.btn_Out0_Out1.OffsetY = 0;
            this.btn_Out0_Out1.Selected = false;
            this.btn_Out0_Out1.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btn_Out0_Out1.SelectedImage")));
            this.btn_Out0_Out1.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("btn_Out0_Out1.SelectHoverImage")));
            this.btn_Out0_Out1.Size = new System.Drawing.Size(15, 14);
            this.btn_Out0_Out1.TabIndex = 68;
            this.btn_Out0_Out1.TabStop = false;
            this.btn_Out0_Out1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Out0_Out1.ToolTipText = null;
            // 
            // Sub
            // 
            this.Sub.BackColor = System.Drawing.Color.Transparent;
            this.Sub.BarLeft = 12;
            this.Sub.LeftRightKeyIncrement = 0.25F;
            this.Sub.Location = new System.Drawing.Point(62, 3);
            this.Sub.MaxValue = 12F;
            this.Sub.MinValue = 0F;
            this.Sub.MouseWheelIncrement = 0.2F;
            this.Sub.MuteSize = new System.Drawing.Size(19, 15);
            this.Sub.MuteValue = 0;
            this.Sub.Name = "Sub";
            this.Sub.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("Sub.NormalHoverImage")));
            this.Sub.NormalImage = ((System.Drawing.Image)(resources.GetObject("Sub.NormalImage")));
            this.Sub.OffsetY = 0;
            this.Sub.Places = 1;
            this.Sub.SelectedImage = ((System.Drawing.Image)(resources.GetObject("Sub.SelectedImage")));
            this.Sub.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("Sub.SelectHoverImage")));
            this.Sub.Size = new System.Drawing.Size(44, 183);
            this.Sub.SmallChange = 1F;
            this.Sub.SmallTickFrequency = 2;
            this.Sub.TabIndex = 11;
            this.Sub.TabStop = false;
            this.Sub.Text = "SUB";
            this.Sub.TextEnable = true;
            this.Sub.TickFrequency = 5;
            this.Sub.TickLargeStep = 1;
            this.Sub.TilteFont = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Bold);
            this.Sub.TrackBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(233)))));
            this.Sub.TrackerSize = new System.Drawing.Size(14, 15);
            this.Sub.UpDownKeyIncrement = 0.1F;
            this.Sub.Value = 0F;
            this.Sub.ValueFont = new System.Drawing.Font("Calibri", 8.5F);
            this.Sub.Click += new System.EventHandler(this.Sub_Click);
            // 
            // Main
            // 
            this.Main.BackColor = System.Drawing.Color.Transparent;
            this.Main.BarLeft = 12;
            this.Main.LeftRightKeyIncrement = 0.2F;
            this.Main.Location = new System.Drawing.Point(12, 3);
            this.Main.MaxValue = 12F;
            this.Main.MinValue = -60F;
            this.Main.MouseWheelIncrement = 0.2F;
            this.Main.MuteSize = new System.Drawing.Size(19, 15);
            this.Main.MuteValue = 0;
            this.Main.Name = "Main";
            this.Main.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("Main.NormalHoverImage")));
            this.Main.NormalImage = ((System.Drawing.Image)(resources.GetObject("Main.NormalImage")));
            this.Main.OffsetY = 0;
            this.Main.Places = 1;
            this.Main.SelectedImage = ((System.Drawing.Image)(resources.GetObject("Main.SelectedImage")));
            this.Main.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("Main.SelectHoverImage")));
            this.Main.Size = new System.Drawing.Size(44, 183);
            this.Main.SmallChange = 1F;
            this.Main.SmallTickFrequency = 2;
            this.Main.TabIndex = 10;
            this.Main.TabStop = false;
            this.Main.Text = "主音量";
            this.Main.TextEnable = true;
            this.Main.TickFrequency = 5;
            this.Main.TickLargeStep = 1;
            this.Main.TilteFont = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Bold);
            this.Main.TrackBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(233)))));
            this.Main.TrackerSize = new System.Drawing.Size(14, 15);
            this.Main.UpDownKeyIncrement = 0.1F;
            this.Main.Value = -40F;
            this.Main.ValueFont = new System.Drawing.Font("Calibri", 8.5F);
            this.Main.Click += new System.EventHandler(this.Main_Click);
            // 
            // Out7
            // 
            this.Out7.BackColor = System.Drawing.Color.Transparent;
            this.Out7.BarLeft = 12;
            this.Out7.LeftRightKeyIncrement = 0.2F;
            this.Out7.Location = new System.Drawing.Point(458, 3);
            this.Out7.MaxValue = 0F;
            this.Out7.MinValue = -40F;
            this.Out7.MouseWheelIncrement = 0.2F;
            this.Out7.MuteSize = new System.Drawing.Size(19, 15);
            this.Out7.MuteValue = 0;
            this.Out7.Name = "Out7";
            this.Out7.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("Out7.NormalHoverImage")));
            this.Out7.NormalImage = ((System.Drawing.Image)(resources.GetObject("Out7.NormalImage")));
            this.Out7.OffsetY = 0;
            this.Out7.Places = 1;
            this.Out7.SelectedImage = ((System.Drawing.Image)(resources.GetObject("Out7.SelectedImage")));
            this.Out7.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("Out7.SelectHoverImage")));
            this.Out7.Size = new System.Drawing.Size(44, 183);
            this.Out7.SmallChange = 1F;
            this.Out7.SmallTickFrequency = 2;
            this.Out7.TabIndex = 9;
            this.Out7.TabStop = false;
            this.Out7.Text = "CH 8";
            this.Out7.TextEnable = true;
            this.Out7.TickFrequency = 5;
            this.Out7.TickLargeStep = 1;
            this.Out7.TilteFont = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Out7.TrackBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(233)))));
            this.Out7.TrackerSize = new System.Drawing.Size(14, 15);
            this.Out7.UpDownKeyIncrement = 0.1F;
            this.Out7.Value = -40F;
            this.Out7.ValueFont = new System.Drawing.Font("Calibri", 8.5F);
            // 
            // Out6
            // 
            this.Out6.BackColor = System.Drawing.Color.Transparent;
            this.Out6.BarLeft = 12;
            this.Out6.LeftRightKeyIncrement = 0.2F;
            this.Out6.Location = new System.Drawing.Point(408, 3);
            this.Out6.MaxValue = 0F;
            this.Out6.MinValue = -40F;
            this.Out6.MouseWheelIncrement = 0.2F;
            this.Out6.MuteSize = new System.Drawing.Size(19, 15);
            this.Out6.MuteValue = 0;
            this.Out6.Name = "Out6";
            this.Out6.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("Out6.NormalHoverImage")));
            this.Out6.NormalImage = ((System.Drawing.Image)(resources.GetObject("Out6.NormalImage")));
            this.Out6.OffsetY = 0;
            this.Out6.Places = 1;
            this.Out6.SelectedImage = ((System.Drawing.Image)(resources.GetObject("Out6.SelectedImage")));
            this.Out6.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("Out6.SelectHoverImage")));
            this.Out6.Size = new System.Drawing.Size(44, 183);
            this.Out6.SmallChange = 1F;
            this.Out6.SmallTickFrequency = 2;
            this.Out6.TabIndex = 8;
            this.Out6.TabStop = false;
            this.Out6.Text = "CH 7";
            this.Out6.TextEnable = true;
            this.Out6.TickFrequency = 5;
            this.Out6.TickLargeStep = 1;
            this.Out6.TilteFont = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Out6.TrackBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(233)))));
            this.Out6.TrackerSize = new System.Drawing.Size(14, 15);
            this.Out6.UpDownKeyIncrement = 0.1F;
            this.Out6.Value = -40F;
            this.Out6.ValueFont = new System.Drawing.Font("Calibri", 8.5F);
            // 
            // Out5
            // 
            this.Out5.BackColor = System.Drawing.Color.Transparent;
            this.Out5.BarLeft = 12;
            this.Out5.LeftRightKeyIncrement = 0.2F;
            this.Out5.Location = new System.Drawing.Point(358, 3);
            this.Out5.MaxValue = 0F;
            this.Out5.MinValue = -40F;
            this.Out5.MouseWheelIncrement = 0.2F;
            this.Out5.MuteSize = new System.Drawing.Size(19, 15);
            this.Out5.MuteValue = 0;
            this.Out5.Name = "Out5";
            this.Out5.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("Out5.NormalHoverImage")));
            this.Out5.NormalImage = ((System.Drawing.Image)(resources.GetObject("Out5.NormalImage")));
            this.Out5.OffsetY = 0;
            this.Out5.Places = 1;
            this.Out5.SelectedImage = ((System.Drawing.Image)(resources.GetObject("Out5.SelectedImage")));
            this.Out5.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("Out5.SelectHoverImage")));
            this.Out5.Size = new System.Drawing.Size(44, 183);
            this.Out5.SmallChange = 1F;
            this.Out5.SmallTickFrequency = 2;
            this.Out5.TabIndex = 7;
            this.Out5.TabStop = false;
            this.Out5.Text = "CH 6";
            this.Out5.TextEnable = true;
            this.Out5.TickFrequency = 5;
            this.Out5.TickLargeStep = 1;
            this.Out5.TilteFont = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Out5.TrackBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(233)))));
            this.Out5.TrackerSize = new System.Drawing.Size(14, 15);
            this.Out5.UpDownKeyIncrement = 0.1F;
            this.Out5.Value = -40F;
            this.Out5.ValueFont = new System.Drawing.Font("Calibri", 8.5F);
            // 
            // Out4
            // 
            this.Out4.BackColor = System.Drawing.Color.Transparent;
            this.Out4.BarLeft = 12;
            this.Out4.LeftRightKeyIncrement = 0.2F;
            this.Out4.Location = new System.Drawing.Point(309, 3);
            this.Out4.MaxValue = 0F;
            this.Out4.MinValue = -40F;
            this.Out4.MouseWheelIncrement = 0.2F;
            this.Out4.MuteSize = new System.Drawing.Size(19, 15);
            this.Out4.MuteValue = 0;
            this.Out4.Name = "Out4";
            this.Out4.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("Out4.NormalHoverImage")));
            this.Out4.NormalImage = ((System.Drawing.Image)(resources.GetObject("Out4.NormalImage")));
            this.Out4.OffsetY = 0;
            this.Out4.Places = 1;
            this.Out4.SelectedImage = ((System.Drawing.Image)(resources.GetObject("Out4.SelectedImage")));
            this.Out4.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("Out4.SelectHoverImage")));
            this.Out4.Size = new System.Drawing.Size(44, 183);
            this.Out4.SmallChange = 1F;
            this.Out4.SmallTickFrequency = 2;
            this.Out4.TabIndex = 6;
            this.Out4.TabStop = false;
            this.Out4.Text = "CH 5";
            this.Out4.TextEnable = true;
            this.Out4.TickFrequency = 5;
            this.Out4.TickLargeStep = 1;
            this.Out4.TilteFont = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Out4.TrackBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(233)))));
            this.Out4.TrackerSize = new System.Drawing.Size(14, 15);
            this.Out4.UpDownKeyIncrement = 0.1F;
            this.Out4.Value = -40F;
            this.Out4.ValueFont = new System.Drawing.Font("Calibri", 8.5F);
            // 
            // Out3
            // 
            this.Out3.BackColor = System.Drawing.Color.Transparent;
            this.Out3.BarLeft = 12;
            this.Out3.LeftRightKeyIncrement = 0.2F;
            this.Out3.Location = new System.Drawing.Point(260, 3);
            this.Out3.MaxValue = 0F;
            this.Out3.MinValue = -40F;
            this.Out3.MouseWheelIncrement = 0.2F;
            this.Out3.MuteSize = new System.Drawing.Size(19, 15);
            this.Out3.MuteValue = 0;
            this.Out3.Name = "Out3";
            this.Out3.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("Out3.NormalHoverImage")));
            this.Out3.NormalImage = ((System.Drawing.Image)(resources.GetObject("Out3.NormalImage")));
            this.Out3.OffsetY = 0;
            this.Out3.Places = 1;
            this.Out3.SelectedImage = ((System.Drawing.Image)(resources.GetObject("Out3.SelectedImage")));
            this.Out3.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("Out3.SelectHoverImage")));
            this.Out3.Size = new System.Drawing.Size(44, 183);
            this.Out3.SmallChange = 1F;
            this.Out3.SmallTickFrequency = 2;
            this.Out3.TabIndex = 5;
            this.Out3.TabStop = false;
            this.Out3.Text = "CH 4";
            this.Out3.TextEnable = true;
            this.Out3.TickFrequency = 5;
            this.Out3.TickLargeStep = 1;
            this.Out3.TilteFont = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Out3.TrackBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(233)))));
            this.Out3.TrackerSize = new System.Drawing.Size(14, 15);
            this.Out3.UpDownKeyIncrement = 0.1F;
            this.Out3.Value = -40F;
            this.Out3.ValueFont = new System.Drawing.Font("Calibri", 8.5F);
            // 
            // Out2
            // 
            this.Out2.BackColor = System.Drawing.Color.Transparent;
            this.Out2.BarLeft = 12;
            this.Out2.LeftRightKeyIncrement = 0.2F;
            this.Out2.Location = new System.Drawing.Point(210, 3);
            this.Out2.MaxValue = 0F;
            this.Out2.MinValue = -40F;
            this.Out2.MouseWheelIncrement = 0.2F;
            this.Out2.MuteSize = new System.Drawing.Size(19, 15);
            this.Out2.MuteValue = 0;
            this.Out2.Name = "Out2";
            this.Out2.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("Out2.NormalHoverImage")));
            this.Out2.NormalImage = ((System.Drawing.Image)(resources.GetObject("Out2.NormalImage")));
            this.Out2.OffsetY = 0;
            this.Out2.Places = 1;
            this.Out2.SelectedImage = ((System.Drawing.Image)(resources.GetObject("Out2.SelectedImage")));
            this.Out2.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("Out2.SelectHoverImage")));
            this.Out2.Size = new System.Drawing.Size(44, 183);
            this.Out2.SmallChange = 1F;
            this.Out2.SmallTickFrequency = 2;
            this.Out2.TabIndex = 4;
            this.Out2.TabStop = false;
            this.Out2.Text = "CH 3";
            this.Out2.TextEnable = true;
            this.Out2.TickFrequency = 5;
            this.Out2.TickLargeStep = 1;
            this.Out2.TilteFont = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Out2.TrackBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(233)))));
            this.Out2.TrackerSize = new System.Drawing.Size(14, 15);
            this.Out2.UpDownKeyIncrement = 0.1F;
            this.Out2.Value = -40F;
            this.Out2.ValueFont = new System.Drawing.Font("Calibri", 8.5F);
            // 
            // Out1
            // 
            this.Out1.BackColor = System.Drawing.Color.Transparent;
            this.Out1.BarLeft = 12;
            this.Out1.LeftRightKeyIncrement = 0.2F;
            this.Out1.Location = new System.Drawing.Point(160, 3);
            this.Out1.MaxValue = 0F;
            this.Out1.MinValue = -40F;
            this.Out1.MouseWheelIncrement = 0.2F;
            this.Out1.MuteSize = new System.Drawing.Size(19, 15);
            this.Out1.MuteValue = 0;
            this.Out1.Name = "Out1";
            this.Out1.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("Out1.NormalHoverImage")));
            this.Out1.NormalImage = ((System.Drawing.Image)(resources.GetObject("Out1.NormalImage")));
            this.Out1.OffsetY = 0;
            this.Out1.Places = 1;
            this.Out1.SelectedImage = ((System.Drawing.Image)(resources.GetObject("Out1.SelectedImage")));
            this.Out1.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("Out1.SelectHoverImage")));
            this.Out1.Size = new System.Drawing.Size(44, 183);
            this.Out1.SmallChange = 1F;
            this.Out1.SmallTickFrequency = 2;
            this.Out1.TabIndex = 3;
            this.Out1.TabStop = false;
            this.Out1.Text = "CH 2";
            this.Out1.TextEnable = true;
            this.Out1.TickFrequency = 5;
            this.Out1.TickLargeStep = 1;
            this.Out1.TilteFont = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Out1.TrackBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(233)))));
            this.Out1.TrackerSize = new System.Drawing.Size(14, 15);
            this.Out1.UpDownKeyIncrement = 0.1F;
            this.Out1.Value = -40F;
            this.Out1.ValueFont = new System.Drawing.Font("Calibri", 8.5F);
            // 
            // Out0
            // 
            this.Out0.Activity = true;
            this.Out0.BackColor = System.Drawing.Color.Transparent;
            this.Out0.BarLeft = 12;
            this.Out0.LeftRightKeyIncrement = 0.2F;
            this.Out0.Location = new System.Drawing.Point(110, 3);
            this.Out0.MaxValue = 0F;
            this.Out0.MinValue = -40F;
            this.Out0.MouseWheelIncrement = 0.2F;
            this.Out0.MuteSize = new System.Drawing.Size(19, 15);
            this.Out0.MuteValue = 0;
            this.Out0.Name = "Out0";
            this.Out0.NormalHoverImage = ((System.Drawing.Image)(resources.GetObject("Out0.NormalHoverImage")));
            this.Out0.NormalImage = ((System.Drawing.Image)(resources.GetObject("Out0.NormalImage")));
            this.Out0.OffsetY = 0;
            this.Out0.Places = 1;
            this.Out0.SelectedImage = ((System.Drawing.Image)(resources.GetObject("Out0.SelectedImage")));
            this.Out0.SelectHoverImage = ((System.Drawing.Image)(resources.GetObject("Out0.SelectHoverImage")));
            this.Out0.Size = new System.Drawing.Size(44, 183);
            this.Out0.SmallChange = 1F;
            this.Out0.SmallTickFrequency = 2;
            this.Out0.TabIndex = 2;
            this.Out0.TabStop = false;
            this.Out0.Text = "CH 1";
            this.Out0.TextEnable = true;
            this.Out0.TickFrequency = 5;
            this.Out0.TickLargeStep = 1;
            this.Out0.TilteFont = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Out0.TrackBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(233)))));
            this.Out0.TrackerSize = new System.Drawing.Size(14, 15);
            this.Out0.UpDownKeyIncrement = 0.1F;
            this.Out0.Value = -40F;
            this.Out0.ValueFont = new System.Drawing.Font("Calibri", 8.5F);
            // 
            // Frm004
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ClientSize = new System.Drawing.Size(516, 186);
            this.Controls.Add(this.pnl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Frm004";
            this.Text = "Frm004";
            ((System.ComponentModel.ISupportInitialize)(this.pnl)).EndInit();
            this.pnl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tm_Send)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Out6_Out7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Out4_Out5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Out2_Out3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Out0_Out1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Out0)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pnl;
        private LevelBar Out7;
        private LevelBar Out6;
        private LevelBar Out5;
        private LevelBar Out4;
        private LevelBar Out3;
        private LevelBar Out2;
        private LevelBar Out1;
        private LevelBar Out0;
        private AppControl.MyTimer tm_Send;
        private LevelBar Sub;
        private LevelBar Main;
        private SelectButton btn_Out6_Out7;
        private SelectButton btn_Out4_Out5;
        private SelectButton btn_Out2_Out3;
        private SelectButton btn_Out0_Out1;
    }
}
