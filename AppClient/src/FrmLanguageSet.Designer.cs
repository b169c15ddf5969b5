namespace AppClient
{
    partial class FrmLanguageSet
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLanguageSet));
            this.pnl = new AppControl.MyPanel();
            this.datagrid = new AppControl.MyDataGrid();
            this.SelectBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.frm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctext = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tptext = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.enlbltext = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myPanel2 = new System.Windows.Forms.Panel();
            this.myPanel4 = new AppControl.MyPanel();
            this.btn_Add = new AppControl.MyBaseButton();
            this.btn_Del = new AppControl.MyBaseButton();
            this.btn_Save = new AppControl.MyBaseButton();
            this.btn_Close = new AppControl.MyBaseButton();
            this.myPanel5 = new AppControl.MyPanel();
            this.select_All = new AppControl.MyCheckBox();
            this.myPanel1 = new AppControl.MyPanel();
            this.chl = new System.Windows.Forms.CheckedListBox();
            this.myPanel3 = new AppControl.MyPanel();
            this.myLable1 = new AppControl.MyLable();
            this.myPanel6 = new AppControl.MyPanel();
            this.Select_AllRow = new AppControl.MyCheckBox();
            this.pnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagrid)).BeginInit();
            this.myPanel2.SuspendLayout();
            this.myPanel4.SuspendLayout();
            this.myPanel5.SuspendLayout();
            this.myPanel1.SuspendLayout();
            this.myPanel3.SuspendLayout();
            this.myPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl
            // 
            this.pnl.Border3DStyle = AppControl.MyPanel.BorderMode.Flat;
            this.pnl.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.pnl.Controls.Add(this.datagrid);
            this.pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl.Location = new System.Drawing.Point(8, 25);
            this.pnl.MouseWheelScroll = true;
            this.pnl.Name = "pnl";
            this.pnl.Padding = new System.Windows.Forms.Padding(2);
            this.pnl.Size = new System.Drawing.Size(867, 544);
            this.pnl.TabIndex = 11;
            // 
            // datagrid
            // 
            this.datagrid.AllowUserToAddRows = false;
            this.datagrid.AllowUserToDeleteRows = false;
            this.datagrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.datagrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.datagrid.BackgroundColor = System.Drawing.Color.White;
            this.datagrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.datagrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.datagrid.ColumnHeadersHeight = 24;
            this.datagrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.datagrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SelectBox,
            this.frm,
            this.cname,
            this.ctype,
            this.ctext,
            this.tptext,
            this.enlbltext});
            this.datagrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datagrid.Location = new System.Drawing.Point(3, 3);
            this.datagrid.MultiSelect = false;
            this.datagrid.Name = "datagrid";
            this.datagrid.RowHeadersVisible = false;
            this.datagrid.RowTemplate.Height = 23;
            this.datagrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.datagrid.Size = new System.Drawing.Size(860, 537);
            this.datagrid.TabIndex = 14;
            this.datagrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagrid_CellDoubleClick);
            // 
            // SelectBox
            // 
            this.SelectBox.DataPropertyName = "SelectBox";
            this.SelectBox.FalseValue = "F";
            this.SelectBox.Frozen = true;
            this.SelectBox.HeaderText = "选择";
            this.SelectBox.Name = "SelectBox";
            this.SelectBox.TrueValue = "T";
            this.SelectBox.Width = 40;
            // 
            // frm
            // 
            this.frm.DataPropertyName = "frm";
            this.frm.Frozen = true;
            this.frm.HeaderText = "窗体名称";
            this.frm.Name = "frm";
            this.frm.ReadOnly = true;
            // 
            // cname
            // 
            this.cname.DataPropertyName = "cname";
            this.cname.Frozen = true;
            this.cname.HeaderText = "控件名称";
            this.cname.Name = "cname";
            this.cname.ReadOnly = true;
            // 
            // ctype
            // 
            this.ctype.DataPropertyName = "ctype";
            this.ctype.HeaderText = "控件类型";
            this.ctype.Name = "ctype";
            this.ctype.ReadOnly = true;
            this.ctype.Visible = false;
            this.ctype.Width = 250;
            // 
            // ctext
            // 
            this.ctext.DataPropertyName = "ctext";
            this.ctext.HeaderText = "文本";
            this.ctext.Name = "ctext";
            this.ctext.Width = 200;
            // 
            // tptext
            // 
            this.tptext.DataPropertyName = "tptext";
            this.tptext.HeaderText = "鼠标提示";
            this.tptext.Name = "tptext";
            this.tptext.Width = 200;
            // 
            // enlbltext
            // 
            this.enlbltext.DataPropertyName = "lbltext";
            this.enlbltext.HeaderText = "标签";
            this.enlbltext.Name = "enlbltext";
            this.enlbltext.Width = 200;
            // 
            // myPanel2
            // 
            this.myPanel2.Controls.Add(this.myPanel4);
            this.myPanel2.Controls.Add(this.myPanel5);
            this.myPanel2.Controls.Add(this.myPanel1);
            this.myPanel2.Controls.Add(this.myPanel3);
            this.myPanel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.myPanel2.Location = new System.Drawing.Point(875, 25);
            this.myPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.myPanel2.Name = "myPanel2";
            this.myPanel2.Size = new System.Drawing.Size(155, 582);
            this.myPanel2.TabIndex = 13;
            // 
            // myPanel4
            // 
            this.myPanel4.Border3DStyle = AppControl.MyPanel.BorderMode.Flat;
            this.myPanel4.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.myPanel4.Controls.Add(this.btn_Add);
            this.myPanel4.Controls.Add(this.btn_Del);
            this.myPanel4.Controls.Add(this.btn_Save);
            this.myPanel4.Controls.Add(this.btn_Close);
            this.myPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPanel4.Location = new System.Drawing.Point(0, 395);
            this.myPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.myPanel4.MouseWheelScroll = true;
            this.myPanel4.Name = "myPanel4";
            this.myPanel4.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel4.Size = new System.Drawing.Size(155, 187);
            this.myPanel4.TabIndex = 13;
            // 
            // btn_Add
            // 
            this.btn_Add.Location = new System.Drawing.Point(8, 12);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.RoundStyle = AppControl.RoundStyle.None;
            this.btn_Add.ShowNice = true;
            this.btn_Add.Size = new System.Drawing.Size(139, 23);
            this.btn_Add.TabIndex = 10;
            this.btn_Add.Text = "添加";
            this.btn_Add.UseVisualStyleBackColor = true;
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // btn_Del
            // 
            this.btn_Del.Location = new System.Drawing.Point(8, 43);
            this.btn_Del.Name = "btn_Del";
            this.btn_Del.RoundStyle = AppControl.RoundStyle.None;
            this.btn_Del.ShowNice = true;
            this.btn_Del.Size = new System.Drawing.Size(139, 23);
            this.btn_Del.TabIndex = 9;
            this.btn_Del.Text = "删除";
            this.btn_Del.UseVisualStyleBackColor = true;
            this.btn_Del.Click += new System.EventHandler(this.btn_Del_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(8, 74);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.RoundStyle = AppControl.RoundStyle.None;
            this.btn_Save.ShowNice = true;
            this.btn_Save.Size = new System.Drawing.Size(139, 23);
            this.btn_Save.TabIndex = 6;
            this.btn_Save.Text = "保存";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.Location = new System.Drawing.Point(8, 103);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.RoundStyle = AppControl.RoundStyle.None;
            this.btn_Close.ShowNice = true;
            this.btn_Close.Size = new System.Drawing.Size(139, 23);
            this.btn_Close.TabIndex = 8;
            this.btn_Close.Text = "关闭";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // myPanel5
            // 
            this.myPanel5.Border3DStyle = AppControl.MyPanel.BorderMode.Flat;
            this.myPanel5.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.myPanel5.Controls.Add(this.select_All);
            this.myPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.myPanel5.Location = new System.Drawing.Point(0, 368);
            this.myPanel5.MouseWheelScroll = true;
            this.myPanel5.Name = "myPanel5";
            this.myPanel5.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel5.Size = new System.Drawing.Size(155, 27);
            this.myPanel5.TabIndex = 14;
            // 
            // select_All
            // 
            this.select_All.AutoSize = true;
            this.select_All.BackColor = System.Drawing.Color.Transparent;
            this.select_All.Location = new System.Drawing.Point(6, 4);
            this.select_All.Name = "select_All";
            this.select_All.Size = new System.Drawing.Size(48, 16);
            this.select_All.TabIndex = 0;
            this.select_All.Text = "全选";
            this.select_All.UseVisualStyleBackColor = false;
            this.select_All.CheckedChanged += new System.EventHandler(this.select_All_CheckedChanged);
            // 
            // myPanel1
            // 
            this.myPanel1.Border3DStyle = AppControl.MyPanel.BorderMode.Flat;
            this.myPanel1.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.myPanel1.Controls.Add(this.chl);
            this.myPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.myPanel1.Location = new System.Drawing.Point(0, 27);
            this.myPanel1.MouseWheelScroll = true;
            this.myPanel1.Name = "myPanel1";
            this.myPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.myPanel1.Size = new System.Drawing.Size(155, 341);
            this.myPanel1.TabIndex = 11;
            // 
            // chl
            // 
            this.chl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chl.CheckOnClick = true;
            this.chl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chl.FormattingEnabled = true;
            this.chl.Location = new System.Drawing.Point(2, 2);
            this.chl.Name = "chl";
            this.chl.Size = new System.Drawing.Size(150, 336);
            this.chl.TabIndex = 11;
            // 
            // myPanel3
            // 
            this.myPanel3.Border3DStyle = AppControl.MyPanel.BorderMode.Flat;
            this.myPanel3.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.myPanel3.Controls.Add(this.myLable1);
            this.myPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.myPanel3.Location = new System.Drawing.Point(0, 0);
            this.myPanel3.MouseWheelScroll = true;
            this.myPanel3.Name = "myPanel3";
            this.myPanel3.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel3.Size = new System.Drawing.Size(155, 27);
            this.myPanel3.TabIndex = 12;
            // 
            // myLable1
            // 
            this.myLable1.AutoSize = true;
            this.myLable1.Location = new System.Drawing.Point(51, 7);
            this.myLable1.Name = "myLable1";
            this.myLable1.Size = new System.Drawing.Size(53, 12);
            this.myLable1.TabIndex = 11;
            this.myLable1.Text = "控件列表";
            this.myLable1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.myLable1.TextStyle = AppControl.TextStyle.Normal;
            // 
            // myPanel6
            // 
            this.myPanel6.Border3DStyle = AppControl.MyPanel.BorderMode.Flat;
            this.myPanel6.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.myPanel6.Controls.Add(this.Select_AllRow);
            this.myPanel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.myPanel6.Location = new System.Drawing.Point(8, 569);
            this.myPanel6.MouseWheelScroll = true;
            this.myPanel6.Name = "myPanel6";
            this.myPanel6.Padding = new System.Windows.Forms.Padding(0);
            this.myPanel6.Size = new System.Drawing.Size(867, 38);
            this.myPanel6.TabIndex = 15;
            // 
            // Select_AllRow
            // 
            this.Select_AllRow.AutoSize = true;
            this.Select_AllRow.BackColor = System.Drawing.Color.Transparent;
            this.Select_AllRow.Location = new System.Drawing.Point(19, 11);
            this.Select_AllRow.Name = "Select_AllRow";
            this.Select_AllRow.Size = new System.Drawing.Size(48, 16);
            this.Select_AllRow.TabIndex = 0;
            this.Select_AllRow.Text = "全选";
            this.Select_AllRow.UseVisualStyleBackColor = false;
            this.Select_AllRow.CheckedChanged += new System.EventHandler(this.Select_AllRow_CheckedChanged);
            // 
            // FrmLanguageSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.BorderWidth = 8;
            this.CanResize = false;
            this.CaptionHeight = 25;
            this.ClientSize = new System.Drawing.Size(1038, 615);
            this.ControlBoxOffset = new System.Drawing.Point(8, 0);
            this.Controls.Add(this.pnl);
            this.Controls.Add(this.myPanel6);
            this.Controls.Add(this.myPanel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLanguageSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "窗体语言设置";
            this.Load += new System.EventHandler(this.FrmLanguageSet_Load);
            this.pnl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.datagrid)).EndInit();
            this.myPanel2.ResumeLayout(false);
            this.myPanel4.ResumeLayout(false);
            this.myPanel5.ResumeLayout(false);
            this.myPanel5.PerformLayout();
            this.myPanel1.ResumeLayout(false);
            this.myPanel3.ResumeLayout(false);
            this.myPanel3.PerformLayout();
            this.myPanel6.ResumeLayout(false);
            this.myPanel6.PerformLayout();
            this.ResumeLayout(false);

        }

        private AppControl.MyPanel pnl;
        private AppControl.MyDataGrid datagrid;
        private System.Windows.Forms.Panel myPanel2;
        private AppControl.MyBaseButton btn_Close;
        private AppControl.MyBaseButton btn_Save;
        private AppControl.MyBaseButton btn_Del;
        private AppControl.MyPanel myPanel4;
        private AppControl.MyBaseButton btn_Add;
        private AppControl.MyPanel myPanel1;
        private AppControl.MyPanel myPanel3;
        private AppControl.MyLable myLable1;
        private System.Windows.Forms.CheckedListBox chl;
        private AppControl.MyPanel myPanel5;
        private AppControl.MyCheckBox select_All;
        private AppControl.MyPanel myPanel6;
        private AppControl.MyCheckBox Select_AllRow;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SelectBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn frm;
        private System.Windows.Forms.DataGridViewTextBoxColumn cname;
        private System.Windows.Forms.DataGridViewTextBoxColumn ctype;
        private System.Windows.Forms.DataGridViewTextBoxColumn ctext;
        private System.Windows.Forms.DataGridViewTextBoxColumn tptext;
        private System.Windows.Forms.DataGridViewTextBoxColumn enlbltext;
    }
}
