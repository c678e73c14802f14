/*
 * Edits the print format kept on the current paper's Subject row. Three rows, each with a label, a
 * read-only name box and the Chọn and Bỏ buttons, hold the page template, header and footer ids in
 * parallel arrays indexed 0 to 2. Five text boxes hold text1 to text5. Load reads the row and
 * looks up the names in the main database, Choose replaces one id through HFFTSelect, and OK
 * writes all eight values back and closes with Yes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LiteDB;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa.Sample
{
    /// <summary>
    /// The print format of the current paper: its page template, header and footer (chosen from
    /// the main database's lists) and the five lines {dethi_text1}..{dethi_text5} that headers may
    /// show. OK stores them on the paper's Subject row and returns Yes.
    /// </summary>
    public class TemplateEdit : FormBase
    {
        /// <summary>
        /// Kinds, SelectKind, Columns, ids and names are indexed alike: 0 is the template, 1 the
        /// header and 2 the footer.
        /// </summary>
        private static readonly string[] Kinds = { "Mẫu trang in", "Tiêu đề trang", "Chân trang" };
        // HFFTSelect's kinds, in the order above: 2 template, 1 header, 0 footer.
        private static readonly int[] SelectKind = { 2, 1, 0 };
        private static readonly string[] Columns = { "TemplateID", "HeaderID", "FooterID" };
        /// <summary>
        /// ObjectId.Empty means nothing is chosen, and saving writes NULL for it.
        /// </summary>
        private readonly ObjectId[] ids = { ObjectId.Empty, ObjectId.Empty, ObjectId.Empty };
        private readonly PmtTextBox[] names = new PmtTextBox[3];
        private readonly PmtTextBox[] texts = new PmtTextBox[5];

        public TemplateEdit()
        {
            SetTitle("Định Dạng Trang In Đề Thi");
            AllowSizing = false;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(470, 340);
            for (int i = 0; i < 3; i++)
            {
                // The loop variable is copied so each button's handler keeps its own row;
                // capturing i itself would give 3 in every handler.
                int k = i;
                // The rows are 28 px apart from y = 32, so the five text rows start at 124, below
                // the third row.
                int y = 32 + i * 28;
                Controls.Add(new PmtLabel { Text = Kinds[i], Location = new Point(10, y + 3), AutoSize = true, ForeColor = Color.Navy });
                names[i] = new PmtTextBox { Location = new Point(120, y), Size = new Size(220, 20), ReadOnly = true };
                Controls.Add(names[i]);
                var choose = new PmtButton { Text = "Chọn", Location = new Point(346, y - 1), Size = new Size(54, 22) };
                choose.Click += (s, e) => Choose(k);
                var clear = new PmtButton { Text = "Bỏ", Location = new Point(404, y - 1), Size = new Size(54, 22) };
                // Bỏ clears the choice; saving then stores NULL in that column.
                clear.Click += (s, e) => { ids[k] = ObjectId.Empty; names[k].Text = ""; };
                Controls.Add(choose);
                Controls.Add(clear);
            }
            for (int i = 0; i < 5; i++)
            {
                int y = 124 + i * 28;
                Controls.Add(new PmtLabel { Text = "Thông tin " + (i + 1), Location = new Point(10, y + 3), AutoSize = true, ForeColor = Color.Navy });
                texts[i] = new PmtTextBox { Location = new Point(120, y), Size = new Size(338, 20) };
                Controls.Add(texts[i]);
            }
            LineLabel.Location = new Point(-8, 274);
            bnOK1.Location = new Point(320, 282);
            bnExit1.Location = new Point(398, 282);
            bnOK1.Click += (s, e) => RunCmdDefault();
            Load += TemplateEdit_Load;
        }

        private void TemplateEdit_Load(object sender, EventArgs e)
        {
            var dt = DbConnect.Select("Select * From Subject Where SubjectID=@0", PublicVars.CurPaperInfo.ID);
            // With no Subject row, the form keeps its empty names, texts and ids.
            if (dt.Rows.Count == 0) return;
            DataRow r = dt.Rows[0];
            lblTitle.Text = shadow.Text = "Định Dạng Trang In: " + PublicVars.CurPaperInfo.Descr;
            for (int i = 0; i < 3; i++)
            {
                ids[i] = PubFuncs.GetID(r[Columns[i]]);
                // The template name is read from PrintTemplate, while header and footer names come
                // from HFFT by HFFTID, both on the main connection.
                names[i].Text = ids[i] == ObjectId.Empty ? "" : (i == 0
                    ? DbConnect.ReadField("PrintTemplate", "TemplateID", ids[i], "Descr", DbConnect.CnMain)
                    : DbConnect.ReadField("HFFT", "HFFTID", ids[i], "Descr", DbConnect.CnMain)).AsString();
            }
            for (int i = 0; i < 5; i++)
                texts[i].Text = r["text" + (i + 1)].AsString();
        }

        private void Choose(int kind)
        {
            // SelectKind maps the row to HFFTSelect's kind, so Chọn on the header row (k = 1)
            // opens it with IsHeader = 1.
            var f = new HFFTSelect { IsHeader = SelectKind[kind] };
            // When the picker is cancelled, the current choice stays.
            if (ShowForm(f) != DialogResult.Yes) return;
            ids[kind] = f.HFFTID;
            names[kind].Text = f.Descr;
        }

        protected override void RunCmdDefault()
        {
            // Empty ids become DBNull so the column is cleared; other ids are stored as their
            // string form.
            Func<ObjectId, object> id = x => x == ObjectId.Empty ? (object)DBNull.Value : x.ToString();
            // @0 is the SubjectID, @1 to @3 the template, header and footer ids, and @4 to @8 the
            // five texts.
            DbConnect.ExecSql("Update Subject Set TemplateID=@1, HeaderID=@2, FooterID=@3, text1=@4, text2=@5, text3=@6, text4=@7, text5=@8 Where SubjectID=@0",
                PublicVars.CurPaperInfo.ID, id(ids[0]), id(ids[1]), id(ids[2]),
                texts[0].Text, texts[1].Text, texts[2].Text, texts[3].Text, texts[4].Text);
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
