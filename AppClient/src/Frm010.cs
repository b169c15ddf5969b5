/*
 * Modal login check for a device: the caller passes the device's info, the user types a password,
 * and OK closes the dialog with DialogResult.OK only when the text matches the stored password.
 * Otherwise a tip is shown and the dialog stays open. Close, or Esc through CancelButton, returns
 * Cancel.
 */
using System.Data;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevOperate;
using AppControl;
namespace AppClient
{
    /// <summary>
    /// Only DialogResult carries the outcome; the form reads _inf but never changes it.
    /// </summary>
    public class Frm010 : BaseForm, ILangForm
    {

        private MyBaseButton btn_Close;
        private MyBaseButton btn_Ok;
        private MyBaseTextBox txt_Pw;
        private MyLable myLable1;
        /// <summary>
        /// Set once by the constructor and read on every OK click, so the caller must pass a
        /// non-null instance.
        /// </summary>
        private ProDevInf _inf = null;
        private System.ComponentModel.IContainer components = null;

        public Frm010(ProDevInf inf)
        {
            this.InitializeComponent();
            // SetLanguage is called after InitializeComponent so that the controls it passes on
            // through the form to AppCommon.SetText already exist.
            this.SetLanguage();

            this.txt_Pw.Focus();
            // Select makes the password box the form's active control, so typing lands there when
            // the dialog opens.
            this.txt_Pw.Select();

            this._inf = inf;
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {

            // Exact comparison with the untrimmed input, so any leading or trailing spaces make
            // the check fail.
            if (this._inf.Pw1.ToString() != this.txt_Pw.Text)
            {
                // No DialogResult is set here and btn_Ok has none of its own, so the dialog stays
                // open for another try.
                AppCommon.ShowTips("M0054"/*"登录密码不正确！"*/);
                return;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        #region 实现多语言更新的基础窗体，第三步：更新控件样式和窗体语言
        /// <summary>
        /// 更新控件样式和窗体语言
        /// </summary>
        public void SetLanguage()
        {
            AppCommon.SetText(this);
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// components is never assigned in this class, so only base.Dispose does any work here.
        /// </summary>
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
        /// AcceptButton makes Enter run the same check as clicking OK; with ControlBox false the
        /// title bar has no close box, so the Close button or Esc cancels.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm010));
            this.btn_Close = new MyBaseButton();
            this.btn_Ok = new MyBaseButton();
            this.txt_Pw = new MyBaseTextBox();
            this.myLable1 = new MyLable();
            this.SuspendLayout();
            // 
            // btn_Close
            // 
            this.btn_Close.DialogResult = DialogResult.Cancel;
            this.btn_Close.ForeColor = SystemColors.ControlText;
            this.btn_Close.Location = new Point(242, 94);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.RoundStyle = RoundStyle.None;
            this.btn_Close.Size = new Size(75, 23);
            this.btn_Close.TabIndex = 5;
            this.btn_Close.Text = "关闭";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            // 
            // btn_Ok
            // 
            this.btn_Ok.ForeColor = SystemColors.ControlText;
            this.btn_Ok.Location = new Point(155, 94);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.RoundStyle = RoundStyle.None;
            this.btn_Ok.Size = new Size(75, 23);
            this.btn_Ok.TabIndex = 4;
            this.btn_Ok.Text = "确定";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
            // 
            // txt_Pw
            // 
            this.txt_Pw.InputTypeSet = MyBaseTextBox.Inputtype.Normal;
            this.txt_Pw.Location = new Point(147, 41);
            this.txt_Pw.Name = "txt_Pw";
            this.txt_Pw.Size = new Size(170, 21);
            this.txt_Pw.TabIndex = 6;
            this.txt_Pw.UseSystemPasswordChar = true;
            this.txt_Pw.WaterColor = Color.DarkGray;
            this.txt_Pw.WaterText = "";
            // 
            // myLable1
            // 
            this.myLable1.AutoSize = true;
            this.myLable1.Location = new Point(40, 44);
            this.myLable1.Name = "myLable1";
            this.myLable1.Size = new Size(101, 12);
            this.myLable1.TabIndex = 7;
            this.myLable1.Text = "请输入登录密码：";
            this.myLable1.TextStyle = TextStyle.Normal;
            // 
            // Frm010
            // 
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btn_Close;
            this.ClientSize = new Size(356, 144);
            this.ControlBox = false;
            this.Controls.Add(this.myLable1);
            this.Controls.Add(this.txt_Pw);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_Ok);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm010";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "警告";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
