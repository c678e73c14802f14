using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Scanner.Reporting
{
	/// <summary>
	/// Brings a batch of scanned sheets in. There is no scanner device here: the sheet images are
	/// taken from a folder the user picks and copied, in name order, into a batch folder under the
	/// paper's folder of the exam (ExamDir\&lt;paper&gt;\&lt;batch&gt;).
	/// </summary>
	public class PaperScan : FormBase
	{
		internal static readonly string[] ImageExts = { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".tif", ".tiff" };
		private readonly TextBox txtSource = new TextBox { Location = new Point(110, 30), Width = 230 };
		private readonly TextBox txtBatch = new TextBox { Location = new Point(110, 60), Width = 100 };

		public PaperScan()
		{
			SetTitle("Lấy bài thi từ thư mục ảnh quét");
			ClientSize = new Size(420, 130);
			var browse = new Button { Text = "...", Location = new Point(345, 29), Size = new Size(30, 22) };
			Controls.AddRange(new Control[] {
				new Label { Text = "Thư mục ảnh:", Location = new Point(10, 33), AutoSize = true }, txtSource, browse,
				new Label { Text = "Lô chấm:", Location = new Point(10, 63), AutoSize = true }, txtBatch });
			bnOK1.Location = new Point(280, 95);
			bnExit1.Location = new Point(350, 95);
			int n = 1;
			while (Directory.Exists(PaperDir + @"\" + n.ToString("D3"))) n++;
			txtBatch.Text = n.ToString("D3");
			browse.Click += (s, e) =>
			{
				using (var dlg = new FolderBrowserDialog { SelectedPath = txtSource.Text })
					if (dlg.ShowDialog(this) == DialogResult.OK)
						txtSource.Text = dlg.SelectedPath;
			};
			bnOK1.Click += (s, e) => CopySheets();
		}

		/// <summary>The folder of the current paper's sheets.</summary>
		internal static string PaperDir => PublicVars.ExamDir + @"\" + PublicVars.CurPaperInfo.Nbr;

		internal static string[] ImagesIn(string dir)
		{
			return Directory.GetFiles(dir).Where(f => ImageExts.Contains(Path.GetExtension(f).ToLowerInvariant()))
				.OrderBy(f => f, StringComparer.Ordinal).ToArray();
		}

		private void CopySheets()
		{
			string batch = txtBatch.Text.Trim();
			if (!Directory.Exists(txtSource.Text) || batch == "" || batch.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
			{
				MsgBox.Show("Chọn thư mục ảnh và đặt tên lô chấm!", PubVars.ProNameBrief);
				return;
			}
			string[] files = ImagesIn(txtSource.Text);
			if (files.Length == 0)
			{
				MsgBox.Show("Không có file ảnh trong thư mục này!", PubVars.ProNameBrief);
				return;
			}
			string dest = PaperDir + @"\" + batch;
			Directory.CreateDirectory(dest);
			foreach (string f in files)
				File.Copy(f, dest + @"\" + OpenSaveTemplate.NameOf(f), true);
			MsgBox.Show("Đã lấy " + files.Length + " file ảnh vào lô chấm " + batch + ".", PubVars.ProNameBrief);
			DialogResult = DialogResult.OK;
		}
	}
}
