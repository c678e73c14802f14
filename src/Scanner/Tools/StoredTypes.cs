/*
 * A flags enum whose bits combine; All equals 0x000F, the union of all four bits.
 */
using System;

namespace SelvaRa.Scanner.Tools
{
    #region "enum : StoredType"

    [Flags]
    public enum StoredTypes
    {
        None = 0x0000,
        File = 0x0001,
        Clipboard = 0x0002,
        Code = 0x0004,
        Copy = 0x0008,
        All = File | Clipboard | Code | Copy
    }

    #endregion
}
