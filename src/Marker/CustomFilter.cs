using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelvaRa.Common;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Marker
{
	/// <summary>
	/// "Tham số lọc" of the task list: the blank and double-mark counts from which a sheet is
	/// listed by the filter (Subject.cblank, cdouble; 0 = not used) and whether the code, SBD,
	/// duplicate and option errors are listed too (clogic).
	/// </summary>
	public class CustomFilter : FormBase
	{
		private NumericUpDown nBlank;
		private NumericUpDown nDouble;
		private PmtCheckBox chkLogic;

		public CustomFilter()
		{
			InitializeComponent();
		}

		private void CustomFilter_Load(object sender, EventArgs e)
		{
			DataTable dt = DbConnect.Select("Select cblank, cdouble, clogic From Subject Where SubjectID=@0", PublicVars.CurPaperInfo.ID);
			if (dt.Rows.Count == 0) return;
			nBlank.Value = Math.Min(nBlank.Maximum, Math.Max(0, StringFunctions.ParseInt(dt.Rows[0]["cblank"], 0)));
			nDouble.Value = Math.Min(nDouble.Maximum, Math.Max(0, StringFunctions.ParseInt(dt.Rows[0]["cdouble"], 0)));
			chkLogic.Checked = StringFunctions.AsString(dt.Rows[0]["clogic"]) == "True";
		}

		protected override void RunCmdDefault()
		{
			DbConnect.ExecSql("Update Subject Set cblank=@0, cdouble=@1, clogic=@2 Where SubjectID=@3",
				(int)nBlank.Value, (int)nDouble.Value, chkLogic.Checked, PublicVars.CurPaperInfo.ID.ToString());
			DialogResult = DialogResult.Yes;
			Close();
		}

		private void InitializeComponent()
		{
			ClientSize = new Size(330, 210);
			nBlank = new PmtNumericUpDown { Location = new Point(230, 40), Size = new Size(70, 22), Maximum = 1000, TextAlign = HorizontalAlignment.Right };
			nDouble = new PmtNumericUpDown { Location = new Point(230, 70), Size = new Size(70, 22), Maximum = 1000, TextAlign = HorizontalAlignment.Right };
			chkLogic = new PmtCheckBox { Location = new Point(20, 102), Size = new Size(300, 36), ForeColor = Color.Navy,
				Text = "Lọc cả các bài lỗi số báo danh, mã đề, trùng bài, làm cả 2 nhiệm ý" };
			Controls.Add(new PmtLabel { Text = "Số câu bỏ trống từ", Location = new Point(20, 43), AutoSize = true, ForeColor = Color.Navy });
			Controls.Add(new PmtLabel { Text = "Số câu tô kép từ", Location = new Point(20, 73), AutoSize = true, ForeColor = Color.Navy });
			Controls.AddRange(new Control[] { nBlank, nDouble, chkLogic });
			SetTitle("Tham Số Lọc");
			LineLabel.Location = new Point(-5, 145);
			bnOK1.Location = new Point(180, 155);
			bnExit1.Location = new Point(250, 155);
			bnOK1.Click += (s, e) => RunCmdDefault();
			AllowSizing = false;
			MinimizeBox = false;
			Load += CustomFilter_Load;
		}
	}
}
