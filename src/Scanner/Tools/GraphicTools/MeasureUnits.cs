using System.Windows.Forms;

namespace SelvaRa.Scanner.Tools.GraphicTools
{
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
