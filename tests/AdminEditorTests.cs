/*
 * Drives the admin editor forms against a fresh copy of the shipped Access database. xUnit builds
 * a new instance for each test, so each test copies Data.mdb to its own temp file, opens it, and
 * points the static CSysMess database, language and text table at it before any form is made. A
 * test opens a form, changes its grid or CSysMess.TextDt, and runs the form's private click
 * handler through DialogAnswerer, which answers its message boxes and file dialogs. It then checks
 * the result by querying the copy directly or by opening a new editor that reloads it. Dispose
 * closes the connection and deletes the copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppClient;
using AppHelper;
using DevOperate;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The admin editors of the right-click menu (FrmModIndex, FrmParam, FrmLanguageSet,
    /// FrmLanguageSetb) on a copy of the shipped database: load, change, the editor's own Save,
    /// and a reload that sees the change.
    /// </summary>
    public class AdminEditorTests : IDisposable
    {
        /// <summary>
        /// A GUID name under the temp folder, so no two test instances ever open or delete the same
        /// database file.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
        readonly DbOleCtrl db;
        /// <summary>
        /// Loads the L002 texts. The constructor runs it once, and the LanguageSet test runs it
        /// again to act as a restart, so both loads see the same rows.
        /// </summary>
        const string TextSql = "select * from SysLang where langid='L002' order by cname";

        public AdminEditorTests()
        {
            // File.Copy throws if Data.mdb is missing from the test output folder, which fails
            // every test of the class before any form opens.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data.mdb"), file);
            db = new DbOleCtrl(DbOpt.GetDBTypeString("", file, "admin", "", DataBaseUseType.Access));
            // Static state shared by the whole process. Every test sets all three again, so values
            // left by an earlier test are replaced before its forms are built.
            CSysMess.DB = db;
            CSysMess.SysLang = "L002";
            CSysMess.TextDt = db.ExecSql(TextSql, true);
        }

        public void Dispose()
        {
            // Closes the connection before deleting the file, so the database is no longer held
            // open when File.Delete runs.
            db.Close();
            File.Delete(file);
        }

        /// <summary>
        /// Presses a button through its click handler; its message box ("保存成功！") is answered
        /// and its file dialog gets the file
        /// </summary>
        static void Press(Form f, string handler, string file = null)
        {
            DialogAnswerer.Press(f, handler, file);
        }

        /// <summary>
        /// Returns the table behind the form's first control named datagrid, searching nested
        /// controls too, whether the grid is bound to a DataTable or to a DataView.
        /// </summary>
        static DataTable Grid(Form f)
        {
            object source = ((DataGridView)f.Controls.Find("datagrid", true)[0]).DataSource;
            // A null DataSource fails here with NullReferenceException, and a source of any other
            // type fails with InvalidCastException.
            return source as DataTable ?? ((DataView)source).Table;
        }

        [Fact]
        public void AdminEditorModIndex_changed_address_is_saved()
        {
            // Gives FrmModIndex a row with mdindex 3 to edit. The second argument of Assert.True
            // is shown as the failure message, so a failed insert reports db.ErrorMessage.
            Assert.True(db.NoExecSqlList(new List<string> { "insert into ModIndex values ('4278845955', 3, 'PEQ', 'Out0', 1)" }), db.ErrorMessage);
            using (FrmModIndex f = new FrmModIndex())
            {
                f.Show();
                // Changing 3 to 30 in the bound table marks the row Modified. The check below
                // reads the value back as text, so it expects "30".
                Grid(f).Rows[0]["mdindex"] = 30;
                Press(f, "btn_Save_Click");
            }
            Assert.Equal("30", db.OneExecSql("select mdindex from ModIndex where proid='4278845955' and module='PEQ'"));
        }

        [Fact]
        public void AdminEditorParam_imported_row_saved_then_changed_and_saved_again()
        {
            using (FrmParam f = new FrmParam())
            {
                f.Show();
                // rows come in Added, as the Excel import leaves them
                Grid(f).Rows.Add("F", "4278845955", "GAIN", "Gain", "Out", "float", "-60", "12", "", "-60,12", "0", "0.1", "dB", "1", "gain");
                // The first Save stores the row that was added. The edit after it then changes a
                // row that is already stored, so the second Save covers a change to an existing
                // row.
                Press(f, "btn_Save_Click");
                // a number typed as text keeps its form
                Grid(f).Rows[0]["defvalue"] = "0.50";
                Press(f, "btn_Save_Click");
            }
            using (FrmParam f = new FrmParam())
            {
                f.Show();
                // A new FrmParam loads from the database again, so this sees what was stored. The
                // assert compares against the string "0.50", not a number such as 0.5.
                Assert.Equal("0.50", Grid(f).Rows[0]["defvalue"]);
            }
        }

        [Fact]
        public void AdminEditorLanguageSet_edited_caption_shows_after_restart()
        {
            using (FrmAbout about = new FrmAbout())
            using (FrmLanguageSet f = new FrmLanguageSet(about))
            {
                f.Show();
                DataView dv = (DataView)((DataGridView)f.Controls.Find("datagrid", true)[0]).DataSource;
                // First throws InvalidOperationException if the view has no row whose cname is
                // btn_Close. The edit goes to the underlying DataRow.
                dv.Cast<DataRowView>().First(r => (string)r["cname"] == "btn_Close").Row["ctext"] = "Close";
                Press(f, "btn_Save_Click");
            }
            // the start loads the texts again and the form sets them
            CSysMess.TextDt = db.ExecSql(TextSql, true);
            using (FrmAbout about = new FrmAbout())
            {
                // Applies CSysMess.TextDt, reloaded from the database just above, to the controls
                // of a new FrmAbout.
                AppCommon.SetText(about);
                Assert.Equal("Close", about.Controls.Find("btn_Close", true)[0].Text);
            }
        }

        [Fact]
        public void AdminEditorLanguageSetb_added_code_is_saved()
        {
            using (FrmLanguageSetb f = new FrmLanguageSetb("Control"))
            {
                f.Show();
                Press(f, "btn_Add_Click");
                // Takes the first TextDt row with no cname, which is the row btn_Add_Click is
                // expected to have added. An earlier row without a cname would be picked instead.
                DataRow dr = CSysMess.TextDt.Select("cname is null")[0];
                dr["cname"] = "C0999";
                dr["ctext"] = "Test";
                Press(f, "btn_Save_Click");
            }
            // Besides the text, the query requires the stored row to carry frm 'Control' and
            // texttype 2, so a row saved under other keys fails the check.
            Assert.Equal("Test", db.OneExecSql("select ctext from SysLang where langid='L002' and frm='Control' and cname='C0999' and texttype=2"));
        }

        [Fact]
        public void AdminEditorLanguageSetb_save_after_ticking_rows_writes_the_edited_text()
        {
            using (FrmLanguageSetb f = new FrmLanguageSetb("FrmMessBox"))
            {
                f.Show();
                // 全选 on and off changes every listed row in the select column only
                CheckBox all = (CheckBox)f.Controls.Find("Select_AllRow", true)[0];
                all.Checked = true;
                all.Checked = false;
                // Edits the shared text table after the tick-box changes, so Save has both
                // select-column edits and a text edit to handle.
                CSysMess.TextDt.Select("frm='FrmMessBox' and cname='M0002'")[0]["ctext"] = "All done";
                Press(f, "btn_Save_Click");
            }
            Assert.Equal("All done", db.OneExecSql("select ctext from SysLang where langid='L002' and frm='FrmMessBox' and cname='M0002'"));
        }

        [Fact]
        public void AdminEditorModIndex_xml_export_writes_the_ticked_rows()
        {
            // Two rows, so the check below can show that the unticked PEQ row is left out of the
            // export.
            Assert.True(db.NoExecSqlList(new List<string> { "insert into ModIndex values ('4278845955', 3, 'PEQ', 'Out0', 1)",
                "insert into ModIndex values ('4278845955', 4, 'DELAY', 'Out1', 2)" }), db.ErrorMessage);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                using (FrmModIndex f = new FrmModIndex())
                {
                    f.Show();
                    // Ticks only the DELAY row by setting its SelectBox column to "T".
                    Grid(f).Select("module='DELAY'")[0]["SelectBox"] = "T";
                    Press(f, "btn_Xml_Click", file);
                }
                string xml = File.ReadAllText(file);
                // Looks for the module name as element content between > and <, in the written
                // file.
                Assert.Contains(">DELAY<", xml);
                Assert.DoesNotContain(">PEQ<", xml);
                // the export reads back through the reader of its own format
                DataTable back = DataFormat.GetDataSetFromXml(xml).Tables["dt1"];
                // Single throws unless the table read back holds exactly one row, so a PEQ row or
                // a second DELAY row fails here.
                Assert.Equal("DELAY", back.Rows.Cast<DataRow>().Single()["module"]);
            }
            finally { File.Delete(file); }
        }
    }
}
