/*
 * Adds new subjects or edits one, in the main database. SubjectID, set before the form shows,
 * decides the mode when Load runs; RunCmdDefault checks both fields and the code's uniqueness,
 * then either updates and closes with Yes, or inserts the subject together with its default
 * knowledge unit and stays open.
 */
using System.Drawing;
using System.Windows.Forms;
using LiteDB;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa.Lists
{
    /// <summary>
    /// Adds or edits a subject of the question bank (main database). Adding stays open for the
    /// next subject and counts the saved ones in ncnt; each new subject gets the default
    /// knowledge unit "0". Editing an existing SubjectID saves and returns Yes with Nbr and Descr.
    /// </summary>
    public class SubEditor : FormBase
    {
        /// <summary>
        /// Empty means adding; any other id means editing that subject.
        /// </summary>
        public ObjectId SubjectID = ObjectId.Empty;
        /// <summary>
        /// In add mode the form never sets Yes, so the caller learns how many subjects were added
        /// from this count.
        /// </summary>
        public int ncnt;
        private readonly PmtTextBox txtNbr = new PmtTextBox { Location = new Point(110, 40), Size = new Size(120, 20), MaxLength = 50 };
        private readonly PmtTextBox txtDescr = new PmtTextBox { Location = new Point(110, 68), Size = new Size(250, 20), MaxLength = 255 };
        /// <summary>
        /// Fixed when Load runs, so SubjectID must be set before the form is shown.
        /// </summary>
        private bool edited;

        public string Nbr => txtNbr.Text.Trim();
        public string Descr => txtDescr.Text.Trim();

        public SubEditor()
        {
            AllowSizing = false;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(380, 160);
            Controls.Add(new PmtLabel { Text = "Mã môn học", Location = new Point(16, 43), AutoSize = true, ForeColor = Color.Navy });
            Controls.Add(new PmtLabel { Text = "Tên môn học", Location = new Point(16, 71), AutoSize = true, ForeColor = Color.Navy });
            Controls.Add(txtNbr);
            Controls.Add(txtDescr);
            LineLabel.Location = new Point(-8, 100);
            bnOK1.Location = new Point(230, 108);
            bnExit1.Location = new Point(308, 108);
            bnOK1.Click += (s, e) => RunCmdDefault();
            Load += (s, e) =>
            {
                edited = SubjectID != ObjectId.Empty;
                SetTitle(edited ? "Sửa Môn Học" : "Thêm Môn Học");
                if (!edited) return;
                var dt = DbConnect.Select("Select SubjectNbr, Descr From Subject Where SubjectID=@0", DbConnect.CnMain, SubjectID);
                // An id with no row leaves both boxes empty, still in edit mode.
                if (dt.Rows.Count == 0) return;
                txtNbr.Text = dt.Rows[0][0].AsString();
                txtDescr.Text = dt.Rows[0][1].AsString();
            };
        }

        protected override void RunCmdDefault()
        {
            if (Nbr == "")
            {
                MsgBox.Show("Mã môn học không được để trống!");
                txtNbr.Focus();
                return;
            }
            if (Descr == "")
            {
                MsgBox.Show("Tên môn học không được để trống!");
                txtDescr.Focus();
                return;
            }
            // The row being edited is excluded; in add mode SubjectID is Empty, so every existing
            // row is compared.
            if (DbConnect.Select("Select 1 From Subject Where SubjectNbr=@0 And SubjectID<>@1", DbConnect.CnMain, Nbr, SubjectID).Rows.Count > 0)
            {
                MsgBox.Show("Mã môn học đã có rồi!");
                txtNbr.Focus();
                return;
            }
            // Editing ends with Yes; the caller reads the new values through Nbr and Descr.
            if (edited)
            {
                DbConnect.ExecSql("Update Subject Set SubjectNbr=@1, Descr=@2 Where SubjectID=@0", DbConnect.CnMain, SubjectID, Nbr, Descr);
                DialogResult = DialogResult.Yes;
                Close();
                return;
            }
            var id = PubFuncs.CreateID();
            DbConnect.ExecSql("Insert Into Subject(SubjectID, SubjectNbr, Descr) Values(@0,@1,@2)", DbConnect.CnMain, id, Nbr, Descr);
            // Each new subject gets the knowledge unit with number "0" under a fresh id, so it is
            // never without a class.
            DbConnect.ExecSql("Insert Into QClass(SubjectID, ClassID, ClassNbr, Descr) Values(@0,@1,'0','Chưa phân loại')", DbConnect.CnMain, id, PubFuncs.CreateID());
            // The form stays open for the next subject: the count and the status bar text go up,
            // and the boxes are cleared.
            ncnt++;
            stInfo.Panels[0].Text = "Đã thêm " + ncnt + " môn học";
            txtNbr.Text = txtDescr.Text = "";
            txtNbr.Focus();
        }
    }
}
