/*
 * A dialog that builds a SQL SELECT over the Question table from its filter controls and runs it
 * once to check that it returns rows. If it does, the dialog closes with DialogResult.Yes and
 * leaves FilterString and ReplaceMode for the caller to read. PrepareSQL starts from MasterStr and
 * appends AdditionalFilter, and MasterReset sets both of them. If PaperID is set before the form
 * loads, the subject list is narrowed to that paper's subjects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa.Question
{
	public class QFilter : FormBase
	{
		private IContainer components;

		private PmtLabel pmtLabel1;

		private PmtLabel pmtLabel7;

		private PmtLabel pmtLabel8;

		private PmtLabel pmtLabel9;

		public PmtComboBox cboSubj;

		private PmtLabel pmtLabel20;

		private PmtTextBox edQuestIDFrom;

		private PmtTextBox edQuestIDTo;

		public PmtComboBox cboTheAnswer;

		private PmtLabel pmtLabel24;

		private PmtLabel pmtLabel25;

		private PmtNumericUpDown edNoOfAnswers;

		private PmtCustomPicker edInputDateFrom;

		private PmtGroupBox chkResult;

		private PmtRadioButton pmtRadioButton2;

		private PmtRadioButton pmtRadioButton1;

		private Button btnClearAll;

		private PmtCustomPicker edInputDateTo;

		public string FilterString;

		public string AdditionalFilter;

		public string SortBy;

		public string PaperID = "";

		public bool ReplaceMode;

		private string MasterStr;

		private const string DfltFilterStr = "SELECT * FROM Question Where ifnull(ChildYN,0)=0 ";

		public QFilter()
		{
			InitializeComponent();
			// PaperID is still empty here, so the list holds every subject; QFilter_Load rebuilds
			// it if a PaperID was assigned afterwards.
			BuildSubjectCombo();
		}

		public void MasterClear()
		{
			if (cboSubj.Enabled)
			{
				// Index 0 is the row added by addRowAll, which PrepareSQL treats as no subject
				// condition.
				cboSubj.SelectedIndex = 0;
			}

			edQuestIDFrom.Text = "";
			edQuestIDTo.Text = "";
			edInputDateFrom.Text = "";
			edInputDateTo.Text = "";
			edNoOfAnswers.Value = 0m;
			chkResult.Tag = 0;
		}

		public void MasterEnable()
		{
			cboSubj.Enabled = true;
			edNoOfAnswers.Enabled = true;
		}

		public void MasterReset()
		{
            MasterStr = "SELECT * FROM Question Where ifnull(ChildYN,0)=0 ";
			FilterString = "";
			AdditionalFilter = "";
		}

		private void QFilter_Load(object sender, EventArgs e)
		{
			if (PaperID != "")
			{
				BuildSubjectCombo();
				GetSubjectFromPP(PaperID);
			}
			// Value 0 matches the radio button tagged "0", which bnOK_Click reads as replace mode.
			chkResult.Value = 0;
		}

		private void GetSubjectFromPP(string paper)
		{
		}

		private void BuildSubjectCombo()
		{
			string selectCmd = "SELECT * FROM Subject ORDER BY Descr ASC";
			if (PaperID != "")
			{
				// PaperID is concatenated without quotes, so it must be numeric text.
				selectCmd = "SELECT * FROM Subject a, SamplePaperSubject b Where a.SubjectID = b.SubjectID And PaperID=" + PaperID + " ORDER BY Descr ASC";
			}
			PubFuncs.BindCombo(ref cboSubj, selectCmd, "SubjectID", "Descr", addRowAll: true);
		}

		/// <summary>
		/// Each filled control appends one AND clause. For example, subject 3 with From "Q'1" gives
		/// "... AND SubjectID='3' AND QuestionNbr&gt;='Q''1'", because single quotes are doubled.
		/// </summary>
		private void PrepareSQL()
		{
			FilterString = MasterStr;
			if (cboSubj.SelectedIndex > 0)
			{
				FilterString += $" AND SubjectID='{cboSubj.SelectedValue}'";
			}
			if (edQuestIDFrom.Text.Trim() != "")
			{
				FilterString = FilterString + " AND QuestionNbr>='" + edQuestIDFrom.Text.Replace("'", "''") + "'";
			}
			if (edQuestIDTo.Text.Trim() != "")
			{
				FilterString = FilterString + " AND QuestionNbr<='" + edQuestIDTo.Text.Trim().Replace("'", "''") + "'";
			}
			if (edInputDateFrom.CustomText != "")
			{
				FilterString = FilterString + " AND InputDate>='" + edInputDateFrom.Value.ToString("yyyy-MM-dd") + "'";
			}
			if (edInputDateTo.CustomText != "")
			{
				// The upper bound wraps InputDate in date() so values with a time part on the end
				// day still match.
				FilterString = FilterString + " AND date(InputDate)<='" + edInputDateTo.Value.ToString("yyyy-MM-dd") + "'";
			}
			// Zero means no condition; the control's Maximum limits the value to 5.
			if (edNoOfAnswers.Value != 0m)
			{
				FilterString = FilterString + " AND NoOfAnswers=" + StringFunctions.AsString(Convert.ToInt16(edNoOfAnswers.Value));
			}
			if (cboTheAnswer.Text != "")
			{
				// Item 0 is "Có" (rows with answers); item 1, "Không", selects rows where
				// NoOfAnswers is 0.
				if (cboTheAnswer.SelectedIndex == 0)
				{
					FilterString += " AND NoOfAnswers<>0";
				}
				else
				{
					FilterString += " AND NoOfAnswers=0";
				}
			}
			if (AdditionalFilter != "")
			{
				FilterString = FilterString + " AND " + AdditionalFilter;
			}
		}

		private void cboSubj_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Double-clicking empties the selection, which removes that combo's condition.
		/// </summary>
		private void ClearSelectedOfCombo(object s, MouseEventArgs e)
		{
			((ComboBox)s).SelectedIndex = -1;
		}

		private void cboMentality_NotInList(object sender, CancelEventArgs e)
		{
			if (!(((ComboBox)sender).Text == ""))
			{
				MsgBox.Show("Hãy chọn mục có trong danh sách!", ProductInfo.Value, MsgBoxButton.OK, MsgBoxIcon.Warning);
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Resets SelectedIndex to -1 when the text is cleared, so PrepareSQL sees no selection;
		/// cboTheAnswer shares this handler.
		/// </summary>
		private void cboSubj_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (((ComboBox)sender).Text == "")
				{
					((ComboBox)sender).SelectedIndex = -1;
				}
			}
			catch
			{
			}
		}

		private void btnClearAll_Click(object sender, EventArgs e)
		{
			MasterClear();
		}

		private void bnOK_Click(object sender, EventArgs e)
		{
			PrepareSQL();
			// When the query finds no rows, the dialog stays open and shows a warning.
			if (DbConnect.Select(FilterString).Rows.Count > 0)
			{
				// A radio value of "0" means replace the current results; "1" means merge with
				// them.
				ReplaceMode = StringFunctions.AsString(chkResult.Value) == "0";
				base.DialogResult = DialogResult.Yes;
				Close();
			}
			else
			{
				MsgBox.Show("Không tìm thấy câu hỏi theo điều kiện!", ProductInfo.Value, MsgBoxButton.OK, MsgBoxIcon.Warning);
			}
		}

		private void bnExit_Click(object sender, EventArgs e)
		{
			Close();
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
		/// bnOK1 and bnExit1, inherited from FormBase, are wired here to this form's handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelvaRa.Question.QFilter));
			this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel7 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel8 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel9 = new PmtSoft.Windows.Forms.PmtLabel();
			this.cboSubj = new PmtSoft.Windows.Forms.PmtComboBox();
			this.pmtLabel20 = new PmtSoft.Windows.Forms.PmtLabel();
			this.edQuestIDFrom = new PmtSoft.Windows.Forms.PmtTextBox();
			this.edQuestIDTo = new PmtSoft.Windows.Forms.PmtTextBox();
			this.cboTheAnswer = new PmtSoft.Windows.Forms.PmtComboBox();
			this.pmtLabel24 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel25 = new PmtSoft.Windows.Forms.PmtLabel();
			this.edNoOfAnswers = new PmtSoft.Windows.Forms.PmtNumericUpDown();
			this.edInputDateFrom = new PmtSoft.Windows.Forms.PmtCustomPicker();
			this.chkResult = new PmtSoft.Windows.Forms.PmtGroupBox();
			this.pmtRadioButton2 = new PmtSoft.Windows.Forms.PmtRadioButton();
			this.pmtRadioButton1 = new PmtSoft.Windows.Forms.PmtRadioButton();
			this.btnClearAll = new System.Windows.Forms.Button();
			this.edInputDateTo = new PmtSoft.Windows.Forms.PmtCustomPicker();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.lblTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edNoOfAnswers)).BeginInit();
			this.chkResult.SuspendLayout();
			this.SuspendLayout();
			this.LineLabel.Location = new System.Drawing.Point(-8, 520);
			this.LineLabel.Size = new System.Drawing.Size(704, 2);
			this.shadow.Size = new System.Drawing.Size(680, 20);
			this.shadow.Text = "Lọc Câu Hỏi";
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
			this.bnExit1.Location = new System.Drawing.Point(621, 533);
			this.bnExit1.Click += new System.EventHandler(bnExit_Click);
			this.bnOK1.Location = new System.Drawing.Point(558, 533);
			this.bnOK1.Click += new System.EventHandler(bnOK_Click);
			this.panelHeader.Size = new System.Drawing.Size(690, 20);
			this.stInfo.Location = new System.Drawing.Point(0, 568);
			this.stInfo.Size = new System.Drawing.Size(690, 0);
			this.statusBarPanel2.Width = 570;
			this.lblTitle.Size = new System.Drawing.Size(680, 20);
			this.lblTitle.Text = "Lọc Câu Hỏi";
			this.pmtLabel1.AutoSize = true;
			this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 8f);
			this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel1.Location = new System.Drawing.Point(33, 51);
			this.pmtLabel1.Name = "pmtLabel1";
			this.pmtLabel1.Size = new System.Drawing.Size(47, 13);
			this.pmtLabel1.TabIndex = 2;
			this.pmtLabel1.Text = "Môn học";
			this.pmtLabel7.AutoSize = true;
			this.pmtLabel7.Font = new System.Drawing.Font("Tahoma", 8f);
			this.pmtLabel7.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel7.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel7.Location = new System.Drawing.Point(33, 162);
			this.pmtLabel7.Name = "pmtLabel7";
			this.pmtLabel7.Size = new System.Drawing.Size(58, 13);
			this.pmtLabel7.TabIndex = 8;
			this.pmtLabel7.Text = "Mã câu hỏi";
			this.pmtLabel8.AutoSize = true;
			this.pmtLabel8.Font = new System.Drawing.Font("Tahoma", 8f);
			this.pmtLabel8.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel8.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel8.Location = new System.Drawing.Point(33, 188);
			this.pmtLabel8.Name = "pmtLabel8";
			this.pmtLabel8.Size = new System.Drawing.Size(59, 13);
			this.pmtLabel8.TabIndex = 9;
			this.pmtLabel8.Text = "Ngày nhập";
			this.pmtLabel9.AutoSize = true;
			this.pmtLabel9.Font = new System.Drawing.Font("Tahoma", 8f);
			this.pmtLabel9.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel9.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel9.Location = new System.Drawing.Point(368, 188);
			this.pmtLabel9.Name = "pmtLabel9";
			this.pmtLabel9.Size = new System.Drawing.Size(42, 13);
			this.pmtLabel9.TabIndex = 10;
			this.pmtLabel9.Text = "Đáp án";
			this.cboSubj.Font = new System.Drawing.Font("Tahoma", 8f);
			this.cboSubj.ForeColor = System.Drawing.Color.Navy;
			this.cboSubj.FormattingEnabled = true;
			this.cboSubj.LimitToList = true;
			this.cboSubj.Location = new System.Drawing.Point(160, 48);
			this.cboSubj.Name = "cboSubj";
			this.cboSubj.Size = new System.Drawing.Size(191, 21);
			this.cboSubj.TabIndex = 21;
			this.cboSubj.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(ClearSelectedOfCombo);
			this.cboSubj.SelectedIndexChanged += new System.EventHandler(cboSubj_SelectedIndexChanged);
			this.cboSubj.TextChanged += new System.EventHandler(cboSubj_TextChanged);
			this.pmtLabel20.AutoSize = true;
			this.pmtLabel20.Font = new System.Drawing.Font("Tahoma", 8f);
			this.pmtLabel20.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel20.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel20.Location = new System.Drawing.Point(368, 162);
			this.pmtLabel20.Name = "pmtLabel20";
			this.pmtLabel20.Size = new System.Drawing.Size(63, 13);
			this.pmtLabel20.TabIndex = 22;
			this.pmtLabel20.Text = "Số lựa chọn";
			this.edQuestIDFrom.Font = new System.Drawing.Font("Tahoma", 8f);
			this.edQuestIDFrom.ForeColor = System.Drawing.Color.Navy;
			this.edQuestIDFrom.Location = new System.Drawing.Point(160, 159);
			this.edQuestIDFrom.Name = "edQuestIDFrom";
			this.edQuestIDFrom.Size = new System.Drawing.Size(89, 20);
			this.edQuestIDFrom.TabIndex = 32;
			this.edQuestIDTo.Font = new System.Drawing.Font("Tahoma", 8f);
			this.edQuestIDTo.ForeColor = System.Drawing.Color.Navy;
			this.edQuestIDTo.Location = new System.Drawing.Point(262, 159);
			this.edQuestIDTo.Name = "edQuestIDTo";
			this.edQuestIDTo.Size = new System.Drawing.Size(89, 20);
			this.edQuestIDTo.TabIndex = 33;
			this.cboTheAnswer.Font = new System.Drawing.Font("Tahoma", 8f);
			this.cboTheAnswer.ForeColor = System.Drawing.Color.Navy;
			this.cboTheAnswer.FormattingEnabled = true;
			this.cboTheAnswer.Items.AddRange(new object[2] { "Có", "Không" });
			this.cboTheAnswer.LimitToList = true;
			this.cboTheAnswer.Location = new System.Drawing.Point(508, 185);
			this.cboTheAnswer.Name = "cboTheAnswer";
			this.cboTheAnswer.Size = new System.Drawing.Size(71, 21);
			this.cboTheAnswer.TabIndex = 34;
			this.cboTheAnswer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(ClearSelectedOfCombo);
			this.cboTheAnswer.TextChanged += new System.EventHandler(cboSubj_TextChanged);
			this.pmtLabel24.AutoSize = true;
			this.pmtLabel24.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.pmtLabel24.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel24.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel24.Location = new System.Drawing.Point(157, 143);
			this.pmtLabel24.Name = "pmtLabel24";
			this.pmtLabel24.Size = new System.Drawing.Size(22, 13);
			this.pmtLabel24.TabIndex = 47;
			this.pmtLabel24.Text = "Từ";
			this.pmtLabel25.AutoSize = true;
			this.pmtLabel25.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.pmtLabel25.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel25.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel25.Location = new System.Drawing.Point(259, 143);
			this.pmtLabel25.Name = "pmtLabel25";
			this.pmtLabel25.Size = new System.Drawing.Size(30, 13);
			this.pmtLabel25.TabIndex = 48;
			this.pmtLabel25.Text = "Đến";
			this.edNoOfAnswers.ForeColor = System.Drawing.Color.Navy;
			this.edNoOfAnswers.Location = new System.Drawing.Point(508, 159);
			this.edNoOfAnswers.Maximum = new decimal(new int[4] { 5, 0, 0, 0 });
			this.edNoOfAnswers.Name = "edNoOfAnswers";
			this.edNoOfAnswers.Size = new System.Drawing.Size(71, 20);
			this.edNoOfAnswers.TabIndex = 49;
			this.edInputDateFrom.CustomFormat = "dd/MM/yyyy";
			this.edInputDateFrom.CustomText = "";
			this.edInputDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.edInputDateFrom.Location = new System.Drawing.Point(160, 184);
			this.edInputDateFrom.Name = "edInputDateFrom";
			this.edInputDateFrom.Size = new System.Drawing.Size(89, 20);
			this.edInputDateFrom.TabIndex = 50;
			this.chkResult.Controls.Add(this.pmtRadioButton2);
			this.chkResult.Controls.Add(this.pmtRadioButton1);
			this.chkResult.ForeColor = System.Drawing.Color.Navy;
			this.chkResult.HasBorder = true;
			this.chkResult.Location = new System.Drawing.Point(36, 415);
			this.chkResult.Name = "chkResult";
			this.chkResult.Size = new System.Drawing.Size(297, 79);
			this.chkResult.TabIndex = 51;
			this.chkResult.TabStop = false;
			this.chkResult.Tag = "0";
			this.chkResult.Text = "Sắp xếp kết quả tìm kiếm";
			this.chkResult.Value = null;
			this.pmtRadioButton2.AutoSize = true;
			this.pmtRadioButton2.ForeColor = System.Drawing.Color.Navy;
			this.pmtRadioButton2.Location = new System.Drawing.Point(16, 45);
			this.pmtRadioButton2.Name = "pmtRadioButton2";
			this.pmtRadioButton2.Size = new System.Drawing.Size(170, 17);
			this.pmtRadioButton2.TabIndex = 1;
			this.pmtRadioButton2.TabStop = true;
			this.pmtRadioButton2.Tag = "1";
			this.pmtRadioButton2.Text = "Tổng hợp với kết quả đang có";
			this.pmtRadioButton2.UseVisualStyleBackColor = true;
			this.pmtRadioButton1.AutoSize = true;
			this.pmtRadioButton1.Checked = true;
			this.pmtRadioButton1.ForeColor = System.Drawing.Color.Navy;
			this.pmtRadioButton1.Location = new System.Drawing.Point(16, 19);
			this.pmtRadioButton1.Name = "pmtRadioButton1";
			this.pmtRadioButton1.Size = new System.Drawing.Size(149, 17);
			this.pmtRadioButton1.TabIndex = 0;
			this.pmtRadioButton1.TabStop = true;
			this.pmtRadioButton1.Tag = "0";
			this.pmtRadioButton1.Text = "Thay thế kết quả đang có";
			this.pmtRadioButton1.UseVisualStyleBackColor = true;
			this.btnClearAll.ForeColor = System.Drawing.Color.Navy;
			this.btnClearAll.Location = new System.Drawing.Point(20, 533);
			this.btnClearAll.Name = "btnClearAll";
			this.btnClearAll.Size = new System.Drawing.Size(98, 23);
			this.btnClearAll.TabIndex = 52;
			this.btnClearAll.Text = "Xóa điều kiện";
			this.btnClearAll.UseVisualStyleBackColor = true;
			this.btnClearAll.Click += new System.EventHandler(btnClearAll_Click);
			this.edInputDateTo.CustomFormat = "dd/MM/yyyy";
			this.edInputDateTo.CustomText = "";
			this.edInputDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.edInputDateTo.Location = new System.Drawing.Point(262, 184);
			this.edInputDateTo.Name = "edInputDateTo";
			this.edInputDateTo.Size = new System.Drawing.Size(89, 20);
			this.edInputDateTo.TabIndex = 55;
			this.AllowSizing = false;
			base.ClientSize = new System.Drawing.Size(690, 568);
			this.Controls.Add(this.edInputDateTo);
			this.Controls.Add(this.btnClearAll);
			this.Controls.Add(this.chkResult);
			this.Controls.Add(this.edInputDateFrom);
			this.Controls.Add(this.edNoOfAnswers);
			this.Controls.Add(this.pmtLabel25);
			this.Controls.Add(this.pmtLabel24);
			this.Controls.Add(this.cboTheAnswer);
			this.Controls.Add(this.edQuestIDTo);
			this.Controls.Add(this.edQuestIDFrom);
			this.Controls.Add(this.pmtLabel20);
			this.Controls.Add(this.cboSubj);
			this.Controls.Add(this.pmtLabel9);
			this.Controls.Add(this.pmtLabel8);
			this.Controls.Add(this.pmtLabel7);
			this.Controls.Add(this.pmtLabel1);
			base.Name = "QFilter";
			this.Load += new System.EventHandler(QFilter_Load);
			base.Controls.SetChildIndex(this.bnOK1, 0);
			base.Controls.SetChildIndex(this.bnExit1, 0);
			base.Controls.SetChildIndex(this.LineLabel, 0);
			base.Controls.SetChildIndex(this.pmtLabel1, 0);
			base.Controls.SetChildIndex(this.panelHeader, 0);
			base.Controls.SetChildIndex(this.stInfo, 0);
			base.Controls.SetChildIndex(this.pmtLabel7, 0);
			base.Controls.SetChildIndex(this.pmtLabel8, 0);
			base.Controls.SetChildIndex(this.pmtLabel9, 0);
			base.Controls.SetChildIndex(this.cboSubj, 0);
			base.Controls.SetChildIndex(this.pmtLabel20, 0);
			base.Controls.SetChildIndex(this.edQuestIDFrom, 0);
			base.Controls.SetChildIndex(this.edQuestIDTo, 0);
			base.Controls.SetChildIndex(this.cboTheAnswer, 0);
			base.Controls.SetChildIndex(this.pmtLabel24, 0);
			base.Controls.SetChildIndex(this.pmtLabel25, 0);
			base.Controls.SetChildIndex(this.edNoOfAnswers, 0);
			base.Controls.SetChildIndex(this.edInputDateFrom, 0);
			base.Controls.SetChildIndex(this.chkResult, 0);
			base.Controls.SetChildIndex(this.btnClearAll, 0);
			base.Controls.SetChildIndex(this.edInputDateTo, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.lblTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.edNoOfAnswers)).EndInit();
			this.chkResult.ResumeLayout(false);
			this.chkResult.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
