/*
 * A styled message dialog that works like MessageBox. The constructor reads the title and message
 * through CCommon.GetText, shows and centres only the buttons the chosen MessageBoxButtons needs,
 * and takes an icon from the embedded image list. Each button handler sets DialogResult and closes
 * the form, so ShowDialog returns Yes, No or Cancel, and Escape acts as No. SetColor runs after
 * InitializeComponent because it styles the buttons that method creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppControl;

namespace FirmwareUpdate
{
    public class FrmMessBox : Win8Form
    {
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.PictureBox pbImage;
        private MyBaseButton btnNo;
        private MyBaseButton btnYes;
        private MyBaseButton btnCancel;
        private System.Windows.Forms.Label txt_Message;
        private MyGroupBox myGroupBox1;
        private System.ComponentModel.IContainer components = null;

        public FrmMessBox(string text, string title, MessageBoxButtons button, MessageBoxIcon icon)
        {
            InitializeComponent();
            SetColor();
            // title is read as a key; an unknown key is shown as it stands.
            string caption = CCommon.GetText(title);
            this.Text = (caption == "") ? title : caption;//标题

            string vlues = CCommon.GetText(text);
            // When text is not a known key it is shown as it stands, so callers may pass either a
            // key or a literal message.
            if (vlues == "")
            {
                txt_Message.Text = text;
            }
            else
            {
                txt_Message.Text = vlues;
            }

            // Gap in pixels between neighbouring buttons.
            int vdiff = 15;

            if (button == MessageBoxButtons.OK)
            {
                btnYes.Visible = true;
                btnNo.Visible = false;
                btnCancel.Visible = false;
                // With the designer sizes of a 362-wide panel and 75-wide buttons, the single
                // button sits at (362 - 75) / 2 = 143.
                btnYes.Left = (pnlBottom.Width - btnYes.Width) / 2;
                btnYes.Text = CCommon.GetText("C0038");//确定

            }
            else if (button == MessageBoxButtons.YesNoCancel)
            {
                btnYes.Visible = true;
                btnNo.Visible = true;
                btnCancel.Visible = true;
                // Three buttons and two gaps give (362 - 225 - 30) / 2 = 53, which puts No at 143
                // and Cancel at 233.
                btnYes.Left = (pnlBottom.Width - btnYes.Width * 3 - vdiff * 2) / 2;
                btnNo.Left = btnYes.Right + vdiff;
                btnCancel.Left = btnNo.Right + vdiff;
                btnYes.Text = CCommon.GetText("C0039");//是
                btnNo.Text = CCommon.GetText("C0040");//否
                btnCancel.Text = CCommon.GetText("C0041");//取消

            }
            else
            {
                // Every button set other than OK and YesNoCancel is laid out as a Yes/No pair.
                btnYes.Visible = true;
                btnNo.Visible = true;
                btnCancel.Visible = false;
                // (362 - 150 - 15) / 2 = 98, so No lands at 188.
                btnYes.Left = (pnlBottom.Width - btnYes.Width * 2 - vdiff) / 2;
                btnNo.Left = btnYes.Right + vdiff;
                btnYes.Text = CCommon.GetText("C0039");//是
                btnNo.Text = CCommon.GetText("C0040");//否
            }

            // Information has the same value as Asterisk and Warning the same as Exclamation, so
            // those also match; any other icon leaves the picture box empty.
            if (icon == MessageBoxIcon.Asterisk)
            {
                pbImage.Image = img.Images["Information.png"];
            }
            else if (icon == MessageBoxIcon.Exclamation)
            {
                pbImage.Image = img.Images["Warning.png"];
            }
            else if (icon == MessageBoxIcon.Question)
            {
                pbImage.Image = img.Images["Question.png"];
            }

        }

        #region 按钮事件

        private void btnYes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// Also called by the Escape key handlers, so Escape closes the dialog with No.
        /// </summary>
        private void btnNo_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        /// <summary>
        /// Escape is handled on both KeyDown and KeyUp, and whichever event arrives first closes
        /// the form.
        /// </summary>
        private void FrmMessBox_KeyUp(Object sender, System.Windows.Forms.KeyEventArgs e)
        {

            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                btnNo_Click(sender, new EventArgs());
            }

        }

        private void FrmMessBox_KeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
        {

            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {

                btnNo_Click(sender, new EventArgs());
            }

        }
        private System.Windows.Forms.ImageList img;

        #region 设置显示颜色

        /// <summary>
        /// Uses the shared colour from ControlMess.AppColor for the caption bar and all three
        /// buttons, with white caption text.
        /// </summary>
        private void SetColor()
        {
            System.Drawing.Color vBaseColor = ControlMess.AppColor;

            ColorTable.CaptionActive = vBaseColor;
            ColorTable.CaptionText = Color.White;

            btnYes.BaseColor = vBaseColor;
            btnNo.BaseColor = vBaseColor;
            btnCancel.BaseColor = vBaseColor;

        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the image list, so disposing it also releases the icons.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMessBox));
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new AppControl.MyBaseButton();
            this.btnYes = new AppControl.MyBaseButton();
            this.btnNo = new AppControl.MyBaseButton();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.txt_Message = new System.Windows.Forms.Label();
            this.myGroupBox1 = new AppControl.MyGroupBox();
            this.img = new System.Windows.Forms.ImageList(this.components);
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.myGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnYes);
            this.pnlBottom.Controls.Add(this.btnNo);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(8, 91);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(362, 46);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(222, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RoundStyle = AppControl.RoundStyle.None;
            this.btnCancel.ShowNice = true;
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(44, 11);
            this.btnYes.Name = "btnYes";
            this.btnYes.RoundStyle = AppControl.RoundStyle.None;
            this.btnYes.ShowNice = true;
            this.btnYes.Size = new System.Drawing.Size(75, 25);
            this.btnYes.TabIndex = 0;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNo.Location = new System.Drawing.Point(133, 11);
            this.btnNo.Name = "btnNo";
            this.btnNo.RoundStyle = AppControl.RoundStyle.None;
            this.btnNo.ShowNice = true;
            this.btnNo.Size = new System.Drawing.Size(75, 25);
            this.btnNo.TabIndex = 1;
            this.btnNo.Text = "No";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // pbImage
            // 
            this.pbImage.Location = new System.Drawing.Point(10, 7);
            this.pbImage.Margin = new System.Windows.Forms.Padding(0);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(50, 50);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 0;
            this.pbImage.TabStop = false;
            // 
            // txt_Message
            // 
            this.txt_Message.Location = new System.Drawing.Point(71, 7);
            this.txt_Message.Name = "txt_Message";
            this.txt_Message.Size = new System.Drawing.Size(277, 50);
            this.txt_Message.TabIndex = 1;
            this.txt_Message.Text = "label1";
            this.txt_Message.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myGroupBox1
            // 
            this.myGroupBox1.BackColor = System.Drawing.SystemColors.Window;
            this.myGroupBox1.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.myGroupBox1.Controls.Add(this.txt_Message);
            this.myGroupBox1.Controls.Add(this.pbImage);
            this.myGroupBox1.Location = new System.Drawing.Point(12, 24);
            this.myGroupBox1.Name = "myGroupBox1";
            this.myGroupBox1.Radius = 1;
            this.myGroupBox1.RoundStyle = AppControl.RoundStyle.None;
            this.myGroupBox1.Size = new System.Drawing.Size(354, 65);
            this.myGroupBox1.TabIndex = 2;
            this.myGroupBox1.TabStop = false;
            this.myGroupBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.myGroupBox1.TextColor = System.Drawing.Color.Blue;
            // 
            // img
            // 
            this.img.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img.ImageStream")));
            this.img.TransparentColor = System.Drawing.Color.Transparent;
            this.img.Images.SetKeyName(0, "Information.png");
            this.img.Images.SetKeyName(1, "Question.png");
            this.img.Images.SetKeyName(2, "Warning.png");
            // 
            // FrmMessBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.BorderWidth = 8;
            this.CaptionHeight = 20;
            this.ClientSize = new System.Drawing.Size(378, 145);
            this.ControlBox = false;
            this.Controls.Add(this.myGroupBox1);
            this.Controls.Add(this.pnlBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMessBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Prompt";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMessBox_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmMessBox_KeyUp);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.myGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
