using System;
using System.Windows.Forms;
using Aga.Controls.Tree;
using System.Data.SQLite;
using PmtSoft.Data;
using SelvaRa.Common;

namespace SelvaRa.Localize
{
    public enum StoredModes
    {
        Value = 0,
        Entity = 1
    }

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
}
