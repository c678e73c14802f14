using System.Drawing;
using System.Windows.Forms;

namespace SelvaRa.Scanner.Forms
{
	/// <summary>
	/// Asks, per page, which of the corner marks found on its image are kept. Each combo starts
	/// with "no mark"; the designer adds the marks found and sets Tag on the pages it filled.
	/// </summary>
	public class ConfirmSaveMark : FormBase
	{
		/// <summary>One combo per possible page (a template has at most 10).</summary>
		public ComboBox[] ListCombo = new ComboBox[10];
		private readonly Label[] labels = new Label[10];

		public ConfirmSaveMark()
		{
			SetTitle("Lưu dấu nhận dạng");
			for (int i = 0; i < ListCombo.Length; i++)
			{
				labels[i] = new Label { Text = "Trang " + (i + 1) + ":", Location = new Point(10, 33 + i * 28), AutoSize = true, Visible = false };
				ListCombo[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(70, 30 + i * 28), Width = 250, Visible = false };
				ListCombo[i].Items.Add("Không dùng dấu nhận dạng");
				Controls.Add(labels[i]);
				Controls.Add(ListCombo[i]);
			}
			bnOK1.Click += (s, e) => DialogResult = DialogResult.OK;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			int rows = 0;
			for (int i = 0; i < ListCombo.Length; i++)
			{
				if (ListCombo[i].Tag == null) continue;
				labels[i].Visible = ListCombo[i].Visible = true;
				ListCombo[i].SelectedIndex = ListCombo[i].Items.Count - 1;
				rows = i + 1;
			}
			ClientSize = new Size(330, 70 + rows * 28);
			bnOK1.Location = new Point(190, ClientSize.Height - 32);
			bnExit1.Location = new Point(260, ClientSize.Height - 32);
			base.OnLoad(e);
		}
	}
}
