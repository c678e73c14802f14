namespace SelvaRa.Scanner
{
    /// <summary>
    /// Pre-defined error codes of Scanning library
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// No error has occurred
        /// </summary>
        None = 0,
        /// <summary>
        /// Scanning mark not found in image
        /// </summary>
        MarkNotFound = 1,
        /// <summary>
        /// Invalid image resolution (dpi)
        /// </summary>
        InvalidResolution = 2,
        /// <summary>
        /// Online extraction template has different
        /// checksum comparing to offline extraction template
        /// </summary>
        ExtraDiff = 3,
        /// <summary>
        /// Paper size is differnt from original paper size in image
        /// </summary>
        SizeError = 4,
    }
}
