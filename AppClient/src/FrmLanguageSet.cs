/*
 * Shows, edits and saves the display-text rows that the shared table CSysMess.TextDt holds for the
 * form passed to the constructor. On load the grid binds to a filtered view of that form's
 * texttype 1 rows, and FindControl fills the checked list with the names of controls that have no
 * row yet. Add turns the checked names into new rows through AddControl. Save and Delete turn the
 * table's pending changes into SQL with CCommon.AutoSql, run it on CSysMess.DB and accept the
 * changes only when it succeeds. After an add or delete the list is rebuilt so it keeps matching
 * the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevOperate;
using AppControl;

namespace AppClient
{
    public partial class FrmLanguageSet : Win8Form
    {
        /// <summary>
        /// The form being configured; its Name is the frm value in every filter and every new row,
        /// so it must be set before Load runs.
        /// </summary>
        Form _frm = null;
        public FrmLanguageSet(Form frm)
        {
            _frm = frm;
            InitializeComponent();
        }

        private void FrmLanguageSet_Load(object sender, EventArgs e)
        {
            // The columns come from the designer with DataPropertyName set, so auto generation is
            // off to keep table fields such as langid and texttype out of the grid.
            datagrid.AutoGenerateColumns = false;
            Binddatagrid();
            FindControl(_frm);
        }

        /// <summary>
        /// Lists p itself unless it is a Panel, PictureBox or GroupBox, then walks its children.
        /// Children with no children of their own are listed whatever their type. IText controls
        /// that have children count as one entry and are not walked into. Other containers recurse,
        /// so the type test on p applies to them. On the first call p is the form, so the form's
        /// own name is listed while it has no row.
        /// </summary>
        void FindControl(Control p)
        {
            DataRow[] rs=CSysMess.TextDt.Select("frm='"+_frm.Name+"' and  cname='"+p.Name+"'");
            if (rs.Length == 0)
            {
                if (p is Panel == false && p is PictureBox == false && p is GroupBox == false)
                {
                    chl.Items.Add(p.Name);
                } 
            }
            foreach (Control c in p.Controls)
            {
                if (c.Controls.Count == 0)
                {
                    DataRow[] rs1 = CSysMess.TextDt.Select("frm='" + _frm.Name + "' and  cname='" + c.Name + "'");
                    if (rs1.Length == 0)
                    {
                        chl.Items.Add(c.Name);
                    }
                }
                else
                {
                    if (c is IText)
                    {
                        DataRow[] rs1 = CSysMess.TextDt.Select("frm='" + _frm.Name + "' and  cname='" + c.Name + "'");
                        if (rs1.Length == 0)
                        {
                            chl.Items.Add(c.Name);
                        }
                    }
                    else
                    {
                        FindControl(c);
                    }

                }
            }
        }


        /// <summary>
        /// Returns without binding when the table is null. For a form named FrmA the filter is "
        /// frm='FrmA' and texttype=1"; AddControl sets texttype to 1, so newly added rows show up
        /// when this is called again.
        /// </summary>
        void Binddatagrid()
        {
            if (CSysMess.TextDt == null)
                return;
            DataView dv = new DataView(CSysMess.TextDt);
            dv.RowFilter = " frm='" + _frm.Name + "' and texttype=1";
            datagrid.DataSource = dv;
        }

        /// <summary>
        /// Selects rows by SelectBox='T', the checkbox column's TrueValue, limited to this form's
        /// texttype 1 rows, and marks them deleted.
        /// </summary>
        private void btn_Del_Click(object sender, EventArgs e)
        {
            if (datagrid.Rows.Count == 0)
                return;
            if (MessageBox.Show("是否确认删除所选？", "提问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            DataRow[] rs = CSysMess.TextDt.Select("SelectBox='T' and frm='" + _frm.Name + "' and texttype=1");
            if (rs.Length == 0)
                return;
            int count = rs.Length;
            for (int i = 0; i < count; i++)
            {
                rs[i].Delete();
            }
            // AutoSql reads the whole table, so any other pending changes, such as unsaved added
            // rows, are sent together with the deletes.
            List<string> sqllist = CCommon.AutoSql("SysLang", CSysMess.TextDt, "langid,frm,cname");
            if (sqllist == null || sqllist.Count == 0)
            {
                chl.Items.Clear();
                FindControl(_frm);
                return;
            }
            if (CSysMess.DB.NoExecSqlList(sqllist))
            {
                MessageBox.Show("删除成功！");
                // Accepting sets every row to Unchanged and removes the deleted rows, so the same
                // statements are not built again on the next Save or Delete.
                CSysMess.TextDt.AcceptChanges();
            }
            else
            {
                MessageBox.Show("删除失败！");
                // RejectChanges restores each deleted row to its original values, which also drops
                // any unsaved edits to those rows.
                for (int i = 0; i < count; i++)
                {
                    if (rs[i].RowState == DataRowState.Deleted)
                        rs[i].RejectChanges();
                }
            }
            chl.Items.Clear();
            FindControl(_frm);
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Sends every pending change in TextDt, not only this form's rows, but does nothing while
        /// the grid is empty.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (datagrid.Rows.Count == 0)
                return;
            List<string> sqllist = CCommon.AutoSql("SysLang", CSysMess.TextDt, "langid,frm,cname");
            if (sqllist == null || sqllist.Count == 0)
                return;
            if (CSysMess.DB.NoExecSqlList(sqllist))
            {
                MessageBox.Show("保存成功！");
                CSysMess.TextDt.AcceptChanges();
            }
            else
            {
                MessageBox.Show("保存失败！");
            }
        }

        /// <summary>
        /// Controls.Find searches all descendants, and only the first match is used. The form is
        /// not among its own descendants, so its name is matched on its own. New rows stay unsaved
        /// until Save. Rebinding and rebuilding the list take the added names out of the list.
        /// </summary>
        private void btn_Add_Click(object sender, EventArgs e)
        {
            foreach (string value in chl.CheckedItems)
            {
                Control[] cs = string.IsNullOrEmpty(value) ? new Control[0] : _frm.Controls.Find(value, true);
                if (cs.Length == 0 && value == _frm.Name)
                {
                    AddControl(_frm);
                    continue;
                }
                if (cs.Length == 0)
                    continue;
                AddControl(cs[0]);
            }
            Binddatagrid();
            chl.Items.Clear();
            FindControl(_frm);
        }

        /// <summary>
        /// Sets every item to the box's state, so unchecking it clears the whole list.
        /// </summary>
        private void select_All_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < chl.Items.Count; i++)
			{
                chl.SetItemChecked(i, select_All.Checked);
			}
        }

        /// <summary>
        /// The first type that matches decides what is stored. IText keeps its label text,
        /// MyImageButton and SelectButton keep their tooltip, and Form, Label and Button keep only
        /// the text. A control of any other type adds no row, so its name stays in the list after
        /// Add.
        /// </summary>
        void AddControl(Control c)
        {
            if (c is IText)
            {
                IText it = c as IText;
                DataRow nr = CSysMess.TextDt.NewRow();
                // langid, frm and cname are the key columns given to AutoSql; langid comes from
                // the current CSysMess.SysLang.
                nr["langid"] = CSysMess.SysLang;
                nr["frm"] = _frm.Name;
                nr["cname"] = c.Name;
                nr["ctype"] = c.GetType().ToString();
                nr["ctext"] = c.Text;
                nr["lbltext"] = it.GetLableText();
                nr["texttype"] = 1;
                CSysMess.TextDt.Rows.Add(nr);
                return;
            }
            if (c is MyImageButton)
            {
                MyImageButton mbtn = c as MyImageButton;
                DataRow nr = CSysMess.TextDt.NewRow();
                nr["langid"] = CSysMess.SysLang;
                nr["frm"] = _frm.Name;
                nr["cname"] = c.Name;
                nr["ctype"] = c.GetType().ToString();
                nr["ctext"] = c.Text;
                nr["tptext"] = mbtn.ToolTipText;
                nr["texttype"] = 1;
                CSysMess.TextDt.Rows.Add(nr);
                return;
            }
            if (c is Form)
            {
                DataRow nr = CSysMess.TextDt.NewRow();
                nr["langid"] = CSysMess.SysLang;
                nr["frm"] = _frm.Name;
                nr["cname"] = c.Name;
                nr["ctype"] = c.GetType().ToString();
                nr["ctext"] = c.Text;
                nr["texttype"] = 1;
                CSysMess.TextDt.Rows.Add(nr);
                return;
            }
            if (c is Label)
            {
                DataRow nr = CSysMess.TextDt.NewRow();
                nr["langid"] = CSysMess.SysLang;
                nr["frm"] = _frm.Name;
                nr["cname"] = c.Name;
                nr["ctype"] = c.GetType().ToString();
                nr["ctext"] = c.Text;
                nr["texttype"] = 1;
                CSysMess.TextDt.Rows.Add(nr);
                return;
            }
            if (c is Button)
            {
                DataRow nr = CSysMess.TextDt.NewRow();
                nr["langid"] = CSysMess.SysLang;
                nr["frm"] = _frm.Name;
                nr["cname"] = c.Name;
                nr["ctype"] = c.GetType().ToString();
                nr["ctext"] = c.Text;
                nr["texttype"] = 1;
                CSysMess.TextDt.Rows.Add(nr);
                return;
            }
            if (c is SelectButton)
            {
                SelectButton sbn = c as SelectButton;
                DataRow nr = CSysMess.TextDt.NewRow();
                nr["langid"] = CSysMess.SysLang;
                nr["frm"] = _frm.Name;
                nr["cname"] = c.Name;
                nr["ctype"] = c.GetType().ToString();
                nr["ctext"] = c.Text;
                nr["tptext"] = sbn.ToolTipText;
                nr["texttype"] = 1;
                CSysMess.TextDt.Rows.Add(nr);
                return;
            }
           


        }

        private void datagrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Writes "T" or "F" to the bound DataRow to match the column's TrueValue and FalseValue,
        /// so the SelectBox='T' filter in btn_Del_Click finds these rows. Only rows shown in the
        /// grid are touched.
        /// </summary>
        private void Select_AllRow_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dr in datagrid.Rows)
            {
                DataRow nr = (dr.DataBoundItem as DataRowView).Row;
                nr["SelectBox"] = Select_AllRow.Checked ? "T" : "F";
            }
        }




    }
}
