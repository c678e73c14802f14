/*
 * Holds one mutable static setting, FullVersion, which picks the AppVersion value the program runs
 * as and defaults to McMixPro.
 */
using System.Windows.Forms;
using System.Data.SQLite;
using Aga.Controls.Tree;

namespace SelvaRa.Common
{
    class CommForVersion
    {
        public static AppVersion FullVersion = AppVersion.McMixPro;
    }
}

namespace SelvaRa
{
    public enum AppVersion
    {
        McMix = 0,
        McMixPro = 1,
        McTest24 = 99
    }
}
