/*
 * Implements a dialog that edits one exam paper's options: the total question count, two
 * candidate-choice ranges (each a start question and a count), a comma-separated list of
 * question-group sizes, and a skip-swap flag. On load, the designer-built SQLite adapter fills a
 * DataTable from the Subject table, and a BindingSource filtered to the current paper's ID binds
 * the numeric boxes to that row. Pressing OK checks the two ranges first and the group list
 * second. It then writes the paper row and the subject group's skip flag, sets DialogResult.Yes
 * and closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelvaRa.Common;
using System.Collections.Generic;
using System.Linq;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Marker
{
	public class ExamSubOptions : FormBase
	{
		#region Vars

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Overwritten in Load with the current paper's ID; it is used only to build the binding
		/// filter.
		/// </summary>
		public LiteDB.ObjectId SubjectID = LiteDB.ObjectId.Empty;
		private System.Data.SQLite.SQLiteCommand sqlSelectCommand1;
		private System.Data.SQLite.SQLiteCommand sqlInsertCommand1;
		private System.Data.SQLite.SQLiteCommand sqlUpdateCommand1;
		private System.Data.SQLite.SQLiteCommand sqlDeleteCommand1;
		private System.Data.SQLite.SQLiteDataAdapter SQLiteDataAdapter;
		private System.Windows.Forms.BindingSource bindData;
		private System.Data.DataTable tbSubj = new System.Data.DataTable();
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel6;
		private System.Windows.Forms.NumericUpDown nNo2;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel8;
		private System.Windows.Forms.NumericUpDown nFrom2;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel7;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel9;
		private System.Windows.Forms.NumericUpDown nFrom1;
		private System.Windows.Forms.NumericUpDown nNo1;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel3;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel1;
		private PmtSoft.Windows.Forms.PmtCheckBox chkSkipSwapCheck;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel2;
		private System.Windows.Forms.NumericUpDown nNoQuests;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel4;
		private PmtSoft.Windows.Forms.PmtTextBox txtGroupList;

		#endregion

		#region Constructor

		public ExamSubOptions()
		{
			InitializeComponent();
			MaximizeBox = false;
			MinimizeBox = false;
		}

		#endregion
		private void ExamSubOptions_Load(object sender, System.EventArgs e)
		{
			// The select command needs its connection before Fill on the next lines can run.
			sqlSelectCommand1.Connection = base.BaseConnection;
			sqlInsertCommand1.Connection = base.BaseConnection;
			sqlUpdateCommand1.Connection = base.BaseConnection;
			SQLiteDataAdapter.Fill(tbSubj);
			bindData = new BindingSource(tbSubj,tbSubj.TableName);
			SubjectID = PublicVars.CurPaperInfo.ID;
			// The ObjectId is written as text inside quotes, so Current becomes the row whose
			// SubjectID column matches that text.
			bindData.Filter = "[SubjectID]='" + this.SubjectID + "'";
			// OnValidation pushes edits into the bound row only when the control validates; Save
			// reads the controls directly, not the row.
			nFrom1.DataBindings.Add("Value",bindData, "From1", true, DataSourceUpdateMode.OnValidation);
			nNo1.DataBindings.Add("Value",bindData, "NoQuest1", true, DataSourceUpdateMode.OnValidation);
			nFrom2.DataBindings.Add("Value",bindData, "From2", true, DataSourceUpdateMode.OnValidation);
			nNo2.DataBindings.Add("Value",bindData, "NoQuest2", true, DataSourceUpdateMode.OnValidation);
			nNoQuests.DataBindings.Add("Value", bindData, "NoOfQuestions", true, DataSourceUpdateMode.OnValidation);
			// The flag is read from the subject group's row, not the paper's row; a null column
			// value shows as unchecked.
			chkSkipSwapCheck.Checked = DbConnect.Select("select SkipSwap from subject where subjectnbr=@0", PublicVars.CurSubjectGroup.Nbr).AsEnumerable().FirstOrDefault().Field<bool?>(0) ?? false;
			// Group papers lock the ranges, and only papers that are neither group nor part papers
			// may change the question count.
			nFrom1.Enabled = nNo1.Enabled = nFrom2.Enabled = nNo2.Enabled = !PublicVars.CurPaperInfo.IsGroup;
			chkSkipSwapCheck.Enabled = PublicVars.CurPaperInfo.IsGroup || !PublicVars.CurPaperInfo.IsPartSub;
			nNoQuests.Enabled = !PublicVars.CurPaperInfo.IsGroup && !PublicVars.CurPaperInfo.IsPartSub;
			// The Office column holds the group list text.
			txtGroupList.Text = (bindData.Current as System.Data.DataRowView)["office"].ToString() ?? "0,0";
		}

		private void Save(string where, string group, object nbr)
		{
			DbConnect.ExecSql("Update Subject " +
				"Set SkipSwap=@0,Office=@1,NoOfQuestions=" + nNoQuests.Value.AsString() +
				",From1=" + nFrom1.Value.AsString() +
				",NoQuest1=" + nNo1.Value.AsString() +
				",From2=" + nFrom2.Value.AsString() +
				",NoQuest2=" + nNo2.Value.AsString() +
				" " + where, chkSkipSwapCheck.Checked, group, nbr);
			DbConnect.ExecSql("update subject set SkipSwap=@1 where subjectnbr=@0", PublicVars.CurSubjectGroup.Nbr, chkSkipSwapCheck.Checked);
		}

		protected override void RunCmdDefault()
		{
			if (!CheckOption())
				return;
			// With QuestCount 40, "10,15,15" passes (3 positive entries summing to 40), "10,x,30"
			// gives the format message (2 of 3 positive), and the default "0,0" skips both checks.
			string[] groups = txtGroupList.Text.Split(',');
			int groups_no = groups.Where(x => x.ParseInt(0) > 0).Count();
			if (groups_no > 0)
				if (groups.Length != groups_no ||
					groups.Sum(x => x.ParseInt(0)) != PublicVars.CurPaperInfo.QuestCount)
				{
					if (groups.Length != groups_no)
						MsgBox.Show("Nhóm câu hỏi không đúng!\nNhập số nguyên dương cách nhau bằng dấu phẩy.");
					else
						MsgBox.Show("Tổng số nhóm không đủ đề thi " + PublicVars.CurPaperInfo.QuestCount + ".");
					return;
				}

			// Office is saved as the split entries joined again with commas.
			Save("Where SubjectNbr=@2", string.Join(",",groups), PublicVars.CurPaperInfo.Nbr);
			DbTools.SkipSwapCheck = chkSkipSwapCheck.Checked;
			DialogResult = DialogResult.Yes;
			Close();
		}

		/// <summary>
		/// Runs only when either count is above zero. A range ends at from+count-1; with QuestCount
		/// 40, start 31 and count 10 ends at 40 and passes, while count 11 ends at 41 and fails.
		/// </summary>
		private bool CheckOption()
		{
			if (nNo1.Value > 0 || nNo2.Value > 0)
			{
				//check option1
				if (nFrom1.Value == 0)
				{
					PmtSoft.Windows.Forms.MsgBox.Show("Tùy chọn 1 không đúng!\nPhải nhập số lớn hơn 0.");
					nFrom1.Focus();
					return false;
				}
				//check option2
				if (nFrom2.Value == 0)
				{
					PmtSoft.Windows.Forms.MsgBox.Show("Tùy chọn 2 không đúng!\nPhải nhập số lớn hơn 0.");
					nFrom2.Focus();
					return false;
				}
				if ((nFrom1.Value + nNo1.Value - 1) > PublicVars.CurPaperInfo.QuestCount)
				{
					PmtSoft.Windows.Forms.MsgBox.Show("Tùy chọn 1 không đúng!\nPhải nhập 'từ câu'+'số câu'<" + PublicVars.CurPaperInfo.QuestCount.AsString());
					nFrom1.Focus();
					return false;
				}
				if ((nFrom2.Value + nNo2.Value - 1) > PublicVars.CurPaperInfo.QuestCount)
				{
					PmtSoft.Windows.Forms.MsgBox.Show("Tùy chọn 2 không đúng!\nPhải nhập 'từ câu'+'số câu'<" + PublicVars.CurPaperInfo.QuestCount.AsString());
					nFrom2.Focus();
					return false;
				}
				//Kiem tra khoang chua hop le
				if ((nFrom1.Value <= nFrom2.Value && nFrom2.Value <= (nFrom1.Value + nNo1.Value - 1))
					|| ((nFrom1.Value <= (nFrom2.Value + nNo2.Value - 1)) && ((nFrom2.Value + nNo2.Value - 1) <= (nFrom1.Value + nNo1.Value - 1)))
					|| ((nFrom2.Value <= nFrom1.Value) && (nFrom1.Value <= (nFrom2.Value + nNo2.Value - 1)))
					|| ((nFrom2.Value <= (nFrom1.Value + nNo1.Value - 1)) && ((nFrom1.Value + nNo1.Value - 1) <= (nFrom2.Value + nNo2.Value - 1))))
				{
					PmtSoft.Windows.Forms.MsgBox.Show("Các khoảng tùy chọn không được chồng nhau!");
					nFrom1.Focus();
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// The OK button follows the same path as the form's default command.
		/// </summary>
		private void bnOK_Click(object sender, System.EventArgs e)
		{
			RunCmdDefault();
		}

		private void bnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void nFrom1_Paint(object sender, PaintEventArgs e)
		{

		}

		#region  Windows Form Designer generated code 
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup: every numeric box is capped at 1000, the group list starts as "0,0", and
		/// the insert and update SQL text is loaded from resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExamSubOptions));
			this.sqlSelectCommand1 = new System.Data.SQLite.SQLiteCommand();
			this.sqlInsertCommand1 = new System.Data.SQLite.SQLiteCommand();
			this.sqlUpdateCommand1 = new System.Data.SQLite.SQLiteCommand();
			this.sqlDeleteCommand1 = new System.Data.SQLite.SQLiteCommand();
			this.SQLiteDataAdapter = new System.Data.SQLite.SQLiteDataAdapter();
			this.bindData = new System.Windows.Forms.BindingSource(this.components);
			this.pmtLabel6 = new PmtSoft.Windows.Forms.PmtLabel();
			this.nNo2 = new System.Windows.Forms.NumericUpDown();
			this.pmtLabel8 = new PmtSoft.Windows.Forms.PmtLabel();
			this.nFrom2 = new System.Windows.Forms.NumericUpDown();
			this.pmtLabel7 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel9 = new PmtSoft.Windows.Forms.PmtLabel();
			this.nFrom1 = new System.Windows.Forms.NumericUpDown();
			this.nNo1 = new System.Windows.Forms.NumericUpDown();
			this.pmtLabel3 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
			this.chkSkipSwapCheck = new PmtSoft.Windows.Forms.PmtCheckBox();
			this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
			this.nNoQuests = new System.Windows.Forms.NumericUpDown();
			this.pmtLabel4 = new PmtSoft.Windows.Forms.PmtLabel();
			this.txtGroupList = new PmtSoft.Windows.Forms.PmtTextBox();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.lblTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nNo2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nFrom2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nFrom1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nNo1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nNoQuests)).BeginInit();
			this.SuspendLayout();
			// 
			// gLine1
			// 
			this.gLine1.Size = new System.Drawing.Size(384, 2);
			// 
			// LineLabel
			// 
			this.LineLabel.Location = new System.Drawing.Point(-13, 285);
			this.LineLabel.Size = new System.Drawing.Size(435, 2);
			// 
			// shadow
			// 
			this.shadow.ForeColor = System.Drawing.Color.Blue;
			this.shadow.Size = new System.Drawing.Size(368, 20);
			this.shadow.Text = "Tùy Chọn Môn Thi";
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
			// 
			// bnOK1
			// 
			this.bnOK1.FlatAppearance.BorderSize = 0;
			this.bnOK1.Location = new System.Drawing.Point(202, 301);
			this.bnOK1.Click += new System.EventHandler(this.bnOK_Click);
			// 
			// bnExit1
			// 
			this.bnExit1.FlatAppearance.BorderSize = 0;
			this.bnExit1.Location = new System.Drawing.Point(280, 300);
			this.bnExit1.Click += new System.EventHandler(this.bnExit_Click);
			// 
			// panelHeader
			// 
			this.panelHeader.Size = new System.Drawing.Size(368, 20);
			// 
			// stInfo
			// 
			this.stInfo.Location = new System.Drawing.Point(0, 337);
			this.stInfo.Size = new System.Drawing.Size(368, 0);
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 248;
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(368, 20);
			this.lblTitle.Text = "Tùy Chọn Môn Thi";
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "Select * From Subject";
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = resources.GetString("sqlInsertCommand1.CommandText");
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para1 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para2 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para3 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para4 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para5 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para6 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para7 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para8 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para9 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para10 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para11 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para12 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para13 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para14 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlInsertCommand1_Para15 = new System.Data.SQLite.SQLiteParameter();
			// 
			// sqlInsertCommand1_Para1
			// 
			sqlInsertCommand1_Para1.Command = null;
			sqlInsertCommand1_Para1.ParameterName = "@SubjectID";
			sqlInsertCommand1_Para1.Precision = ((byte)(0));
			sqlInsertCommand1_Para1.Scale = ((byte)(0));
			sqlInsertCommand1_Para1.SourceColumn = "SubjectID";
			sqlInsertCommand1_Para1.TypeName = null;
			// 
			// sqlInsertCommand1_Para2
			// 
			sqlInsertCommand1_Para2.Command = null;
			sqlInsertCommand1_Para2.ParameterName = "@SubjectNbr";
			sqlInsertCommand1_Para2.Precision = ((byte)(0));
			sqlInsertCommand1_Para2.Scale = ((byte)(0));
			sqlInsertCommand1_Para2.SourceColumn = "SubjectNbr";
			sqlInsertCommand1_Para2.TypeName = null;
			// 
			// sqlInsertCommand1_Para3
			// 
			sqlInsertCommand1_Para3.Command = null;
			sqlInsertCommand1_Para3.ParameterName = "@Descr";
			sqlInsertCommand1_Para3.Precision = ((byte)(0));
			sqlInsertCommand1_Para3.Scale = ((byte)(0));
			sqlInsertCommand1_Para3.SourceColumn = "Descr";
			sqlInsertCommand1_Para3.TypeName = null;
			// 
			// sqlInsertCommand1_Para4
			// 
			sqlInsertCommand1_Para4.Command = null;
			sqlInsertCommand1_Para4.ParameterName = "@Prefix";
			sqlInsertCommand1_Para4.Precision = ((byte)(0));
			sqlInsertCommand1_Para4.Scale = ((byte)(0));
			sqlInsertCommand1_Para4.SourceColumn = "Prefix";
			sqlInsertCommand1_Para4.TypeName = null;
			// 
			// sqlInsertCommand1_Para5
			// 
			sqlInsertCommand1_Para5.Command = null;
			sqlInsertCommand1_Para5.ParameterName = "@NoOfAnswersMin";
			sqlInsertCommand1_Para5.Precision = ((byte)(0));
			sqlInsertCommand1_Para5.Scale = ((byte)(0));
			sqlInsertCommand1_Para5.SourceColumn = "NoOfAnswersMin";
			sqlInsertCommand1_Para5.TypeName = null;
			// 
			// sqlInsertCommand1_Para6
			// 
			sqlInsertCommand1_Para6.Command = null;
			sqlInsertCommand1_Para6.ParameterName = "@NoOfAnswersMax";
			sqlInsertCommand1_Para6.Precision = ((byte)(0));
			sqlInsertCommand1_Para6.Scale = ((byte)(0));
			sqlInsertCommand1_Para6.SourceColumn = "NoOfAnswersMax";
			sqlInsertCommand1_Para6.TypeName = null;
			// 
			// sqlInsertCommand1_Para7
			// 
			sqlInsertCommand1_Para7.Command = null;
			sqlInsertCommand1_Para7.ParameterName = "@CrtdDate";
			sqlInsertCommand1_Para7.Precision = ((byte)(0));
			sqlInsertCommand1_Para7.Scale = ((byte)(0));
			sqlInsertCommand1_Para7.SourceColumn = "CrtdDate";
			sqlInsertCommand1_Para7.TypeName = null;
			// 
			// sqlInsertCommand1_Para8
			// 
			sqlInsertCommand1_Para8.Command = null;
			sqlInsertCommand1_Para8.ParameterName = "@CrtdUser";
			sqlInsertCommand1_Para8.Precision = ((byte)(0));
			sqlInsertCommand1_Para8.Scale = ((byte)(0));
			sqlInsertCommand1_Para8.SourceColumn = "CrtdUser";
			sqlInsertCommand1_Para8.TypeName = null;
			// 
			// sqlInsertCommand1_Para9
			// 
			sqlInsertCommand1_Para9.Command = null;
			sqlInsertCommand1_Para9.ParameterName = "@CrtdPC";
			sqlInsertCommand1_Para9.Precision = ((byte)(0));
			sqlInsertCommand1_Para9.Scale = ((byte)(0));
			sqlInsertCommand1_Para9.SourceColumn = "CrtdPC";
			sqlInsertCommand1_Para9.TypeName = null;
			// 
			// sqlInsertCommand1_Para10
			// 
			sqlInsertCommand1_Para10.Command = null;
			sqlInsertCommand1_Para10.ParameterName = "@CrtdProg";
			sqlInsertCommand1_Para10.Precision = ((byte)(0));
			sqlInsertCommand1_Para10.Scale = ((byte)(0));
			sqlInsertCommand1_Para10.SourceColumn = "CrtdProg";
			sqlInsertCommand1_Para10.TypeName = null;
			// 
			// sqlInsertCommand1_Para11
			// 
			sqlInsertCommand1_Para11.Command = null;
			sqlInsertCommand1_Para11.ParameterName = "@LUpdProg";
			sqlInsertCommand1_Para11.Precision = ((byte)(0));
			sqlInsertCommand1_Para11.Scale = ((byte)(0));
			sqlInsertCommand1_Para11.SourceColumn = "LUpdProg";
			sqlInsertCommand1_Para11.TypeName = null;
			// 
			// sqlInsertCommand1_Para12
			// 
			sqlInsertCommand1_Para12.Command = null;
			sqlInsertCommand1_Para12.ParameterName = "@LUpdDate";
			sqlInsertCommand1_Para12.Precision = ((byte)(0));
			sqlInsertCommand1_Para12.Scale = ((byte)(0));
			sqlInsertCommand1_Para12.SourceColumn = "LUpdDate";
			sqlInsertCommand1_Para12.TypeName = null;
			// 
			// sqlInsertCommand1_Para13
			// 
			sqlInsertCommand1_Para13.Command = null;
			sqlInsertCommand1_Para13.ParameterName = "@LUpdUser";
			sqlInsertCommand1_Para13.Precision = ((byte)(0));
			sqlInsertCommand1_Para13.Scale = ((byte)(0));
			sqlInsertCommand1_Para13.SourceColumn = "LUpdUser";
			sqlInsertCommand1_Para13.TypeName = null;
			// 
			// sqlInsertCommand1_Para14
			// 
			sqlInsertCommand1_Para14.Command = null;
			sqlInsertCommand1_Para14.ParameterName = "@LUpdPC";
			sqlInsertCommand1_Para14.Precision = ((byte)(0));
			sqlInsertCommand1_Para14.Scale = ((byte)(0));
			sqlInsertCommand1_Para14.SourceColumn = "LUpdPC";
			sqlInsertCommand1_Para14.TypeName = null;
			// 
			// sqlInsertCommand1_Para15
			// 
			sqlInsertCommand1_Para15.Command = null;
			sqlInsertCommand1_Para15.ParameterName = "@f_comucdo";
			sqlInsertCommand1_Para15.Precision = ((byte)(0));
			sqlInsertCommand1_Para15.Scale = ((byte)(0));
			sqlInsertCommand1_Para15.SourceColumn = "f_comucdo";
			sqlInsertCommand1_Para15.TypeName = null;
			this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
			sqlInsertCommand1_Para1,
			sqlInsertCommand1_Para2,
			sqlInsertCommand1_Para3,
			sqlInsertCommand1_Para4,
			sqlInsertCommand1_Para5,
			sqlInsertCommand1_Para6,
			sqlInsertCommand1_Para7,
			sqlInsertCommand1_Para8,
			sqlInsertCommand1_Para9,
			sqlInsertCommand1_Para10,
			sqlInsertCommand1_Para11,
			sqlInsertCommand1_Para12,
			sqlInsertCommand1_Para13,
			sqlInsertCommand1_Para14,
			sqlInsertCommand1_Para15});
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = resources.GetString("sqlUpdateCommand1.CommandText");
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para1 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para2 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para3 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para4 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para5 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para6 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para7 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para8 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para9 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para10 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para11 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para12 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para13 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para14 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para15 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlUpdateCommand1_Para16 = new System.Data.SQLite.SQLiteParameter();
			// 
			// sqlUpdateCommand1_Para1
			// 
			sqlUpdateCommand1_Para1.Command = null;
			sqlUpdateCommand1_Para1.ParameterName = "@SubjectID";
			sqlUpdateCommand1_Para1.Precision = ((byte)(0));
			sqlUpdateCommand1_Para1.Scale = ((byte)(0));
			sqlUpdateCommand1_Para1.SourceColumn = "SubjectID";
			sqlUpdateCommand1_Para1.TypeName = null;
			// 
			// sqlUpdateCommand1_Para2
			// 
			sqlUpdateCommand1_Para2.Command = null;
			sqlUpdateCommand1_Para2.ParameterName = "@SubjectNbr";
			sqlUpdateCommand1_Para2.Precision = ((byte)(0));
			sqlUpdateCommand1_Para2.Scale = ((byte)(0));
			sqlUpdateCommand1_Para2.SourceColumn = "SubjectNbr";
			sqlUpdateCommand1_Para2.TypeName = null;
			// 
			// sqlUpdateCommand1_Para3
			// 
			sqlUpdateCommand1_Para3.Command = null;
			sqlUpdateCommand1_Para3.ParameterName = "@Descr";
			sqlUpdateCommand1_Para3.Precision = ((byte)(0));
			sqlUpdateCommand1_Para3.Scale = ((byte)(0));
			sqlUpdateCommand1_Para3.SourceColumn = "Descr";
			sqlUpdateCommand1_Para3.TypeName = null;
			// 
			// sqlUpdateCommand1_Para4
			// 
			sqlUpdateCommand1_Para4.Command = null;
			sqlUpdateCommand1_Para4.ParameterName = "@Prefix";
			sqlUpdateCommand1_Para4.Precision = ((byte)(0));
			sqlUpdateCommand1_Para4.Scale = ((byte)(0));
			sqlUpdateCommand1_Para4.SourceColumn = "Prefix";
			sqlUpdateCommand1_Para4.TypeName = null;
			// 
			// sqlUpdateCommand1_Para5
			// 
			sqlUpdateCommand1_Para5.Command = null;
			sqlUpdateCommand1_Para5.ParameterName = "@NoOfAnswersMin";
			sqlUpdateCommand1_Para5.Precision = ((byte)(0));
			sqlUpdateCommand1_Para5.Scale = ((byte)(0));
			sqlUpdateCommand1_Para5.SourceColumn = "NoOfAnswersMin";
			sqlUpdateCommand1_Para5.TypeName = null;
			// 
			// sqlUpdateCommand1_Para6
			// 
			sqlUpdateCommand1_Para6.Command = null;
			sqlUpdateCommand1_Para6.ParameterName = "@NoOfAnswersMax";
			sqlUpdateCommand1_Para6.Precision = ((byte)(0));
			sqlUpdateCommand1_Para6.Scale = ((byte)(0));
			sqlUpdateCommand1_Para6.SourceColumn = "NoOfAnswersMax";
			sqlUpdateCommand1_Para6.TypeName = null;
			// 
			// sqlUpdateCommand1_Para7
			// 
			sqlUpdateCommand1_Para7.Command = null;
			sqlUpdateCommand1_Para7.ParameterName = "@CrtdDate";
			sqlUpdateCommand1_Para7.Precision = ((byte)(0));
			sqlUpdateCommand1_Para7.Scale = ((byte)(0));
			sqlUpdateCommand1_Para7.SourceColumn = "CrtdDate";
			sqlUpdateCommand1_Para7.TypeName = null;
			// 
			// sqlUpdateCommand1_Para8
			// 
			sqlUpdateCommand1_Para8.Command = null;
			sqlUpdateCommand1_Para8.ParameterName = "@CrtdUser";
			sqlUpdateCommand1_Para8.Precision = ((byte)(0));
			sqlUpdateCommand1_Para8.Scale = ((byte)(0));
			sqlUpdateCommand1_Para8.SourceColumn = "CrtdUser";
			sqlUpdateCommand1_Para8.TypeName = null;
			// 
			// sqlUpdateCommand1_Para9
			// 
			sqlUpdateCommand1_Para9.Command = null;
			sqlUpdateCommand1_Para9.ParameterName = "@CrtdPC";
			sqlUpdateCommand1_Para9.Precision = ((byte)(0));
			sqlUpdateCommand1_Para9.Scale = ((byte)(0));
			sqlUpdateCommand1_Para9.SourceColumn = "CrtdPC";
			sqlUpdateCommand1_Para9.TypeName = null;
			// 
			// sqlUpdateCommand1_Para10
			// 
			sqlUpdateCommand1_Para10.Command = null;
			sqlUpdateCommand1_Para10.ParameterName = "@CrtdProg";
			sqlUpdateCommand1_Para10.Precision = ((byte)(0));
			sqlUpdateCommand1_Para10.Scale = ((byte)(0));
			sqlUpdateCommand1_Para10.SourceColumn = "CrtdProg";
			sqlUpdateCommand1_Para10.TypeName = null;
			// 
			// sqlUpdateCommand1_Para11
			// 
			sqlUpdateCommand1_Para11.Command = null;
			sqlUpdateCommand1_Para11.ParameterName = "@LUpdProg";
			sqlUpdateCommand1_Para11.Precision = ((byte)(0));
			sqlUpdateCommand1_Para11.Scale = ((byte)(0));
			sqlUpdateCommand1_Para11.SourceColumn = "LUpdProg";
			sqlUpdateCommand1_Para11.TypeName = null;
			// 
			// sqlUpdateCommand1_Para12
			// 
			sqlUpdateCommand1_Para12.Command = null;
			sqlUpdateCommand1_Para12.ParameterName = "@LUpdDate";
			sqlUpdateCommand1_Para12.Precision = ((byte)(0));
			sqlUpdateCommand1_Para12.Scale = ((byte)(0));
			sqlUpdateCommand1_Para12.SourceColumn = "LUpdDate";
			sqlUpdateCommand1_Para12.TypeName = null;
			// 
			// sqlUpdateCommand1_Para13
			// 
			sqlUpdateCommand1_Para13.Command = null;
			sqlUpdateCommand1_Para13.ParameterName = "@LUpdUser";
			sqlUpdateCommand1_Para13.Precision = ((byte)(0));
			sqlUpdateCommand1_Para13.Scale = ((byte)(0));
			sqlUpdateCommand1_Para13.SourceColumn = "LUpdUser";
			sqlUpdateCommand1_Para13.TypeName = null;
			// 
			// sqlUpdateCommand1_Para14
			// 
			sqlUpdateCommand1_Para14.Command = null;
			sqlUpdateCommand1_Para14.ParameterName = "@LUpdPC";
			sqlUpdateCommand1_Para14.Precision = ((byte)(0));
			sqlUpdateCommand1_Para14.Scale = ((byte)(0));
			sqlUpdateCommand1_Para14.SourceColumn = "LUpdPC";
			sqlUpdateCommand1_Para14.TypeName = null;
			// 
			// sqlUpdateCommand1_Para15
			// 
			sqlUpdateCommand1_Para15.Command = null;
			sqlUpdateCommand1_Para15.ParameterName = "@f_comucdo";
			sqlUpdateCommand1_Para15.Precision = ((byte)(0));
			sqlUpdateCommand1_Para15.Scale = ((byte)(0));
			sqlUpdateCommand1_Para15.SourceColumn = "f_comucdo";
			sqlUpdateCommand1_Para15.TypeName = null;
			// 
			// sqlUpdateCommand1_Para16
			// 
			sqlUpdateCommand1_Para16.Command = null;
			sqlUpdateCommand1_Para16.ParameterName = "@Original_SubjectID";
			sqlUpdateCommand1_Para16.Precision = ((byte)(0));
			sqlUpdateCommand1_Para16.Scale = ((byte)(0));
			sqlUpdateCommand1_Para16.SourceColumn = "SubjectID";
			sqlUpdateCommand1_Para16.SourceVersion = System.Data.DataRowVersion.Original;
			sqlUpdateCommand1_Para16.TypeName = null;
			this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
			sqlUpdateCommand1_Para1,
			sqlUpdateCommand1_Para2,
			sqlUpdateCommand1_Para3,
			sqlUpdateCommand1_Para4,
			sqlUpdateCommand1_Para5,
			sqlUpdateCommand1_Para6,
			sqlUpdateCommand1_Para7,
			sqlUpdateCommand1_Para8,
			sqlUpdateCommand1_Para9,
			sqlUpdateCommand1_Para10,
			sqlUpdateCommand1_Para11,
			sqlUpdateCommand1_Para12,
			sqlUpdateCommand1_Para13,
			sqlUpdateCommand1_Para14,
			sqlUpdateCommand1_Para15,
			sqlUpdateCommand1_Para16});
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "DELETE FROM [Subject] WHERE ([SubjectID] = Original_SubjectID)";
			System.Data.SQLite.SQLiteParameter sqlDeleteCommand1_Para1 = new System.Data.SQLite.SQLiteParameter();
			// 
			// sqlDeleteCommand1_Para1
			// 
			sqlDeleteCommand1_Para1.Command = null;
			sqlDeleteCommand1_Para1.ParameterName = "@Original_SubjectID";
			sqlDeleteCommand1_Para1.Precision = ((byte)(0));
			sqlDeleteCommand1_Para1.Scale = ((byte)(0));
			sqlDeleteCommand1_Para1.SourceColumn = "SubjectID";
			sqlDeleteCommand1_Para1.SourceVersion = System.Data.DataRowVersion.Original;
			sqlDeleteCommand1_Para1.TypeName = null;
			this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
			sqlDeleteCommand1_Para1});
			// 
			// SQLiteDataAdapter
			// 
			this.SQLiteDataAdapter.DeleteCommand = this.sqlDeleteCommand1;
			this.SQLiteDataAdapter.InsertCommand = this.sqlInsertCommand1;
			this.SQLiteDataAdapter.SelectCommand = this.sqlSelectCommand1;
			this.SQLiteDataAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Subject", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("SubjectID", "SubjectID"),
                        new System.Data.Common.DataColumnMapping("SubjectNbr", "SubjectNbr"),
                        new System.Data.Common.DataColumnMapping("Descr", "Descr"),
                        new System.Data.Common.DataColumnMapping("Prefix", "Prefix"),
                        new System.Data.Common.DataColumnMapping("NoOfAnswersMin", "NoOfAnswersMin"),
                        new System.Data.Common.DataColumnMapping("NoOfAnswersMax", "NoOfAnswersMax"),
                        new System.Data.Common.DataColumnMapping("CrtdDate", "CrtdDate"),
                        new System.Data.Common.DataColumnMapping("CrtdUser", "CrtdUser"),
                        new System.Data.Common.DataColumnMapping("CrtdPC", "CrtdPC"),
                        new System.Data.Common.DataColumnMapping("CrtdProg", "CrtdProg"),
                        new System.Data.Common.DataColumnMapping("LUpdProg", "LUpdProg"),
                        new System.Data.Common.DataColumnMapping("LUpdDate", "LUpdDate"),
                        new System.Data.Common.DataColumnMapping("LUpdUser", "LUpdUser"),
                        new System.Data.Common.DataColumnMapping("LUpdPC", "LUpdPC"),
                        new System.Data.Common.DataColumnMapping("f_comucdo", "f_comucdo")})});
			this.SQLiteDataAdapter.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// pmtLabel6
			// 
			this.pmtLabel6.AutoSize = true;
			this.pmtLabel6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel6.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel6.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel6.Location = new System.Drawing.Point(174, 110);
			this.pmtLabel6.Name = "pmtLabel6";
			this.pmtLabel6.Size = new System.Drawing.Size(40, 13);
			this.pmtLabel6.TabIndex = 94;
			this.pmtLabel6.Text = "Từ câu";
			// 
			// nNo2
			// 
			this.nNo2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nNo2.ForeColor = System.Drawing.Color.Navy;
			this.nNo2.Location = new System.Drawing.Point(242, 170);
			this.nNo2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nNo2.Name = "nNo2";
			this.nNo2.Size = new System.Drawing.Size(52, 20);
			this.nNo2.TabIndex = 99;
			this.nNo2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// pmtLabel8
			// 
			this.pmtLabel8.AutoSize = true;
			this.pmtLabel8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel8.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel8.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel8.Location = new System.Drawing.Point(247, 109);
			this.pmtLabel8.Name = "pmtLabel8";
			this.pmtLabel8.Size = new System.Drawing.Size(39, 13);
			this.pmtLabel8.TabIndex = 98;
			this.pmtLabel8.Text = "Số câu";
			// 
			// nFrom2
			// 
			this.nFrom2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nFrom2.ForeColor = System.Drawing.Color.Navy;
			this.nFrom2.Location = new System.Drawing.Point(168, 171);
			this.nFrom2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nFrom2.Name = "nFrom2";
			this.nFrom2.Size = new System.Drawing.Size(53, 20);
			this.nFrom2.TabIndex = 97;
			this.nFrom2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// pmtLabel7
			// 
			this.pmtLabel7.AutoSize = true;
			this.pmtLabel7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel7.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel7.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel7.Location = new System.Drawing.Point(81, 132);
			this.pmtLabel7.Name = "pmtLabel7";
			this.pmtLabel7.Size = new System.Drawing.Size(60, 13);
			this.pmtLabel7.TabIndex = 92;
			this.pmtLabel7.Text = "Tùy chọn 1";
			// 
			// pmtLabel9
			// 
			this.pmtLabel9.AutoSize = true;
			this.pmtLabel9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel9.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel9.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel9.Location = new System.Drawing.Point(81, 173);
			this.pmtLabel9.Name = "pmtLabel9";
			this.pmtLabel9.Size = new System.Drawing.Size(60, 13);
			this.pmtLabel9.TabIndex = 96;
			this.pmtLabel9.Text = "Tùy chọn 2";
			// 
			// nFrom1
			// 
			this.nFrom1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nFrom1.ForeColor = System.Drawing.Color.Navy;
			this.nFrom1.Location = new System.Drawing.Point(168, 130);
			this.nFrom1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nFrom1.Name = "nFrom1";
			this.nFrom1.Size = new System.Drawing.Size(53, 20);
			this.nFrom1.TabIndex = 93;
			this.nFrom1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nFrom1.Paint += new System.Windows.Forms.PaintEventHandler(this.nFrom1_Paint);
			// 
			// nNo1
			// 
			this.nNo1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nNo1.ForeColor = System.Drawing.Color.Navy;
			this.nNo1.Location = new System.Drawing.Point(242, 129);
			this.nNo1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nNo1.Name = "nNo1";
			this.nNo1.Size = new System.Drawing.Size(52, 20);
			this.nNo1.TabIndex = 95;
			this.nNo1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// pmtLabel3
			// 
			this.pmtLabel3.AutoSize = true;
			this.pmtLabel3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel3.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel3.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel3.Location = new System.Drawing.Point(35, 90);
			this.pmtLabel3.Name = "pmtLabel3";
			this.pmtLabel3.Size = new System.Drawing.Size(132, 13);
			this.pmtLabel3.TabIndex = 107;
			this.pmtLabel3.Text = "Phần lựa chọn của thí sinh";
			// 
			// pmtLabel1
			// 
			this.pmtLabel1.AutoSize = true;
			this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel1.Location = new System.Drawing.Point(35, 215);
			this.pmtLabel1.Name = "pmtLabel1";
			this.pmtLabel1.Size = new System.Drawing.Size(108, 13);
			this.pmtLabel1.TabIndex = 108;
			this.pmtLabel1.Text = "Phần tùy chọn mã đề";
			// 
			// chkSkipSwapCheck
			// 
			this.chkSkipSwapCheck.AutoSize = true;
			this.chkSkipSwapCheck.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkSkipSwapCheck.ForeColor = System.Drawing.Color.DarkBlue;
			this.chkSkipSwapCheck.Location = new System.Drawing.Point(38, 242);
			this.chkSkipSwapCheck.Name = "chkSkipSwapCheck";
			this.chkSkipSwapCheck.Size = new System.Drawing.Size(129, 17);
			this.chkSkipSwapCheck.TabIndex = 109;
			this.chkSkipSwapCheck.Text = "Không kiểm tra mã đề";
			this.chkSkipSwapCheck.UseVisualStyleBackColor = true;
			// 
			// pmtLabel2
			// 
			this.pmtLabel2.AutoSize = true;
			this.pmtLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel2.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel2.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel2.Location = new System.Drawing.Point(35, 53);
			this.pmtLabel2.Name = "pmtLabel2";
			this.pmtLabel2.Size = new System.Drawing.Size(56, 13);
			this.pmtLabel2.TabIndex = 110;
			this.pmtLabel2.Text = "Số câu hỏi";
			// 
			// nNoQuests
			// 
			this.nNoQuests.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nNoQuests.ForeColor = System.Drawing.Color.Navy;
			this.nNoQuests.Location = new System.Drawing.Point(168, 46);
			this.nNoQuests.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nNoQuests.Name = "nNoQuests";
			this.nNoQuests.Size = new System.Drawing.Size(53, 20);
			this.nNoQuests.TabIndex = 0;
			this.nNoQuests.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// pmtLabel4
			// 
			this.pmtLabel4.AutoSize = true;
			this.pmtLabel4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel4.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel4.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel4.Location = new System.Drawing.Point(177, 215);
			this.pmtLabel4.Name = "pmtLabel4";
			this.pmtLabel4.Size = new System.Drawing.Size(135, 13);
			this.pmtLabel4.TabIndex = 111;
			this.pmtLabel4.Text = "Phân nhóm câu hỏi sửa bài";
			// 
			// txtGroupList
			// 
			this.txtGroupList.Font = new System.Drawing.Font("Tahoma", 8F);
			this.txtGroupList.ForeColor = System.Drawing.Color.Navy;
			this.txtGroupList.Location = new System.Drawing.Point(177, 239);
			this.txtGroupList.Name = "txtGroupList";
			this.txtGroupList.Size = new System.Drawing.Size(159, 20);
			this.txtGroupList.TabIndex = 112;
			this.txtGroupList.Text = "0,0";
			this.txtGroupList.WaterMarkColor = System.Drawing.Color.Gray;
			this.txtGroupList.WaterMarkText = "";
			// 
			// ExamSubOptions
			// 
			this.AllowSizing = false;
			this.ClientSize = new System.Drawing.Size(368, 337);
			this.Controls.Add(this.txtGroupList);
			this.Controls.Add(this.pmtLabel4);
			this.Controls.Add(this.nNoQuests);
			this.Controls.Add(this.pmtLabel2);
			this.Controls.Add(this.chkSkipSwapCheck);
			this.Controls.Add(this.pmtLabel1);
			this.Controls.Add(this.pmtLabel3);
			this.Controls.Add(this.pmtLabel6);
			this.Controls.Add(this.nNo2);
			this.Controls.Add(this.nFrom1);
			this.Controls.Add(this.nNo1);
			this.Controls.Add(this.pmtLabel8);
			this.Controls.Add(this.pmtLabel9);
			this.Controls.Add(this.nFrom2);
			this.Controls.Add(this.pmtLabel7);
			this.Name = "ExamSubOptions";
			this.ShowInTaskbar = true;
			this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
			this.Load += new System.EventHandler(this.ExamSubOptions_Load);
			this.Controls.SetChildIndex(this.gLine1, 0);
			this.Controls.SetChildIndex(this.pmtLabel7, 0);
			this.Controls.SetChildIndex(this.nFrom2, 0);
			this.Controls.SetChildIndex(this.pmtLabel9, 0);
			this.Controls.SetChildIndex(this.pmtLabel8, 0);
			this.Controls.SetChildIndex(this.nNo1, 0);
			this.Controls.SetChildIndex(this.nFrom1, 0);
			this.Controls.SetChildIndex(this.nNo2, 0);
			this.Controls.SetChildIndex(this.pmtLabel6, 0);
			this.Controls.SetChildIndex(this.bnOK1, 0);
			this.Controls.SetChildIndex(this.pmtLabel3, 0);
			this.Controls.SetChildIndex(this.bnExit1, 0);
			this.Controls.SetChildIndex(this.LineLabel, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.Controls.SetChildIndex(this.pmtLabel1, 0);
			this.Controls.SetChildIndex(this.chkSkipSwapCheck, 0);
			this.Controls.SetChildIndex(this.pmtLabel2, 0);
			this.Controls.SetChildIndex(this.nNoQuests, 0);
			this.Controls.SetChildIndex(this.pmtLabel4, 0);
			this.Controls.SetChildIndex(this.txtGroupList, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.lblTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nNo2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nFrom2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nFrom1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nNo1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nNoQuests)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
