using System;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa
{
    static class Program
    {
        /// <summary>The executable's folder.</summary>
        public static string ExeDir => Application.StartupPath;
        /// <summary>When true the printed document is not saved.</summary>
        public static bool SkipSaveFile = false;
        /// <summary>"1" turns on the scanner's debug tools.</summary>
        public static string Debug = "";
        /// <summary>True while the single-sheet recognition window is open.</summary>
        public static bool Debugging = false;

        public static void StartWait(Form owner) => WaitForm.StartWait(owner);
        public static void StartWait() => WaitForm.StartWait();
        public static void StopWait() => WaitForm.StopWait();

        /// <summary>
        /// The optional first argument names the edition (a name or number of AppVersion, e.g. 99).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (s, e) => MsgBox.Show(e.Exception.Message, FormBase.ProductInfo.Value);
            if (args.Length > 0 && Enum.TryParse(args[0], out AppVersion edition))
                CommForVersion.FullVersion = edition;
            PubFuncs.LoadPubVars();
            Application.Run(new MainFormMix());
        }
    }
}
