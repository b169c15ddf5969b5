/*
 * Shows a prompt whose title and message come from the SysLang table for the current language,
 * falling back to the raw title or message text when no row matches. InitializeComponent must run first,
 * because the later steps reposition, relabel and recolor the controls it creates. The
 * MessageBoxButtons value decides which buttons are visible and where they sit in the bottom
 * panel. Each button stores its DialogResult on the form and closes it, so the caller reads the
 * user's answer from DialogResult.
 */
namespace AppClient
{
    using AppControl;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmMessBox : BaseForm
    {
        private MyBaseButton btnCancel;
        private MyBaseButton btnNo;
        private MyBaseButton btnYes;
        private IContainer components = null;
        private ImageList img;
        private Panel pnlBottom;
        private PictureBox pbImage;
        private MyGroupBox myGroupBox1;
        private Label txt_Message;

        public FrmMessBox(string text, string title, MessageBoxButtons button, MessageBoxIcon icon)
        {
            this.InitializeComponent();
            AppCommon.InitilSystemSet(this);
            this.SetColor();
            string columnNames = "ctext";
            // This is a shared query prefix; each lookup appends its own cname filter, so the
            // title and the message are both read with the same form, type and language filters.
            string sql = "select " + columnNames + " from SysLang where frm='FrmMessBox' and ctype='MessageBox' and texttype=2 and langid='" + EscapeSql(DevOperate.CSysMess.SysLang) + "'";
            string caption = DevOperate.CSysMess.DB.OneExecSql(sql + " and cname='" + EscapeSql(title) + "'");
            this.Text = ("" == caption) ? title : caption;
            string message = DevOperate.CSysMess.DB.OneExecSql(sql + " and cname='" + EscapeSql(text) + "'");
            // An empty result means no translation row matched, so the message is shown exactly as
            // the caller passed it.
            if ("" == message)
            {
                this.txt_Message.Text = text;
            }
            else
            {
                this.txt_Message.Text = message;
            }
            // This is the pixel gap between adjacent buttons.
            int vdiff = 15;
            if (button == MessageBoxButtons.OK)
            {
                this.btnYes.Visible = true;
                this.btnNo.Visible = false;
                this.btnCancel.Visible = false;
                this.btnYes.Left = (this.pnlBottom.Width - this.btnYes.Width) / 2;
                this.btnYes.Text = AppCommon.GetText("C0038");
            }
            else if (button == MessageBoxButtons.YesNoCancel)
            {
                this.btnYes.Visible = true;
                this.btnNo.Visible = true;
                this.btnCancel.Visible = true;
                // With the designer sizes (panel 378 wide, buttons 75), Yes lands at
                // (378-255)/2=61, No at 151 and Cancel at 241.
                this.btnYes.Left = (this.pnlBottom.Width - ((this.btnYes.Width * 3) + (vdiff * 2))) / 2;
                this.btnNo.Left = this.btnYes.Right + vdiff;
                this.btnCancel.Left = this.btnNo.Right + vdiff;
                this.btnYes.Text = AppCommon.GetText("C0039");
                this.btnNo.Text = AppCommon.GetText("C0040");
                this.btnCancel.Text = AppCommon.GetText("C0041");
            }
            else
            {
                // Every value other than OK and YesNoCancel, such as OKCancel, is laid out as
                // Yes/No. With the designer sizes, Yes sits at (378-165)/2=106 and No at 196.
                this.btnYes.Visible = true;
                this.btnNo.Visible = true;
                this.btnCancel.Visible = false;
                this.btnYes.Left = (this.pnlBottom.Width - ((this.btnYes.Width * 2) + vdiff)) / 2;
                this.btnNo.Left = this.btnYes.Right + vdiff;
                this.btnYes.Text = AppCommon.GetText("C0039");
                this.btnNo.Text = AppCommon.GetText("C0040");
            }
            // Information and Warning are aliases of Asterisk and Exclamation. Any other icon
            // value leaves the picture box empty.
            if (icon == MessageBoxIcon.Asterisk)
            {
                this.pbImage.Image = this.img.Images["Information.png"];
            }
            else if (icon == MessageBoxIcon.Exclamation)
            {
                this.pbImage.Image = this.img.Images["Warning.png"];
            }
            else if (icon == MessageBoxIcon.Question)
            {
                this.pbImage.Image = this.img.Images["Question.png"];
            }
        }

        /// <summary>
        /// This doubles single quotes so the value stays inside its quoted SQL literal; null is
        /// returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value == null) ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Setting DialogResult before Close is what hands Cancel back to the caller.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.No;
            base.Close();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Yes;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Escape is handled on both key down and key up, and each one routes to the No handler.
        /// </summary>
        private void FrmMessBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.btnNo_Click(sender, new EventArgs());
            }
        }

        private void FrmMessBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.btnNo_Click(sender, new EventArgs());
            }
        }

        /// <summary>
        /// The image key names assigned here must match the strings the constructor uses to pick an
        /// icon.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmMessBox));
            this.img = new ImageList(this.components);
            this.myGroupBox1 = new MyGroupBox();
            this.txt_Message = new Label();
            this.pbImage = new PictureBox();
            this.pnlBottom = new Panel();
            this.btnCancel = new MyBaseButton();
            this.btnYes = new MyBaseButton();
            this.btnNo = new MyBaseButton();
            this.myGroupBox1.SuspendLayout();
            ((ISupportInitialize) this.pbImage).BeginInit();
            this.pnlBottom.SuspendLayout();
            base.SuspendLayout();
            this.img.ImageStream = (ImageListStreamer) manager.GetObject("img.ImageStream");
            this.img.TransparentColor = Color.Transparent;
            this.img.Images.SetKeyName(0, "Information.png");
            this.img.Images.SetKeyName(1, "Question.png");
            this.img.Images.SetKeyName(2, "Warning.png");
            this.myGroupBox1.BackColor = SystemColors.Window;
            this.myGroupBox1.BorderColor = Color.LightSteelBlue;
            this.myGroupBox1.Controls.Add(this.txt_Message);
            this.myGroupBox1.Controls.Add(this.pbImage);
            this.myGroupBox1.Location = new Point(12, 0x17);
            this.myGroupBox1.Name = "myGroupBox1";
            this.myGroupBox1.Radius = 1;
            this.myGroupBox1.RoundStyle = RoundStyle.None;
            this.myGroupBox1.Size = new Size(0x162, 0x41);
            this.myGroupBox1.TabIndex = 2;
            this.myGroupBox1.TabStop = false;
            this.myGroupBox1.TextAlign = HorizontalAlignment.Left;
            this.myGroupBox1.TextColor = Color.Blue;
            this.txt_Message.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.txt_Message.Location = new Point(0x47, 7);
            this.txt_Message.Name = "txt_Message";
            this.txt_Message.Size = new Size(0x115, 0x32);
            this.txt_Message.TabIndex = 1;
            this.txt_Message.Text = "label1";
            this.txt_Message.TextAlign = ContentAlignment.MiddleLeft;
            this.pbImage.Location = new Point(10, 7);
            this.pbImage.Margin = new Padding(0);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new Size(50, 50);
            this.pbImage.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 0;
            this.pbImage.TabStop = false;
            this.pnlBottom.BackColor = Color.Transparent;
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnYes);
            this.pnlBottom.Controls.Add(this.btnNo);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 0x63);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(0x17a, 0x2e);
            this.pnlBottom.TabIndex = 0;
            this.btnCancel.Location = new Point(0xf1, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RoundStyle = RoundStyle.None;
            this.btnCancel.Size = new Size(0x4b, 0x19);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnYes.Location = new Point(0x3f, 5);
            this.btnYes.Name = "btnYes";
            this.btnYes.RoundStyle = RoundStyle.None;
            this.btnYes.Size = new Size(0x4b, 0x19);
            this.btnYes.TabIndex = 0;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new EventHandler(this.btnYes_Click);
            this.btnNo.DialogResult = DialogResult.Cancel;
            this.btnNo.Location = new Point(0x98, 5);
            this.btnNo.Name = "btnNo";
            this.btnNo.RoundStyle = RoundStyle.None;
            this.btnNo.Size = new Size(0x4b, 0x19);
            this.btnNo.TabIndex = 1;
            this.btnNo.Text = "No";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new EventHandler(this.btnNo_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 240, 240);
            base.ClientSize = new Size(0x17a, 0x91);
            base.Controls.Add(this.myGroupBox1);
            base.Controls.Add(this.pnlBottom);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmMessBox";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "系统提示";
            base.TopMost = true;
            base.KeyDown += new KeyEventHandler(this.FrmMessBox_KeyDown);
            base.KeyUp += new KeyEventHandler(this.FrmMessBox_KeyUp);
            this.myGroupBox1.ResumeLayout(false);
            ((ISupportInitialize) this.pbImage).EndInit();
            this.pnlBottom.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// All three buttons get the shared application color, including any hidden by the chosen
        /// layout.
        /// </summary>
        private void SetColor()
        {
            Color appColor = ControlMess.AppColor;
            this.btnYes.BaseColor = appColor;
            this.btnNo.BaseColor = appColor;
            this.btnCancel.BaseColor = appColor;
        }
    }
}
