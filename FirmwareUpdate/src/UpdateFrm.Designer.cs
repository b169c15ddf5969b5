namespace FirmwareUpdate
{
    partial class UpdateFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateFrm));
            this.myPanel2 = new AppControl.MyPanel();
            this.myPanel1 = new AppControl.MyPanel();
            this.lbl_Proess = new AppControl.MyLable();
            this.pBar = new AppControl.MyProgressBar();
            this.btn_BinPath = new AppControl.MyBaseButton();
            this.txt_BinPath = new AppControl.MyBaseTextBox();
            this.lbl_FileText = new AppControl.MyLable();
            this.myPanel3 = new AppControl.MyPanel();
            this.btn_Close = new AppControl.MyBaseButton();
            this.btn_Ok = new AppControl.MyBaseButton();
            this.myPanel4 = new AppControl.MyPanel();
            this.myPanel6 = new AppControl.MyPanel();
            this.txt_Mess = new System.Windows.Forms.RichTextBox();
            this.lbl_Information = new AppControl.MyLable();
            this.myPanel5 = new AppControl.MyPanel();
            this.txt_Update = new System.Windows.Forms.RichTextBox();
            this.lbl_Summary = new AppControl.MyLable();
            this.menu = new AppControl.MyMenuStrip();
            this.语言ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.status = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.myPanel2.SuspendLayout();
            this.myPanel1.SuspendLayout();
            this.myPanel3.SuspendLayout();
            this.myPanel4.SuspendLayout();
            this.myPanel6.SuspendLayout();
            this.myPanel5.SuspendLayout();
            this.menu.SuspendLayout();
            this.status.SuspendLayout();
            this.SuspendLayout();
            // 
            // myPanel2
            // 
            this.myPanel2.Border3DStyle = AppControl.MyPanel.BorderMode.FixedDouble;
            this.myPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.myPanel2.BorderWith = 0F;
            this.myPanel2.Controls.Add(this.myPanel1);
            this.myPanel2.Controls.Add(this.myPanel3);
            this.myPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.myPanel2.Location = new System.Drawing.Point(8, 49);
            this.myPanel2.MouseWheelScroll = true;
            this.myPanel2.Name = "myPanel2";
            this.myPanel2.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel2.Size = new System.Drawing.Size(458, 110);
            this.myPanel2.TabIndex = 1;
            // 
            // myPanel1
            // 
            this.myPanel1.Border3DStyle = AppControl.MyPanel.BorderMode.SingleUp;
            this.myPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.myPanel1.Controls.Add(this.lbl_Proess);
            this.myPanel1.Controls.Add(this.pBar);
            this.myPanel1.Controls.Add(this.btn_BinPath);
            this.myPanel1.Controls.Add(this.txt_BinPath);
            this.myPanel1.Controls.Add(this.lbl_FileText);
            this.myPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPanel1.Location = new System.Drawing.Point(0, 0);
            this.myPanel1.MouseWheelScroll = true;
            this.myPanel1.Name = "myPanel1";
            this.myPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel1.Size = new System.Drawing.Size(364, 109);
            this.myPanel1.TabIndex = 1;
            // 
            // lbl_Proess
            // 
            this.lbl_Proess.AutoSize = true;
            this.lbl_Proess.Location = new System.Drawing.Point(10, 51);
            this.lbl_Proess.Name = "lbl_Proess";
            this.lbl_Proess.Size = new System.Drawing.Size(65, 12);
            this.lbl_Proess.TabIndex = 20;
            this.lbl_Proess.Text = "升级进度：";
            this.lbl_Proess.TextStyle = AppControl.TextStyle.left;
            // 
            // pBar
            // 
            this.pBar.Location = new System.Drawing.Point(8, 69);
            this.pBar.Name = "pBar";
            this.pBar.ProgressBarBlockSpace = 0;
            this.pBar.ProgressBarFillColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.pBar.ProgressBarPercent = false;
            this.pBar.ProgressBarStr = "";
            this.pBar.Size = new System.Drawing.Size(347, 21);
            this.pBar.TabIndex = 19;
            // 
            // btn_BinPath
            // 
            this.btn_BinPath.BaseColor = System.Drawing.Color.Silver;
            this.btn_BinPath.Image = ((System.Drawing.Image)(resources.GetObject("btn_BinPath.Image")));
            this.btn_BinPath.Location = new System.Drawing.Point(332, 21);
            this.btn_BinPath.Name = "btn_BinPath";
            this.btn_BinPath.RoundStyle = AppControl.RoundStyle.None;
            this.btn_BinPath.ShowNice = true;
            this.btn_BinPath.Size = new System.Drawing.Size(23, 21);
            this.btn_BinPath.TabIndex = 15;
            this.btn_BinPath.UseVisualStyleBackColor = true;
            this.btn_BinPath.Click += new System.EventHandler(this.btn_BinPath_Click);
            // 
            // txt_BinPath
            // 
            this.txt_BinPath.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.Char;
            this.txt_BinPath.Location = new System.Drawing.Point(8, 21);
            this.txt_BinPath.Name = "txt_BinPath";
            this.txt_BinPath.ReadOnly = true;
            this.txt_BinPath.Size = new System.Drawing.Size(323, 21);
            this.txt_BinPath.TabIndex = 14;
            this.txt_BinPath.WaterColor = System.Drawing.Color.DarkGray;
            this.txt_BinPath.WaterText = "";
            // 
            // lbl_FileText
            // 
            this.lbl_FileText.AutoSize = true;
            this.lbl_FileText.Location = new System.Drawing.Point(10, 6);
            this.lbl_FileText.Name = "lbl_FileText";
            this.lbl_FileText.Size = new System.Drawing.Size(65, 12);
            this.lbl_FileText.TabIndex = 13;
            this.lbl_FileText.Text = "升级文件：";
            this.lbl_FileText.TextStyle = AppControl.TextStyle.left;
            // 
            // myPanel3
            // 
            this.myPanel3.Border3DStyle = AppControl.MyPanel.BorderMode.SingleUp;
            this.myPanel3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.myPanel3.Controls.Add(this.btn_Close);
            this.myPanel3.Controls.Add(this.btn_Ok);
            this.myPanel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.myPanel3.Location = new System.Drawing.Point(364, 0);
            this.myPanel3.MouseWheelScroll = true;
            this.myPanel3.Name = "myPanel3";
            this.myPanel3.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel3.Size = new System.Drawing.Size(93, 109);
            this.myPanel3.TabIndex = 2;
            // 
            // btn_Close
            // 
            this.btn_Close.BaseColor = System.Drawing.Color.Silver;
            this.btn_Close.Location = new System.Drawing.Point(6, 67);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.RoundStyle = AppControl.RoundStyle.None;
            this.btn_Close.ShowNice = true;
            this.btn_Close.Size = new System.Drawing.Size(80, 23);
            this.btn_Close.TabIndex = 7;
            this.btn_Close.Text = "关闭";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // btn_Ok
            // 
            this.btn_Ok.BaseColor = System.Drawing.Color.Silver;
            this.btn_Ok.Location = new System.Drawing.Point(6, 19);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.RoundStyle = AppControl.RoundStyle.None;
            this.btn_Ok.ShowNice = true;
            this.btn_Ok.Size = new System.Drawing.Size(80, 23);
            this.btn_Ok.TabIndex = 6;
            this.btn_Ok.Text = "开始升级";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // myPanel4
            // 
            this.myPanel4.Border3DStyle = AppControl.MyPanel.BorderMode.FixedDouble;
            this.myPanel4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.myPanel4.BorderWith = 0F;
            this.myPanel4.Controls.Add(this.myPanel6);
            this.myPanel4.Controls.Add(this.myPanel5);
            this.myPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPanel4.Location = new System.Drawing.Point(8, 159);
            this.myPanel4.MouseWheelScroll = true;
            this.myPanel4.Name = "myPanel4";
            this.myPanel4.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel4.Size = new System.Drawing.Size(458, 267);
            this.myPanel4.TabIndex = 2;
            // 
            // myPanel6
            // 
            this.myPanel6.Border3DStyle = AppControl.MyPanel.BorderMode.SingleUp;
            this.myPanel6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.myPanel6.Controls.Add(this.txt_Mess);
            this.myPanel6.Controls.Add(this.lbl_Information);
            this.myPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPanel6.Location = new System.Drawing.Point(229, 0);
            this.myPanel6.MouseWheelScroll = true;
            this.myPanel6.Name = "myPanel6";
            this.myPanel6.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel6.Size = new System.Drawing.Size(228, 266);
            this.myPanel6.TabIndex = 1;
            // 
            // txt_Mess
            // 
            this.txt_Mess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_Mess.Location = new System.Drawing.Point(1, 24);
            this.txt_Mess.Name = "txt_Mess";
            this.txt_Mess.ReadOnly = true;
            this.txt_Mess.Size = new System.Drawing.Size(225, 240);
            this.txt_Mess.TabIndex = 10;
            this.txt_Mess.Text = "";
            // 
            // lbl_Information
            // 
            this.lbl_Information.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_Information.Location = new System.Drawing.Point(1, 1);
            this.lbl_Information.Name = "lbl_Information";
            this.lbl_Information.Size = new System.Drawing.Size(225, 23);
            this.lbl_Information.TabIndex = 11;
            this.lbl_Information.Text = "升级信息：";
            this.lbl_Information.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_Information.TextStyle = AppControl.TextStyle.left;
            // 
            // myPanel5
            // 
            this.myPanel5.Border3DStyle = AppControl.MyPanel.BorderMode.SingleUp;
            this.myPanel5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.myPanel5.Controls.Add(this.txt_Update);
            this.myPanel5.Controls.Add(this.lbl_Summary);
            this.myPanel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.myPanel5.Location = new System.Drawing.Point(0, 0);
            this.myPanel5.MouseWheelScroll = true;
            this.myPanel5.Name = "myPanel5";
            this.myPanel5.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel5.Size = new System.Drawing.Size(229, 266);
            this.myPanel5.TabIndex = 0;
            // 
            // txt_Update
            // 
            this.txt_Update.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_Update.Location = new System.Drawing.Point(1, 24);
            this.txt_Update.Name = "txt_Update";
            this.txt_Update.ReadOnly = true;
            this.txt_Update.Size = new System.Drawing.Size(226, 240);
            this.txt_Update.TabIndex = 9;
            this.txt_Update.Text = "";
            // 
            // lbl_Summary
            // 
            this.lbl_Summary.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_Summary.Location = new System.Drawing.Point(1, 1);
            this.lbl_Summary.Name = "lbl_Summary";
            this.lbl_Summary.Size = new System.Drawing.Size(226, 23);
            this.lbl_Summary.TabIndex = 10;
            this.lbl_Summary.Text = "固件修改摘要：";
            this.lbl_Summary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_Summary.TextStyle = AppControl.TextStyle.left;
            // 
            // menu
            // 
            this.menu.Arrow = System.Drawing.Color.Black;
            this.menu.Back = System.Drawing.Color.White;
            this.menu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.menu.BackRadius = 4;
            this.menu.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.menu.Base = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.menu.BaseBorder = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.menu.BaseFore = System.Drawing.Color.Black;
            this.menu.BaseForeAnamorphosis = true;
            this.menu.BaseForeAnamorphosisBorder = 4;
            this.menu.BaseForeAnamorphosisColor = System.Drawing.Color.White;
            this.menu.BaseHoverFore = System.Drawing.Color.Black;
            this.menu.BaseItemAnamorphosis = true;
            this.menu.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.menu.BaseItemBorderShow = true;
            this.menu.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("menu.BaseItemDown")));
            this.menu.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.menu.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("menu.BaseItemMouse")));
            this.menu.BaseItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.menu.BaseItemRadius = 1;
            this.menu.BaseItemRadiusStyle = AppControl.RoundStyle.None;
            this.menu.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.menu.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.menu.Fore = System.Drawing.Color.Black;
            this.menu.HoverFore = System.Drawing.Color.White;
            this.menu.ItemAnamorphosis = false;
            this.menu.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.menu.ItemBorderShow = true;
            this.menu.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.menu.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.menu.ItemRadius = 1;
            this.menu.ItemRadiusStyle = AppControl.RoundStyle.None;
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.语言ToolStripMenuItem,
            this.帮助ToolStripMenuItem});
            this.menu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menu.Location = new System.Drawing.Point(8, 25);
            this.menu.Name = "menu";
            this.menu.RadiusStyle = AppControl.RoundStyle.None;
            this.menu.Size = new System.Drawing.Size(458, 24);
            this.menu.TabIndex = 23;
            this.menu.Text = "menuStrip1";
            this.menu.TitleAnamorphosis = true;
            this.menu.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.menu.TitleRadius = 1;
            this.menu.TitleRadiusStyle = AppControl.RoundStyle.None;
            // 
            // 语言ToolStripMenuItem
            // 
            this.语言ToolStripMenuItem.Name = "语言ToolStripMenuItem";
            this.语言ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.语言ToolStripMenuItem.Text = "语言";
            this.语言ToolStripMenuItem.Visible = false;
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.帮助ToolStripMenuItem.Text = "帮助";
            this.帮助ToolStripMenuItem.Visible = false;
            // 
            // status
            // 
            this.status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.status.Location = new System.Drawing.Point(8, 426);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(458, 22);
            this.status.TabIndex = 24;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(90, 17);
            this.toolStripStatusLabel1.Text = "FOR HID USB ";
            // 
            // UpdateFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BorderWidth = 8;
            this.CanResize = false;
            this.CaptionHeight = 25;
            this.ClientSize = new System.Drawing.Size(474, 456);
            this.ControlBox = false;
            this.Controls.Add(this.myPanel4);
            this.Controls.Add(this.status);
            this.Controls.Add(this.myPanel2);
            this.Controls.Add(this.menu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "固件升级程序 V1.0.8";
            this.Load += new System.EventHandler(this.UpdateFrm_Load);
            this.myPanel2.ResumeLayout(false);
            this.myPanel1.ResumeLayout(false);
            this.myPanel1.PerformLayout();
            this.myPanel3.ResumeLayout(false);
            this.myPanel4.ResumeLayout(false);
            this.myPanel6.ResumeLayout(false);
            this.myPanel5.ResumeLayout(false);
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            this.status.ResumeLayout(false);
            this.status.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AppControl.MyPanel myPanel2;
        private AppControl.MyPanel myPanel1;
        private AppControl.MyLable lbl_Proess;
        private AppControl.MyProgressBar pBar;
        private AppControl.MyBaseButton btn_BinPath;
        private AppControl.MyBaseTextBox txt_BinPath;
        private AppControl.MyLable lbl_FileText;
        private AppControl.MyPanel myPanel3;
        private AppControl.MyPanel myPanel4;
        private AppControl.MyBaseButton btn_Close;
        private AppControl.MyBaseButton btn_Ok;
        private AppControl.MyPanel myPanel6;
        private AppControl.MyPanel myPanel5;
        private System.Windows.Forms.RichTextBox txt_Mess;
        private System.Windows.Forms.RichTextBox txt_Update;
        private AppControl.MyLable lbl_Summary;
        private AppControl.MyLable lbl_Information;
        private AppControl.MyMenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem 语言ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.StatusStrip status;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    }
}
