/*
 * Loads the Subject table, shows the stored rounding mode, marking option and two question ranges,
 * checks the ranges and writes them back with one UPDATE. On load, the adapter fills tbSubj, the
 * four number boxes bind to it through a BindingSource filtered on SubjectID, and the radio
 * buttons are set from tbSubj.Rows[0], the first row of the unfiltered table. Saving goes
 * bnOK_Click, then RunCmdDefault, then CheckOption, then the UPDATE keyed by the current paper's
 * Nbr, and finally closes with DialogResult.Yes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;
using System.Data.SQLite;
using System.Data.Common;

namespace SelvaRa.Lists
{
    /// <summary>
    /// Tùy chọn sửa bài thi/chấm thi.
    /// </summary>
    public partial class SubOptions : SelvaRa.FormBase
    {
        private string oldNbr;
        /// <summary>
        /// Read only in SubOptions_Load, where null is treated as empty and single quotes are
        /// doubled before it goes into the filter text.
        /// </summary>
        public string SubjectID = "";
        DataTable tbSubj = new DataTable();
        public SubOptions()
        {
            InitializeComponent();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }
        /// <summary>
        /// Maps R1–R5 to 1–5. The setter sends any value other than 1–4 to R5, including 0, which
        /// ParseInt returns by default. The getter returns 5 unless one of R1–R4 is checked.
        /// </summary>
        int MarkOpt
        {
            set
            {
                switch (value)
                {
                    case 1:
                        R1.Checked = true;
                        break;
                    case 2:
                        R2.Checked = true;
                        break;
                    case 3:
                        R3.Checked = true;
                        break;
                    case 4:
                        R4.Checked = true;
                        break;
                    default:
                        R5.Checked = true;
                        break;

                }
            }
            get
            {
                if (R1.Checked) return 1;
                if (R2.Checked) return 2;
                if (R3.Checked) return 3;
                if (R4.Checked) return 4;
                return 5;
            }
        }

        private void SubOptions_Load(object sender, EventArgs e)
        {
            // The connections must be set before Fill, because Fill runs the select command.
            sqlSelectCommand1.Connection = BaseConnection;
            sqlInsertCommand1.Connection = BaseConnection;
            sqlUpdateCommand1.Connection = BaseConnection;
            SQLiteDataAdapter.Fill(tbSubj);
            // Replaces the designer's BindingSource, so the bindings added below follow this
            // filtered view of tbSubj.
            bindData = new BindingSource(tbSubj, tbSubj.TableName);
            bindData.Filter = "[SubjectID]='" + (SubjectID ?? "").Replace("'", "''") + "'";
            // If the table is empty or a column is missing, Rows[0] or the column lookup throws
            // and the catch swallows it. The rest of the block is then skipped and the designer
            // defaults stay (rad3 and R1 checked).
            try
            {
                // The codes 1, 10, 4 and anything else pair with the codes 1, 10, 4 and 2 written
                // back in RunCmdDefault.
                int dd = StringFunctions.ParseInt(tbSubj.Rows[0]["RoundMode"], 0);
                if (dd == 1) rad0.Checked = true;
                else if (dd == 10) rad1.Checked = true;
                else if (dd == 4) rad2.Checked = true;
                else rad3.Checked = true;
                MarkOpt = StringFunctions.ParseInt(tbSubj.Rows[0]["MarkOpt"], 0);
                oldNbr = tbSubj.Rows[0]["SubjectNbr"].AsString();
            }
            catch { }
            // With OnValidation, each box writes its Value into the bound row only when the
            // control validates.
            nFrom1.DataBindings.Add("Value", bindData, "From1", true, DataSourceUpdateMode.OnValidation);
            nNo1.DataBindings.Add("Value", bindData, "NoQuest1", true, DataSourceUpdateMode.OnValidation);
            nFrom2.DataBindings.Add("Value", bindData, "From2", true, DataSourceUpdateMode.OnValidation);
            nNo2.DataBindings.Add("Value", bindData, "NoQuest2", true, DataSourceUpdateMode.OnValidation);
            lblSubDescr.Text = PublicVars.CurPaperInfo.Descr;
            lblSubID.Text = PublicVars.CurPaperInfo.Nbr;
        }

        /// <summary>
        /// Thực hiện lưu sửa
        /// </summary>
        protected override void RunCmdDefault()
        {
            if (!CheckOption())
                return;
            // Reverse of the mapping in SubOptions_Load: if none of rad0–rad2 is checked, the code
            // stays 2.
            int dd = 2;
            if (rad0.Checked) dd = 1;
            else if (rad1.Checked) dd = 10;
            else if (rad2.Checked) dd = 4;
            else dd = 2;
            // Writes the control values straight to the database rather than through the adapter.
            // The row is chosen by SubjectNbr of the current paper, not by SubjectID.
            DbConnect.ExecSql("Update Subject Set RoundMode=" + dd.AsString() +
               ",MarkOpt=" + MarkOpt.AsString() +
                ",From1=" + nFrom1.Value.AsString() + ",NoQuest1=" + nNo1.Value.AsString() +
                ",From2=" + nFrom2.Value.AsString() + ",NoQuest2=" + nNo2.Value.AsString() +
                " Where SubjectNbr='" + (PublicVars.CurPaperInfo.Nbr ?? "").Replace("'", "''") + "'");
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// If both counts are 0, every check is skipped and the method returns true. Otherwise both
        /// start values must be nonzero, even if only one range is used.
        /// </summary>
        private bool CheckOption()
        {

            //Nếu có nhập đến câu thứ bao nhiêu thì phải > 1 và <= số câu hỏi, bắt đầu phải <=số câu hỏi và > 0. 
            //Nếu 2 tùy chọn cùng đk chọn thì chúng không được chồng chéo câu nhau
            if (nNo1.Value > 0 || nNo2.Value > 0)
            {
                if (nFrom1.Value == 0)
                {
                    MsgBox.Show("Tùy chọn 1 không đúng!\nPhải nhập số lớn hơn 0.");
                    nFrom1.Focus();
                    return false;
                }
                if (nFrom2.Value == 0)
                {
                    MsgBox.Show("Tùy chọn 2 không đúng!\nPhải nhập số lớn hơn 0.");
                    nFrom2.Focus();
                    return false;
                }
                // The range ends at From + No - 1. For example, From1=5 and No1=10 cover 5..14, so
                // a QuestCount of 12 fails because 14 > 12.
                if (nFrom1.Value + nNo1.Value - 1 > PublicVars.CurPaperInfo.QuestCount)
                {
                    MsgBox.Show("Tùy chọn 1 không đúng!\nPhải nhập 'từ câu'+'số câu'<" + PublicVars.CurPaperInfo.QuestCount.AsString());
                    nFrom1.Focus();
                    return false;
                }
                if (nFrom2.Value + nNo2.Value - 1 > PublicVars.CurPaperInfo.QuestCount)
                {
                    MsgBox.Show("Tùy chọn 2 không đúng!\nPhải nhập 'từ câu'+'số câu'<" + PublicVars.CurPaperInfo.QuestCount.AsString());
                    nFrom2.Focus();
                    return false;
                }
                //Kiểm tra các phương án lựa chọn có chồng nhau không
                if ((nFrom1.Value <= nFrom2.Value && nFrom2.Value <= nFrom1.Value + nNo1.Value - 1) ||
                   (nFrom1.Value <= nFrom2.Value + nNo2.Value - 1 && nFrom2.Value + nNo2.Value - 1 <= nFrom1.Value + nNo1.Value - 1) ||
                   (nFrom2.Value <= nFrom1.Value && nFrom1.Value <= nFrom2.Value + nNo2.Value - 1) ||
                   (nFrom2.Value <= nFrom1.Value + nNo1.Value - 1 && nFrom1.Value + nNo1.Value - 1 <= nFrom2.Value + nNo2.Value - 1)
                   )
                {
                    MsgBox.Show("Các khoảng tùy chọn không được chồng nhau!");
                    nFrom1.Focus();
                    return false;
                }
            }

            return true;
        }

        private void bnOK_Click(object sender, System.EventArgs e)
        {
            RunCmdDefault();
        }

        private void bnExit_Click(object sender, System.EventArgs e)
        {
            // Closes without setting DialogResult, unlike a save.
            Close();
        }
    }
}
