/*
 * Edit dialog for one row of control language texts. On load it fills each text box on the panel
 * from the row column with the same name. On a confirmed save it writes the boxes back into that
 * row and asks CCommon.AutoSql for SQL against SysLang, passing the column list langid,frm,cname.
 * It then runs the SQL through CSysMess.DB. A successful run accepts the row's changes and closes
 * with OK.
 */
using AppControl;
using DevOperate;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AppClient
{
    public class FrmLanguageSeta : Win8Form
    {
        public FrmLanguageSeta(DataRow dr)
        {
            _dr = dr;
            InitializeComponent();
        }

        /// <summary>
        /// Reference to the caller's row; both load and save read and write it directly, so the
        /// caller sees edited values.
        /// </summary>
        private DataRow _dr = null;

        private void FrmLanguageSeta_Load(object sender, EventArgs e)
        {
            foreach (Control ctl in pnl.Controls)
            {
                if (ctl is TextBox)
                {
                    // A text box name that is not a column of _dr makes the DataRow indexer throw.
                    // A DBNull value becomes an empty string.
                    ctl.Text = _dr[ctl.Name].ToString();
                }
            }
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否确认保存数据？", "提问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            // Only direct children of pnl are visited. The read-only frm and cname boxes are
            // written back too, with their loaded values.
            foreach (Control ctl in pnl.Controls)
            {
                if (ctl is TextBox)
                {
                    _dr[ctl.Name] = ctl.Text;
                }
            }


            List<string> lstSql = CCommon.AutoSql("SysLang", _dr, "langid,frm,cname");
            // A null or empty statement list ends the save with no message, and the dialog stays
            // open.
            if (lstSql == null || lstSql.Count == 0)
            {
                return;
            }

            if (CSysMess.DB.NoExecSqlList(lstSql))
            {
                MessageBox.Show("保存成功！");
                // Runs only after the SQL succeeded, so the row's original values now match what
                // was stored.
                _dr.AcceptChanges();
            }
            else
            {
                MessageBox.Show("保存失败！");
                // On failure the row keeps the edited values as pending changes, and the dialog
                // stays open for another attempt.
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Windows 窗体设计器生成的代码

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLanguageSeta));
            this.pnl = new AppControl.MyPanel();
            this.btn_Close = new AppControl.MyBaseButton();
            this.myLable1 = new AppControl.MyLable();
            this.frm = new AppControl.MyBaseTextBox();
            this.cname = new AppControl.MyBaseTextBox();
            this.myLable2 = new AppControl.MyLable();
            this.entext = new AppControl.MyBaseTextBox();
            this.myLable3 = new AppControl.MyLable();
            this.chstext = new AppControl.MyBaseTextBox();
            this.myLable4 = new AppControl.MyLable();
            this.othertext = new AppControl.MyBaseTextBox();
            this.myLable5 = new AppControl.MyLable();
            this.entp = new AppControl.MyBaseTextBox();
            this.myLable6 = new AppControl.MyLable();
            this.chstp = new AppControl.MyBaseTextBox();
            this.myLable7 = new AppControl.MyLable();
            this.othertp = new AppControl.MyBaseTextBox();
            this.myLable8 = new AppControl.MyLable();
            this.otherlbltext = new AppControl.MyBaseTextBox();
            this.myLable9 = new AppControl.MyLable();
            this.myLable10 = new AppControl.MyLable();
            this.myLable11 = new AppControl.MyLable();
            this.enlbltext = new AppControl.MyBaseTextBox();
            this.chslbltext = new AppControl.MyBaseTextBox();
            this.btn_Save = new AppControl.MyBaseButton();
            this.pnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl
            // 
            this.pnl.Border3DStyle = AppControl.MyPanel.BorderMode.RaisedInner;
            this.pnl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.pnl.Controls.Add(this.chslbltext);
            this.pnl.Controls.Add(this.enlbltext);
            this.pnl.Controls.Add(this.otherlbltext);
            this.pnl.Controls.Add(this.myLable9);
            this.pnl.Controls.Add(this.myLable10);
            this.pnl.Controls.Add(this.myLable11);
            this.pnl.Controls.Add(this.othertp);
            this.pnl.Controls.Add(this.myLable8);
            this.pnl.Controls.Add(this.chstp);
            this.pnl.Controls.Add(this.myLable7);
            this.pnl.Controls.Add(this.entp);
            this.pnl.Controls.Add(this.myLable6);
            this.pnl.Controls.Add(this.othertext);
            this.pnl.Controls.Add(this.myLable5);
            this.pnl.Controls.Add(this.chstext);
            this.pnl.Controls.Add(this.myLable4);
            this.pnl.Controls.Add(this.entext);
            this.pnl.Controls.Add(this.myLable3);
            this.pnl.Controls.Add(this.cname);
            this.pnl.Controls.Add(this.myLable2);
            this.pnl.Controls.Add(this.frm);
            this.pnl.Controls.Add(this.myLable1);
            this.pnl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl.Location = new System.Drawing.Point(8, 25);
            this.pnl.MouseWheelScroll = true;
            this.pnl.Name = "pnl";
            this.pnl.Padding = new System.Windows.Forms.Padding(2);
            this.pnl.Size = new System.Drawing.Size(587, 419);
            this.pnl.TabIndex = 5;
            // 
            // btn_Close
            // 
            this.btn_Close.Location = new System.Drawing.Point(359, 458);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.RoundStyle = AppControl.RoundStyle.All;
            this.btn_Close.ShowNice = true;
            this.btn_Close.Size = new System.Drawing.Size(75, 23);
            this.btn_Close.TabIndex = 6;
            this.btn_Close.Text = "退出";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // myLable1
            // 
            this.myLable1.AutoSize = true;
            this.myLable1.Location = new System.Drawing.Point(56, 16);
            this.myLable1.Name = "myLable1";
            this.myLable1.Size = new System.Drawing.Size(65, 12);
            this.myLable1.TabIndex = 0;
            this.myLable1.Text = "控件窗体：";
            this.myLable1.TextStyle = AppControl.TextStyle.Normal;
            // 
            // frm
            // 
            this.frm.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.NoLimit;
            this.frm.Location = new System.Drawing.Point(122, 13);
            this.frm.Name = "frm";
            this.frm.ReadOnly = true;
            this.frm.Size = new System.Drawing.Size(449, 21);
            this.frm.TabIndex = 1;
            this.frm.WaterColor = System.Drawing.Color.DarkGray;
            this.frm.WaterText = "";
            // 
            // cname
            // 
            this.cname.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.NoLimit;
            this.cname.Location = new System.Drawing.Point(122, 42);
            this.cname.Name = "cname";
            this.cname.ReadOnly = true;
            this.cname.Size = new System.Drawing.Size(449, 21);
            this.cname.TabIndex = 3;
            this.cname.WaterColor = System.Drawing.Color.DarkGray;
            this.cname.WaterText = "";
            // 
            // myLable2
            // 
            this.myLable2.AutoSize = true;
            this.myLable2.Location = new System.Drawing.Point(56, 45);
            this.myLable2.Name = "myLable2";
            this.myLable2.Size = new System.Drawing.Size(65, 12);
            this.myLable2.TabIndex = 2;
            this.myLable2.Text = "控件名称：";
            this.myLable2.TextStyle = AppControl.TextStyle.Normal;
            // 
            // entext
            // 
            this.entext.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.NoLimit;
            this.entext.Location = new System.Drawing.Point(122, 72);
            this.entext.Name = "entext";
            this.entext.Size = new System.Drawing.Size(449, 21);
            this.entext.TabIndex = 5;
            this.entext.WaterColor = System.Drawing.Color.DarkGray;
            this.entext.WaterText = "";
            // 
            // myLable3
            // 
            this.myLable3.AutoSize = true;
            this.myLable3.Location = new System.Drawing.Point(56, 75);
            this.myLable3.Name = "myLable3";
            this.myLable3.Size = new System.Drawing.Size(65, 12);
            this.myLable3.TabIndex = 4;
            this.myLable3.Text = "英文文本：";
            this.myLable3.TextStyle = AppControl.TextStyle.Normal;
            // 
            // chstext
            // 
            this.chstext.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.NoLimit;
            this.chstext.Location = new System.Drawing.Point(122, 102);
            this.chstext.Name = "chstext";
            this.chstext.Size = new System.Drawing.Size(449, 21);
            this.chstext.TabIndex = 7;
            this.chstext.WaterColor = System.Drawing.Color.DarkGray;
            this.chstext.WaterText = "";
            // 
            // myLable4
            // 
            this.myLable4.AutoSize = true;
            this.myLable4.Location = new System.Drawing.Point(56, 105);
            this.myLable4.Name = "myLable4";
            this.myLable4.Size = new System.Drawing.Size(65, 12);
            this.myLable4.TabIndex = 6;
            this.myLable4.Text = "中文文本：";
            this.myLable4.TextStyle = AppControl.TextStyle.Normal;
            // 
            // othertext
            // 
            this.othertext.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.NoLimit;
            this.othertext.Location = new System.Drawing.Point(122, 132);
            this.othertext.Name = "othertext";
            this.othertext.Size = new System.Drawing.Size(449, 21);
            this.othertext.TabIndex = 9;
            this.othertext.WaterColor = System.Drawing.Color.DarkGray;
            this.othertext.WaterText = "";
            // 
            // myLable5
            // 
            this.myLable5.AutoSize = true;
            this.myLable5.Location = new System.Drawing.Point(56, 135);
            this.myLable5.Name = "myLable5";
            this.myLable5.Size = new System.Drawing.Size(65, 12);
            this.myLable5.TabIndex = 8;
            this.myLable5.Text = "其他文本：";
            this.myLable5.TextStyle = AppControl.TextStyle.Normal;
            // 
            // entp
            // 
            this.entp.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.NoLimit;
            this.entp.Location = new System.Drawing.Point(122, 162);
            this.entp.Name = "entp";
            this.entp.Size = new System.Drawing.Size(449, 21);
            this.entp.TabIndex = 11;
            this.entp.WaterColor = System.Drawing.Color.DarkGray;
            this.entp.WaterText = "";
            // 
            // myLable6
            // 
            this.myLable6.AutoSize = true;
            this.myLable6.Location = new System.Drawing.Point(32, 165);
            this.myLable6.Name = "myLable6";
            this.myLable6.Size = new System.Drawing.Size(89, 12);
            this.myLable6.TabIndex = 10;
            this.myLable6.Text = "英文鼠标提示：";
            this.myLable6.TextStyle = AppControl.TextStyle.Normal;
            // 
            // chstp
            // 
            this.chstp.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.NoLimit;
            this.chstp.Location = new System.Drawing.Point(122, 193);
            this.chstp.Name = "chstp";
            this.chstp.Size = new System.Drawing.Size(449, 21);
            this.chstp.TabIndex = 13;
            this.chstp.WaterColor = System.Drawing.Color.DarkGray;
            this.chstp.WaterText = "";
            // 
            // myLable7
            // 
            this.myLable7.AutoSize = true;
            this.myLable7.Location = new System.Drawing.Point(32, 196);
            this.myLable7.Name = "myLable7";
            this.myLable7.Size = new System.Drawing.Size(89, 12);
            this.myLable7.TabIndex = 12;
            this.myLable7.Text = "中文鼠标提示：";
            this.myLable7.TextStyle = AppControl.TextStyle.Normal;
            // 
            // othertp
            // 
            this.othertp.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.NoLimit;
            this.othertp.Location = new System.Drawing.Point(122, 223);
            this.othertp.Name = "othertp";
            this.othertp.Size = new System.Drawing.Size(449, 21);
            this.othertp.TabIndex = 15;
            this.othertp.WaterColor = System.Drawing.Color.DarkGray;
            this.othertp.WaterText = "";
            // 
            // myLable8
            // 
            this.myLable8.AutoSize = true;
            this.myLable8.Location = new System.Drawing.Point(32, 226);
            this.myLable8.Name = "myLable8";
            this.myLable8.Size = new System.Drawing.Size(89, 12);
            this.myLable8.TabIndex = 14;
            this.myLable8.Text = "其他鼠标提示：";
            this.myLable8.TextStyle = AppControl.TextStyle.Normal;
            // 
            // otherlbltext
            // 
            this.otherlbltext.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.NoLimit;
            this.otherlbltext.Location = new System.Drawing.Point(122, 362);
            this.otherlbltext.Multiline = true;
            this.otherlbltext.Name = "otherlbltext";
            this.otherlbltext.Size = new System.Drawing.Size(449, 45);
            this.otherlbltext.TabIndex = 21;
            this.otherlbltext.WaterColor = System.Drawing.Color.DarkGray;
            this.otherlbltext.WaterText = "";
            // 
            // myLable9
            // 
            this.myLable9.AutoSize = true;
            this.myLable9.Location = new System.Drawing.Point(8, 378);
            this.myLable9.Name = "myLable9";
            this.myLable9.Size = new System.Drawing.Size(113, 12);
            this.myLable9.TabIndex = 20;
            this.myLable9.Text = "其他控件内部文本：";
            this.myLable9.TextStyle = AppControl.TextStyle.Normal;
            // 
            // myLable10
            // 
            this.myLable10.AutoSize = true;
            this.myLable10.Location = new System.Drawing.Point(8, 322);
            this.myLable10.Name = "myLable10";
            this.myLable10.Size = new System.Drawing.Size(113, 12);
            this.myLable10.TabIndex = 18;
            this.myLable10.Text = "中文控件内部文本：";
            this.myLable10.TextStyle = AppControl.TextStyle.Normal;
            // 
            // myLable11
            // 
            this.myLable11.AutoSize = true;
            this.myLable11.Location = new System.Drawing.Point(8, 268);
            this.myLable11.Name = "myLable11";
            this.myLable11.Size = new System.Drawing.Size(113, 12);
            this.myLable11.TabIndex = 16;
            this.myLable11.Text = "英文控件内部文本：";
            this.myLable11.TextStyle = AppControl.TextStyle.Normal;
            // 
            // enlbltext
            // 
            this.enlbltext.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.NoLimit;
            this.enlbltext.Location = new System.Drawing.Point(122, 253);
            this.enlbltext.Multiline = true;
            this.enlbltext.Name = "enlbltext";
            this.enlbltext.Size = new System.Drawing.Size(449, 45);
            this.enlbltext.TabIndex = 22;
            this.enlbltext.WaterColor = System.Drawing.Color.DarkGray;
            this.enlbltext.WaterText = "";
            // 
            // chslbltext
            // 
            this.chslbltext.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.NoLimit;
            this.chslbltext.Location = new System.Drawing.Point(122, 307);
            this.chslbltext.Multiline = true;
            this.chslbltext.Name = "chslbltext";
            this.chslbltext.Size = new System.Drawing.Size(449, 45);
            this.chslbltext.TabIndex = 23;
            this.chslbltext.WaterColor = System.Drawing.Color.DarkGray;
            this.chslbltext.WaterText = "";
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(168, 458);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.RoundStyle = AppControl.RoundStyle.All;
            this.btn_Save.ShowNice = true;
            this.btn_Save.Size = new System.Drawing.Size(75, 23);
            this.btn_Save.TabIndex = 7;
            this.btn_Save.Text = "确定";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // FrmLanguageSeta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.BorderWidth = 8;
            this.CanResize = false;
            this.CaptionHeight = 25;
            this.ClientSize = new System.Drawing.Size(603, 501);
            this.ControlBoxOffset = new System.Drawing.Point(8, 0);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.pnl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLanguageSeta";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "控件语言编辑";
            this.Load += new System.EventHandler(this.FrmLanguageSeta_Load);
            this.pnl.ResumeLayout(false);
            this.pnl.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private AppControl.MyPanel pnl;
        private AppControl.MyBaseButton btn_Close;
        private AppControl.MyLable myLable1;
        private AppControl.MyBaseTextBox chslbltext;
        private AppControl.MyBaseTextBox enlbltext;
        private AppControl.MyBaseTextBox otherlbltext;
        private AppControl.MyLable myLable9;
        private AppControl.MyLable myLable10;
        private AppControl.MyLable myLable11;
        private AppControl.MyBaseTextBox othertp;
        private AppControl.MyLable myLable8;
        private AppControl.MyBaseTextBox chstp;
        private AppControl.MyLable myLable7;
        private AppControl.MyBaseTextBox entp;
        private AppControl.MyLable myLable6;
        private AppControl.MyBaseTextBox othertext;
        private AppControl.MyLable myLable5;
        private AppControl.MyBaseTextBox chstext;
        private AppControl.MyLable myLable4;
        private AppControl.MyBaseTextBox entext;
        private AppControl.MyLable myLable3;
        private AppControl.MyBaseTextBox cname;
        private AppControl.MyLable myLable2;
        private AppControl.MyBaseTextBox frm;
        private AppControl.MyBaseButton btn_Save;
    }
}
