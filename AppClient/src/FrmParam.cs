/*
 * Binds a DataTable to a grid whose columns match table columns by DataPropertyName, and uses a
 * string column "SelectBox" holding "T" or "F" to drive the bulk actions. Loading fills the grid
 * from the Param table. Excel import replaces the grid's table with imported rows marked Added.
 * Delete and save both pass the bound table, with its row states, to CCommon.AutoSql along with
 * the column list proid,module,parmname,chntype, then run the returned statements as one list. XML
 * export writes only the ticked rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AppControl;
using AppHelper;
using DevOperate;

namespace AppClient
{
    public class FrmParam : Form
    {
        private MyPanel pnl;
        private MyDataGrid datagrid;
        private MyPanel myPanel6;
        private MyCheckBox Select_AllRow;
        private MyBaseButton btn_Close;
        private MyBaseButton btn_Save;
        private MyBaseButton btn_Del;
        private MyBaseButton btn_Add;
        private MyPanel myPanel2;
        private DataGridViewCheckBoxColumn SelectBox;
        private DataGridViewTextBoxColumn proid;
        private DataGridViewTextBoxColumn module;
        private DataGridViewTextBoxColumn parmname;
        private DataGridViewTextBoxColumn chntype;
        private DataGridViewTextBoxColumn datatype;
        private DataGridViewTextBoxColumn minvalue;
        private DataGridViewTextBoxColumn maxvalue;
        private DataGridViewTextBoxColumn fixedval;
        private DataGridViewTextBoxColumn valrange;
        private DataGridViewTextBoxColumn defvalue;
        private DataGridViewTextBoxColumn step;
        private DataGridViewTextBoxColumn unit;
        private DataGridViewTextBoxColumn enable;
        private DataGridViewTextBoxColumn rem;
        private MyBaseButton btn_Xml;
        private IContainer components = null;

        public FrmParam()
        {
            InitializeComponent();
        }

        private void FrmParam_Load(object sender, EventArgs e)
        {
            // With auto-generation off, only the designer columns appear, and any other columns
            // the query returns stay bound but hidden.
            datagrid.AutoGenerateColumns = false;
            DataTable dt = CSysMess.DB.ExecSql("select * from Param", true);
            datagrid.DataSource = dt;
        }

        //删除按钮
        private void btn_Del_Click(object sender, EventArgs e)
        {
            if (datagrid.Rows.Count == 0) return;
            if (MessageBox.Show("是否确认删除所选？", "提问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            DataTable dt = datagrid.DataSource as DataTable;
            // Only rows whose SelectBox is exactly "T" match, so unticked rows and rows where the
            // value is null are kept.
            DataRow[] drArray = dt.Select("SelectBox='T'");
            if (drArray.Length == 0) return;
            int jCount = drArray.Length;
            for (int i = 0; i < jCount; i++)
            {
                // DataRow.Delete marks rows loaded from the table as Deleted, but detaches rows
                // still in the Added state, such as freshly imported ones. Those rows then produce
                // nothing for AutoSql.
                drArray[i].Delete();
            }
            List<string> list = CCommon.AutoSql("Param", dt, "proid,module,parmname,chntype");
            if (list == null || list.Count == 0) return;
            if (CSysMess.DB.NoExecSqlList(list))
            {
                MessageBox.Show("删除成功！");
                dt.AcceptChanges();
            }
            else
            {
                MessageBox.Show("删除失败！");
            }
        }

        //关闭按钮
        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Setting DialogResult tells a caller that opened the form with ShowDialog that it was
            // dismissed without a result.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        //保存按钮
        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (datagrid.Rows.Count == 0) return;
            DataTable dt = datagrid.DataSource as DataTable;
            List<string> list = CCommon.AutoSql("Param", dt, "proid,module,parmname,chntype");
            if (list == null || list.Count == 0) return;
            if (CSysMess.DB.NoExecSqlList(list))
            {
                MessageBox.Show("保存成功！");
                dt.AcceptChanges();
            }
            else
            {
                MessageBox.Show("保存失败！");
            }
        }

        private void btn_Add_Click(object sender, EventArgs e)
        {
            DataTable dt = AppCommon.LoadDataFromExcel();
            if (dt == null) return;
            // Imported sheets have no tick column, so one is added here; its values start null,
            // which counts as unticked in the "SelectBox='T'" filters.
            dt.Columns.Add("SelectBox");
            foreach (DataRow dataRow in dt.Rows)
            {
                // Every imported row is flagged Added, so when the table reaches AutoSql on save
                // it appears as a pending insertion.
                dataRow.SetAdded();
            }
            // The imported table replaces the loaded one, so rows read from the database leave the
            // grid until the form reloads.
            datagrid.DataSource = dt;
        }

        private void Select_AllRow_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in datagrid.Rows)
            {
                // Each grid row is bound to a DataRowView; writing the underlying DataRow updates
                // the check cell because the column maps "T" and "F" to checked and unchecked.
                DataRow dr = (row.DataBoundItem as DataRowView).Row;
                dr["SelectBox"] = Select_AllRow.Checked ? "T" : "F";
            }
        }

        private void btn_Xml_Click(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            // The copy keeps the row filter and the column removal below from altering the table
            // the grid is bound to.
            DataTable dt = (datagrid.DataSource as DataTable).Copy();
            DataView dv = new DataView(dt);
            dv.RowFilter = "SelectBox='T'";
            DataTable newDt = dv.ToTable();
            // The tick column is dropped so the XML carries only parameter data.
            newDt.Columns.Remove("SelectBox");
            newDt.TableName = "dt1";
            ds.Tables.Add(newDt);

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "xml files(*.xml)|*.xml";
            sfd.FilterIndex = 2;
            sfd.DefaultExt = ".txt";
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string filePath = sfd.FileName;
                string str = DataFormat.GetXmlData(ds);
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    writer.WriteLine(str);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The SelectBox column's TrueValue "T" and FalseValue "F" define the strings that the
        /// delete and export filters match against.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmParam));
            pnl = new MyPanel();
            datagrid = new MyDataGrid();
            SelectBox = new DataGridViewCheckBoxColumn();
            proid = new DataGridViewTextBoxColumn();
            module = new DataGridViewTextBoxColumn();
            parmname = new DataGridViewTextBoxColumn();
            chntype = new DataGridViewTextBoxColumn();
            datatype = new DataGridViewTextBoxColumn();
            minvalue = new DataGridViewTextBoxColumn();
            maxvalue = new DataGridViewTextBoxColumn();
            fixedval = new DataGridViewTextBoxColumn();
            valrange = new DataGridViewTextBoxColumn();
            defvalue = new DataGridViewTextBoxColumn();
            step = new DataGridViewTextBoxColumn();
            unit = new DataGridViewTextBoxColumn();
            enable = new DataGridViewTextBoxColumn();
            rem = new DataGridViewTextBoxColumn();
            myPanel6 = new MyPanel();
            Select_AllRow = new MyCheckBox();
            btn_Close = new MyBaseButton();
            btn_Save = new MyBaseButton();
            btn_Del = new MyBaseButton();
            btn_Add = new MyBaseButton();
            myPanel2 = new MyPanel();
            btn_Xml = new MyBaseButton();
            pnl.SuspendLayout();
            ((ISupportInitialize)datagrid).BeginInit();
            myPanel6.SuspendLayout();
            myPanel2.SuspendLayout();
            this.SuspendLayout();
            // pnl
            pnl.Border3DStyle = MyPanel.BorderMode.Single;
            pnl.BorderColor = Color.FromArgb(180, 180, 180);
            pnl.Controls.Add(datagrid);
            pnl.Dock = DockStyle.Fill;
            pnl.Location = new Point(0, 0);
            pnl.MouseWheelScroll = true;
            pnl.Name = "pnl";
            pnl.Padding = new Padding(2);
            pnl.Size = new Size(1140, 577);
            pnl.TabIndex = 11;
            // datagrid
            datagrid.AllowUserToAddRows = false;
            datagrid.AllowUserToDeleteRows = false;
            datagrid.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.FromArgb(241, 241, 241);
            datagrid.AlternatingRowsDefaultCellStyle = alternatingStyle;
            datagrid.BackgroundColor = Color.White;
            datagrid.BorderStyle = BorderStyle.Fixed3D;
            datagrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
            datagrid.ColumnHeadersHeight = 24;
            datagrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            datagrid.Columns.AddRange(new DataGridViewColumn[] { SelectBox, proid, module, parmname, chntype, datatype, minvalue, maxvalue, fixedval, valrange, defvalue, step, unit, enable, rem });
            datagrid.Dock = DockStyle.Fill;
            datagrid.Location = new Point(3, 3);
            datagrid.MultiSelect = false;
            datagrid.Name = "datagrid";
            datagrid.RowHeadersVisible = false;
            datagrid.RowTemplate.Height = 23;
            datagrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            datagrid.Size = new Size(1133, 570);
            datagrid.TabIndex = 14;
            // SelectBox
            SelectBox.DataPropertyName = "SelectBox";
            SelectBox.FalseValue = "F";
            SelectBox.Frozen = true;
            SelectBox.HeaderText = "选择";
            SelectBox.Name = "SelectBox";
            SelectBox.TrueValue = "T";
            SelectBox.Width = 40;
            // proid
            proid.DataPropertyName = "proid";
            proid.HeaderText = "产品Id";
            proid.Name = "proid";
            proid.ReadOnly = true;
            // module
            module.DataPropertyName = "module";
            module.HeaderText = "模块名称";
            module.Name = "module";
            module.ReadOnly = true;
            // parmname
            parmname.DataPropertyName = "parmname";
            parmname.HeaderText = "参数名称";
            parmname.Name = "parmname";
            // chntype
            chntype.DataPropertyName = "chntype";
            chntype.HeaderText = "通道类型";
            chntype.Name = "chntype";
            chntype.ReadOnly = true;
            // datatype
            datatype.DataPropertyName = "datatype";
            datatype.HeaderText = "数据类型";
            datatype.Name = "datatype";
            datatype.ReadOnly = true;
            // minvalue
            minvalue.DataPropertyName = "minvalue";
            minvalue.HeaderText = "最小值";
            minvalue.Name = "minvalue";
            // maxvalue
            maxvalue.DataPropertyName = "maxvalue";
            maxvalue.HeaderText = "最大值";
            maxvalue.Name = "maxvalue";
            // fixedval
            fixedval.DataPropertyName = "fixedval";
            fixedval.HeaderText = "默认列表";
            fixedval.Name = "fixedval";
            // valrange
            valrange.DataPropertyName = "valrange";
            valrange.HeaderText = "数据范围";
            valrange.Name = "valrange";
            // defvalue
            defvalue.DataPropertyName = "defvalue";
            defvalue.HeaderText = "默认值";
            defvalue.Name = "defvalue";
            // step
            step.DataPropertyName = "step";
            step.HeaderText = "步进";
            step.Name = "step";
            // unit
            unit.DataPropertyName = "unit";
            unit.HeaderText = "单位";
            unit.Name = "unit";
            // enable
            enable.DataPropertyName = "enable";
            enable.HeaderText = "可用";
            enable.Name = "enable";
            // rem
            rem.DataPropertyName = "rem";
            rem.HeaderText = "备注";
            rem.Name = "rem";
            // myPanel6
            myPanel6.Border3DStyle = MyPanel.BorderMode.Single;
            myPanel6.BorderColor = Color.FromArgb(180, 180, 180);
            myPanel6.Controls.Add(Select_AllRow);
            myPanel6.Dock = DockStyle.Bottom;
            myPanel6.Location = new Point(0, 577);
            myPanel6.MouseWheelScroll = true;
            myPanel6.Name = "myPanel6";
            myPanel6.Padding = new Padding(0);
            myPanel6.Size = new Size(1140, 38);
            myPanel6.TabIndex = 15;
            // Select_AllRow
            Select_AllRow.AutoSize = true;
            Select_AllRow.BackColor = Color.Transparent;
            Select_AllRow.Location = new Point(19, 11);
            Select_AllRow.Name = "Select_AllRow";
            Select_AllRow.Size = new Size(48, 16);
            Select_AllRow.TabIndex = 0;
            Select_AllRow.Text = "全选";
            Select_AllRow.UseVisualStyleBackColor = false;
            Select_AllRow.CheckedChanged += new EventHandler(Select_AllRow_CheckedChanged);
            // btn_Close
            btn_Close.Location = new Point(9, 97);
            btn_Close.Name = "btn_Close";
            btn_Close.RoundStyle = RoundStyle.None;
            btn_Close.ShowNice = true;
            btn_Close.Size = new Size(122, 23);
            btn_Close.TabIndex = 8;
            btn_Close.Text = "关闭";
            btn_Close.UseVisualStyleBackColor = true;
            btn_Close.Click += new EventHandler(btn_Close_Click);
            // btn_Save
            btn_Save.Location = new Point(9, 68);
            btn_Save.Name = "btn_Save";
            btn_Save.RoundStyle = RoundStyle.None;
            btn_Save.ShowNice = true;
            btn_Save.Size = new Size(122, 23);
            btn_Save.TabIndex = 6;
            btn_Save.Text = "保存";
            btn_Save.UseVisualStyleBackColor = true;
            btn_Save.Click += new EventHandler(btn_Save_Click);
            // btn_Del
            btn_Del.Location = new Point(9, 37);
            btn_Del.Name = "btn_Del";
            btn_Del.RoundStyle = RoundStyle.None;
            btn_Del.ShowNice = true;
            btn_Del.Size = new Size(122, 23);
            btn_Del.TabIndex = 9;
            btn_Del.Text = "删除";
            btn_Del.UseVisualStyleBackColor = true;
            btn_Del.Click += new EventHandler(btn_Del_Click);
            // btn_Add
            btn_Add.Location = new Point(9, 6);
            btn_Add.Name = "btn_Add";
            btn_Add.RoundStyle = RoundStyle.None;
            btn_Add.ShowNice = true;
            btn_Add.Size = new Size(122, 23);
            btn_Add.TabIndex = 10;
            btn_Add.Text = "导入Excel";
            btn_Add.UseVisualStyleBackColor = true;
            btn_Add.Click += new EventHandler(btn_Add_Click);
            // myPanel2
            myPanel2.Border3DStyle = MyPanel.BorderMode.Single;
            myPanel2.BorderColor = Color.FromArgb(180, 180, 180);
            myPanel2.Controls.Add(btn_Xml);
            myPanel2.Controls.Add(btn_Add);
            myPanel2.Controls.Add(btn_Del);
            myPanel2.Controls.Add(btn_Save);
            myPanel2.Controls.Add(btn_Close);
            myPanel2.Dock = DockStyle.Right;
            myPanel2.Location = new Point(1140, 0);
            myPanel2.MouseWheelScroll = true;
            myPanel2.Name = "myPanel2";
            myPanel2.Padding = new Padding(2);
            myPanel2.Size = new Size(138, 615);
            myPanel2.TabIndex = 13;
            // btn_Xml
            btn_Xml.Location = new Point(9, 126);
            btn_Xml.Name = "btn_Xml";
            btn_Xml.RoundStyle = RoundStyle.None;
            btn_Xml.ShowNice = true;
            btn_Xml.Size = new Size(122, 23);
            btn_Xml.TabIndex = 12;
            btn_Xml.Text = "生成XML";
            btn_Xml.UseVisualStyleBackColor = true;
            btn_Xml.Click += new EventHandler(btn_Xml_Click);
            // FrmParam
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 240, 240);
            this.ClientSize = new Size(1278, 615);
            this.Controls.Add(pnl);
            this.Controls.Add(myPanel6);
            this.Controls.Add(myPanel2);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmParam";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "默认参数维护";
            this.Load += new EventHandler(FrmParam_Load);
            pnl.ResumeLayout(false);
            ((ISupportInitialize)datagrid).EndInit();
            myPanel6.ResumeLayout(false);
            myPanel6.PerformLayout();
            myPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
