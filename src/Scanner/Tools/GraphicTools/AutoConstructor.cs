/*
 * Small enums for drawing tools; only LineStyle pins explicit numbers.
 */
namespace SelvaRa.Scanner.Tools.GraphicTools
{
    #region AutoConstructor

    public enum AutoConstructorKind
    {
        Standart,Special
    }

    #endregion

    #region Direction

    /// <summary>
    ///  Specifies the direction
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Horizontal
        /// </summary>
        X,
        /// <summary>
        /// Vertical
        /// </summary>
        Y
    }

    #endregion

    #region LineStyle

    /// <summary>
    /// Values are explicit, so reordering members keeps their numbers; default(LineStyle) is None.
    /// </summary>
    public enum LineStyle
    {
        None = 0,
        Solid = 1,
        Dot = 2,
        Dash = 3,
        DashDot = 4,
        DashDotDot = 5
    }

    #endregion

}
