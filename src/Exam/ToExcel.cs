/*
 * Exports a DataTable to an Excel file through PmtToExcel, always in Xlsx format. The two-argument
 * overload forwards to the three-argument one with showHeader set to true.
 */
using System.Data;
using System.Windows.Forms;
using PmtSoft.Data;

namespace SelvaRa.Exam
{
    class ToExcel
    {
        public static void Run(DataTable tb, string file)
        {
            Run(tb, file, true);
        }

        public static void Run(DataTable tb, string file, bool showHeader)
        {
            PmtToExcel toExcel = new PmtToExcel();
            PmtToExcel.ExportFormat eFormat = PmtToExcel.ExportFormat.Xlsx;
            toExcel.ExportDetails(tb, eFormat, file);
        }
        
    }
}
