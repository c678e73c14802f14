/*
 * Edits one Subject row. On load it fills the bank and merged-paper lists, then either copies the
 * row that SubjectID finds into the controls or starts blank. On OK it validates the code, inserts
 * a bare row for a new paper so one Update serves both cases, writes every field, makes the code
 * the current paper and closes with Yes. Only a paper that isn't merged and has a group chosen
 * keeps a group and a start number.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LiteDB;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa
{
    /// <summary>
    /// Adds a paper (môn thi/đề thi) to the current exam or edits one (SubjectID set). A merged
    /// paper (IsMerge) is made of parts: papers whose SubjectGroupID is the merged paper's id,
    /// each with its first question number (StartGroup). Returns Yes when saved.
    /// </summary>
    public class StdPaper : FormBase
    {
        /// <summary>
        /// Empty means a new paper; after a save it holds the new row's id.
        /// </summary>
        public ObjectId SubjectID = ObjectId.Empty;

        private readonly PmtTextBox txtNbr = new PmtTextBox { Width = 120 };
        private readonly PmtTextBox txtDescr = new PmtTextBox { Width = 330 };
        private readonly PmtNumericUpDown numQuestions = new PmtNumericUpDown { Maximum = 1000, Width = 70 };
        private readonly PmtNumericUpDown numAnswers = new PmtNumericUpDown { Minimum = 2, Maximum = 5, Value = 4, Width = 70 };
        private readonly PmtComboBox cboBank = new PmtComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 330 };
        private readonly PmtCheckBox chkMerge = new PmtCheckBox { Text = "Đề gộp (gồm các đề thành phần)", AutoSize = true };
        private readonly PmtCheckBox chkMergeView = new PmtCheckBox { Text = "Xử lý chung các thành phần", AutoSize = true };
        private readonly PmtComboBox cboGroup = new PmtComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 330 };
        private readonly PmtNumericUpDown numStart = new PmtNumericUpDown { Maximum = 1000, Width = 70 };
        private readonly PmtNumericUpDown numTime = new PmtNumericUpDown { Maximum = 1000, Width = 70 };
        private readonly PmtCustomPicker dtDate = new PmtCustomPicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy HH:mm", Width = 140 };
        private readonly PmtTextBox txtPrefix = new PmtTextBox { Width = 120, WaterMarkText = "Câu" };
        private readonly PmtTextBox txtInfo = new PmtTextBox { Width = 330, Height = 70, Multiline = true };

        public StdPaper()
        {
            SetTitle("Thêm/Sửa Môn Thi - Đề Thi");
            AllowSizing = false;
            int y = 34;
            // Places a caption at x 12 and its control at x 135, then moves y down by the
            // control's height plus 8. The call order is the order on screen, and the final y
            // sizes the window and places the buttons.
            void Row(string caption, Control c)
            {
                Controls.Add(new PmtLabel { Text = caption, Location = new Point(12, y + 3), AutoSize = true, ForeColor = Color.Navy });
                c.Location = new Point(135, y);
                Controls.Add(c);
                y += c.Height + 8;
            }
            Row("Mã môn/đề thi", txtNbr);
            Row("Tên môn/đề thi", txtDescr);
            Row("Số câu hỏi", numQuestions);
            Row("Số lựa chọn", numAnswers);
            Row("Môn ngân hàng", cboBank);
            Row("", chkMerge);
            Row("", chkMergeView);
            Row("Thuộc đề gộp", cboGroup);
            Row("Câu bắt đầu", numStart);
            Row("Thời gian (phút)", numTime);
            Row("Ngày thi", dtDate);
            Row("Tiền tố số câu", txtPrefix);
            Row("Ghi chú (5 dòng)", txtInfo);
            ClientSize = new Size(480, y + 62);
            LineLabel.Location = new Point(-8, y + 2);
            bnOK1.Location = new Point(330, y + 10);
            bnExit1.Location = new Point(400, y + 10);
            bnOK1.Click += (s, e) => RunCmdDefault();
            // A merged paper can't itself be a part, so checking it disables the group list and
            // the start number.
            chkMerge.CheckedChanged += (s, e) => cboGroup.Enabled = numStart.Enabled = !chkMerge.Checked;
            cboGroup.SelectedIndexChanged += (s, e) => numStart.Enabled = !chkMerge.Checked && cboGroup.SelectedIndex > 0;
            Load += StdPaper_Load;
        }

        private void StdPaper_Load(object sender, EventArgs e)
        {
            PubFuncs.BindSource(cboBank, DbConnect.Select("Select SubjectID, Descr From Subject Order By Descr", DbConnect.CnMain), "SubjectID", "Descr", "(không)");
            // The paper being edited is left out, so it can't be chosen as its own group.
            PubFuncs.BindSource(cboGroup, DbConnect.Select("Select SubjectID, SubjectNbr || ' - ' || ifnull(Descr,'') As Descr From Subject Where IsMerge=1 And SubjectID<>@0 Order By SubjectNbr", SubjectID), "SubjectID", "Descr", "(không)");
            // With no matching row the form starts as new: SubjectID is reset to Empty so OK
            // inserts, the start question is 1 and the date is now.
            var row = DbConnect.Select("Select * From Subject Where SubjectID=@0", SubjectID).AsEnumerable().FirstOrDefault();
            if (row == null)
            {
                SubjectID = ObjectId.Empty;
                numStart.Value = 1;
                dtDate.Value = DateTime.Now;
                return;
            }
            txtNbr.Text = row["SubjectNbr"].AsString();
            txtDescr.Text = row["Descr"].AsString();
            // Stored values are clamped to the control's range, because setting a NumericUpDown
            // outside it throws. A stored 1500 shows as 1000.
            numQuestions.Value = Math.Min(numQuestions.Maximum, row["NoOfQuestions"].ParseInt(0));
            // Clamped at both ends: a stored 7 shows as 5 and a stored 1 as 2.
            numAnswers.Value = Math.Max(numAnswers.Minimum, Math.Min(numAnswers.Maximum, row["NoOfAnswers"].ParseInt(4)));
            // An empty ParentID selects DBNull.Value in the bank list; otherwise it selects the id
            // text.
            cboBank.SelectedValue = row["ParentID"].AsString() == "" ? (object)DBNull.Value : row["ParentID"].AsString();
            chkMerge.Checked = row.Field<bool?>("IsMerge") ?? false;
            chkMergeView.Checked = row.Field<bool?>("MergeView") ?? false;
            if (row["SubjectGroupID"].AsString() != "") cboGroup.SelectedValue = row["SubjectGroupID"].AsString();
            numStart.Value = Math.Min(numStart.Maximum, row["StartGroup"].ParseInt(0));
            numTime.Value = Math.Min(numTime.Maximum, row["ExecutingTimeAmt"].ParseInt(0));
            if (row["ExecuteDate"] is DateTime date) dtDate.Value = date;
            txtPrefix.Text = row["Author"].AsString();
            // Columns text1 to text5 become the five lines of the note box, in order.
            txtInfo.Lines = Enumerable.Range(1, 5).Select(i => row["text" + i].AsString()).ToArray();
        }

        protected override void RunCmdDefault()
        {
            string nbr = txtNbr.Text.Trim();
            // The code must be non-blank and hold no character that is invalid in a file name.
            if (nbr == "" || nbr.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
            {
                MsgBox.Show("Mã môn/đề thi không hợp lệ!", ProductInfo.Value);
                txtNbr.Focus();
                return;
            }
            // Another row with the same code blocks the save. The row being edited is excluded by
            // its own id, and a new paper's Empty id excludes nothing.
            if (DbConnect.Select("Select 1 From Subject Where SubjectNbr=@0 And SubjectID<>@1", nbr, SubjectID).Rows.Count > 0)
            {
                MsgBox.Show("Mã môn/đề thi có rồi!", ProductInfo.Value);
                txtNbr.Focus();
                return;
            }
            bool isNew = SubjectID == ObjectId.Empty;
            if (isNew)
            {
                SubjectID = PubFuncs.CreateID();
                DbConnect.ExecSql("Insert Into Subject(SubjectID, SubjectNbr) Values(@0, @1)", SubjectID, nbr);
            }
            // Pads with blanks, then keeps the first five, so there are always five values: 2
            // lines give 2 plus 3 blanks, and 7 lines give the first 5.
            var info = txtInfo.Lines.Concat(Enumerable.Repeat("", 5)).Take(5).ToArray();
            // A paper counts as a part only when it isn't merged and the group list's selected
            // value is a string id.
            bool isPart = !chkMerge.Checked && cboGroup.SelectedValue is string;
            // The group and start number are written only for a part; otherwise they are null and
            // 1. A bank that isn't a string id is written as null, and an empty picker text writes
            // DBNull. ExecuteDate and ExecuteTime both take parameter @11.
            DbConnect.ExecSql("Update Subject Set SubjectNbr=@1, Descr=@2, NoOfQuestions=@3, NoOfAnswers=@4, ParentID=@5, IsMerge=@6, MergeView=@7, " +
                "SubjectGroupID=@8, StartGroup=@9, ExecutingTimeAmt=@10, ExecuteDate=@11, ExecuteTime=@11, Author=@12, " +
                "text1=@13, text2=@14, text3=@15, text4=@16, text5=@17 Where SubjectID=@0",
                SubjectID, nbr, txtDescr.Text.Trim(), (int)numQuestions.Value, (int)numAnswers.Value,
                cboBank.SelectedValue is string bank ? bank : null, chkMerge.Checked, chkMergeView.Checked,
                isPart ? cboGroup.SelectedValue : null, isPart ? (int)numStart.Value : 1, (int)numTime.Value,
                dtDate.CustomText == "" ? (object)DBNull.Value : dtDate.Value, txtPrefix.Text.Trim(),
                info[0], info[1], info[2], info[3], info[4]);
            // Makes the saved code the current paper before closing.
            PublicVars.CurPaper = nbr;
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
