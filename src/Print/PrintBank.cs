/*
 * Prints a list of question nodes into the Word document hosted by the inherited form. LoadContent
 * writes a heading straight into Word, then builds the questions, sorted by Nbr, in a separate
 * Aspose document: optional detail blocks, the question body and an optional answer tag. It then
 * converts that document to WordML and appends it after the heading. The question query and the
 * heading depend on whether the tooltip connection is the main database connection; in that case
 * the result is also saved as DEGOC.doc.
 */
using Aspose.Words;
using Aspose.Words.Fields;
using SelvaRa.Common;
using SelvaRa.TreeHelper;
using PmtSoft.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LiteDB;
using System.IO;
using System.Drawing;

namespace SelvaRa.Print
{
    public class PrintBank : PrintForm
    {
        //
        public QuestionNode[] list;
        private IContainer components;

        public bool printDetail = true;
        public bool printNewPage = true;
        //
        public PrintBank()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Navigate("") opens the Word control with no template, giving LoadContent an empty
        /// document.
        /// </summary>
        private void PrintBank_Load(object sender, EventArgs e)
        {
            Program.StartWait(this);
            this.Text = PubFuncs.FormatText("In Đề Thi Gốc");
            this.oWeb.Navigate("");
            Program.StopWait();
        }

        /// <summary>
        /// Failure to activate Word is ignored, and printing continues.
        /// </summary>
        public override void LoadContent()
        {
            
            try
            {
                this.oWeb.oWordApp.Activate();
            }
            catch { }

            // i counts processed questions for the progress bar.
            int i = 1;
            int sSoCauTrangSau = 0;

            Document doc = new Document();

            // @0 receives the question's Oid; the subject condition added below uses @1 and
            // receives the current paper's ID.
            string sql = "Select q.*,ClassNbr From Question q left join QClass c on q.ClassID=c.ClassID Where QuestionID=@0 ";
            // Print Exam
            if (ToolTipProvider.conn.Equals(DbConnect.Connection))
            {
                // This branch also restricts the query to the current subject and sets the value
                // passed to MPrint and SPrint to 1, where SPrint receives this value plus one.
                oWeb.oWordDoc.Content.Text = "Kỳ thi: " + SelvaRa.Common.StringFunctions.UpperCase(PublicVars.CurExamDescr) + "\n" + "Môn thi: " + SelvaRa.Common.StringFunctions.UpperCase(PublicVars.CurPaperInfo.Descr) + "\n\n\n";
                sql += "And q.SubjectID=@1";
                sSoCauTrangSau = 1;
            }
            else
            {
                oWeb.oWordDoc.Content.Text = "IN NGÂN HÀNG CÂU HỎI:\n\n\n";
            }
            foreach (QuestionNode n in list.OrderBy(r => r.Nbr))
            {
                // With printDetail set, a multi-part node (NoOfChildren > 0) gets the MQ info
                // block and any other node the SQ block, followed by a content heading.
                if (printDetail)
                {
                    if (n.NoOfChildren > 0)
                        AsposePrinter.MQPrintInfo(doc, n.Oid);
                    else
                        AsposePrinter.SQPrintInfo(doc, n.Oid);
                    AsposePrinter.AppendText(doc, "Nội dung câu hỏi", null);
                }
                // Only the first row of the query is used.
                var dr = DbConnect.Select(sql, ToolTipProvider.conn, n.Oid, PublicVars.CurPaperInfo.ID).AsEnumerable().FirstOrDefault();                
                try
                {
                    if (n.NoOfChildren > 0)
                    {
                        AsposePrinter.MPrint(doc, dr, 0, true, sSoCauTrangSau, false);
                    }
                    else
                    {
                        AsposePrinter.SPrint(doc, dr, 0, true, sSoCauTrangSau + 1, false);
                    }
                    // The answer tag is considered only for rows whose ChildYN is not true; a null
                    // value counts as false.
                    if (!dr.Field<bool?>("ChildYN").GetValueOrDefault())
                    {
                        // The tag is written when DiffID (0 if it cannot be parsed) is anything
                        // other than 0 or 3, when ClassNbr still has characters after removing its
                        // zeros, or when SkipAnswersYN is true.
                        if (!"0,3".Contains(dr["DiffID"].ParseInt(0).AsString()) || (dr["ClassNbr"].AsString().Replace("0", "") != "") || dr.Field<bool?>("SkipAnswersYN").GetValueOrDefault())
                        {
                            // Backticks delimit the attribute values; a takes the answer number
                            // converted by AnswerHelper.ToAbc.
                            AsposePrinter.AppendText(doc, string.Format("[<O a=`{0}` c=`{1}` d=`{2}`>]", SelvaRa.Question.AnswerHelper.ToAbc(dr["TheAnswer"].ParseInt(0)), dr["ClassNbr"].ToString()??"0", dr["DiffID"]), null);                            
                        }
                    }
                    AsposePrinter.AppendText(doc, "[<br>]", null);

                }
                catch (Exception ex)
                {
                    // Any failure on one question reports its Nbr and ends the loop; questions
                    // already built are still appended below.
                    MsgBox.Show("Lỗi in câu hỏi " + n.Nbr + "\n" + ex.Message);
                    break;
                }
                try
                {
                    // Percent of nodes done: the 3rd of 12 gives 25. Any error setting the value
                    // is ignored.
                    this.progressBar.Value = (int)Math.Round(((i++) * 100.0F / list.Length));
                }
                catch { }
            }
            using (MemoryStream ms = new MemoryStream())
            {
                doc.Save(ms, SaveFormat.WordML);
                var p = this.oWeb.oWordDoc.Content;
                // Collapsing the range to the document's end makes ToWord append after the heading
                // instead of replacing it.
                p.Start = p.End;
                p.ToWord(ms.ToArray());
            }
            // Resetting the progress bar and disabling the stop button go through Invoke, so the
            // change runs on the form's thread.
            this.Invoke(new Action(() =>
            {
                progressBar.Value = 0;
                bnStopPrint.Enabled = false;
            }));
            
            base.LoadContent();
            // Only in the exam case, where the tooltip connection equals the main connection, is
            // the result saved to DEGOC.doc and a message shown with the path.
            if (ToolTipProvider.conn.Equals(DbConnect.Connection))
            {
                var file = AsposePrinter.GetFileSave("DEGOC.doc");
                SaveFile(file, "Đã lưu đề thi gốc vào " + file, false);
            }
            
        }

        #region Initial
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.SuspendLayout();
            // 
            // oWeb
            // 
            this.oWeb.Size = new System.Drawing.Size(634, 391);
            // 
            // PrintBank
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(634, 455);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PrintBank";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.PrintBank_Load);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
