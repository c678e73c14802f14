using System.Windows.Forms;

namespace SelvaRa.Scanner.Tools.GraphicTools
{
	/// <summary>
	/// Defines the absolute linear size units use in creating reports.
	/// </summary>
	public enum Unit { Milimeter, Centimeter, Inch }

	/// <summary>
	/// Defines an object that provides user selected unit.
	/// </summary>
	public interface IMeasureUnitService
	{
		/// <summary>
		/// Returns the unit user selected in a container.
		/// </summary>
		Unit MeasureUnit { get; }
	}

}
