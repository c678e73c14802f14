using Microsoft.Office.Interop.Word;

namespace SelvaRa.Print
{
    /// <summary>
    /// How answer sheets and keys are laid out (PrintCard): a page break after every paper (else
    /// after every second one), kept in the settings and edited in QPrintOption; and the shading
    /// of a key's cells: the right choice takes AnswerColor and the others NotAnswerColor, the
    /// other way round when AnsColored is set.
    /// </summary>
    static class PrintCardOption
    {
        public static bool BreakPage
        {
            get => Config.ReadStrSetting("cardBreakPage") == "1";
            set => Config.WriteSetting("cardBreakPage", value ? "1" : "0");
        }

        public static bool AnsColored = false;
        public static WdColor AnswerColor = WdColor.wdColorGray25;
        public static WdColor NotAnswerColor = WdColor.wdColorWhite;
    }
}
