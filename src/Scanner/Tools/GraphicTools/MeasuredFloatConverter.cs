using System.ComponentModel;

namespace SelvaRa.Scanner.Tools.GraphicTools
{
	/// <summary>Shows a length kept in internal units (1/300 inch) as a plain number.</summary>
	public class MeasuredFloatConverter : SingleConverter
	{
	}
}
