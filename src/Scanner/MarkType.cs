namespace SelvaRa.Scanner
{
	/// <summary>Which corner marks a page keeps; the values are McPage.MarkType's.</summary>
	public enum MarkType
	{
		None = 0,
		Left = 1,
		Right = 2,
		Full = 3
	}
}
