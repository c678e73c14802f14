// Stand-in for Microsoft.Office.Interop.Word and Microsoft.Office.Core (not available here): the enums the program uses. See README.
namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Only wdCollapseEnd is defined; Word's enum also has wdCollapseStart, 1.
    /// </summary>
    public enum WdCollapseDirection { wdCollapseEnd = 0 }

    public enum WdBreakType { wdLineBreak = 6, wdPageBreak = 7 }

    public enum WdFindWrap { wdFindStop = 0, wdFindContinue = 1, wdFindAsk = 2 }

    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }

    public enum WdUnderline { wdUnderlineNone = 0, wdUnderlineSingle = 1 }

    public enum WdInformation { wdWithInTable = 12 }

    public enum WdFieldType { wdFieldEmpty = -1 }

    /// <summary>
    /// A subset of Word's save formats; SaveAs2 here writes HTML for 8 to 10 and RTF for any other
    /// value.
    /// </summary>
    public enum WdSaveFormat { wdFormatDocument = 0, wdFormatRTF = 6, wdFormatHTML = 8, wdFormatWebArchive = 9, wdFormatFilteredHTML = 10 }

    public enum WdWordDialog
    {
        wdDialogFileSaveAs = 84,
        wdDialogFilePrint = 88,
        wdDialogFormatDefineStyleFont = 181,
        wdDialogFileDocumentLayout = 178,
    }

    public enum WdParagraphAlignment
    {
        wdAlignParagraphLeft = 0,
        wdAlignParagraphCenter = 1,
        wdAlignParagraphRight = 2,
        wdAlignParagraphJustify = 3,
    }

    public enum WdDefaultTableBehavior { wdWord9TableBehavior = 1 }

    public enum WdAutoFitBehavior { wdAutoFitFixed = 0, wdAutoFitContent = 1 }

    public enum WdLineEndingType { wdCRLF = 0 }

    /// <summary>Colours as numbers 0xBBGGRR.</summary>
    public enum WdColor
    {
        wdColorAutomatic = -16777216,
        wdColorBlack = 0,
        wdColorRed = 255,
        wdColorBrightGreen = 65280,
        wdColorYellow = 65535,
        wdColorGreen = 32768,
        wdColorBlue = 16711680,
        wdColorGray05 = 15987699,
        wdColorGray10 = 15132390,
        wdColorGray15 = 14277081,
        wdColorGray25 = 12632256,
        wdColorGray50 = 8421504,
        wdColorWhite = 16777215,
    }
}

namespace Microsoft.Office.Core
{
    public enum MsoEncoding { msoEncodingUSASCII = 20127 }
}
