/*
 * Builds report previews from PerpetuumSoft .rst templates filled with data read from an SQLite
 * database. Most Show methods follow the same order: LoadReport loads a template into the shared
 * ReportGenerator field rpt and fills its header and footer boxes. The method then queries a
 * DataTable or DataSet, may adjust template controls, registers the data in rpt.DataSources and
 * calls ShowTemplate, which opens either the designer or a modal preview. Because rpt and file
 * carry state between these calls, LoadReport must run before anything reads rpt.Template. Queries
 * go through SqlExec, which builds "Select * From" text and binds positional @0, @1… parameters.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.IO;
using PerpetuumSoft.Reporting.Components;
using SelvaRa.Common; // StringFunctions
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Export.Pdf;
using PerpetuumSoft.Reporting.Export.Rtf;
using PerpetuumSoft.Reporting.Export.Excel;
using PerpetuumSoft.Framework.Drawing;
using PmtSoft.Windows.Forms;
using LiteDB;

namespace SelvaRa
{
    public class Report
    {
        private bool isDesignView = false;
        private ReportGenerator rpt;
        private PdfExportFilter pdfFilter;
        private ExcelExportFilter xlsFilter;
        private RtfExportFilter rtfFilter;
        /// <summary>
        /// True once rpt has been created, either by InitReportEngine or lazily by LoadReport.
        /// </summary>
        private bool bIsInit;
        /// <summary>
        /// Read when the object is constructed; each query opens a fresh SQLiteConnection from this
        /// string, so changing it through StrConnect affects only later queries.
        /// </summary>
        private string cnn = DbConnect.Connection.ConnectionString;
        /// <summary>
        /// Name of the template last passed to LoadReport; ShowTemplate hands it to the designer so
        /// edits go to that template.
        /// </summary>
        private string file = "";

        public Report()
        {
            // Leaving this false makes the first LoadReport or InitReportEngine call create the
            // ReportGenerator.
            bIsInit = false;
            pdfFilter = new PdfExportFilter();
            // Tu dong nhung cac fonts chu vao file PDF
            pdfFilter.EmbedFonts = true;
            //Do nen hinh anh trong PDF 
            pdfFilter.ImageQuality = 75; // 0-100
            //Do phan giai hinh anh trong PDF
            pdfFilter.ImageResolution = 96;
            //Tu dong giam kich thuoc de dap ung chat luong hinh
            pdfFilter.KeepOriginalImageResolutionAndQuality = true;

            //Xuat file ms-excel
            xlsFilter = new ExcelExportFilter();
            //Do chinh xac hinh nen
            xlsFilter.Accuracy = 10;
            //Chinh xac kich thuoc 
            xlsFilter.ExportMode = ExportMode.CellsEmbaded;

            //Xuat file ms-word
            rtfFilter = new RtfExportFilter();
            //Do chinh xac hinh nen
            rtfFilter.Accuracy = 10;
        }

        public string StrConnect
        {
            get { return this.cnn; }
            set { this.cnn = value; }
        }
        public bool IsDesignView { get => isDesignView; set => isDesignView = value; }

        //==============  Thong ke nganhang
        public void Report1(string d1, string d2)
        {
            ShowReport("1", d1, d2, "");
        }

        public void Report2(string d1, string d2, string lstSub)
        {
            ShowReport("2", d1, d2, lstSub);
        }

        /// <summary>
        /// Any type other than "1" is forced to "2", so only TkNnganhang1.rst or TkNnganhang2.rst
        /// can be loaded.
        /// </summary>
        public void ShowReport(string type, string d1, string d2, string lstSub)
        {
            if(type !="1")
                type = "2";
            // The blank mask text "  /  /  " is removed, so an unfilled date becomes "" and
            // ThongKe then passes DBNull for it.
            d1 = d1.Replace("  /  /  ", "").Trim();
            d2 = d2.Replace("  /  /  ", "").Trim();

            LoadReport("TkNnganhang" + type + ".rst");

            // The date caption is looked up in groupHeader1 on the first page, so both templates
            // must contain that header and a box named ngay.
            TextBox ngay = (TextBox)((GroupHeader)rpt.Template.Pages[0].ControlByName("groupHeader1")).ControlByName("ngay");

            DataTable dt;
            if(type =="1")
            {
                dt = ThongKe1(d1, d2,cnn);
            }
            else
            {
                dt = ThongKe2(d1, d2, lstSub,cnn);
                dt.DefaultView.Sort = "subid,grpid";

                //Hien thi ngay thang ke
                if (lstSub != null)
                {
                    // DateTime.Parse uses the current culture. If only d2 is given, only the "
                    // Đến" part is appended. If both dates are empty, or lstSub is null, the
                    // caption is hidden.
                    if (d1 != "" || d2 !="")
                    {
                        if (d1 != "")
                        {
                            DateTime d = DateTime.Parse(d1);
                            ngay.Text += " Từ " + StringFunctions.AsString(d.Day) + "/" + StringFunctions.AsString(d.Month) + "/" + StringFunctions.AsString(d.Year);
                        }

                        if (d2 != "")
                        {
                            DateTime d = DateTime.Parse(d2);
                            ngay.Text += " Đến " + StringFunctions.AsString(d.Day) + "/" + StringFunctions.AsString(d.Month) + "/" + StringFunctions.AsString(d.Year);
                        }
                    }
                    else ngay.Visible = false;
                }
                else ngay.Visible = false;


            }
            // Registered under the table name "Table", which ThongKe gives every result.
            rpt.DataSources.Add(dt.TableName, dt);

            ShowTemplate();
        }
        
        /// <summary>
        /// Runs the stored procedure Proc_TKNganHang with the named parameters type, from, to and
        /// sub. A null or empty from, to or sub is sent as DBNull, so the procedure sees no bound
        /// for it. Fill opens and closes the connection itself.
        /// </summary>
        private DataTable ThongKe(string type, string from, string to, string sublist, string conn)
        {
            SQLiteConnection cnn = new SQLiteConnection(conn);
            SQLiteCommand sc = new SQLiteCommand("Proc_TKNganHang", cnn);
            sc.CommandType = CommandType.StoredProcedure;
            sc.Parameters.AddWithValue("type", type);
            if (from != null && from !="")
                sc.Parameters.AddWithValue("from", from);
            else
                sc.Parameters.AddWithValue("from", DBNull.Value);

            if (to != null && to != "")
                sc.Parameters.AddWithValue("to", to);
            else
                sc.Parameters.AddWithValue("to", DBNull.Value);

            if (sublist == null || sublist.Length == 0)
                sc.Parameters.AddWithValue("sub", DBNull.Value);
            else
                sc.Parameters.AddWithValue("sub", sublist);

            SQLiteDataAdapter da = new SQLiteDataAdapter(sc);
            DataTable dt = new DataTable("Table");
            da.Fill(dt);

            return dt;
        }

        public DataTable ThongKe1(string from, string to,string conn)
        {
            // The empty sublist becomes DBNull inside ThongKe.
            return ThongKe("1", from, to, "",conn);           
        }

        public DataTable ThongKe2(string from, string to, string sublist, string conn)
        {
            return ThongKe("2", from, to, sublist,conn);
        }
        //=========== De thi mau

        public DataTable SampleReport(string sqlFunc, string filter)
        {
            return SqlExec(sqlFunc, filter);
        }

        public void ShowTTDeMau(string filter)
        {
            LoadReport("TTDeMau.rst");

            DataSet ds = TTDeMau(filter);
            rpt.DataSources.Add(ds.DataSetName, ds);

            ShowTemplate();
        }

        /// <summary>
        /// Builds a DataSet named ds with two tables: "Table", holding rows from func_TTDeMau, and
        /// "parent", holding SamplePaper rows. The same filter text is appended to both queries, so
        /// it must fit both sources.
        /// </summary>
        public DataSet TTDeMau(string filter)
        {
            DataSet ds = new DataSet("ds");

            ds.Tables.Add(SampleReport("dbo.func_TTDeMau()", filter));

            SQLiteConnection cnn = new SQLiteConnection(this.cnn);
            
            // The filter is appended as raw SQL text, so it must start with its own space, for
            // example " Where …".
            SQLiteDataAdapter da = new SQLiteDataAdapter("Select * From SamplePaper" + filter, cnn);
            DataTable dt1 = new DataTable("parent");
            da.Fill(dt1);
            ds.Tables.Add(dt1);

            // Relates parent.PaperID to Table.papid so the template can nest detail rows under
            // each paper. Relations.Add creates constraints by default, so it throws if a PaperID
            // repeats or a papid has no matching PaperID.
            ds.Relations.Add(dt1.Columns["PaperID"], ds.Tables[0].Columns["papid"]);

            return ds;
        }

        public void ShowDSDeMau(string filter)
        {
            LoadReport("DSDeMau.rst");

            DataTable dt = DSDeMau(filter);
            rpt.DataSources.Add(dt.TableName, dt);

            ShowTemplate();
        }

        public DataTable DSDeMau(string filter)
        {
            return SqlExec("dbo.func_DSDeMau()", filter);
        }

        /// <summary>
        /// Shifts and hides template columns to match the number of ranges. Each column i owns nine
        /// boxes: c{i}, c{i}1, c{i}2, h{i}1, h{i}2, f{i}1, f{i}2, d{i}1 and d{i}2. Example: to = 3
        /// gives shift 2, so x is 4 cm, and columns 4 and 5 are hidden. Example: to = 8 gives shift
        /// 1, so x is 2 cm, and columns 7 and 8 are made visible.
        /// </summary>
        private void RemoveText(Page p, int to)
        {
            int from;
            int shift;
            bool visible;
            if (to > 5)
            {
                visible = true;
                from = 7;
                shift = 9 - to;
            }
            else
            {
                shift = 5 - to;
                from = to + 1;
                to = 5;
                visible = false;
            }
            // Each unused column is 2 cm wide; the width is converted from centimetres to the
            // engine's internal unit before it is subtracted.
            Vector v = new Vector(2.0*shift,0);
            v = v.ConvertUnits(Unit.Centimeter,Unit.InternalUnit);
            float x = (float)v.X;
            TextBox tb = (TextBox)p.ControlByName("c");
            // The spanning box "c" is narrowed by x, and the boxes after it are moved left by the
            // same x so they stay aligned.
            tb.Size = new Vector(tb.Size.X - x, tb.Size.Y);

            tb = (TextBox)p.ControlByName("c01");
            tb.Location = new Vector(tb.Location.X - x, tb.Location.Y);

            tb = (TextBox)p.ControlByName("c02");
            tb.Location = new Vector(tb.Location.X - x, tb.Location.Y);

            tb = (TextBox)p.ControlByName("c0");
            tb.Location = new Vector(tb.Location.X - x, tb.Location.Y);

            tb = (TextBox)p.ControlByName("h01");
            tb.Location = new Vector(tb.Location.X - x, tb.Location.Y);

            tb = (TextBox)p.ControlByName("h02");
            tb.Location = new Vector(tb.Location.X - x, tb.Location.Y);

            tb = (TextBox)p.ControlByName("f01");
            tb.Location = new Vector(tb.Location.X - x, tb.Location.Y);

            tb = (TextBox)p.ControlByName("f02");
            tb.Location = new Vector(tb.Location.X - x, tb.Location.Y);

            tb = (TextBox)p.ControlByName("d01");
            tb.Location = new Vector(tb.Location.X - x, tb.Location.Y);

            tb = (TextBox)p.ControlByName("d02");
            tb.Location = new Vector(tb.Location.X - x, tb.Location.Y);

            for (int i = from; i <= to; i++)
            {
                tb = (TextBox)p.ControlByName("c"+StringFunctions.AsString(i)+"1");
                tb.Visible = visible;
                tb = (TextBox)p.ControlByName("c" + StringFunctions.AsString(i) + "2");
                tb.Visible = visible;
                tb = (TextBox)p.ControlByName("c" + StringFunctions.AsString(i));
                tb.Visible = visible;
                tb = (TextBox)p.ControlByName("h" + StringFunctions.AsString(i) + "1");
                tb.Visible = visible;
                tb = (TextBox)p.ControlByName("h" + StringFunctions.AsString(i) + "2");
                tb.Visible = visible;
                tb = (TextBox)p.ControlByName("f" + StringFunctions.AsString(i) + "1");
                tb.Visible = visible;
                tb = (TextBox)p.ControlByName("f" + StringFunctions.AsString(i) + "2");
                tb.Visible = visible;
                tb = (TextBox)p.ControlByName("d" + StringFunctions.AsString(i) + "1");
                tb.Visible = visible;
                tb = (TextBox)p.ControlByName("d" + StringFunctions.AsString(i) + "2");
                tb.Visible = visible;
            }
        }

        /// <summary>
        /// Returns without showing anything when paper is empty or when no matrix row matches it.
        /// </summary>
        public void ShowTKMTDeMau(string paper)
        {
            if (paper == null || paper == "")
                return;
            SQLiteConnection cnn = new SQLiteConnection(this.cnn);
            // PaperID is cast to text before it is compared with the string argument; in SQLite
            // the nvarchar type name gives the cast text affinity.
            SQLiteDataAdapter da = new SQLiteDataAdapter("Select * From SamplePaperMatrix0 Where cast(PaperID as nvarchar(100))=@0", cnn);
            da.SelectCommand.Parameters.AddWithValue("@0", paper);
            DataTable dt = new DataTable();
            da.Fill(dt);
            if (dt.Rows.Count == 0)
                return;

            // A missing or unparsable NumberOfRange gives 0. In that case MTrDeMau1.rst is loaded,
            // RemoveText moves the controls 10 cm and hides columns 1–5, and no range names are
            // written.
            int ranger = StringFunctions.ParseInt(dt.Rows[0]["NumberOfRange"], 0);
            if(ranger> 5)
                LoadReport("MTrDeMau2.rst");
            else
                LoadReport("MTrDeMau1.rst");

            // The layout is trimmed before the range names are written, so only the columns that
            // stay in use are filled.
            RemoveText(rpt.Template.Pages[0],ranger);

            Page p = rpt.Template.Pages[0];
            //Ten nhom chu de
            for (int k = 1; k <= ranger; k++)
            {
                ((TextBox)p.ControlByName("c" + StringFunctions.AsString(k))).Text = StringFunctions.AsString(dt.Rows[0]["RangeName" + StringFunctions.AsString(k)]);
            }
            
            //Load data
            DataTable dt1 = SqlExec("dbo.func_TKMTDeMau()", "Where cast(papid as nvarchar(100))=@0", paper);
            // Registered under "Table", the name SqlExec gives every result.
            rpt.DataSources.Add(dt1.TableName, dt1);

            ShowTemplate();
        }

        public DataTable TKMTDeMau(string filter)
        {
            return SqlExec("dbo.func_TKMTDeMau()", filter);
        }

        public DataTable TKSLDeMau(string filter)
        {
            return SqlExec("dbo.func_TKSLDeMau()", filter);
        }
        public void ShowTKSLDeMau(string filter)
        {
            LoadReport("TKSLDeMau.rst");

            DataTable dt = TKSLDeMau(filter);
            rpt.DataSources.Add(dt.TableName, dt);

            ShowTemplate();
        }

        //Hoan vi tu luan
        public void ShowTTDeHoanvi(ObjectId pid)
        {
            LoadReport("TTDeHoanvi.rst");

            // @0 is bound to the ObjectId pid and @1 to the current paper's ID. The sorted
            // DefaultView is registered instead of the table so rows come out in cautron order.
            DataTable dt = TTDeHoanvi(" Where PaperID=@0 And SubjectID=@1", pid, PublicVars.CurPaperInfo.ID);
            dt.DefaultView.Sort = "cautron";
            rpt.DataSources.Add(dt.TableName, dt.DefaultView);

            ShowTemplate();
        }
        //Hoan vi trac nghiem
        public void ShowTTDeHoanvi()
        {
            LoadReport("TTDeHoanvi.rst");

            // Quotes in CurExamDescr are doubled so the text can sit inside an SQL string literal.
            // The query adds constant columns, and stHoanvi starts as a one-space placeholder that
            // the loop below overwrites.
            DataTable dt = DbConnect.Select(
                    "Select *,' ' as stHoanvi,'" + PublicVars.CurExamDescr.Replace("'", "''") + "' as ExamDescr "
                    + ",'" + PublicVars.NgayThi + "' as ngaythi, '" + PublicVars.CurExamDescr.Replace("'", "''") +"' as kythi From _SwapInfo Where SubjectID=@0"
                    , PublicVars.CurPaperInfo.ID
                    );
            // Renamed so the data source matches the name the template expects.
            dt.TableName = "Table";

            string hoanvi = "";
            foreach (DataRow r in dt.Rows)
            {
                hoanvi = "";
                // Joins Troncl1…TronclN with "-". Example: NoOfAnswers = 4 with values 2, 1, 4, 3
                // builds "-2-1-4-3", and the leading dash is then removed. When NoOfAnswers is 0,
                // the result stays "".
                for (int i = 1; i <= PublicVars.CurPaperInfo.NoOfAnswers; i++)
                {
                    hoanvi += "-" + StringFunctions.AsString(r["Troncl" + StringFunctions.AsString(i)]);
                }
                if (hoanvi != "")
                    hoanvi = hoanvi.Substring(1);
                r["stHoanvi"] = hoanvi;

                // Moves question numbers by the paper's starting number. Example: Start = 41 turns
                // cauhoi 1 into 41. The (long) casts need the values to arrive as Int64, which is
                // what SQLite integers give.
                if(PublicVars.CurPaperInfo.Start >1)
                {
                    r["cauhoi"] = (long)r["cauhoi"] + PublicVars.CurPaperInfo.Start - 1;
                    r["cautron"] = (long)r["cautron"] + PublicVars.CurPaperInfo.Start - 1;
                }
            }
            GroupHeader gh = (GroupHeader)rpt.Template.Pages[0].ControlByName("groupHeader1");
            TextBox cq1 = (TextBox)gh.ControlByName("cq1");
            TextBox cq2 = (TextBox)gh.ControlByName("cq2");
            // LoadReport has already set these two boxes; any exception raised here is ignored.
            try
            {
                cq1.Text = PublicVars.RegCoName1;
                cq2.Text = PublicVars.RegCoName2;
            }
            catch
            {

            }

                dt.DefaultView.Sort = "SwPaperNbr,cautron";
            rpt.DataSources.Add(dt.TableName, dt.DefaultView);

            ShowTemplate();
        }

        public DataTable TTDeHoanvi(string filter, params object[] prams)
        {
            // Each value in prams is bound in order to @0, @1… within the filter.
            return SqlExec("_SwapInfo", filter, prams);
        }

        public void ShowTTDeChuan(string pid)
        {
            LoadReport("TTDeChuan.rst");

            DataTable dt = SqlExec("_StdAnswer", " Where PaperID=@0", pid);
            rpt.DataSources.Add(dt.TableName, dt);

            ShowTemplate();
        }
        public DataTable TTDeChuan(string filter)
        {
            return SqlExec("_StdAnswer", filter);
        }

        /// <summary>
        /// parameters must hold at least 19 items. Items 0–17 go to boxes p1–p18, and item 18
        /// chooses the p19 label: "1" gives the before-adjustment text, anything else the after
        /// text.
        /// </summary>
        public void ShowPTDulieuCham(string sql, string[] parameters)
        {
            LoadReport("PTDulieuCham.rst");

            DataTable dt = SqlExec(sql);
            rpt.DataSources.Add(dt.TableName, dt);

            for (int i = 0; i < 18; i++)
            {
                ((TextBox)rpt.Template.Pages[0].ControlByName("p" + StringFunctions.AsString(i + 1))).Text = parameters[i];
            }

            TextBox p1 = (TextBox)rpt.Template.Pages[0].ControlByName("p19");
            if (parameters[18] == "1")
                p1.Text = "(Trước Hiệu Chỉnh)";
            else
                p1.Text = "(Sau Hiệu Chỉnh)";

            ShowTemplate();
        }

        public void ShowPtDlCham(string sql,
            string p1, string p2, string p3, string p4, string p5,
            string p6, string p7, string p8, string p9, string p10,
            string p11, string p12, string p13, string p14, string p15,
            string p16, string p17, string p18, string p19, string p20)
        {
            // Packs the twenty separate arguments into one array in order, p1 at index 0.
            string[] parm = new string[20];
            parm[0] = p1;
            parm[1] = p2;
            parm[2] = p3;
            parm[3] = p4;
            parm[4] = p5;
            parm[5] = p6;
            parm[6] = p7;
            parm[7] = p8;
            parm[8] = p9;
            parm[9] = p10;
            parm[10] = p11; parm[11] = p12; parm[12] = p13; parm[13] = p14; parm[14] = p15;
            parm[15] = p16; parm[16] = p17; parm[17] = p18; parm[18] = p19; parm[19] = p20;

            ShowPTDulieuCham(sql, parm);
        }

        public void ShowKDXacSuat(string exam,string unilist, string sub,float p)
        {
            LoadReport("Inxacsuat.rst");
            // The function call already names @0–@3, so the filter is empty and the four values
            // bind in order.
            DataTable dt = SqlExec("dbo.f_kdxacsuat(@0,@1,@2,@3)", "", exam, unilist, sub, p);
            rpt.DataSources.Add(dt.TableName, dt);

            ShowTemplate();
        }

        public void ShowInDokho( string sub)
        {
            LoadReport("Indokho.rst");
            DataTable dt = SqlExec("dbo.f_indokho(@0)", "", sub);
            rpt.DataSources.Add(dt.TableName, dt);

            ShowTemplate();
        }

        private void InTraloi(string sub,bool th)
        {
            // th chooses between the two templates; both use the same f_intktl data.
            string file = th ? "InTonghop.rst" : "Intraloi.rst";
            LoadReport(file);
            DataTable dt = SqlExec("dbo.f_intktl(@0)", "", sub);
            rpt.DataSources.Add(dt.TableName, dt);

            ShowTemplate();
        }
        public void ShowInTonghop(string sub)
        {
            InTraloi(sub, true);
        }
        public void ShowInTraloi(string sub)
        {
            InTraloi(sub, false);
        }

        private void InThongKeDiem(string sub,bool sobo)
        {
            string file = sobo ? "InThongke.rst" : "InThongke2.rst";

            LoadReport(file);
            // The flag goes into the SQL text as the literal 1 or 0, and only sub is bound, as @0.
            DataTable dt = SqlExec("dbo.f_tkdiemts(@0,"+(sobo ? "1)" : "0)"),"", sub);
            rpt.DataSources.Add(dt.TableName, dt);
            ShowTemplate();
        }

        public void ShowInTKSobo(string sub)
        {
            InThongKeDiem(sub, true);
        }
        public void ShowInTKTbinh(string sub)
        {
            InThongKeDiem(sub, false);
        }

        //========== ReportEngine========================

        private DataTable SqlExec(string func, string filter,params object[] prams)
        {
            return SqlExec("Select * From " + func + filter,prams);
        }

        private DataTable SqlExec(string sql,params object[] prams)
        {
            SQLiteConnection cnn = new SQLiteConnection(this.cnn);
            
            SQLiteDataAdapter da = new SQLiteDataAdapter(sql, cnn);
            for (int i = 0; i < prams.Length; i++)
            {
                SQLiteParameter sp = new SQLiteParameter("@" + i.ToString()) { Value = prams[i] };
                da.SelectCommand.Parameters.Add(sp);
            }
            DataTable dt = new DataTable("Table");
            da.Fill(dt);

            return dt;
        }
        /// <summary>
        /// Runs only once per instance. Any error from loading the empty template or opening the
        /// designer is ignored, and the engine is still marked as initialised.
        /// </summary>
        public void InitReportEngine()
        {
            if (bIsInit)
                return;
            rpt = new ReportGenerator();
            try
            {
                rpt.LoadTemplate("");
                rpt.DesignTemplate();
            }
            catch
            {

            }
            bIsInit = true;
        }

        /// <summary>
        /// A template under Reports takes priority. Otherwise the RptSource path is returned
        /// without checking that the file exists, so a missing file shows up as a load error in
        /// LoadReport.
        /// </summary>
        public static string GetReportPath(string name)
        {
            string reportpath = Path.Combine(Program.ExeDir, "Reports");
            if(File.Exists(Path.Combine(reportpath,name)))
                return Path.Combine(reportpath, name);
            return Path.Combine(
                Path.Combine(Program.ExeDir, "RptSource"), name);
        }
        /// <summary>
        /// Creates the generator on first use and clears the old template before loading. If
        /// loading fails, the error is shown in a message box and the method returns with
        /// rpt.Template null, so ShowReport will not open a preview.
        /// </summary>
        public void LoadReport(string template)
        {
            if (!bIsInit)
            {
                rpt = new ReportGenerator();
                bIsInit = true;
            }
            try
            {
                file = template;
                rpt.Template = null;
                rpt.LoadTemplate(GetReportPath(template));
            }
            catch (Exception err)
            {
                MsgBox.Show(err.Message,"FROM DLL");
                return;
            }
            
            // Every template loaded here must have groupHeader1 with boxes cq1 and cq2 on its
            // first page.
            GroupHeader gh = (GroupHeader)rpt.Template.Pages[0].ControlByName("groupHeader1");
            TextBox cq1 = (TextBox)gh.ControlByName("cq1");
            TextBox cq2 = (TextBox)gh.ControlByName("cq2");

            cq1.Text = PublicVars.RegCoName1;
            cq2.Text = PublicVars.RegCoName2;

            // An empty Kyten leaves the footer untouched. Otherwise groupFooter1 must exist, kyten
            // is optional, and Kyten is used as a format string with {0} for today's day, {1} for
            // the month and {2} for the year.
            if (PublicVars.Kyten != "")
            {
                GroupFooter gf = (GroupFooter)rpt.Template.Pages[0].ControlByName("groupFooter1");
                if (gf.ControlByName("kyten") != null)
                {
                    ((TextBox)gf.ControlByName("kyten")).Text = string.Format(PublicVars.Kyten, DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
                }
            }
        }

        private void ShowTemplate()
        {
            ShowReport(rpt,file);
        }

        /// <summary>
        /// Returns when no template is loaded. Users whose CustomerInfo allows editing can choose
        /// to open the designer on file instead of the preview.
        /// </summary>
        public static void ShowReport(ReportGenerator rpt,string file="")
        {
            if (rpt.Template == null)
                return;
            if (PublicVars.CustomerInfo != null && PublicVars.CustomerInfo.Edit && MsgBox.Show("Mở chức năng chỉnh sửa báo biểu trước?", MsgBoxButton.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                rpt.DesignTemplate(file);
                return;
            }
            // Any error while preparing is ignored, so the preview still opens.
            try
            {
                rpt.Prepare();
                rpt.Prepare();
            }
            catch
            { }

            // The preview is shown maximised and modal, so this call returns only after the user
            // closes it.
            System.Windows.Forms.Form view = new PerpetuumSoft.Reporting.View.PreviewForm(rpt);

            view.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            view.ShowDialog();
        }
    }
}
