/*
 * Reads and writes one row of the Matrix table in the main database. On load it fills the code,
 * description and question count from the row whose MatrixID matches; when nothing matches, the
 * control defaults stay. On OK it checks the code, then inserts or updates. MatrixID is both the
 * input that chooses insert or update and, after an insert, the new row's key, which the caller
 * can read once the dialog returns Yes.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using LiteDB;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa.QBank
{
    /// <summary>
    /// Adds a matrix (a question plan) to the current bank subject, or edits the one given by
    /// MatrixID: its code, description and number of questions. Returns Yes when saved.
    /// </summary>
    public class MatrixEditor : FormBase
    {
        /// <summary>
        /// Set by the caller before the form loads; Empty chooses insert mode.
        /// </summary>
        public ObjectId MatrixID = ObjectId.Empty;
        private PmtLabel lblNbr, lblDescr, lblCount;
        private PmtTextBox txtNbr, txtDescr;
        private PmtNumericUpDown numQuestions;

        public MatrixEditor()
        {
            InitializeComponent();
        }

        private void MatrixEditor_Load(object sender, EventArgs e)
        {
            lblTitle.Text = (MatrixID == ObjectId.Empty ? "Thêm Ma Trận Môn " : "Sửa Ma Trận Môn ") + PublicVars.CurPaperInfo.SubDescr;
            DataTable tb = DbConnect.Select("Select * From Matrix Where MatrixID=@0", DbConnect.CnMain, MatrixID);
            if (tb.Rows.Count > 0)
            {
                txtNbr.Text = tb.Rows[0]["MatrixNbr"].AsString();
                txtDescr.Text = tb.Rows[0]["Descr"].AsString();
                // The stored count is clamped into the control's 1..1000 range, because setting a
                // NumericUpDown Value outside Minimum..Maximum throws. For example, 0 becomes 1
                // and 1500 becomes 1000.
                numQuestions.Value = Math.Max(numQuestions.Minimum, Math.Min(numQuestions.Maximum, tb.Rows[0]["NoOfQuestions"].ParseInt(0)));
            }
        }

        protected override void RunCmdDefault()
        {
            if (txtNbr.Text.Trim() == "")
            {
                MsgBox.Show("Chưa nhập mã ma trận!");
                txtNbr.Focus();
                return;
            }
            // The code must be unique within the current subject; leaving out the row's own
            // MatrixID lets an edit keep its current code.
            if (DbConnect.Select("Select 1 From Matrix Where SubjectID=@0 And MatrixNbr=@1 And MatrixID<>@2", DbConnect.CnMain,
                PublicVars.CurPaperInfo.SubID, txtNbr.Text.Trim(), MatrixID).Rows.Count > 0)
            {
                MsgBox.Show("Mã ma trận đã có!");
                txtNbr.Focus();
                return;
            }
            if (MatrixID == ObjectId.Empty)
            {
                // The key is created here, only after both checks pass, so a rejected entry leaves
                // MatrixID Empty.
                MatrixID = PubFuncs.CreateID();
                DbConnect.ExecSql("Insert Into Matrix(MatrixID, MatrixNbr, Descr, NoOfQuestions, SubjectID) Values(@0,@1,@2,@3,@4)", DbConnect.CnMain,
                    MatrixID, txtNbr.Text.Trim(), txtDescr.Text.Trim(), (int)numQuestions.Value, PublicVars.CurPaperInfo.SubID);
            }
            else
                DbConnect.ExecSql("Update Matrix Set MatrixNbr=@1, Descr=@2, NoOfQuestions=@3 Where MatrixID=@0", DbConnect.CnMain,
                    MatrixID, txtNbr.Text.Trim(), txtDescr.Text.Trim(), (int)numQuestions.Value);
            // Yes tells the caller that a row was written.
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// The caption sits 3 pixels lower than the field at the same y, so its text lines up with
        /// the box beside it.
        /// </summary>
        private static PmtLabel Caption(string text, int y) => new PmtLabel
        {
            AutoSize = true,
            Font = new Font("Tahoma", 8F, FontStyle.Bold),
            ForeColor = Color.Navy,
            Location = new Point(30, y + 3),
            Text = text,
        };

        private void InitializeComponent()
        {
            lblNbr = Caption("Mã ma trận", 50);
            lblDescr = Caption("Diễn giải", 80);
            lblCount = Caption("Số câu hỏi", 110);
            txtNbr = new PmtTextBox { Location = new Point(130, 50), Size = new Size(120, 20), MaxLength = 50, Name = "txtNbr", TabIndex = 0 };
            txtDescr = new PmtTextBox { Location = new Point(130, 80), Size = new Size(300, 20), MaxLength = 255, Name = "txtDescr", TabIndex = 1 };
            numQuestions = new PmtNumericUpDown { Location = new Point(130, 110), Size = new Size(70, 20), Minimum = 1, Maximum = 1000, Value = 40, Name = "numQuestions", TabIndex = 2 };
            SuspendLayout();
            LineLabel.Location = new Point(-2, 150);
            bnOK1.Location = new Point(300, 160);
            bnOK1.TabIndex = 3;
            bnOK1.Click += (s, e) => RunCmdDefault();
            bnExit1.Location = new Point(370, 160);
            bnExit1.TabIndex = 4;
            SetTitle("Ma Trận Đề Thi");
            AllowSizing = false;
            ClientSize = new Size(460, 212);
            Controls.AddRange(new Control[] { lblNbr, lblDescr, lblCount, txtNbr, txtDescr, numQuestions });
            AcceptButton = bnOK1;
            Name = "MatrixEditor";
            Load += MatrixEditor_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
