using System.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa
{
    // Temporary, until MainFormMix.cs joins the build: the one member the core files read.
    internal class MainFormMix : FormBase
    {
        internal static bool IsBankLite => Application.ExecutablePath.LowerCase().EndsWith("selvara2.exe");
    }
}
