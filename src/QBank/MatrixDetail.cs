/*
 * Lets the user view, edit or pick a question-count matrix that spreads a paper's questions over
 * the QClass rows of the current subject. On load, IsChosen picks the mode and the combo is
 * filled. LoadMatrixInfo then builds a DataTable through CreateTmp (one row per class, one int
 * column per name in colList), fills it from MatrixDetail through LoadMatrix and binds it to
 * grdMain. In edit mode the user types counts, CellValidating caps the total at NoOfQuestion, and
 * OK saves through SaveMatrix and then SaveGroupYN. In pick mode the difficulty slider drives
 * SetMatrix, which uses the bank counts cached in QInfo to split each class's total across levels
 * 1 to 5, and MatrixData hands the result to the caller. The group-question flag rides in the Tag
 * of grid column 3 and is copied into GroupYN before saving or export.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using LiteDB;
using SelvaRa.Common;
using PmtSoft.Windows.Forms;
using System.Linq;
using Aga.Controls.Tree.NodeControls;
namespace SelvaRa.QBank
{
	public class MatrixDetail : FormBase
	{
        /// <summary>
        /// Matrix being shown; when it is still Empty, LoadMatrixInfo takes it from the combo's
        /// selected value.
        /// </summary>
        public ObjectId MatrixID = ObjectId.Empty;
        /// <summary>
        /// Index of the first count column in grdMain: 3 in edit mode, 4 when IsChosen, so that the
        /// SumRow column at index 3 survives CreateTmp's trimming.
        /// </summary>
        int startCol = 3;
        /// <summary>
        /// Total question count read from the Matrix row; it is the cap checked in CellValidating
        /// and the dividend in AssignDefault.
        /// </summary>
        private int NoOfQuestion;
        /// <summary>
        /// colList holds the DataTable names of the count columns and colText their captions at the
        /// same indexes; LoadMatrix, CountQuest and SaveMatrix all walk colList, so it must match
        /// the table currently bound to the grid.
        /// </summary>
        string[] colList, colText;
        /// <summary>
        /// Layout picked in CreateTmp: 0 is one "c" column, 1 is per DiffID, 2 is per mentality
        /// type, 3 is both; SaveMatrix chooses its insert statement from it.
        /// </summary>
        int m_Type;
        private System.ComponentModel.IContainer components;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel1;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel2;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel3;
        private System.Windows.Forms.DataGridView grdMain;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel4;
        private PmtSoft.Windows.Forms.PmtCheckBox optMental;
        public PmtSoft.Windows.Forms.PmtTextBox txtPaperID;
        public PmtSoft.Windows.Forms.PmtTextBox txtPaperDescr;
        protected PmtSoft.Windows.Forms.PmtMenuButton bnLoad;
        private PmtSoft.Windows.Forms.PmtCheckBox optDiff;
        private System.Windows.Forms.ToolStripMenuItem mnuGroupYN;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel5;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel6;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn SumRow;
        private ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Column-3 cell last right-clicked; the context-menu toggle writes its Tag.
        /// </summary>
        private DataGridViewCell CurrentCell;
        private PmtSoft.Windows.Forms.PmtPanel pnlTrack;
        private PmtSoft.Windows.Forms.PmtColorSlider track2;
        private PmtSoft.Windows.Forms.PmtColorSlider track1;
        public PmtSoft.Windows.Forms.PmtComboBox cboLoad;
        public PmtSoft.Windows.Forms.PmtCheckBox chkFreeOnly;
        /// <summary>
        /// Keyed by ClassID; each value is an int[6] with the class's matrix total in [0] and the
        /// bank's question count for DiffID n in [n]. LoadQInfo fills it and SetMatrix reads it.
        /// </summary>
        Hashtable QInfo = new Hashtable();
        public PmtSoft.Windows.Forms.PmtLabel txtSum;

        public MatrixDetail()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		#region Event Control
		private void bnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
        /// <summary>
        /// Only the OK button is disabled; the grid itself stays editable.
        /// </summary>
        public void SetReadOnly()
        {
            bnOK1.Enabled = false;
        }
		#endregion Event Control

        /// <summary>
        /// Must be set before the form loads: true turns on pick mode, with the difficulty panel,
        /// the SumRow total and no saving.
        /// </summary>
        public bool IsChosen { get; set; }
		
		private void MatrixDetail_Load(object sender, System.EventArgs e)
		{
            this.SuspendLayout();
            startCol = IsChosen ? 4 : 3;

            // With no DiffDegree rows there would be no level columns to fill, so the difficulty
            // option is switched off.
            if (DbConnect.Select("Select 1 From DiffDegree", DbConnect.CnMain).Rows.Count == 0)
            {
                optDiff.Enabled = false;
                optDiff.Checked = false;
            }
            if (DbConnect.Select("Select 1 From MentalityType Where SubjectID=@0", DbConnect.CnMain, PublicVars.CurPaperInfo.SubID).Rows.Count == 0)
            {
                optMental.Enabled = false;
                optMental.Checked = false;
            }
            
            // The combo lists only matrices with at least one detail row, so an empty list in pick
            // mode means nothing can be chosen.
            BuidMatrixList();
            if (cboLoad.Items.Count == 0 && IsChosen) // you don't have matrix
            {
                MsgBox.Show("Chưa có ma trận (hoặc chưa nhập ma trận detail) cho môn học này.");
                // Returns before LoadMatrixInfo, which would otherwise read a selection from an
                // empty combo.
                Close();
                this.Refresh();
                MatrixList m = new MatrixList();
                ShowForm(m);
                return;
            }

            pnlTrack.Visible = IsChosen;
            optDiff.Visible = IsChosen;
            chkFreeOnly.Visible = IsChosen;

            LoadMatrixInfo();

            this.ResumeLayout();
        }

        /// <summary>
        /// Reads the Matrix header, rebuilds the grid's columns and binds a fresh table. Rows[0] is
        /// read without a check, so MatrixID must match an existing Matrix row.
        /// </summary>
        private void LoadMatrixInfo()
        {
            if (MatrixID == ObjectId.Empty)
            {
                MatrixID = new ObjectId(cboLoad.SelectedValue.AsString());
            }
            DataTable tb = DbConnect.Select("Select * From Matrix Where MatrixID=@0", DbConnect.CnMain, MatrixID);
            txtPaperID.Text = tb.Rows[0]["MatrixNbr"].AsString();
            txtPaperDescr.Text = tb.Rows[0]["Descr"].AsString();
            NoOfQuestion = Convert.ToInt32(tb.Rows[0]["NoOfQuestions"]);
            // Mentality columns are never requested here; difficulty columns are built only in
            // pick mode.
            DataTable tmp = CreateTmp(grdMain, false, IsChosen);
            LoadMatrix(tmp, ObjectId.Empty);
            grdMain.DataSource = tmp;
            if (IsChosen)
            {
                LoadQInfo();
                // Starts pick mode at target level 3, the middle of the 1 to 5 scale, when the
                // difficulty option is on (the designer checks it by default).
                if (optDiff.Checked) SetMatrix(3);
            }
            else
            {
                grdMain.Columns.Remove("SumRow");
            }
            // Null arguments refresh only the total label; the zero-blanking branch is skipped.
            grdMain_CellValidated(null, null);
            SetToolTip();
            ColumnDrop();
            // Runs after SetToolTip, so this matrix's own GroupYN replaces the per-class flag set
            // there. It matches grid rows to the view by index, so both must keep the same order.
            foreach (DataGridViewRow r in grdMain.Rows)
            {
                r.Cells[3].Tag = (grdMain.DataSource as DataTable).DefaultView[r.Index]["GroupYN"].ToString() == "True";
            }
        }
        /// <summary>
        /// Splits NoOfQuestion over the classes and gives the remainder, one each, to the first
        /// rows. For 10 questions and 4 classes: k=2, p=2, so the rows get 3, 3, 2, 2. An empty
        /// table returns before the division by zero. Only column "c" is written, which exists only
        /// in layout 0.
        /// </summary>
        private void AssignDefault(DataTable tb)
        {
            if (tb.Rows.Count == 0) return;
            int n = tb.Rows.Count;
            int k = NoOfQuestion / n;

            int p = NoOfQuestion % n;
            foreach (DataRow row in tb.Rows)
            {
                int I = p-- > 0 ? 1 : 0;
                row["c"] = k + I;
            }
        }
        /// <summary>
        /// Gives every count cell a tooltip with its class's total, group and child question
        /// counts. It also seeds the cell Tag from a MatrixDetail GroupYN of that class in any
        /// matrix, where "1" means true.
        /// </summary>
        private void SetToolTip()
        {
            DataTable tb;
            string tip = "";
            foreach (DataGridViewRow row in grdMain.Rows)
            {
                for (int i = startCol; i < grdMain.ColumnCount; i++)
                {
                    tb = DbConnect.Select("Select Count(QuestionNbr) From Question Where ClassID=@0", DbConnect.CnMain, new ObjectId(row.Cells["Column3"].Value.AsString()));
                    tip = "Tổng số câu: " + tb.Rows[0][0].AsString();
                    tb = DbConnect.Select("Select Count(QuestionNbr) From Question Where ifnull(GroupYN,0)=1 And ClassID=@0", DbConnect.CnMain, new ObjectId(row.Cells["Column3"].Value.AsString()));
                    tip += "\nSố câu hỏi nhóm: " + tb.Rows[0][0].AsString();
                    tb = DbConnect.Select("Select Count(QuestionID) From Question c Where Exists (Select 0 From Question Where c.ParentID=QuestionID And ClassID=@0)", DbConnect.CnMain, new ObjectId(row.Cells["Column3"].Value.AsString()));
                    row.Cells[i].ToolTipText = tip + "\nSố câu hỏi con: " + tb.Rows[0][0].AsString();
                    tb = DbConnect.Select("Select GroupYN From MatrixDetail Where ClassID=@0", DbConnect.CnMain, new ObjectId(row.Cells["Column3"].Value.AsString()));
                    if (tb.Rows.Count > 0)
                    {
                        row.Cells[i].Tag = tb.Rows[0][0].AsString() == "1";
                    }

                }
            }
        }
        /// <summary>
        /// Returns one row per class of the subject (ClassID, ClassNbr, Descr, SumRow) plus an int
        /// column per colList name and a bool GroupYN, and adds matching grid columns. Names are
        /// "c" plus an id, or "c&lt;mentality id&gt;_&lt;DiffID&gt;" when both are on. For DiffIDs
        /// 1 to 5 this yields c1..c5 with the level captions as headers.
        /// </summary>
        public DataTable CreateTmp(DataGridView grid, bool mental, bool degree)
        {
            DataTable tb = DbConnect.Select("Select ClassID, ClassNbr, Descr, 0 as SumRow From QClass Where SubjectID=@0 Order By SubjectID, ClassNbr", DbConnect.CnMain, PublicVars.CurPaperInfo.SubID);
            DataTable td = DbConnect.Select("Select * from DiffDegree Order By DiffID",DbConnect.CnMain);
            DataTable tm = DbConnect.Select("Select * From MentalityType Where SubjectID=@0", DbConnect.CnMain, PublicVars.CurPaperInfo.SubID);
            string v;
            int loop = 0;
            if (mental && degree)
            {
                m_Type = 3;
                colList = new string[td.Rows.Count * tm.Rows.Count];
                colText = new string[td.Rows.Count * tm.Rows.Count];
                foreach (DataRow rm in tm.Rows)
                {
                    foreach (DataRow rd in td.Rows)
                    {
                        v = "c" + rm["MentalityTypeID"].AsString();
                        v += "_" + rd["DiffID"];
                        colText[loop] = rm["MentalityTypeNbr"].AsString() + "/" + rd["Descr"].AsString();
                        colList[loop++] = v;
                    }
                }
            }
            else
                if (mental)
                {
                    colList = new string[tm.Rows.Count];
                    colText = new string[tm.Rows.Count];
                    m_Type = 2;
                    foreach (DataRow rm in tm.Rows)
                    {
                        v = "c" + rm["MentalityTypeID"].AsString();
                        colText[loop] = rm["MentalityTypeNbr"].AsString();
                        colList[loop++] = v;
                    }
                }
                else if (degree)
                {
                    colList = new string[td.Rows.Count];
                    colText = new string[td.Rows.Count];
                    m_Type = 1;
                    foreach (DataRow rd in td.Rows)
                    {
                        v = "c" + rd["DiffID"].AsString();
                        colText[loop] = rd["Descr"].AsString();
                        colList[loop++] = v;
                    }
                }
                else
                {
                    colList = new string[] {"c"};
                    colText = new string[] { "Số câu" };
                    m_Type = 0;
                }
            // Drops every grid column from startCol on, so repeated loads do not stack duplicate
            // columns. Columns before startCol bind to the new table by DataPropertyName.
            while (grid.Columns.Count > startCol)
            {
                grid.Columns.RemoveAt(startCol);
            }
            foreach (string s in colList)
            {
                tb.Columns.Add(s, typeof(int));
                tb.Columns[s].DefaultValue = 0;

            }
            loop = 0;
            int n1 = 0;
            foreach (string s in colList)
            {
                DataGridViewColumn col = new DataGridViewTextBoxColumn();
                col.HeaderText = colText[loop++];
                col.DataPropertyName = s;
                n1 = grid.Columns.Add(col);
                grid.Columns[n1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                grid.Columns[n1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            // The hidden GroupYN checkbox column is always the last grid column, which is why
            // ColumnDrop stops one short of the end.
            tb.Columns.Add("GroupYN", typeof(bool));
            grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "GroupYN", Visible = false });

            return tb;
        }
        /// <summary>
        /// Fills source from the MatrixDetail rows of MatrixID, or of pidFrom when that is not
        /// Empty. Without detail rows and pidFrom, edit mode gets an even default split and pick
        /// mode keeps the table untouched. Otherwise all count cells are zeroed first, then each
        /// detail row whose ClassID is in source sets "c" (edit) or SumRow (pick) plus GroupYN.
        /// When a class has several detail rows, the last one read wins.
        /// </summary>
        public void LoadMatrix(DataTable source, ObjectId pidFrom)
        {
            ObjectId pid = MatrixID;
            if (pidFrom != ObjectId.Empty) pid = pidFrom;
            // ClassID is the key and lookups use it; MatrixData later clears the key, because its
            // output holds several rows per class.
            source.PrimaryKey = new DataColumn[1] { source.Columns["ClassID"] };
            DataTable tb = DbConnect.Select("Select * From MatrixDetail Where MatrixID=@0", DbConnect.CnMain, pid);
            if (pidFrom == ObjectId.Empty && tb.Rows.Count == 0)
            {
                if (!IsChosen) AssignDefault(source);
                return;
            }
            foreach (DataRow row in source.Rows)
            {
                foreach (string col in colList)
                {
                    row[col] = 0;
                }
            }
            DataRow[] rows;
            foreach (DataRow row in tb.Rows)
            {
                rows = source.Select("ClassID='" + row["ClassID"]?.ToString() + "'");
                if (rows.Length > 0)
                {
                    if (!IsChosen)
                        rows[0]["c"] = row["Num"];
                    else
                        rows[0]["SumRow"] = row["Num"];
                    rows[0]["GroupYN"] = row["GroupYN"];
                }
            }
        }
        /// <summary>
        /// Lists distinct matrices of the subject that own detail rows, shown as "MatrixNbr-Descr"
        /// with MatrixID as the value.
        /// </summary>
        private void BuidMatrixList()
        {
            string cmd = "Select distinct a.MatrixID,MatrixNbr||'-'||Descr as D From Matrix a, MatrixDetail b Where a.MatrixID=b.MatrixID And a.SubjectID=@0";
            cboLoad.DataSource = DbConnect.Select(cmd, DbConnect.CnMain, PublicVars.CurPaperInfo.SubID);
            cboLoad.DisplayMember = "D";
            cboLoad.ValueMember = "MatrixID";
        }

        private void optMental_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Writes each row's column-3 Tag as 1 or 0 into that class's MatrixDetail rows. It only
        /// updates, so it must run after SaveMatrix inserts; a class with no positive count has no
        /// row to update.
        /// </summary>
        private void SaveGroupYN()
        {
            bool YN = false;
            foreach (DataGridViewRow row in grdMain.Rows)
            {
                YN = true.Equals(row.Cells[3].Tag);
                
                DbConnect.ExecSql("Update MatrixDetail Set GroupYN=" + (YN ? "1" : "0") + " Where ClassID=@0 And MatrixID=@1 ", DbConnect.CnMain, new ObjectId(row.Cells["Column3"].Value.AsString()), MatrixID);
            }
        }
        private void SaveMatrix()
        {             
            DbConnect.ExecSql("Delete From MatrixDetail Where MatrixID=@0",DbConnect.CnMain, MatrixID);
            foreach (DataRow row in (grdMain.DataSource as DataTable).Rows)
            {
                foreach (string s in colList)
                {
                    if (!string.IsNullOrEmpty(row[s].AsString()) && Convert.ToInt32(row[s]) > 0)
                    {
                        string cmd;
                        string para = "@0,@1,@3,0";
                        switch (m_Type)
                        {
                            case 0: cmd = "Insert Into MatrixDetail(MatrixID,ClassID,Num,Type)Values(" + para + ")";
                                break;
                            case 2:
                                cmd = "Insert Into MatrixDetail(MatrixID,ClassID,Num,Type,MentalID)Values(" + para + ",@2)";
                                break;
                            case 1: cmd = "Insert Into MatrixDetail(MatrixID,ClassID,Num,Type,DiffID)Values(" + para + ",@4)";
                                break;
                            case 3: cmd = "Insert Into MatrixDetail(MatrixID,ClassID,Num,Type,MentalID,DiffID)Values(" + para + ",@2,@4)";
                                break;
                            default: cmd = "";
                                break;
                        }
                        ObjectId pid;
                        // Layouts 0 and 1 carry no mentality id; the others cut it out of the
                        // column name after the leading "c".
                        pid = m_Type <= 1 ? ObjectId.Empty : m_Type == 3 ? new ObjectId(s.Substring(1, s.Length / 2)) : new ObjectId(s.Substring(1));
                        // In layout 1, column "c3" gives DiffID 3; in layout 0 the name "c" leaves
                        // nothing to parse, so the fallback 0 is used.
                        int diffID = (m_Type == 3 ? s.Substring((s.Length / 2) + 1) : s.Substring(1)).ParseInt(0);
                        DbConnect.ExecSql(cmd, DbConnect.CnMain, MatrixID, row["ClassID"], pid, row[s], diffID);
                    }
                }

            }
            SaveGroupYN();
        }
        /// <summary>
        /// Only edit mode writes to the database; pick mode just returns Yes so the caller can read
        /// MatrixData.
        /// </summary>
        protected override void RunCmdDefault()
        {
            if (!IsChosen) 
                SaveMatrix();
            DialogResult = DialogResult.Yes;
        }

        private void bnOK_Click(object sender, System.EventArgs e)
        {
            RunCmdDefault();
        }

        /// <summary>
        /// Switches to the selected matrix and rebuilds the whole grid, which drops any unsaved
        /// edits.
        /// </summary>
        private void bnLoad_Click(object sender, EventArgs e)
        {
            if (cboLoad.SelectedIndex >= 0)
            {
                MatrixID = new ObjectId(cboLoad.SelectedValue.AsString());
                LoadMatrixInfo();
            }
        }
        /// <summary>
        /// Sums every colList cell in every row. Convert throws on DBNull or non-numeric cells, and
        /// the empty catch skips them, so blank cells count as 0.
        /// </summary>
        public int CountQuest(DataGridView g)
        {
            int count = 0;
            foreach (DataRow row in (g.DataSource as DataTable).Rows)
            {
                for (int i = 0; i < colList.Length; i++)
                {
                    try
                    {
                        count += Convert.ToInt32(row[colList[i]]);
                    }
                    catch { }
                }

            }
            return count;
        }

        /// <summary>
        /// After the total label is refreshed, a committed 0 becomes DBNull so that zero cells show
        /// blank.
        /// </summary>
        private void grdMain_CellValidated(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            int n = CountQuest(grdMain);
            txtSum.Text = n.AsString();
            try
            {
                if (e != null)
                {
                    if (grdMain[e.ColumnIndex, e.RowIndex].Value?.Equals(0)==true)
                        grdMain[e.ColumnIndex, e.RowIndex].Value = DBNull.Value;
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks only count columns with non-empty input. ToUInt16 rejects negative, fractional or
        /// over-large text and lands in the catch. The new total is the current total plus the new
        /// value minus the old: with a total of 40, an old value of 5 and a new value of 8 against
        /// NoOfQuestion 42, 43 is rejected.
        /// </summary>
        private void grdMain_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= startCol && !string.IsNullOrEmpty(e.FormattedValue.AsString()))
                {
                    UInt16 i = Convert.ToUInt16(e.FormattedValue);
                    int v = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ParseInt(0);
                    int count = CountQuest(grdMain);
                    if (count + i - v > NoOfQuestion)
                    {
                        MsgBox.Show(string.Format("Số câu hỏi chọn {0} đã vượt quá {1}!", count + i - v, NoOfQuestion));
                        e.Cancel = true;
                    }
                }
            }
            catch
            {
                MsgBox.Show("Nhập vào số nguyên dương!");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The menu is detached on every press, so it appears only for a right-click on a column-3
        /// cell. That cell is selected, and the menu's check is set from its Tag.
        /// </summary>
        private void grdMain_MouseDown(object sender, MouseEventArgs e)
        {
            grdMain.ContextMenuStrip = null;
            DataGridView.HitTestInfo hit = grdMain.HitTest(e.X, e.Y);
            if (e.Button != MouseButtons.Right) return;

            if (hit.Type == DataGridViewHitTestType.Cell && hit.ColumnIndex == 3)
            {
                CurrentCell = grdMain[hit.ColumnIndex, hit.RowIndex];
                CurrentCell.Selected = true;
                mnuGroupYN.Checked = true.Equals(CurrentCell.Tag);
                grdMain.ContextMenuStrip = contextMenuStrip1;
            }
        }

        /// <summary>
        /// Fires on clicks and also when MouseDown sets Checked, which rewrites the same value.
        /// </summary>
        private void mnuGroupYN_CheckedChanged(object sender, EventArgs e)
        {
            if (CurrentCell != null)
            {
                CurrentCell.Tag = mnuGroupYN.Checked;
            }
        }
        /// <summary>
        /// Rebuilds QInfo in two passes. First, one entry per class in this matrix's detail, with
        /// slot 0 set from the first row read. Then, bank question counts by class and DiffID,
        /// leaving out group questions and, when the free-only box is checked, questions whose Used
        /// value is above 0, stored at slot DiffID for classes already present.
        /// </summary>
        void LoadQInfo()
        {
            DataTable classQnum = DbConnect.Select("Select ClassID, num From MatrixDetail Where MatrixID=@0",DbConnect.CnMain, MatrixID);
            QInfo.Clear();
            foreach (DataRow row in classQnum.Rows)
            {
                if (!QInfo.ContainsKey(row["ClassID"]))
                {
                    int[] ii = new int[6];
                    QInfo.Add(row["ClassID"], ii);
                    ii[0] = Convert.ToInt32(row["num"]);
                }
            }
            string cmd = "Select ClassID, DiffID, count(questionnbr) as num From Question Where OSubjectID=@0 And ifnull(GroupYN,0)<>1 ";
            if (chkFreeOnly.Checked)
            {
                cmd += "And case when Used is null then 0 else Used end<=0 ";
            }
            cmd += "Group By ClassID,DiffID";
            DataTable qInfo = DbConnect.Select(cmd,DbConnect.CnMain, PublicVars.CurPaperInfo.SubID);
            foreach (DataRow row in qInfo.Rows)
            {
                if (QInfo.ContainsKey(row["ClassID"]))
                {
                    int[] ii = (int[])QInfo[row["ClassID"]];
                    ii[row["DiffID"].ParseInt(0)] = row["num"].ParseInt(0);
                }
            }
        }
        /// <summary>
        /// Weighted mean level over rows with a positive SumRow, doubled and rounded to the
        /// slider's scale. Two questions at level 2 and two at level 4 give sum1=12 and sum2=4, so
        /// 12/4*2 = 6. With nothing counted it returns 6.
        /// </summary>
        private int CalcDiff()
        {
            double sum1 = 0, sum2 = 0;
            foreach (DataRow r in (grdMain.DataSource as DataTable).Rows)
            {
                try
                {
                    if (r["SumRow"].ParseInt(0) > 0)
                    {
                        for (int i = 1; i <= 5; i++)
                        {
                            sum1 += r["c" + i.AsString()].ParseInt(0) * i;
                            sum2 += r["c" + i.AsString()].ParseInt(0);
                        }
                    }
                }
                catch { };
            }
            if (sum2 > 0)
                return Convert.ToInt32(sum1 / sum2 * 2);
            else
                return 6;
        }
        /// <param name="diff">Giá trị độ khó mong muốn</param>
        /// <returns>Độ khó thực tế</returns>
        private double SetMatrix(double diff)
        {
            int[] RowArr = new int[6];
            double sumDiff = 0;
            DataTable matrixTable = grdMain.DataSource as DataTable;
            DataRow[] dr;

            foreach (object key in QInfo.Keys)
            {
                (QInfo[key] as int[]).CopyTo(RowArr, 0);
                // xac dinh so cau hoi tu cac muc do khac nhau trong ngan hang de dam bao do kho theo yeu cau trung binh
                sumDiff += SetMatrix(diff, ref RowArr);
                // dua so cau hoi vao lai ma tran
                dr = matrixTable.Select("ClassID='" + key.AsString() + "'");
                if (dr.Length > 0)
                {
                    for (int i = 1; i <= 5; i++)
                        dr[0]["c" + i.AsString()] = RowArr[i];
                }
            }
            // tinh do kho trung binh thuc te
            int d = CalcDiff();
            track2.Value = d;
            return d;

        }
        /// <summary>
        /// Xác định số lượng câu hỏi theo độ khó trong 1 row để đảm bảo độ khó thực tế trong row xấp xỉ ghần nhất với độ khó trung bình mong muốn
        /// </summary>
        /// <param name="diff">Độ khó trung bình mong muốn</param>
        /// <param name="row">[Tổng số câu hỏi, độ khó 1, độ khó 2, ...., độ khó 5]</param>
        /// <returns></returns>
        private double SetMatrix(double diff, ref int[] row)
        {
            int[] res = new int[6];
            int r = 0;
            if (diff == 1)
            {
                res[1] = Math.Min(row[1], row[0]);
                r = 2;
                while (SumClass(res) < row[0] && r < 6)
                {
                    res[r] += Math.Min(row[0] - SumClass(res), row[r++]);
                }
            }
            else
            if (diff == 1.5)
            {
                res[1] = Math.Min(row[1] / 2 + row[1] % 2, row[0]);
                r = 2;
                while (SumClass(res) < row[0] && r < 6)
                {
                    res[r] += Math.Min(row[0] - SumClass(res), row[r++]);
                }
            }
            else
            if (diff == 4.5)
            {
                res[5] = Math.Min(row[5] / 2 + row[5] % 2, row[0]);
                r = 4;
                while (SumClass(res) < row[0] && r > 0)
                {
                    res[r] += Math.Min(row[0] - SumClass(res), row[r--]);
                }
            }
            else
            if (diff >= 5)
            {
                res[5] = Math.Min(row[5], row[0]);
                r = 4;
                while (SumClass(res) < row[0] && r > 0)
                {
                    res[r] += Math.Min(row[0] - SumClass(res), row[r--]);
                }
            }
            else
            {
                // Balanced split: each level first gets up to total/5, then levels 1 to 5 take one
                // more in turn until the total is reached. The 1000-step cap ends the loop once
                // the bank runs dry. With total 7 and ample stock: 1 each, then levels 1 and 2 get
                // one more, giving 2,2,1,1,1. The passed array is decremented here, which is why
                // the caller passes a copy of QInfo's array.
                int h = 0;
                for (r = 1; r <= 5; r++)
                {
					h = Math.Min(row[r], row[0] / 5);
					res[r] += h;
                    row[r] = Math.Max(0, row[r] - h);
                }

                 r = 1;
                 int iEv = 1000;
				 while (SumClass(res) < row[0] && r <= 5 && iEv-- > 0)
                {
					h = Math.Min(1, row[r]);
					res[r] += h;
                    row[r] = Math.Max(0, row[r] - h);
  					r=r%5+1;
                }
            }
            int sum = 0;
            r = 1;
            while (r < 6)
            {
                sum += r * res[r++];
            }
            res[0] = row[0];
            row = res;
            return (double)sum / (double)res[0];
        }
        /// <summary>
        /// Counts levels 1 to 5 only; slot 0 holds the wanted total.
        /// </summary>
        private int SumClass(int[] row)
        {
            int result = 0;
            for (int i = 1; i <= 5; i++)
                result += row[i];
            return result;
        }

        /// <summary>
        /// Slider values 1 to 11 halve to targets 0.5 to 5.5 in half steps.
        /// </summary>
        private void track1_ValueChanged(object sender, EventArgs e)
        {
            SetMatrix((double)track1.Value / 2);
        }

        /// <summary>
        /// Bank counts depend on the free-only filter, so they are reloaded before redistributing.
        /// </summary>
        private void chkFreeOnly_CheckedChanged(object sender, EventArgs e)
        {
            LoadQInfo();
            SetMatrix((double)track1.Value / 2);
        }

        /// <summary>
        /// First copies each row's column-3 Tag into GroupYN and accepts changes. Without the
        /// difficulty option it returns a copy with Num set from SumRow, one row per class. With
        /// it, it returns an empty clone filled with one row per class and level with a positive
        /// count, carrying ClassID, DiffID, Num and GroupYN. Both shapes gain DiffID, MentalID and
        /// Num, and the ClassID key is cleared.
        /// </summary>
        public DataTable MatrixData
        {
            get
            {
                DataTable tb = grdMain.DataSource as DataTable;
                foreach (DataGridViewRow row in grdMain.Rows.OfType<DataGridViewRow>().Where(x => !x.IsNewRow))
                {
                    DataRowView rv = row.DataBoundItem as DataRowView;
                    if (true.Equals(row.Cells[3].Tag))
                    {
                        rv["GroupYN"] = true;
                    }
                    else
                    {
                        rv["GroupYN"] = false;
                    }
                }
                tb.AcceptChanges();
                DataTable res = optDiff.Checked ? tb.Clone() : tb.Copy();
                res.Columns.Add("DiffID", typeof(int));
                res.Columns.Add("MentalID");
                res.Columns.Add("Num", typeof(int));
                res.PrimaryKey = new DataColumn[0];

                if (!optDiff.Checked)
                {
                    foreach (DataRow row in res.Rows)
                    {
                        row["Num"] = row["SumRow"];
                    }
                    return res;
                }

                foreach (DataGridViewRow row in grdMain.Rows.OfType<DataGridViewRow>().Where(x => !x.IsNewRow))
                {
                    DataRowView rv = row.DataBoundItem as DataRowView;
                    for (int i = 1; i <= 5; i++)
                    {
                        try
                        {
                            if (rv["c" + i.AsString()].ParseInt(0) > 0)
                            {
                                DataRow newRow = res.NewRow();
                                newRow["ClassID"] = rv["ClassID"];
                                newRow["DiffID"] = i;
                                newRow["Num"] = rv["c" + i.AsString()];
                                newRow["GroupYN"] = rv["GroupYN"];
                                res.Rows.Add(newRow);
                            }
                        }
                        catch (Exception) { }
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Turning the option on redistributes at the current target; turning it off zeroes c1..c5,
        /// so only SumRow carries counts. It then shows or hides the level columns and enables the
        /// target slider to match.
        /// </summary>
        private void optDiff_CheckedChanged(object sender, EventArgs e)
        {
            if (optDiff.Checked)
            {
                SetMatrix((double)track1.Value / 2);
            }
            else
            {
                foreach (DataRow row in (grdMain.DataSource as DataTable).Rows)
                {
                    for (int i = 1; i <= 5; i++)
                        row["c" + i.AsString()] = 0;
                }
            }
            ColumnDrop();
            track1.Enabled = optDiff.Checked;
        }
        /// <summary>
        /// Only pick mode is affected; the level columns from startCol up to, but not including,
        /// the trailing GroupYN column follow the difficulty option.
        /// </summary>
        private void ColumnDrop()
        {
            if (IsChosen)
                for (int i = startCol; i < grdMain.Columns.Count - 1; i++)
                {
                    grdMain.Columns[i].Visible = optDiff.Checked;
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. Both sliders run from 1 to 11 and start at 6, the scale that
        /// track1_ValueChanged halves and CalcDiff doubles.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatrixDetail));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txtPaperID = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txtPaperDescr = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel3 = new PmtSoft.Windows.Forms.PmtLabel();
            this.cboLoad = new PmtSoft.Windows.Forms.PmtComboBox();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pmtLabel4 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txtSum = new PmtSoft.Windows.Forms.PmtLabel();
            this.optDiff = new PmtSoft.Windows.Forms.PmtCheckBox();
            this.optMental = new PmtSoft.Windows.Forms.PmtCheckBox();
            this.bnLoad = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuGroupYN = new System.Windows.Forms.ToolStripMenuItem();
            this.pmtLabel5 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel6 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pnlTrack = new PmtSoft.Windows.Forms.PmtPanel();
            this.track2 = new PmtSoft.Windows.Forms.PmtColorSlider();
            this.track1 = new PmtSoft.Windows.Forms.PmtColorSlider();
            this.chkFreeOnly = new PmtSoft.Windows.Forms.PmtCheckBox();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.pnlTrack.SuspendLayout();
            this.SuspendLayout();
            // 
            // gLine1
            // 
            this.gLine1.Size = new System.Drawing.Size(853, 2);
            // 
            // LineLabel
            // 
            this.LineLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LineLabel.Location = new System.Drawing.Point(-1, 497);
            this.LineLabel.Size = new System.Drawing.Size(875, 2);
            // 
            // shadow
            // 
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(837, 20);
            this.shadow.Text = "Chỉnh Sửa Ma Trận";
            // 
            // images
            // 
            this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
            this.images.Images.SetKeyName(0, "");
            this.images.Images.SetKeyName(1, "");
            this.images.Images.SetKeyName(2, "");
            this.images.Images.SetKeyName(3, "");
            this.images.Images.SetKeyName(4, "");
            this.images.Images.SetKeyName(5, "");
            this.images.Images.SetKeyName(6, "");
            this.images.Images.SetKeyName(7, "");
            this.images.Images.SetKeyName(8, "");
            this.images.Images.SetKeyName(9, "");
            this.images.Images.SetKeyName(10, "");
            this.images.Images.SetKeyName(11, "");
            this.images.Images.SetKeyName(12, "");
            this.images.Images.SetKeyName(13, "");
            this.images.Images.SetKeyName(14, "");
            this.images.Images.SetKeyName(15, "");
            this.images.Images.SetKeyName(16, "");
            this.images.Images.SetKeyName(17, "");
            this.images.Images.SetKeyName(18, "");
            this.images.Images.SetKeyName(19, "");
            this.images.Images.SetKeyName(20, "");
            this.images.Images.SetKeyName(21, "");
            this.images.Images.SetKeyName(22, "");
            this.images.Images.SetKeyName(23, "");
            this.images.Images.SetKeyName(24, "");
            this.images.Images.SetKeyName(25, "");
            this.images.Images.SetKeyName(26, "");
            this.images.Images.SetKeyName(27, "");
            this.images.Images.SetKeyName(28, "");
            this.images.Images.SetKeyName(29, "");
            this.images.Images.SetKeyName(30, "");
            this.images.Images.SetKeyName(31, "");
            this.images.Images.SetKeyName(32, "");
            this.images.Images.SetKeyName(33, "check.bmp");
            // 
            // bnOK1
            // 
            this.bnOK1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnOK1.FlatAppearance.BorderSize = 0;
            this.bnOK1.Location = new System.Drawing.Point(650, 515);
            this.bnOK1.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnExit1
            // 
            this.bnExit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new System.Drawing.Point(735, 515);
            this.bnExit1.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(837, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 554);
            this.stInfo.Size = new System.Drawing.Size(837, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 717;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(837, 20);
            this.lblTitle.Text = "Chỉnh Sửa Ma Trận";
            // 
            // pmtLabel1
            // 
            this.pmtLabel1.AutoSize = true;
            this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel1.Location = new System.Drawing.Point(21, 36);
            this.pmtLabel1.Name = "pmtLabel1";
            this.pmtLabel1.Size = new System.Drawing.Size(61, 13);
            this.pmtLabel1.TabIndex = 3;
            this.pmtLabel1.Text = "Mã ma trận";
            // 
            // txtPaperID
            // 
            this.txtPaperID.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtPaperID.ForeColor = System.Drawing.Color.Navy;
            this.txtPaperID.Location = new System.Drawing.Point(97, 33);
            this.txtPaperID.Name = "txtPaperID";
            this.txtPaperID.ReadOnly = true;
            this.txtPaperID.Size = new System.Drawing.Size(84, 20);
            this.txtPaperID.TabIndex = 4;
            this.txtPaperID.WaterMarkColor = System.Drawing.Color.Gray;
            this.txtPaperID.WaterMarkText = "";
            // 
            // pmtLabel2
            // 
            this.pmtLabel2.AutoSize = true;
            this.pmtLabel2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel2.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel2.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel2.Location = new System.Drawing.Point(187, 36);
            this.pmtLabel2.Name = "pmtLabel2";
            this.pmtLabel2.Size = new System.Drawing.Size(65, 13);
            this.pmtLabel2.TabIndex = 5;
            this.pmtLabel2.Text = "Tên ma trận";
            // 
            // txtPaperDescr
            // 
            this.txtPaperDescr.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtPaperDescr.ForeColor = System.Drawing.Color.Navy;
            this.txtPaperDescr.Location = new System.Drawing.Point(258, 33);
            this.txtPaperDescr.Name = "txtPaperDescr";
            this.txtPaperDescr.ReadOnly = true;
            this.txtPaperDescr.Size = new System.Drawing.Size(310, 20);
            this.txtPaperDescr.TabIndex = 6;
            this.txtPaperDescr.WaterMarkColor = System.Drawing.Color.Gray;
            this.txtPaperDescr.WaterMarkText = "";
            // 
            // pmtLabel3
            // 
            this.pmtLabel3.AutoSize = true;
            this.pmtLabel3.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel3.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel3.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel3.Location = new System.Drawing.Point(3, 86);
            this.pmtLabel3.Name = "pmtLabel3";
            this.pmtLabel3.Size = new System.Drawing.Size(72, 13);
            this.pmtLabel3.TabIndex = 11;
            this.pmtLabel3.Text = "Chọn ma trận";
            // 
            // cboLoad
            // 
            this.cboLoad.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cboLoad.ForeColor = System.Drawing.Color.Navy;
            this.cboLoad.FormattingEnabled = true;
            this.cboLoad.LimitToList = true;
            this.cboLoad.Location = new System.Drawing.Point(107, 82);
            this.cboLoad.Name = "cboLoad";
            this.cboLoad.Size = new System.Drawing.Size(196, 21);
            this.cboLoad.TabIndex = 12;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdMain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.SumRow});
            this.grdMain.Location = new System.Drawing.Point(24, 81);
            this.grdMain.MultiSelect = false;
            this.grdMain.Name = "grdMain";
            this.grdMain.RowHeadersWidth = 20;
            this.grdMain.Size = new System.Drawing.Size(783, 361);
            this.grdMain.TabIndex = 14;
            this.grdMain.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellValidated);
            this.grdMain.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.grdMain_CellValidating);
            this.grdMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdMain_MouseDown);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "ClassNbr";
            this.Column1.HeaderText = "Mã ĐVKT";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 90;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Descr";
            this.Column2.HeaderText = "Đơn vị Kiến thức";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 250;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "ClassID";
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Visible = false;
            // 
            // SumRow
            // 
            this.SumRow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.SumRow.DataPropertyName = "SumRow";
            this.SumRow.HeaderText = "Tổng";
            this.SumRow.Name = "SumRow";
            this.SumRow.ReadOnly = true;
            this.SumRow.Width = 61;
            // 
            // pmtLabel4
            // 
            this.pmtLabel4.AutoSize = true;
            this.pmtLabel4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
            this.pmtLabel4.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel4.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel4.Location = new System.Drawing.Point(20, 63);
            this.pmtLabel4.Name = "pmtLabel4";
            this.pmtLabel4.Size = new System.Drawing.Size(151, 13);
            this.pmtLabel4.TabIndex = 15;
            this.pmtLabel4.Text = "Tổng số câu hỏi trong ma trận";
            // 
            // txtSum
            // 
            this.txtSum.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.txtSum.FontShadow = System.Drawing.Color.Transparent;
            this.txtSum.ForeColor = System.Drawing.Color.Navy;
            this.txtSum.Location = new System.Drawing.Point(187, 63);
            this.txtSum.Name = "txtSum";
            this.txtSum.Size = new System.Drawing.Size(51, 13);
            this.txtSum.TabIndex = 16;
            this.txtSum.Text = "Mã đề thi";
            this.txtSum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // optDiff
            // 
            this.optDiff.AutoSize = true;
            this.optDiff.Checked = true;
            this.optDiff.CheckState = System.Windows.Forms.CheckState.Checked;
            this.optDiff.ForeColor = System.Drawing.Color.Navy;
            this.optDiff.Location = new System.Drawing.Point(451, 62);
            this.optDiff.Name = "optDiff";
            this.optDiff.Size = new System.Drawing.Size(117, 17);
            this.optDiff.TabIndex = 8;
            this.optDiff.Text = "Có xét theo độ khó";
            this.optDiff.UseVisualStyleBackColor = true;
            this.optDiff.CheckedChanged += new System.EventHandler(this.optDiff_CheckedChanged);
            // 
            // optMental
            // 
            this.optMental.AutoSize = true;
            this.optMental.Enabled = false;
            this.optMental.ForeColor = System.Drawing.Color.Navy;
            this.optMental.Location = new System.Drawing.Point(375, 94);
            this.optMental.Name = "optMental";
            this.optMental.Size = new System.Drawing.Size(130, 17);
            this.optMental.TabIndex = 7;
            this.optMental.Text = "Theo hình thức tư duy";
            this.optMental.UseVisualStyleBackColor = true;
            this.optMental.Visible = false;
            this.optMental.Click += new System.EventHandler(this.optMental_CheckedChanged);
            // 
            // bnLoad
            // 
            this.bnLoad.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
            this.bnLoad.BackColor = System.Drawing.Color.Transparent;
            this.bnLoad.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnLoad.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnLoad.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnLoad.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnLoad.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnLoad.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnLoad.FadingSpeed = 35;
            this.bnLoad.FlatAppearance.BorderSize = 0;
            this.bnLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnLoad.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnLoad.ForeColor = System.Drawing.Color.Navy;
            this.bnLoad.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnLoad.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.None;
            this.bnLoad.ImageOffset = 0;
            this.bnLoad.IsPressed = false;
            this.bnLoad.KeepPress = false;
            this.bnLoad.Location = new System.Drawing.Point(309, 79);
            this.bnLoad.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnLoad.MenuPos = new System.Drawing.Point(0, 0);
            this.bnLoad.Name = "bnLoad";
            this.bnLoad.Radius = 4;
            this.bnLoad.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.No;
            this.bnLoad.Size = new System.Drawing.Size(63, 26);
            this.bnLoad.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnLoad.SplitDistance = 0;
            this.bnLoad.TabIndex = 78;
            this.bnLoad.Text = "Tải";
            this.bnLoad.Title = "";
            this.bnLoad.UseVisualStyleBackColor = true;
            this.bnLoad.Click += new System.EventHandler(this.bnLoad_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGroupYN});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(167, 26);
            // 
            // mnuGroupYN
            // 
            this.mnuGroupYN.CheckOnClick = true;
            this.mnuGroupYN.Name = "mnuGroupYN";
            this.mnuGroupYN.Size = new System.Drawing.Size(166, 22);
            this.mnuGroupYN.Text = "Có câu hỏi nhóm";
            this.mnuGroupYN.CheckedChanged += new System.EventHandler(this.mnuGroupYN_CheckedChanged);
            // 
            // pmtLabel5
            // 
            this.pmtLabel5.AutoSize = true;
            this.pmtLabel5.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel5.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel5.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel5.Location = new System.Drawing.Point(3, 34);
            this.pmtLabel5.Name = "pmtLabel5";
            this.pmtLabel5.Size = new System.Drawing.Size(67, 13);
            this.pmtLabel5.TabIndex = 80;
            this.pmtLabel5.Text = "Chọn độ khó";
            // 
            // pmtLabel6
            // 
            this.pmtLabel6.AutoSize = true;
            this.pmtLabel6.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel6.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel6.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel6.Location = new System.Drawing.Point(354, 34);
            this.pmtLabel6.Name = "pmtLabel6";
            this.pmtLabel6.Size = new System.Drawing.Size(133, 13);
            this.pmtLabel6.TabIndex = 81;
            this.pmtLabel6.Text = "Độ khó thực tế từ ma trận";
            // 
            // pnlTrack
            // 
            this.pnlTrack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTrack.Controls.Add(this.track2);
            this.pnlTrack.Controls.Add(this.track1);
            this.pnlTrack.Controls.Add(this.pmtLabel5);
            this.pnlTrack.Controls.Add(this.pmtLabel6);
            this.pnlTrack.Controls.Add(this.cboLoad);
            this.pnlTrack.Controls.Add(this.pmtLabel3);
            this.pnlTrack.Controls.Add(this.bnLoad);
            this.pnlTrack.Location = new System.Drawing.Point(19, 433);
            this.pnlTrack.Name = "pnlTrack";
            this.pnlTrack.Size = new System.Drawing.Size(777, 118);
            this.pnlTrack.TabIndex = 83;
            // 
            // track2
            // 
            this.track2.BackColor = System.Drawing.Color.Transparent;
            this.track2.BarInnerColor = System.Drawing.Color.Silver;
            this.track2.BarOuterColor = System.Drawing.Color.Gainsboro;
            this.track2.BarPenColor = System.Drawing.Color.LimeGreen;
            this.track2.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.track2.ElapsedOuterColor = System.Drawing.Color.LawnGreen;
            this.track2.LargeChange = ((uint)(1u));
            this.track2.Location = new System.Drawing.Point(495, 28);
            this.track2.Maximum = 11;
            this.track2.Minimum = 1;
            this.track2.Name = "track2";
            this.track2.Size = new System.Drawing.Size(234, 25);
            this.track2.SmallChange = ((uint)(1u));
            this.track2.TabIndex = 86;
            this.track2.Text = "/";
            this.track2.ThumbInnerColor = System.Drawing.Color.DarkGray;
            this.track2.ThumbOuterColor = System.Drawing.Color.Gray;
            this.track2.ThumbPenColor = System.Drawing.Color.DimGray;
            this.track2.ThumbRoundRectSize = new System.Drawing.Size(2, 2);
            this.track2.ThumbSize = 10;
            this.track2.Value = 6;
            // 
            // track1
            // 
            this.track1.BackColor = System.Drawing.Color.Transparent;
            this.track1.BarInnerColor = System.Drawing.Color.Silver;
            this.track1.BarOuterColor = System.Drawing.Color.Gainsboro;
            this.track1.BarPenColor = System.Drawing.Color.LimeGreen;
            this.track1.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.track1.ElapsedOuterColor = System.Drawing.Color.LawnGreen;
            this.track1.LargeChange = ((uint)(1u));
            this.track1.Location = new System.Drawing.Point(107, 28);
            this.track1.Maximum = 11;
            this.track1.Minimum = 1;
            this.track1.Name = "track1";
            this.track1.Size = new System.Drawing.Size(234, 25);
            this.track1.SmallChange = ((uint)(1u));
            this.track1.TabIndex = 85;
            this.track1.Text = "/";
            this.track1.ThumbInnerColor = System.Drawing.Color.DarkGray;
            this.track1.ThumbOuterColor = System.Drawing.Color.Gray;
            this.track1.ThumbPenColor = System.Drawing.Color.DimGray;
            this.track1.ThumbRoundRectSize = new System.Drawing.Size(2, 2);
            this.track1.ThumbSize = 10;
            this.track1.Value = 6;
            this.track1.ValueChanged += new System.EventHandler(this.track1_ValueChanged);
            // 
            // chkFreeOnly
            // 
            this.chkFreeOnly.AutoSize = true;
            this.chkFreeOnly.Checked = true;
            this.chkFreeOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFreeOnly.ForeColor = System.Drawing.Color.Navy;
            this.chkFreeOnly.Location = new System.Drawing.Point(258, 62);
            this.chkFreeOnly.Name = "chkFreeOnly";
            this.chkFreeOnly.Size = new System.Drawing.Size(177, 17);
            this.chkFreeOnly.TabIndex = 84;
            this.chkFreeOnly.Text = "Chỉ chọn những câu chưa ra đề";
            this.chkFreeOnly.UseVisualStyleBackColor = true;
            this.chkFreeOnly.CheckedChanged += new System.EventHandler(this.chkFreeOnly_CheckedChanged);
            // 
            // MatrixDetail
            // 
            this.ClientSize = new System.Drawing.Size(837, 554);
            this.Controls.Add(this.chkFreeOnly);
            this.Controls.Add(this.txtSum);
            this.Controls.Add(this.pmtLabel4);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.optDiff);
            this.Controls.Add(this.optMental);
            this.Controls.Add(this.txtPaperDescr);
            this.Controls.Add(this.pmtLabel1);
            this.Controls.Add(this.txtPaperID);
            this.Controls.Add(this.pmtLabel2);
            this.Controls.Add(this.pnlTrack);
            this.Name = "MatrixDetail";
            this.Text = "RalvaLio v2008.09A - Chương Trình Trộn Đề Thi Trắc Nghiệm";
            this.Load += new System.EventHandler(this.MatrixDetail_Load);
            this.Controls.SetChildIndex(this.gLine1, 0);
            this.Controls.SetChildIndex(this.pnlTrack, 0);
            this.Controls.SetChildIndex(this.pmtLabel2, 0);
            this.Controls.SetChildIndex(this.txtPaperID, 0);
            this.Controls.SetChildIndex(this.pmtLabel1, 0);
            this.Controls.SetChildIndex(this.txtPaperDescr, 0);
            this.Controls.SetChildIndex(this.optMental, 0);
            this.Controls.SetChildIndex(this.optDiff, 0);
            this.Controls.SetChildIndex(this.grdMain, 0);
            this.Controls.SetChildIndex(this.pmtLabel4, 0);
            this.Controls.SetChildIndex(this.txtSum, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.chkFreeOnly, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.pnlTrack.ResumeLayout(false);
            this.pnlTrack.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

	}
}
