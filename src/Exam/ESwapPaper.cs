/*
 * A dialog that either creates a new swap paper for the current subject or changes the code of an
 * existing one. On load it fills a DataTable from SwapPaper through the adapter, adds a new row
 * when no PaperID was given, and binds txtNbr to that one row. Saving checks that the code is
 * non-empty and unique within the subject, then writes the table back. For a new paper it also
 * seeds question rows and the dethi and hoanvi entries; for a renamed paper it moves those entries
 * to the new code. After a new paper is saved, closing the dialog opens ESwapEditor on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data.Common;
using LiteDB;
using System.Data;
using PmtSoft.Windows.Forms;
using System.IO;
using SelvaRa.Common;
using SelvaRa.TreeHelper;
using PmtSoft.Utilities;

namespace SelvaRa.Exam
{
    public class ESwapPaper : FormBase
    {
        private BindingSource bindData;
        private bool isEdit;
        private Container components = null;
        PmtLabel pmtLabel1;
        PmtTextBox txtNbr;
        private Button bnOK;
        private Button bnExit;
        private SQLiteCommand sqlSelectCommand1;
        private SQLiteCommand sqlInsertCommand1;
        private SQLiteCommand sqlUpdateCommand1;
        private SQLiteCommand sqlDeleteCommand1;
        private SQLiteDataAdapter SQLiteDataAdapter;
        /// <summary>
        /// The caller sets this before showing the form: a non-empty value means edit that paper,
        /// and an empty value means Load creates a new ID and row.
        /// </summary>
        public ObjectId PaperID = ObjectId.Empty;
        /// <summary>
        /// Stored in the new row and passed to CreateSwapPaper, whose Question query filters
        /// SubjectID by this value.
        /// </summary>
        public ObjectId StdPaperID = ObjectId.Empty;
        private DataTable tbSwapPaper = new DataTable();
        /// <summary>
        /// The code as loaded. Save compares against it to detect a rename and to find the dethi
        /// and hoanvi rows and the printed file under the old code.
        /// </summary>
        string oldNbr = "";

        public ESwapPaper()
        {
            InitializeComponent();
            MaximizeBox = false; MinimizeBox = false;
        }

        private void ESwapPaper_Load(object sender, EventArgs e)
        {
            // The commands are created in InitializeComponent without a connection, so they get
            // the form's BaseConnection here, before Fill runs.
            sqlSelectCommand1.Connection = BaseConnection;
            sqlInsertCommand1.Connection = BaseConnection;
            sqlUpdateCommand1.Connection = BaseConnection;
            // This is captured before the empty PaperID is replaced below; otherwise a new paper
            // would be treated as an edit.
            isEdit = PaperID != ObjectId.Empty;
            SQLiteDataAdapter.Fill(tbSwapPaper);
            bindData = new BindingSource(tbSwapPaper, tbSwapPaper.TableName);
            if (PaperID == ObjectId.Empty)
            {
                PaperID = PubFuncs.CreateID();
                var r = tbSwapPaper.NewRow();
                r["PaperID"] = PaperID;
                r["StdPaperID"] = StdPaperID;
                r["SubjectID"] = PublicVars.CurPaperInfo.ID;
                tbSwapPaper.Rows.Add(r);
            }
            // The whole SwapPaper table is loaded, so the filter narrows the binding to the single
            // row for PaperID, whether existing or just added.
            bindData.Filter = "PaperID='" + PaperID?.ToString() + "'";
            txtNbr.DataBindings.Add("Text", bindData, "PaperNbr", false, DataSourceUpdateMode.OnValidation);
            oldNbr = txtNbr.Text;
        }

        private void bnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void RunCmdDefault()
        {
            // The text is trimmed in place so that the bound PaperNbr is saved without surrounding
            // spaces.
            txtNbr.Text = txtNbr.Text.Trim();
            if (txtNbr.Text.Trim() == "")
            {
                MsgBox.Show("Chưa nhập mã đề thi!"); txtNbr.Focus(); return;
            }
            // The check runs only for a new paper or a changed code. The second condition drops
            // rows with the old code, so renaming "001" to "002" fails only if "002" already
            // exists in the subject.
            if (!isEdit || oldNbr != txtNbr.Text.Trim())
            {
                
                if (DbConnect.Select("Select * From SwapPaper Where (SubjectID=@0 and PaperNbr=@2) And not (SubjectID=@0 and PaperNbr=@1)", PublicVars.CurPaperInfo.ID, oldNbr, txtNbr.Text).Rows.Count > 0)
                {
                    MsgBox.Show("Mã đề thi có rồi!"); txtNbr.Focus(); return;
                }
            }

            // EndEdit commits the pending bound edit so that Update sees the new PaperNbr. It then
            // inserts an added row or updates a changed one.
            bindData.EndEdit();
            SQLiteDataAdapter.Update(tbSwapPaper);
            if (!isEdit)
            {
                // A new paper is seeded with its subject's questions in their original order, and
                // any hoanvi rows under this code are cleared before the copy below.
                CreateSwapPaper(PaperID, StdPaperID);
                DbConnect.ExecSql("DELETE FROM Hoanvi WHERE mamon=@0 And made=@1", PublicVars.CurPaperInfo.Nbr, txtNbr.Text);

                try
                {
                    // Any failure of this insert is swallowed so that the hoanvi copy still runs.
                    DbConnect.ExecSql("Insert Into dethi values(@0,@1)", PublicVars.CurPaperInfo.Nbr, txtNbr.Text);
                } catch { }

                // Copies rows for this subject number and code from ____ExportHoanvi, but only
                // when hoanvi has none for them yet.
                DbConnect.ExecSql(@"
INSERT INTO hoanvi(mamon, made, cauhoi, cautron, troncl1, troncl2, troncl3, troncl4, troncl5 )
SELECT hv.Mamon, hv.Made, hv.Cauhoi, hv.Cautron, hv.troncl1, hv.troncl2, hv.troncl3, hv.troncl4, hv.troncl5
FROM ____ExportHoanvi hv
WHERE hv.Mamon=@0 AND hv.Made=@1 AND not Exists (select 0 from hoanvi where mamon =@0 And[made]=@1)
", PublicVars.CurPaperInfo.Nbr, txtNbr.Text);
            }
            else if (txtNbr.Text != oldNbr)
            {
                DbConnect.ExecSql("Update dethi set made=@0 Where mamon=@1 And made=@2", txtNbr.Text, PublicVars.CurPaperInfo.Nbr, oldNbr);
                DbConnect.ExecSql("Update hoanvi set made=@0 Where mamon=@1 And made=@2", txtNbr.Text, PublicVars.CurPaperInfo.Nbr, oldNbr);

                // The printed file name includes the code, so the file printed under the old code
                // is deleted and the user is told to print again.
                var filename = Print.AsposePrinter.GetFileSave(oldNbr + ".doc");
                if (File.Exists(filename))
                {
                    try
                    {
                        // A failed delete is ignored, and the reprint message is still shown.
                        File.Delete(filename);
                    }
                    catch
                    { }
                    MsgBox.Show("Mã đề thi thay đổi, file đề thi cũ đã xóa.\nCần in lại đề thi (với mã đề thi mới).");
                }
            }
            // FormClosed reads this Yes; closing through Exit leaves it unset, so the editor is
            // not opened.
            DialogResult = DialogResult.Yes; this.Close();
        }
        private void bnOK_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }

        private void ESwapPaper_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!isEdit && this.DialogResult == DialogResult.Yes)
            {
                ESwapEditor frm = new ESwapEditor();
                frm.PaperID = PaperID;
                frm.ShowDialog(Owner);
            }
        }

        /// <summary>
        /// Writes one SwapPaperQuestion row per Question of subject subid, using TestOrderNo as
        /// OrderNo and answers 1 to 5 in order, so the answers stay unpermuted. A subject with no
        /// questions gets no rows.
        /// </summary>
        public static void CreateSwapPaper(ObjectId PaperID, ObjectId subid)
        {
            var dt = DbConnect.Select("Select QuestionID, TestOrderNo FROM Question Where SubjectID=@0", subid);
            foreach (DataRow r in dt.Rows)
            {
                DbConnect.ExecSql("INSERT INTO SwapPaperQuestion(PaperID,QuestionID,OrderNo,Answer1,Answer2,Answer3,Answer4,Answer5) VALUES(@0,@1,@2,1,2,3,4,5)", PaperID, r["QuestionID"], r["TestOrderNo"]);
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
        /// The adapter maps "Table" to "SwapPaper", so Fill names the DataTable SwapPaper, which
        /// Load uses as the binding member. The update command finds its row by the original
        /// PaperID value.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ESwapPaper));
            pmtLabel1 = new PmtLabel();
            txtNbr = new PmtTextBox();
            bnOK = new Button();
            bnExit = new Button();
            sqlSelectCommand1 = new SQLiteCommand();
            sqlInsertCommand1 = new SQLiteCommand();
            sqlUpdateCommand1 = new SQLiteCommand();
            sqlDeleteCommand1 = new SQLiteCommand();
            SQLiteDataAdapter = new SQLiteDataAdapter();
            panelHeader.SuspendLayout();
            ((ISupportInitialize)statusBarPanel1).BeginInit();
            ((ISupportInitialize)statusBarPanel2).BeginInit();
            lblTitle.SuspendLayout();
            SuspendLayout();

            LineLabel.Location = new Point(-93, 171);
            shadow.Size = new Size(349, 20);
            shadow.Text = "Đổi Mã Đề Thi";
            images.ImageStream = (ImageListStreamer)resources.GetObject("images.ImageStream");
            for (int i = 0; i <= 32; i++)
                images.Images.SetKeyName(i, "");
            panelHeader.Size = new Size(359, 20);
            stInfo.Location = new Point(0, 195);
            stInfo.Size = new Size(359, 24);
            statusBarPanel2.Width = 239;
            lblTitle.Size = new Size(349, 20);
            lblTitle.Text = "Đổi Mã Đề Thi";

            pmtLabel1.AutoSize = true;
            pmtLabel1.Font = new Font("Tahoma", 8F);
            pmtLabel1.FontShadow = Color.Transparent;
            pmtLabel1.ForeColor = Color.Navy;
            pmtLabel1.Location = new Point(109, 99);
            pmtLabel1.Name = "pmtLabel1";
            pmtLabel1.Size = new Size(51, 13);
            pmtLabel1.TabIndex = 2;
            pmtLabel1.Text = "Mã đề thi";

            txtNbr.Font = new Font("Tahoma", 8F);
            txtNbr.ForeColor = Color.Navy;
            txtNbr.Location = new Point(166, 96);
            txtNbr.Name = "txtNbr";
            txtNbr.Size = new Size(60, 20);
            txtNbr.TabIndex = 3;

            bnOK.ForeColor = Color.Navy;
            bnOK.Location = new Point(166, 184);
            bnOK.Name = "bnOK";
            bnOK.Size = new Size(75, 23);
            bnOK.TabIndex = 10;
            bnOK.Text = "Lưu";
            bnOK.UseVisualStyleBackColor = true;
            bnOK.Click += bnOK_Click;

            bnExit.ForeColor = Color.Navy;
            bnExit.Location = new Point(247, 184);
            bnExit.Name = "bnExit";
            bnExit.Size = new Size(75, 23);
            bnExit.TabIndex = 11;
            bnExit.Text = "Thoát";
            bnExit.UseVisualStyleBackColor = true;
            bnExit.Click += bnExit_Click;

            sqlSelectCommand1.CommandText = "Select * From SwapPaper";

            sqlInsertCommand1.CommandText = "INSERT INTO [SwapPaper] ([PaperID], [PaperNbr], [SubjectID], [Content], [LockedDate], [LockedBy], [LockedYN], [HeaderID], [FooterID], [TemplateID]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
            sqlInsertCommand1.Parameters.AddRange(new[]
            {
                new SQLiteParameter("@PaperID", DbType.String, 0, "PaperID"),
                new SQLiteParameter("@PaperNbr", DbType.String, 0, "PaperNbr"),
                new SQLiteParameter("@SubjectID", DbType.String, 0, "SubjectID"),
                new SQLiteParameter("@Content", DbType.Binary, 0, "Content"),
                new SQLiteParameter("@LockedDate", DbType.Date, 0, "LockedDate"),
                new SQLiteParameter("@LockedBy", DbType.String, 0, "LockedBy"),
                new SQLiteParameter("@LockedYN", DbType.Boolean, 0, "LockedYN"),
                new SQLiteParameter("@HeaderID", DbType.String, 0, "HeaderID"),
                new SQLiteParameter("@FooterID", DbType.String, 0, "FooterID"),
                new SQLiteParameter("@TemplateID", DbType.String, 0, "TemplateID")
            });

            sqlUpdateCommand1.CommandText = resources.GetString("sqlUpdateCommand1.CommandText");
            sqlUpdateCommand1.Parameters.AddRange(new[]
            {
                new SQLiteParameter("@PaperID", DbType.String, 0, "PaperID"),
                new SQLiteParameter("@PaperNbr", DbType.String, 0, "PaperNbr"),
                new SQLiteParameter("@SubjectID", DbType.String, 0, "SubjectID"),
                new SQLiteParameter("@Content", DbType.Binary, 0, "Content"),
                new SQLiteParameter("@LockedDate", DbType.Date, 0, "LockedDate"),
                new SQLiteParameter("@LockedBy", DbType.String, 0, "LockedBy"),
                new SQLiteParameter("@LockedYN", DbType.Boolean, 0, "LockedYN"),
                new SQLiteParameter("@HeaderID", DbType.String, 0, "HeaderID"),
                new SQLiteParameter("@FooterID", DbType.String, 0, "FooterID"),
                new SQLiteParameter("@TemplateID", DbType.String, 0, "TemplateID"),
                new SQLiteParameter("@Original_PaperID", DbType.String, 0, ParameterDirection.Input, false, 0, 0, "PaperID", DataRowVersion.Original, null)
            });

            sqlDeleteCommand1.CommandText = "DELETE FROM [SwapPaper] WHERE ([PaperID] = Original_PaperID)";
            sqlDeleteCommand1.Parameters.AddRange(new[]
            {
                new SQLiteParameter("@Original_PaperID", DbType.String, 0, ParameterDirection.Input, false, 0, 0, "PaperID", DataRowVersion.Original, null)
            });

            SQLiteDataAdapter.DeleteCommand = sqlDeleteCommand1;
            SQLiteDataAdapter.InsertCommand = sqlInsertCommand1;
            SQLiteDataAdapter.SelectCommand = sqlSelectCommand1;
            var columns = new[] { "PaperID", "PaperNbr", "SubjectID", "Content", "LockedDate", "LockedBy", "LockedYN", "HeaderID", "FooterID", "TemplateID" };
            SQLiteDataAdapter.TableMappings.AddRange(new[]
            {
                new DataTableMapping("Table", "SwapPaper", columns.Select(c => new DataColumnMapping(c, c)).ToArray())
            });
            SQLiteDataAdapter.UpdateCommand = sqlUpdateCommand1;

            AllowSizing = false;
            ClientSize = new Size(359, 219);
            Controls.Add(pmtLabel1);
            Controls.Add(txtNbr);
            Controls.Add(bnExit);
            Controls.Add(bnOK);
            Name = "ESwapPaper";
            ShowInTaskbar = true;
            Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (RalvaLio)";
            FormClosed += ESwapPaper_FormClosed;
            Load += ESwapPaper_Load;
            Controls.SetChildIndex(bnOK1, 0);
            Controls.SetChildIndex(bnExit1, 0);
            Controls.SetChildIndex(LineLabel, 0);
            Controls.SetChildIndex(panelHeader, 0);
            Controls.SetChildIndex(stInfo, 0);
            Controls.SetChildIndex(bnOK, 0);
            Controls.SetChildIndex(bnExit, 0);
            Controls.SetChildIndex(txtNbr, 0);
            Controls.SetChildIndex(pmtLabel1, 0);

            panelHeader.ResumeLayout(false);
            ((ISupportInitialize)statusBarPanel1).EndInit();
            ((ISupportInitialize)statusBarPanel2).EndInit();
            lblTitle.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
