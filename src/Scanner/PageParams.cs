using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SelvaRa.Scanner.Define.Objects;

namespace SelvaRa.Scanner
{
	/// <summary>What recognising one page of a template needs: its fields in number order and its marks.</summary>
	public class PageParams
	{
		public PageParams(McTemplate template, int page)
		{
			McPage p = template.Pages[page];
			ListFields = p.Controls.OfType<McField>().OrderBy(f => f.FieldNum).ToList();
			MarkType = (MarkType)p.MarkType;
			LeftMark = p.LeftMark;
			RightMark = p.RightMark;
			BottMark = p.BottMark;
			StartIndex = new ScannerUtils(template).GetStartFieldIdx(page);
		}

		public List<McField> ListFields { get; }
		public MarkType MarkType { get; }
		public Point LeftMark { get; }
		public Point RightMark { get; }
		public Point BottMark { get; }
		/// <summary>Result column of the page's first field.</summary>
		public int StartIndex { get; }
	}
}
