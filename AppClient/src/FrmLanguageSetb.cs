/*
 * Edits the MessageBox texts (texttype 2) of one class in the shared table CSysMess.TextDt. The
 * grid is bound to a filtered view of that table, so grid edits, added rows and deletions all
 * become pending changes on the shared table. Save and Delete pass the whole table to
 * CCommon.AutoSql for the table "SysLang" with key columns langid, frm and cname. They run the
 * returned statements through CSysMess.DB.NoExecSqlList and commit with AcceptChanges only when
 * that call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevOperate;


namespace AppClient
{
    //系统界面语言设置
    public partial class FrmLanguageSetb : AppControl.Win8Form
    {
        /// <summary>
        /// Filters both the grid view and the delete selection, so the form never touches rows of
        /// other classes.
        /// </summary>
        private string _classname = "";//界面类名
        public FrmLanguageSetb(string classname)
        {
            _classname = classname;
            InitializeComponent();

        }

        private void FrmLanguageSetb_Load(object sender, EventArgs e)
        {
            // Only the designer columns are shown, and they bind to the table by their
            // DataPropertyName.
            this.datagrid.AutoGenerateColumns = false;
            Binddatagrid();
        }

        /// <summary>
        /// 绑定表格
        /// </summary>
        private void Binddatagrid()
        {
            if (CSysMess.TextDt == null) return;

            // The view wraps the shared table rather than a copy, so cell edits land directly in
            // CSysMess.TextDt rows.
            DataView dv = new DataView(CSysMess.TextDt);
            dv.RowFilter = " frm='" + _classname + "' and texttype=2";
            dv.Sort = "cname";

            this.datagrid.DataSource = dv;
        }


        //删除文本
        private void btn_Del_Click(object sender, EventArgs e)
        {
            if (this.datagrid.Rows.Count == 0) return;
            if (MessageBox.Show("是否确认删除所选？", "提问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;

            // Selection comes from the table's SelectBox values, which the checkbox column writes
            // as "T" or "F".
            DataRow[] rr = CSysMess.TextDt.Select("SelectBox='T' and frm='" + _classname + "' and texttype=2");
            if (rr.Length == 0) return;

            int c = rr.Length;
            for (int i = 0; i < c; i++)
            {
                // A row added and never saved is removed outright by Delete instead of being
                // marked Deleted.
                rr[i].Delete();
            }
            //更新表
            List<string> sqllist = CCommon.AutoSql("SysLang", CSysMess.TextDt, "langid,frm,cname");
            if (sqllist == null || sqllist.Count == 0)
            {
                // With nothing to execute, the marks are undone so the table stays as it was.
                RestoreRows(rr);
                return;
            }

            //执行sql
            if (CSysMess.DB.NoExecSqlList(sqllist))
            {
                MessageBox.Show("删除成功！");
                // This commits every pending change in the table, including unsaved edits and
                // added rows, not just the deletions.
                CSysMess.TextDt.AcceptChanges();
            }
            else
            {
                RestoreRows(rr);
                MessageBox.Show("删除失败！");
            }
        }

        //恢复已标记删除的行
        private void RestoreRows(DataRow[] rows)
        {
            foreach (DataRow row in rows)
            {
                // The state check skips rows that Delete detached, because RejectChanges cannot
                // bring those back.
                if (row.RowState == DataRowState.Deleted) row.RejectChanges();
            }
        }

        //关闭
        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        //保存
        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (this.datagrid.Rows.Count == 0) return;

            //更新表
            List<string> sqllist = CCommon.AutoSql("SysLang", CSysMess.TextDt, "langid,frm,cname");
            if (sqllist == null || sqllist.Count == 0) return;

            //执行sql
            if (CSysMess.DB.NoExecSqlList(sqllist))
            {
                MessageBox.Show("保存成功！");
                CSysMess.TextDt.AcceptChanges();
            }
            else
            {
                // On failure the pending changes are kept, so a later Save retries them.
                MessageBox.Show("保存失败！");
            }
        }

        //添加
        private void btn_Add_Click(object sender, EventArgs e)
        {
            // The new row is given the class, the texttype of 2 and the current language, so it
            // passes the view filter. Its cname and ctext are left empty for the user to fill in
            // the grid.
            DataRow dr = CSysMess.TextDt.NewRow();
            dr["frm"] = _classname;
            dr["ctype"] = "MessageBox";
            dr["texttype"] = 2;
            dr["langid"] = CSysMess.SysLang;
            CSysMess.TextDt.Rows.Add(dr);
            Binddatagrid();
        }


        //全选复选框
        private void Select_AllRow_CheckedChanged(object sender, EventArgs e)
        {
            DataRow dr;
            foreach (DataGridViewRow r in this.datagrid.Rows)
            {
                dr = (r.DataBoundItem as DataRowView).Row;
                // Writing to the bound row updates only the rows visible through the filter.
                dr["SelectBox"] = Select_AllRow.Checked ? "T" : "F";
            }
        }


    }
}
