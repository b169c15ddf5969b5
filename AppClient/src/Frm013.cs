/*
 * Dialog that changes the current device's password: the user types the old password and the new
 * one twice. OK checks the input, updates the password held in the device's DevMess and builds a
 * frame to send it. The device is taken from CSysMess.CurDevRow at click time, not passed in.
 * Close returns Cancel and changes nothing.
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
    /// Unlike Frm010, it takes no device in its constructor and does not implement ILangForm;
    /// AppCommon.InitilSystemSet is run on it in Load.
    /// </summary>
    public class Frm013 : BaseForm
    {

        private MyBaseButton btn_Ok;
        private MyBaseButton btn_Close;
        private MyBaseTextBox txt_Old;
        private MyLable myLable1;
        private MyLable myLable2;
        private MyBaseTextBox txt_New;
        private MyLable myLable3;
        private MyBaseTextBox txt_Again;
        private System.ComponentModel.IContainer components = null;
   

        #region   窗体初始化
        public Frm013()
        {
            this.InitializeComponent();
        }

   


        private void Frm013_Load(object sender, EventArgs e)
        {
            AppCommon.InitilSystemSet(this);
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// Checks run in a fixed order: the length of the new password, then its match with the
        /// confirmation, then the old password. Each failure shows a tip and returns, leaving the
        /// dialog open and the device data untouched. A blank new password and a blank confirmation
        /// pass both input checks.
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // The limit counts UTF-8 bytes of the trimmed text, while the text boxes accept up to 20 characters.
            if (System.Text.Encoding.GetEncoding("utf-8").GetByteCount(this.txt_New.Text.Trim()) > 8)
            {
                AppCommon.ShowTips("M0036"/*"预设密码长度不超过8位!"*/);
                return;
            }

            // Both sides are trimmed, so "abc " and "abc" count as the same.
            if (this.txt_New.Text.Trim() != this.txt_Again.Text.Trim())
            {
                AppCommon.ShowTips("M0046"/*"预设密码设置与确认不一致！"*/);
                return;
            }


            // Read only after both input checks pass; the old password is trimmed and compared
            // with the text of the stored one.
            DevMess mess = CSysMess.CurDevRow["mess"] as DevMess;

            if (this.txt_Old.Text.Trim() != mess.DevInf.Pw1.ToString())
            {
                AppCommon.ShowTips("M0034"/*"旧密码与输入不一致！"*/);
                return;
            }


            // The new password becomes 8 bytes: its UTF-8 bytes, cut off after 8 or padded with
            // zeros, split into two 32-bit halves in machine byte order. For "abc" on a
            // little-endian PC, Pw1 = 0x00636261 = 6513249 and Pw2 = 0.
            Byte[] val = System.Text.Encoding.GetEncoding("utf-8").GetBytes(this.txt_New.Text.Trim());
            byte[] nval = new byte[8];
            // The length check above caps val at 8 bytes, so Math.Min picks val.Length and the
            // unused tail of nval keeps its zero fill.
            Array.Copy(val, 0, nval, 0, Math.Min(val.Length, nval.Length));

            Password pw = new Password();
            pw.Pw1 = BitConverter.ToUInt32(nval, 0);
            pw.Pw2 = BitConverter.ToUInt32(nval, 4);
            // The stored copy is updated before the frame is built, so later reads of DevInf.Pw1
            // see the new password.
            mess.DevInf.Pw1 = pw;
            // mess.Password is the payload handed to BuildFrame; it gets the same new value as
            // DevInf.Pw1.
            mess.Password.Head.PasswordId = 0;
            mess.Password.Password = pw;
            FrameBuild.BuildFrame(CSysMess.CurDevRow, mess.Password, 0x27, false);

            // The success tip and the OK result follow right after the frame is built.
            AppCommon.ShowTips("M0002");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Esc does not reach this handler, since the form sets no CancelButton.
        /// </summary>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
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
        /// No AcceptButton or CancelButton is set, so Enter and Esc press neither button.
        /// ControlBox keeps its default, so the title-bar close box stays; it closes the form
        /// without running btn_Close_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm013));
            this.btn_Ok = new MyBaseButton();
            this.btn_Close = new MyBaseButton();
            this.txt_Old = new MyBaseTextBox();
            this.myLable1 = new MyLable();
            this.myLable2 = new MyLable();
            this.txt_New = new MyBaseTextBox();
            this.myLable3 = new MyLable();
            this.txt_Again = new MyBaseTextBox();
            this.SuspendLayout();
            // 
            // btn_Ok
            // 
            this.btn_Ok.ForeColor = SystemColors.ControlText;
            this.btn_Ok.Location = new Point(147, 132);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.RoundStyle = RoundStyle.None;
            this.btn_Ok.Size = new Size(75, 23);
            this.btn_Ok.TabIndex = 2;
            this.btn_Ok.Text = "确定";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.ForeColor = SystemColors.ControlText;
            this.btn_Close.Location = new Point(255, 132);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.RoundStyle = RoundStyle.None;
            this.btn_Close.Size = new Size(75, 23);
            this.btn_Close.TabIndex = 3;
            this.btn_Close.Text = "关闭";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            // 
            // txt_Old
            // 
            this.txt_Old.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txt_Old.InputTypeSet = MyBaseTextBox.Inputtype.Normal;
            this.txt_Old.Location = new Point(116, 18);
            this.txt_Old.MaxLength = 20;
            this.txt_Old.Name = "txt_Old";
            this.txt_Old.Size = new Size(214, 23);
            this.txt_Old.TabIndex = 1;
            this.txt_Old.UseSystemPasswordChar = true;
            this.txt_Old.WaterColor = Color.DarkGray;
            this.txt_Old.WaterText = "";
            // 
            // myLable1
            // 
            this.myLable1.AutoSize = true;
            this.myLable1.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.myLable1.Location = new Point(33, 21);
            this.myLable1.Name = "myLable1";
            this.myLable1.Size = new Size(64, 17);
            this.myLable1.TabIndex = 5;
            this.myLable1.Text = "原密码：";
            this.myLable1.TextStyle = TextStyle.Normal;
            // 
            // myLable2
            // 
            this.myLable2.AutoSize = true;
            this.myLable2.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.myLable2.Location = new Point(33, 57);
            this.myLable2.Name = "myLable2";
            this.myLable2.Size = new Size(64, 17);
            this.myLable2.TabIndex = 7;
            this.myLable2.Text = "新密码：";
            this.myLable2.TextStyle = TextStyle.Normal;
            // 
            // txt_New
            // 
            this.txt_New.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txt_New.InputTypeSet = MyBaseTextBox.Inputtype.Normal;
            this.txt_New.Location = new Point(116, 54);
            this.txt_New.MaxLength = 20;
            this.txt_New.Name = "txt_New";
            this.txt_New.Size = new Size(214, 23);
            this.txt_New.TabIndex = 6;
            this.txt_New.UseSystemPasswordChar = true;
            this.txt_New.WaterColor = Color.DarkGray;
            this.txt_New.WaterText = "";
            // 
            // myLable3
            // 
            this.myLable3.AutoSize = true;
            this.myLable3.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.myLable3.Location = new Point(33, 93);
            this.myLable3.Name = "myLable3";
            this.myLable3.Size = new Size(50, 17);
            this.myLable3.TabIndex = 9;
            this.myLable3.Text = "确认：";
            this.myLable3.TextStyle = TextStyle.Normal;
            // 
            // txt_Again
            // 
            this.txt_Again.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txt_Again.InputTypeSet = MyBaseTextBox.Inputtype.Normal;
            this.txt_Again.Location = new Point(116, 90);
            this.txt_Again.MaxLength = 20;
            this.txt_Again.Name = "txt_Again";
            this.txt_Again.Size = new Size(214, 23);
            this.txt_Again.TabIndex = 8;
            this.txt_Again.UseSystemPasswordChar = true;
            this.txt_Again.WaterColor = Color.DarkGray;
            this.txt_Again.WaterText = "";
            // 
            // Frm013
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(362, 173);
            this.Controls.Add(this.myLable3);
            this.Controls.Add(this.txt_Again);
            this.Controls.Add(this.myLable2);
            this.Controls.Add(this.txt_New);
            this.Controls.Add(this.myLable1);
            this.Controls.Add(this.txt_Old);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_Ok);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm013";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "预设名称修改";
            this.Load += new EventHandler(this.Frm013_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
