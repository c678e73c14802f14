/*
 * Shows an open-file dialog for spreadsheet, CSV or .dbf files and returns the chosen path, or ""
 * when cancelled.
 */
using System.Windows.Forms;

namespace SelvaRa
{
    class Vars
    {
        public static string OpenFile()
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "MS Excel|*.xls*|CSV|*.csv|Foxpro|*.dbf";
            if (op.ShowDialog() == DialogResult.OK)
            {
                return op.FileName;
            }
            return "";
        }	
    }
}
