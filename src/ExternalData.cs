/*
 * Reads a spreadsheet, CSV or dBASE file into a DataTable through OLE DB. GetConnect picks the
 * provider from the file extension, and ReadData builds the matching table name and fills the
 * result.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using System.IO;

namespace SelvaRa

{
    public class ExternalData
    {
        /// <summary>
        /// .xlsx uses the ACE 12 provider, while .xls, .csv and every other extension use Jet 4.0.
        /// CSV and dBASE sources point at the containing folder, with the file itself acting as the
        /// table. Other extensions are read as dBASE IV.
        /// </summary>
        private static DbConnection GetConnect(string file)
        {
            FileInfo info = new FileInfo(file);
            var cn = new OleDbConnection();

            if (info.Extension.ToLower() == ".xlsx")
                cn.ConnectionString = 
                    $"Provider=Microsoft.ACE.OLEDB.12.0;Data Source={file};Extended Properties=\"Excel 12.0 Xml;HDR=YES\"";
            else if (info.Extension.ToLower() == ".xls")
                cn.ConnectionString = 
                    $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={file};Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"";
            else if (info.Extension.ToLower() == ".csv")
                cn.ConnectionString = 
                    $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={info.DirectoryName};Extended Properties=\"text;HDR=Yes;FMT=Delimited\"";
                    
            else
                cn.ConnectionString = $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={info.DirectoryName};" +
                    @"Extended Properties=dBASE IV;User ID=Admin;Password=;";
            return cn;
        }

        public static DataTable ReadData(string file)
        {
            FileInfo info = new FileInfo(file);
            DataTable result = new DataTable();
            string sql = "Select * From ";
            // Excel files are read only from a sheet named Sheet1. Other files are queried by
            // their file name as the table.
            if (info.Extension.ToLower() == ".xlsx" || info.Extension.ToLower()== ".xls")
                sql += "[Sheet1$]";
            else
                sql += info.Name;
            // Fill opens and closes the OLE DB connection itself.
            OleDbDataAdapter da = new OleDbDataAdapter(sql, (OleDbConnection)GetConnect(file));
            try
            {
                da.Fill(result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
    }
}
