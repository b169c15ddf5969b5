/*
 * Maintains the ModIndex table in a grid window. On load the grid is filled from that table; the
 * user ticks rows through the SelectBox column or the select-all box. The buttons delete ticked
 * rows, import rows from Excel, save, or export ticked rows to an XML file. Delete and save both
 * pass the grid's DataTable to CCommon.AutoSql with the key columns proid,mdindex and run the
 * returned statements through CSysMess.DB.NoExecSqlList, so both depend on the row states that the
 * other handlers leave in that DataTable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using AppControl;
using AppHelper;
using DevOperate;

namespace AppClient
{
    public class FrmModIndex : Win8Form
    {
        MyPanel pnl;
        MyDataGrid datagrid;
        MyPanel myPanel6;
        MyCheckBox Select_AllRow;
        MyBaseButton btn_Close;
        MyBaseButton btn_Save;
        MyBaseButton btn_Del;
        MyBaseButton btn_Add;
        MyPanel myPanel2;
        DataGridViewCheckBoxColumn SelectBox;
        DataGridViewTextBoxColumn proid;
        DataGridViewTextBoxColumn mdindex;
        DataGridViewTextBoxColumn module;
        DataGridViewTextBoxColumn channel;
        DataGridViewTextBoxColumn xh;
        MyBaseButton btn_Xml;
        private IContainer components = null;

        public FrmModIndex()
        {
            InitializeComponent();
        }

        private void FrmModIndex_Load(object sender, EventArgs e)
        {
            //先加载模块地址表数据
            datagrid.AutoGenerateColumns = false;
            // With AutoGenerateColumns off, only the six designer columns show, each matched to a
            // table column by its DataPropertyName.
            DataTable dt = CSysMess.DB.ExecSql("select * from ModIndex", true);
            datagrid.DataSource = dt;
        }

        #region 删除记录
        private void btn_Del_Click(object sender, EventArgs e)
        {
            if (datagrid.Rows.Count == 0)
                return;
            if (MessageBox.Show("是否确认删除所选？", "提问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            DataTable Maindt = this.datagrid.DataSource as DataTable;
            // The tick column stores "T" or "F" (its TrueValue and FalseValue), so the filter
            // picks only ticked rows.
            DataRow[] drlist = Maindt.Select("SelectBox='T'");
            if (drlist.Length == 0)
                return;
            int n = drlist.Length;
            // Select returns a separate array, so deleting during the loop does not shift it;
            // deleted rows stay in the table marked Deleted until AcceptChanges.
            for (int i = 0; i < n; i++)
            {
                drlist[i].Delete();
            }
            List<string> Sqllist = CCommon.AutoSql("ModIndex", Maindt, "proid,mdindex");
            if (Sqllist == null || Sqllist.Count == 0)
                return;

            // On success AcceptChanges removes the deleted rows from the table; on failure
            // RejectChanges brings them back.
            if (CSysMess.DB.NoExecSqlList(Sqllist))
            {
                MessageBox.Show("删除成功！");
                Maindt.AcceptChanges();
            }
            else
            {
                MessageBox.Show("删除失败！");
                Maindt.RejectChanges();
            }
        }
        #endregion

        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region 保存数据
        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (datagrid.Rows.Count == 0)
                return;
            DataTable Maindt = this.datagrid.DataSource as DataTable;
            List<string> Sqllist = CCommon.AutoSql("ModIndex", Maindt, "proid,mdindex");
            if (Sqllist == null || Sqllist.Count == 0)
                return;
            if (CSysMess.DB.NoExecSqlList(Sqllist))
            {
                MessageBox.Show("保存成功！");
                Maindt.AcceptChanges();
            }
            else
            {
                // Pending row states are left as they are, so the table still holds its unsaved
                // changes.
                MessageBox.Show("保存失败！");
            }
        }
        #endregion

        private void btn_Add_Click(object sender, EventArgs e)
        {
            DataTable Maindt = AppCommon.LoadDataFromExcel();
            if (Maindt == null)
                return;
            // The imported table gets the tick column that the delete, select-all and XML handlers
            // filter on.
            Maindt.Columns.Add("SelectBox");
            foreach (DataRow row in Maindt.Rows)
            {
                // SetAdded marks each imported row as Added; it only works on rows that are
                // Unchanged. The grid then shows only the imported table, not the rows loaded from
                // ModIndex.
                row.SetAdded();
            }
            datagrid.DataSource = Maindt;
        }

        #region 全选按钮状态改变
        private void Select_AllRow_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dgvRow in this.datagrid.Rows)
            {
                DataRow dr = (dgvRow.DataBoundItem as DataRowView).Row;
                // Writes the same "T"/"F" values the tick column uses, so the delete and export
                // filters see the change.
                dr["SelectBox"] = Select_AllRow.Checked ? "T" : "F";
            }
        }
        #endregion

        private void btn_Xml_Click(object sender, EventArgs e)
        {
            DataSet datast = new DataSet();
            // Filtering a copy leaves the grid's table and its row states untouched.
            DataTable Maindt = (this.datagrid.DataSource as DataTable).Copy();
            DataView dv = new DataView(Maindt);
            dv.RowFilter = "SelectBox='T'";
            DataTable dt = dv.ToTable();
            // The tick column is dropped so it does not appear in the exported XML.
            dt.Columns.Remove("SelectBox");
            dt.TableName = "dt1";
            datast.Tables.Add(dt);
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "xml files(*.xml)|*.xml";
            save.FilterIndex = 2;
            save.DefaultExt = ".xml";
            save.RestoreDirectory = true;
            if (save.ShowDialog() != DialogResult.OK)
                return;
            string Fname = save.FileName;
            string xml = DataFormat.GetXmlData(datast);
            // StreamWriter replaces any existing file at the chosen path.
            using (StreamWriter rtf = new StreamWriter(Fname))
            {
                rtf.WriteLine(xml);
            }

        }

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
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmModIndex));
            this.pnl = new MyPanel();
            this.datagrid = new MyDataGrid();
            this.SelectBox = new DataGridViewCheckBoxColumn();
            this.proid = new DataGridViewTextBoxColumn();
            this.mdindex = new DataGridViewTextBoxColumn();
            this.module = new DataGridViewTextBoxColumn();
            this.channel = new DataGridViewTextBoxColumn();
            this.xh = new DataGridViewTextBoxColumn();
            this.myPanel6 = new MyPanel();
            this.Select_AllRow = new MyCheckBox();
            this.btn_Close = new MyBaseButton();
            this.btn_Save = new MyBaseButton();
            this.btn_Del = new MyBaseButton();
            this.btn_Add = new MyBaseButton();
            this.myPanel2 = new MyPanel();
            this.btn_Xml = new MyBaseButton();
            this.pnl.SuspendLayout();
            ((ISupportInitialize)(this.datagrid)).BeginInit();
            this.myPanel6.SuspendLayout();
            this.myPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl
            // 
            this.pnl.Border3DStyle = MyPanel.BorderMode.Single;
            this.pnl.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.pnl.Controls.Add(this.datagrid);
            this.pnl.Dock = DockStyle.Fill;
            this.pnl.Location = new System.Drawing.Point(8, 25);
            this.pnl.MouseWheelScroll = true;
            this.pnl.Name = "pnl";
            this.pnl.Padding = new Padding(2);
            this.pnl.Size = new System.Drawing.Size(865, 544);
            this.pnl.TabIndex = 11;
            // 
            // datagrid
            // 
            this.datagrid.AllowUserToAddRows = false;
            this.datagrid.AllowUserToDeleteRows = false;
            this.datagrid.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.datagrid.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.datagrid.BackgroundColor = System.Drawing.Color.White;
            this.datagrid.BorderStyle = BorderStyle.Fixed3D;
            this.datagrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
            this.datagrid.ColumnHeadersHeight = 24;
            this.datagrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.datagrid.Columns.AddRange(new DataGridViewColumn[] {
            this.SelectBox,
            this.proid,
            this.mdindex,
            this.module,
            this.channel,
            this.xh});
            this.datagrid.Dock = DockStyle.Fill;
            this.datagrid.Location = new System.Drawing.Point(3, 3);
            this.datagrid.MultiSelect = false;
            this.datagrid.Name = "datagrid";
            this.datagrid.RowHeadersVisible = false;
            this.datagrid.RowTemplate.Height = 23;
            this.datagrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.datagrid.Size = new System.Drawing.Size(858, 537);
            this.datagrid.TabIndex = 14;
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
            // proid
            // 
            this.proid.DataPropertyName = "proid";
            this.proid.Frozen = true;
            this.proid.HeaderText = "产品Id";
            this.proid.Name = "proid";
            this.proid.ReadOnly = true;
            this.proid.Width = 150;
            // 
            // mdindex
            // 
            this.mdindex.DataPropertyName = "mdindex";
            this.mdindex.Frozen = true;
            this.mdindex.HeaderText = "模块地址";
            this.mdindex.Name = "mdindex";
            this.mdindex.Width = 150;
            // 
            // module
            // 
            this.module.DataPropertyName = "module";
            this.module.HeaderText = "模块名称";
            this.module.Name = "module";
            this.module.ReadOnly = true;
            this.module.Width = 200;
            // 
            // channel
            // 
            this.channel.DataPropertyName = "channel";
            this.channel.HeaderText = "通道名称";
            this.channel.Name = "channel";
            this.channel.ReadOnly = true;
            this.channel.Width = 150;
            // 
            // xh
            // 
            this.xh.DataPropertyName = "xh";
            this.xh.HeaderText = "Eq序号";
            this.xh.Name = "xh";
            this.xh.ReadOnly = true;
            // 
            // myPanel6
            // 
            this.myPanel6.Border3DStyle = MyPanel.BorderMode.Single;
            this.myPanel6.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.myPanel6.Controls.Add(this.Select_AllRow);
            this.myPanel6.Dock = DockStyle.Bottom;
            this.myPanel6.Location = new System.Drawing.Point(8, 569);
            this.myPanel6.MouseWheelScroll = true;
            this.myPanel6.Name = "myPanel6";
            this.myPanel6.Padding = new Padding(0);
            this.myPanel6.Size = new System.Drawing.Size(865, 38);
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
            this.Select_AllRow.CheckedChanged += new EventHandler(this.Select_AllRow_CheckedChanged);
            // 
            // btn_Close
            // 
            this.btn_Close.Location = new System.Drawing.Point(9, 97);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.RoundStyle = RoundStyle.None;
            this.btn_Close.ShowNice = true;
            this.btn_Close.Size = new System.Drawing.Size(122, 23);
            this.btn_Close.TabIndex = 8;
            this.btn_Close.Text = "关闭";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(9, 68);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.RoundStyle = RoundStyle.None;
            this.btn_Save.ShowNice = true;
            this.btn_Save.Size = new System.Drawing.Size(122, 23);
            this.btn_Save.TabIndex = 6;
            this.btn_Save.Text = "保存";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            // 
            // btn_Del
            // 
            this.btn_Del.Location = new System.Drawing.Point(9, 37);
            this.btn_Del.Name = "btn_Del";
            this.btn_Del.RoundStyle = RoundStyle.None;
            this.btn_Del.ShowNice = true;
            this.btn_Del.Size = new System.Drawing.Size(122, 23);
            this.btn_Del.TabIndex = 9;
            this.btn_Del.Text = "删除";
            this.btn_Del.UseVisualStyleBackColor = true;
            this.btn_Del.Click += new EventHandler(this.btn_Del_Click);
            // 
            // btn_Add
            // 
            this.btn_Add.Location = new System.Drawing.Point(9, 6);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.RoundStyle = RoundStyle.None;
            this.btn_Add.ShowNice = true;
            this.btn_Add.Size = new System.Drawing.Size(122, 23);
            this.btn_Add.TabIndex = 10;
            this.btn_Add.Text = "导入Excel";
            this.btn_Add.UseVisualStyleBackColor = true;
            this.btn_Add.Click += new EventHandler(this.btn_Add_Click);
            // 
            // myPanel2
            // 
            this.myPanel2.Border3DStyle = MyPanel.BorderMode.Single;
            this.myPanel2.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.myPanel2.Controls.Add(this.btn_Xml);
            this.myPanel2.Controls.Add(this.btn_Add);
            this.myPanel2.Controls.Add(this.btn_Del);
            this.myPanel2.Controls.Add(this.btn_Save);
            this.myPanel2.Controls.Add(this.btn_Close);
            this.myPanel2.Dock = DockStyle.Right;
            this.myPanel2.Location = new System.Drawing.Point(873, 25);
            this.myPanel2.MouseWheelScroll = true;
            this.myPanel2.Name = "myPanel2";
            this.myPanel2.Padding = new Padding(2);
            this.myPanel2.Size = new System.Drawing.Size(138, 582);
            this.myPanel2.TabIndex = 13;
            // 
            // btn_Xml
            // 
            this.btn_Xml.Location = new System.Drawing.Point(9, 126);
            this.btn_Xml.Name = "btn_Xml";
            this.btn_Xml.RoundStyle = RoundStyle.None;
            this.btn_Xml.ShowNice = true;
            this.btn_Xml.Size = new System.Drawing.Size(122, 23);
            this.btn_Xml.TabIndex = 11;
            this.btn_Xml.Text = "生成XML";
            this.btn_Xml.UseVisualStyleBackColor = true;
            this.btn_Xml.Click += new EventHandler(this.btn_Xml_Click);
            // 
            // FrmModIndex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.BorderWidth = 8;
            this.CanResize = false;
            this.CaptionHeight = 25;
            this.ClientSize = new System.Drawing.Size(1019, 615);
            this.ControlBoxOffset = new System.Drawing.Point(8, 0);
            this.Controls.Add(this.pnl);
            this.Controls.Add(this.myPanel6);
            this.Controls.Add(this.myPanel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmModIndex";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "模块地址维护";
            this.Load += new EventHandler(this.FrmModIndex_Load);
            this.pnl.ResumeLayout(false);
            ((ISupportInitialize)(this.datagrid)).EndInit();
            this.myPanel6.ResumeLayout(false);
            this.myPanel6.PerformLayout();
            this.myPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
