namespace AppClient
{
    partial class FrmBar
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
            this.pnl = new AppControl.MyPanel();
            this.lbl_text = new AppControl.MyLable();
            this.pBar = new AppControl.MyProgressBar();
            this.pnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl
            // 
            this.pnl.BackColor = System.Drawing.Color.Transparent;
            this.pnl.Border3DStyle = AppControl.MyPanel.BorderMode.None;
            this.pnl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.pnl.BorderWith = 0F;
            this.pnl.Controls.Add(this.lbl_text);
            this.pnl.Controls.Add(this.pBar);
            this.pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl.ForeColor = System.Drawing.Color.Red;
            this.pnl.Location = new System.Drawing.Point(0, 0);
            this.pnl.MouseWheelScroll = true;
            this.pnl.Name = "pnl";
            this.pnl.Padding = new System.Windows.Forms.Padding(2);
            this.pnl.Size = new System.Drawing.Size(289, 23);
            this.pnl.TabIndex = 11;
            // 
            // lbl_text
            // 
            this.lbl_text.BackColor = System.Drawing.Color.Transparent;
            this.lbl_text.BorderSize = 0;
            this.lbl_text.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_text.ForeColor = System.Drawing.Color.Red;
            this.lbl_text.Location = new System.Drawing.Point(86, 5);
            this.lbl_text.Name = "lbl_text";
            this.lbl_text.Size = new System.Drawing.Size(117, 12);
            this.lbl_text.TabIndex = 11;
            this.lbl_text.Text = "Please wait. . .";
            this.lbl_text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_text.TextStyle = AppControl.TextStyle.Normal;
            this.lbl_text.Visible = false;
            // 
            // pBar
            // 
            this.pBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBar.ForeColor = System.Drawing.Color.Red;
            this.pBar.Location = new System.Drawing.Point(2, 2);
            this.pBar.Margin = new System.Windows.Forms.Padding(0);
            this.pBar.Name = "pBar";
            this.pBar.ProgressBarBlockSpace = 0;
            this.pBar.ProgressBarBoderStyle = AppControl.TProgressBarBorderStyle.None;
            this.pBar.ProgressBarFillColor = System.Drawing.Color.Lime;
            this.pBar.Size = new System.Drawing.Size(284, 18);
            this.pBar.TabIndex = 0;
            // 
            // FrmBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ClientSize = new System.Drawing.Size(289, 23);
            this.Controls.Add(this.pnl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmBar";
            this.Text = "FrmBar";
            this.pnl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private AppControl.MyPanel pnl;
        private AppControl.MyProgressBar pBar;
        private AppControl.MyLable lbl_text;
    }
}
