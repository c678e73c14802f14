using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using SelvaRa.Scanner.Define.Objects;

namespace SelvaRa.Scanner
{
	/// <summary>The result table of a template: Err, Pages, STT, SourceFile, Diff, then Field0.. over all pages.</summary>
	public class ScannerUtils
	{
		private readonly McTemplate template;

		public ScannerUtils(McTemplate template)
		{
			this.template = template;
		}

		/// <summary>Horizontal resolution of the first page's image; 0 when it can't be read.</summary>
		public float GetResolution()
		{
			try
			{
				using (var s = File.OpenRead(template.Pages[0].ImageFile))
				using (var b = new Bitmap(s))
					return b.HorizontalResolution;
			}
			catch
			{
				return 0;
			}
		}

		public DataTable CreateTableResult()
		{
			var t = new DataTable("Result");
			foreach (string c in new[] { "Err", "Pages", "STT", "SourceFile", "Diff" })
				t.Columns.Add(c, typeof(string));
			TypeConverter names = TypeDescriptor.GetConverter(typeof(FieldNames));
			int n = 0;
			foreach (McPage p in template.Pages)
				foreach (McField f in p.Controls.OfType<McField>().OrderBy(f => f.FieldNum))
					t.Columns.Add("Field" + n++, typeof(string)).Caption = names.ConvertToString(f.FieldType) + " " + f.Index;
			return t;
		}

		public int GetStartFieldIdx(int page)
		{
			return template.Pages.Cast<McPage>().Take(page).Sum(p => p.Controls.OfType<McField>().Count());
		}
	}
}
