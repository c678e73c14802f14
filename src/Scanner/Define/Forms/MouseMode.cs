namespace SelvaRa.Scanner.Define.Forms
{
    #region MouseMode

    /// <summary>
    /// Specifies the mouse action
    /// </summary>
    public enum MouseMode
    {
        /// <summary>
        ///  Paning
        /// </summary>
        Pan,
        /// <summary>
        ///  Zoom in
        /// </summary>
        ZoomIn,
        /// <summary>
        ///  Zoom out
        /// </summary>
        ZoomOut,
        /// <summary>
        ///  Dynamic zoom
        /// </summary>
        DynamicZoom,
        /// <summary>
        ///  Window zoom
        /// </summary>
        WindowZoom
    }
    #endregion

    #region ZoomMode
    /// <summary>
    /// Specifies the page zoom mode
    /// </summary>
    public enum ZoomMode
    {
        /// <summary>
        /// Scale zooming
        /// </summary>
        Scale,
        /// <summary>
        /// Whole page zoom
        /// </summary>
        WholePage,
        /// <summary>
        /// Page width zoom
        /// </summary>
        PageWidth
    }
    #endregion

    #region DragMode
    /// <summary>
    /// Specifies the drag action
    /// </summary>
    internal enum DragMode
    {
        /// <summary>
        /// No action
        /// </summary>
        None,
        /// <summary>
        /// Drag mode
        /// </summary>
        Move,
        /// <summary>
        /// Copy mode
        /// </summary>
        Copy,
        /// <summary>
        /// Resizing mode (top)
        /// </summary>
        ReSizeT,
        /// <summary>
        /// Resizing mode (left)
        /// </summary>
        ReSizeL,
        /// <summary>
        /// Resizing mode (right)
        /// </summary>
        ReSizeR,
        /// <summary>
        /// Resizing mode (bottom)
        /// </summary>
        ReSizeB,
        /// <summary>
        /// Resizing mode (TopLeft corner)
        /// </summary>
        ReSizeTL,
        /// <summary>
        /// Resizing mode (TopRight corner)
        /// </summary>
        ReSizeTR,
        /// <summary>
        /// Resizing mode (BottomLeft corner)
        /// </summary>
        ReSizeBL,
        /// <summary>
        /// Resizing mode (BottomRight corner)
        /// </summary>
        ReSizeBR,
        /// <summary>
        /// Rectangle select
        /// </summary>
        Rectangle
    }
    #endregion

    #region VierwMode
    /// <summary>
    /// Specifies the page layout mode
    /// </summary>
    public enum ViewMode
    {
        /// <summary>
        /// Single page mode
        /// </summary>
        SinglePage,
        /// <summary>
        /// Continued mode
        /// </summary>
        ContinuedPage
    }
    #endregion

    #region PageOrderEventHandler
    /// <summary>
    /// Carries the index of the page that the PageOrder event is about.
    /// </summary>
    internal delegate void PageOrderEventHandler(object sender, PageOrderEventArgs args);
    #endregion
}
