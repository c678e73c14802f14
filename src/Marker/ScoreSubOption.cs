using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvaRa.Common;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Marker
{
	/// <summary>
	/// "Định nghĩa mô hình chấm": the marking settings of a subject that DbTools.LoadOption reads
	/// besides ExamSubOptions' ranges: what a sheet that answered both optional parts gets
	/// (MarkOpt), the percentage taken off (Minus), marking through the standard key and the
	/// permutations (AnswerOption), rounding (RoundMode, steps a point), the score range
	/// (MinPoint, MaxPoint), the number of options (NoOfAnswers) and the conversion table from
	/// raw marks to scores (quidiem). Subject "" is the current paper.
	/// </summary>
	public class ScoreSubOption : FormBase
	{
		private static readonly int[] roundCodes = { 1, 10, 4, 2 };
		private static readonly string[] roundTexts = { "Không số lẻ", "0.1", "0.25", "0.5" };
		private static readonly string[] optTexts = { "Chọn nhiệm ý có điểm cao", "Không chấm phần nhiệm ý", "Chấm nhiệm ý 1", "Chấm nhiệm ý 2", "Cho điểm (0) bài thi" };
		private readonly string mamon;
		private readonly RadioButton[] rRound = new RadioButton[4];
		private readonly RadioButton[] rOpt = new RadioButton[5];
		private NumericUpDown nMinus, nMin, nMax, nAnswers;
		private PmtCheckBox chkStd;
		private PmtDataGridView grdQuiDiem;
		private readonly DataTable tbQuiDiem = new DataTable();

		public ScoreSubOption(string subject)
		{
			mamon = string.IsNullOrEmpty(subject) ? PublicVars.CurPaperInfo.Nbr : subject;
			InitializeComponent();
		}

		private void ScoreSubOption_Load(object sender, EventArgs e)
		{
			DataTable dt = DbConnect.Select("Select * From Subject Where SubjectNbr=@0", mamon);
			if (dt.Rows.Count == 0)
			{
				MsgBox.Show("Không tìm thấy môn thi " + mamon, ProductInfo.Value);
				Close();
				return;
			}
			DataRow r = dt.Rows[0];
			lblTitle.Text = shadow.Text = "Định Nghĩa Mô Hình Chấm: " + StringFunctions.AsString(r["Descr"]) + " (" + mamon + ")";
			int round = StringFunctions.ParseInt(r["RoundMode"], 0);
			rRound[Math.Max(0, Array.IndexOf(roundCodes, round <= 0 ? 2 : round))].Checked = true;
			int opt = StringFunctions.ParseInt(r["MarkOpt"], 0);
			rOpt[opt >= 1 && opt <= 4 ? opt - 1 : 4].Checked = true;
			nMinus.Value = Math.Min(nMinus.Maximum, Math.Max(0, StringFunctions.ParseDec(r["Minus"])));
			nMin.Value = Math.Min(nMin.Maximum, Math.Max(0, StringFunctions.ParseDec(r["MinPoint"])));
			decimal max = StringFunctions.ParseDec(r["MaxPoint"]);
			nMax.Value = Math.Min(nMax.Maximum, max <= 0 ? 10 : max);
			nAnswers.Value = StringFunctions.ParseInt(r["NoOfAnswers"], 0) > 4 ? 5 : 4;
			chkStd.Checked = r.Field<bool?>("AnswerOption").GetValueOrDefault();
			var steps = StringFunctions.IsEmptyString(StringFunctions.AsString(r["quidiem"])) ? null : Coding.JSONDeserialize<List<QuiDiem>>(StringFunctions.AsString(r["quidiem"]));
			(steps ?? new List<QuiDiem>()).OrderBy(x => x.SoCau).ToList().ForEach(x => tbQuiDiem.Rows.Add(x.SoCau, x.Diem));
			grdQuiDiem.DataSource = tbQuiDiem;
		}

		protected override void RunCmdDefault()
		{
			grdQuiDiem.EndEdit();
			if (nMin.Value >= nMax.Value)
			{
				MsgBox.Show("Điểm lớn nhất phải lớn hơn điểm nhỏ nhất!", ProductInfo.Value);
				nMax.Focus();
				return;
			}
			var steps = tbQuiDiem.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x["socau"] != DBNull.Value)
				.Select(x => new QuiDiem { SoCau = x.Field<decimal>("socau"), Diem = x.Field<decimal?>("diem") ?? 0 }).OrderBy(x => x.SoCau).ToList();
			if (steps.Select(x => x.SoCau).Distinct().Count() != steps.Count)
			{
				MsgBox.Show("Bảng quy điểm có số điểm thô bị trùng!", ProductInfo.Value);
				return;
			}
			DbConnect.ExecSql("Update Subject Set MarkOpt=@0, Minus=@1, AnswerOption=@2, RoundMode=@3, MaxPoint=@4, MinPoint=@5, NoOfAnswers=@6, quidiem=@7 Where SubjectNbr=@8",
				Array.FindIndex(rOpt, x => x.Checked) + 1, (double)nMinus.Value, chkStd.Checked, roundCodes[Math.Max(0, Array.FindIndex(rRound, x => x.Checked))],
				(double)nMax.Value, (double)nMin.Value, (int)nAnswers.Value, steps.Count == 0 ? "" : Coding.JSONSerialize(steps), mamon);
			DialogResult = DialogResult.Yes;
			Close();
		}

		private static NumericUpDown Num(int x, int y, decimal max, int decimals) => new NumericUpDown { Location = new Point(x, y), Size = new Size(70, 22),
			Maximum = max, DecimalPlaces = decimals, Increment = decimals > 0 ? 0.25m : 1, TextAlign = HorizontalAlignment.Right };

		private void InitializeComponent()
		{
			ClientSize = new Size(465, 455);
			var gOpt = new GroupBox { Text = "Bài thi làm cả 2 nhiệm ý", Location = new Point(12, 30), Size = new Size(220, 140), ForeColor = Color.Navy };
			for (int i = 0; i < rOpt.Length; i++)
				gOpt.Controls.Add(rOpt[i] = new RadioButton { Text = optTexts[i], Location = new Point(10, 20 + i * 23), AutoSize = true });
			var gRound = new GroupBox { Text = "Làm tròn điểm đến", Location = new Point(12, 175), Size = new Size(220, 70), ForeColor = Color.Navy };
			for (int i = 0; i < rRound.Length; i++)
				gRound.Controls.Add(rRound[i] = new RadioButton { Text = roundTexts[i], Location = new Point(10 + (i % 2) * 105, 20 + (i / 2) * 23), AutoSize = true });
			Controls.AddRange(new Control[] { gOpt, gRound });
			string[] labels = { "Trừ điểm (%)", "Điểm nhỏ nhất", "Điểm lớn nhất", "Số lựa chọn" };
			for (int i = 0; i < labels.Length; i++)
				Controls.Add(new PmtLabel { Text = labels[i], Location = new Point(12, 258 + i * 28), AutoSize = true, ForeColor = Color.Navy });
			Controls.Add(nMinus = Num(130, 255, 100, 2));
			Controls.Add(nMin = Num(130, 283, 1000, 2));
			Controls.Add(nMax = Num(130, 311, 1000, 2));
			Controls.Add(nAnswers = Num(130, 339, 5, 0));
			nAnswers.Minimum = 2;
			Controls.Add(chkStd = new PmtCheckBox { Text = "Chấm theo đáp án đề gốc và hoán vị", Location = new Point(12, 368), Size = new Size(230, 20), ForeColor = Color.Navy });
			Controls.Add(new PmtLabel { Text = "Bảng quy điểm (điểm thô → điểm)", Location = new Point(250, 35), AutoSize = true, ForeColor = Color.Navy });
			tbQuiDiem.Columns.Add("socau", typeof(decimal));
			tbQuiDiem.Columns.Add("diem", typeof(decimal));
			grdQuiDiem = new PmtDataGridView { Location = new Point(250, 55), Size = new Size(200, 333), AutoGenerateColumns = false, AllowUserToAddRows = true };
			grdQuiDiem.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "socau", HeaderText = "Từ điểm thô", Width = 80 });
			grdQuiDiem.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "diem", HeaderText = "Điểm", Width = 70 });
			Controls.Add(grdQuiDiem);
			SetTitle("Định Nghĩa Mô Hình Chấm");
			LineLabel.Location = new Point(-5, 395);
			bnOK1.Location = new Point(315, 405);
			bnExit1.Location = new Point(385, 405);
			bnOK1.Click += (s, e) => RunCmdDefault();
			AllowSizing = false;
			MinimizeBox = false;
			Load += ScoreSubOption_Load;
		}
	}
}
