/*
 * Manages page templates, headers and footers from the main database in one tree. LoadList
 * rebuilds three group nodes from their tables. Edit and Delete work on the selected node, using
 * its parent group's Id to choose the editor or the table. After a successful edit or a delete the
 * whole tree is reloaded.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using LiteDB;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;
using SelvaRa.TreeHelper;

namespace SelvaRa.Lists
{
    /// <summary>
    /// The page formats of the main database, in three lists: page templates (PrintTemplate,
    /// edited in TemplateEditor), headers and footers (HFFT, edited in HfftEditor). The default
    /// rows can be edited but not deleted.
    /// </summary>
    public class THFFMain : FormBase
    {
        /// <summary>
        /// Ids of the three group nodes; Edit and Delete tell the lists apart by them.
        /// </summary>
        private const string Templates = "T", Headers = "H", Footers = "F";
        private readonly PmtTree tvMain = new PmtTree();

        public THFFMain()
        {
            SetTitle("Định Dạng Trang In");
            ClientSize = new Size(520, 420);
            MinimumSize = new Size(420, 300);
            tvMain.Location = new Point(8, 28);
            tvMain.Size = new Size(380, 330);
            tvMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tvMain.UseColumns = true;
            tvMain.FullRowSelect = true;
            tvMain.Columns.Add(new TreeColumn { Header = "Tên", Width = 340 });
            tvMain.NodeControls.Add(new NodeTextBox { DataPropertyName = "Descr", Column = 0 });
            Controls.Add(tvMain);
            int y = 28;
            // The three buttons are stacked 32 px apart, at y 28, 60 and 92.
            foreach (var (text, click) in new (string, System.EventHandler)[]
                { ("Thêm", (s, e) => Edit(true)), ("Sửa", (s, e) => Edit(false)), ("Xóa", (s, e) => Delete()) })
            {
                var bn = new PmtButton { Text = text, Location = new Point(400, y), Size = new Size(110, 26), FlatStyle = FlatStyle.Flat,
                    Anchor = AnchorStyles.Top | AnchorStyles.Right };
                bn.Click += click;
                Controls.Add(bn);
                y += 32;
            }
            LineLabel.Location = new Point(-8, 366);
            LineLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // The form only manages rows and returns no choice, so OK is hidden.
            bnOK1.Visible = false;
            bnExit1.Location = new Point(450, 372);
            bnExit1.Click += (s, e) => Close();
            tvMain.NodeMouseDoubleClick += (s, e) => Edit(false);
            tvMain.DeleteKeyDown += (s, e) => Delete();
            Load += (s, e) => LoadList();
        }

        /// <summary>
        /// Rebuilds all three groups from scratch, so any change shows after a reload.
        /// </summary>
        private void LoadList()
        {
            tvMain.DataNodes.Clear();
            AddGroup(Templates, "Mẫu trang in", DbConnect.Select("Select TemplateID, Descr From PrintTemplate Order By Descr", DbConnect.CnMain));
            AddGroup(Headers, "Tiêu đề trang", DbConnect.Select("Select HFFTID, Descr From HFFT Where ifnull(HeaderYN,0)=1 Order By Descr", DbConnect.CnMain));
            AddGroup(Footers, "Chân trang", DbConnect.Select("Select HFFTID, Descr From HFFT Where ifnull(HeaderYN,0)=0 Order By Descr", DbConnect.CnMain));
            PubFuncs.ExpandAllNode(tvMain.Root);
        }

        /// <summary>
        /// Group nodes carry a kind letter as Id; their children carry each row's id as text.
        /// </summary>
        private void AddGroup(string kind, string title, DataTable rows)
        {
            var group = new BaseNode(kind) { Descr = title };
            foreach (DataRow r in rows.Rows)
                group.Nodes.Add(new BaseNode(r[0].AsString()) { Descr = r[1].AsString() });
            tvMain.DataNodes.Add(group);
        }

        /// <summary>Adds to the selected list, or edits the selected row.</summary>
        private void Edit(bool add)
        {
            var node = tvMain.SelectedDataNode as BaseNode;
            if (node == null) return;
            // For a group node the group is the node itself, so adding works with either a group
            // or a row selected.
            var group = (node.Parent ?? node) as BaseNode;
            // Editing needs a row; a group node alone cannot be edited.
            if (!add && node.Parent == null) return;
            ObjectId id = add ? ObjectId.Empty : node.Oid;
            // Adding while a header row is selected opens HfftEditor with an empty id and IsHeader
            // true.
            Form f = group.Id == Templates
                ? (Form)new TemplateEditor { TemplateID = id }
                : new HfftEditor { HfftID = id, IsHeader = group.Id == Headers, Descr = add ? "" : node.Descr };
            // The tree is reloaded only when the editor returns Yes.
            if (ShowForm(f) == DialogResult.Yes)
                LoadList();
        }

        private void Delete()
        {
            var node = tvMain.SelectedDataNode as BaseNode;
            // Nothing selected, or a group node, is ignored.
            if (node?.Parent == null) return;
            var id = node.Oid;
            // The three default rows are refused before the confirmation is asked.
            if (id == PublicVars.DefaultTemplate || id == PublicVars.DefaultHeader || id == PublicVars.DefaultFooter)
            {
                MsgBox.Show("Không thể xóa mẫu mặc định!");
                return;
            }
            if (MsgBox.Show("Xóa " + node.Descr + "?", ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) != DialogResult.Yes)
                return;
            // Headers and footers share the HFFT table, so only templates need a different
            // statement.
            if ((node.Parent as BaseNode).Id == Templates)
                DbConnect.ExecSql("Delete From PrintTemplate Where TemplateID=@0", DbConnect.CnMain, id);
            else
                DbConnect.ExecSql("Delete From HFFT Where HFFTID=@0", DbConnect.CnMain, id);
            LoadList();
        }
    }
}
