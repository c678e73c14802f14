using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvaRa.Common;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Marker
{
	/// <summary>
	/// "Thông số import": where the fields of a recognition result line start (1-based column)
	/// and how long they are (Subject.pf*/pn*), read by TaskList's import of ExamDir\&lt;Nbr&gt;_*.txt.
	/// SBD and answers are required; exam code and image name may be 0 (not in the file).
	/// </summary>
	public class ImportTaskOption : FormBase
	{
		private static readonly string[] fields = { "sbd", "made", "traloi", "image" };
		private static readonly string[] captions = { "Số báo danh", "Mã đề", "Bài làm", "Tên file ảnh" };
		private readonly NumericUpDown[] nFrom = new NumericUpDown[4];
		private readonly NumericUpDown[] nLen = new NumericUpDown[4];
		private NumericUpDown nBlank, nDouble;

		public ImportTaskOption()
		{
			InitializeComponent();
		}

		private void ImportTaskOption_Load(object sender, EventArgs e)
		{
			DataTable dt = DbConnect.Select("Select * From Subject Where SubjectID=@0", PublicVars.CurPaperInfo.ID);
			if (dt.Rows.Count == 0) return;
			DataRow r = dt.Rows[0];
			for (int i = 0; i < fields.Length; i++)
			{
				nFrom[i].Value = Math.Max(0, StringFunctions.ParseInt(r["pf" + fields[i]], 0));
				nLen[i].Value = Math.Max(0, StringFunctions.ParseInt(r["pn" + fields[i]], 0));
			}
			// The answers take one column a question unless set otherwise.
			if (nLen[2].Value == 0) nLen[2].Value = Math.Min(nLen[2].Maximum, PublicVars.CurPaperInfo.QuestCount);
			// The recognition writes the sheet's image name in columns 12-41.
			if (nFrom[3].Value == 0) { nFrom[3].Value = 12; nLen[3].Value = 30; }
			nBlank.Value = Math.Max(0, StringFunctions.ParseInt(r["pblank"], 0));
			nDouble.Value = Math.Max(0, StringFunctions.ParseInt(r["pdouble"], 0));
		}

		protected override void RunCmdDefault()
		{
			if (nFrom[0].Value <= 0 || nLen[0].Value <= 0 || nFrom[2].Value <= 0 || nLen[2].Value <= 0)
			{
				MsgBox.Show("Phải nhập vị trí và độ dài của số báo danh và bài làm!", ProductInfo.Value);
				return;
			}
			DbConnect.ExecSql("Update Subject Set pfsbd=@0, pnsbd=@1, pfmade=@2, pnmade=@3, pftraloi=@4, pntraloi=@5, pfimage=@6, pnimage=@7, pblank=@8, pdouble=@9 Where SubjectID=@10",
				(int)nFrom[0].Value, (int)nLen[0].Value, (int)nFrom[1].Value, (int)nLen[1].Value, (int)nFrom[2].Value, (int)nLen[2].Value,
				(int)nFrom[3].Value, (int)nLen[3].Value, (int)nBlank.Value, (int)nDouble.Value, PublicVars.CurPaperInfo.ID.ToString());
			DialogResult = DialogResult.Yes;
			Close();
		}

		private NumericUpDown Num(int x, int y) =>
			new PmtNumericUpDown { Location = new Point(x, y), Size = new Size(70, 22), Maximum = 2000 };

		private void InitializeComponent()
		{
			ClientSize = new Size(330, 265);
			Controls.Add(new PmtLabel { Text = "Từ cột", Location = new Point(150, 32), AutoSize = true, ForeColor = Color.Navy });
			Controls.Add(new PmtLabel { Text = "Độ dài", Location = new Point(230, 32), AutoSize = true, ForeColor = Color.Navy });
			for (int i = 0; i < fields.Length; i++)
			{
				int y = 52 + i * 28;
				Controls.Add(new PmtLabel { Text = captions[i], Location = new Point(20, y + 3), AutoSize = true, ForeColor = Color.Navy });
				Controls.Add(nFrom[i] = Num(150, y));
				Controls.Add(nLen[i] = Num(230, y));
			}
			Controls.Add(new PmtLabel { Text = "Mã ký tự trống / tô kép", Location = new Point(20, 171), AutoSize = true, ForeColor = Color.Navy });
			Controls.Add(nBlank = Num(150, 168));
			Controls.Add(nDouble = Num(230, 168));
			SetTitle("Thông Số Import");
			LineLabel.Location = new Point(-5, 200);
			bnOK1.Location = new Point(180, 210);
			bnExit1.Location = new Point(250, 210);
			bnOK1.Click += (s, e) => RunCmdDefault();
			AllowSizing = false;
			MinimizeBox = false;
			Load += ImportTaskOption_Load;
		}
	}
}
