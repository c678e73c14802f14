namespace SelvaRa.Scanner.Define.Objects
{
    #region IBreakable

    /// <summary>
    ///  Represents a control that can be breakable, i.e. can be separated into several visual parts
    /// </summary>
    public interface IBreakable
    {
        /// <summary>
        ///  Returns whether the control is breakable
        /// </summary>
        bool CanBreak { get; }

        /// <summary>
        ///  Returns whether the control has been rendered
        /// </summary>
        bool Rendered { get; }

        /// <summary>
        ///  Returns the control slice count
        /// </summary>
        int SliceCount { get; }

        /// <summary>
        ///  Returns the height of the control visual space if its height can not be greater than the given height
        /// </summary>
        /// <param name="freeHeight">Maximum height can be occupied by the control</param>
        float GetSliceHeight(float freeHeight);

        /// <summary>
        ///  Renders the control within the specified height
        /// </summary>
        /// <param name="height">Height which can be occupied by the control</param>
        /// <returns>Height occupied by the control</returns>
        float RenderSlice(float height);
    }
    #endregion
}
