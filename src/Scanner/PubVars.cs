namespace SelvaRa.Scanner
{
	/// <summary>
	/// Recognition parameters (image pixels unless said otherwise; Common.LoadCommonParams may
	/// override them from the settings) and the licence state that other windows read.
	/// </summary>
	public static class PubVars
	{
		/// <summary>Set only by the licence check of the main window.</summary>
		public static bool IsValid = false;
		public static bool UseSD = false;
		/// <summary>Sheets imported so far while unregistered.</summary>
		public static int DemoCount = 0;

		public static ErrorCode ErrCode = ErrorCode.None;
		/// <summary>Resolution (dpi) of the template's images; sheets are checked against it.</summary>
		public static float Resolution = 0;
		/// <summary>A cell counts as filled above this darkness relative to the field's blank cells.</summary>
		public static float RatioDark = 0.25f;
		/// <summary>Of two filled cells of one answer the darker wins when it is this many times darker.</summary>
		public static float RatioDiff = 1.25f;
		/// <summary>Percent of a cell cut off each side before it is sampled.</summary>
		public static int Mpt = 15;
		/// <summary>Percent of a field's blank-cell darkness that a cell is measured from.</summary>
		public static int Npt = 100;
		/// <summary>A pixel at least this dark (0 white .. 255 black) is dark.</summary>
		public static int DarkLevel = 128;
		/// <summary>Side of the square that must be dark for a corner mark.</summary>
		public static int MarkSize = 20;
		/// <summary>How far from a corner a mark is searched.</summary>
		public static int MarkArea = 300;
		/// <summary>Border of the image skipped by the mark search.</summary>
		public static int startIndent = 5;
		/// <summary>How far a sheet's mark may lie from the template's.</summary>
		public static int MaxDif = 60;

		public static string ProNameBrief => FormBase.ProductInfo.Value;
		public static string CodeTable => PublicVars.CodeTable;
		public static string CurrentDir => PublicVars.CurDir;
	}
}
