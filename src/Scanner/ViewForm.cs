using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelvaRa.Scanner.Define.Forms;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools;

namespace SelvaRa.Scanner
{
	/// <summary>
	/// Shows the image files of one scanned sheet (ListFiles, one a page) in the template designer,
	/// under the fields of its template (Template, a .tpl file) when that file can be read. Opened
	/// by the task list ("Xem hình", F6).
	/// </summary>
	public class ViewForm : Form
	{
		public string[] ListFiles;
		public string Template;
		private readonly McDesigner designer = new McDesigner { Dock = DockStyle.Fill };
		private bool loaded;

		public ViewForm()
		{
			Text = "Xem Hình Bài Thi";
			Size = new System.Drawing.Size(800, 600);
			StartPosition = FormStartPosition.CenterScreen;
			KeyPreview = true;
			KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
			Controls.Add(designer);
		}

		/// <summary>The designer, showing the sheet once ListFiles and Template are set.</summary>
		public McDesigner Designer
		{
			get
			{
				if (!loaded && ListFiles != null) LoadSheet();
				return designer;
			}
		}

		private void LoadSheet()
		{
			loaded = true;
			string[] files = ListFiles.Where(f => !string.IsNullOrEmpty(f) && File.Exists(f)).ToArray();
			McTemplate doc = null;
			try
			{
				if (File.Exists(Template)) doc = (McTemplate)new XmlSerializationManager().DeSerialize(Template);
			}
			catch { }
			doc = doc ?? new McTemplate { Name = "Template" };
			for (int i = 0; i < files.Length; i++)
			{
				if (i < doc.Pages.Count) doc.Pages[i].ImageFile = files[i];
				else doc.Pages.Add(new McPage(files[i]) { Name = "mcPage" + (i + 1) });
			}
			Text = "Xem Hình Bài Thi: " + string.Join(", ", files.Select(Path.GetFileName));
			designer.Document = doc;
		}
	}
}
