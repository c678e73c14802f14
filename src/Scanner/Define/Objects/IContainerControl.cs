namespace SelvaRa.Scanner.Define.Objects
{
    #region IContainerControl
    /// <summary>
    /// Defines the  methods and properties of a container report control
    /// </summary>
    public interface IContainerControl
    {
        /// <summary>
        /// Returns the child report control collection
        /// </summary>
        McControlCollection Controls { get; }
        /// <summary>
        /// Returns true if the given control can be placed in the current container
        /// otherwise returns false
        /// </summary>
        bool IsValidChild(McControl c);
    }
    #endregion
}
