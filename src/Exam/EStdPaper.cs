/*
 * Edits how many groups the current paper's questions are split into. On load, the form reads the
 * paper's Subject row and shows the number of questions that are not group headers. It locks the
 * group count when SwapPaper already holds rows for the subject. On confirm, a changed count first
 * renumbers every question's TestOrderNo and reassigns GroupNo through SaveQuestions, then
 * rewrites the SamplePaperGroup rows and Subject.GroupCount through SaveGroup. Every query keys on
 * PublicVars.CurPaperInfo, so it must be set before the form opens.
 */
using LiteDB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SelvaRa.Common;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Exam
{
	public class EStdPaper : FormBase
	{
		/// <summary>
		/// Group count read at load; RunCmdDefault compares the control against it to decide
		/// whether anything changed and whether to ask for confirmation.
		/// </summary>
		private int GroupCount;
		private IContainer components;

        private PmtCustomPicker dbeExecDate;
        private PmtLabel pmtLabel9;
        private PmtLabel pmtLabel11;
        private PmtLabel pmtLabel17;
        private PmtNumericUpDown dbeExecTimeAmt;
        private PmtNumericUpDown execH;
        private PmtLabel pmtLabel21;
        private PmtNumericUpDown execM;
        private PmtLabel pmtLabel4;
        private PmtLabel pmtLabel3;
        private PmtLabel pmtLabel5;
        private PmtLabel lblNoOfQuest;
        public PmtNumericUpDown dbeGroupCount;
        /// <summary>
        /// Becomes the form's DialogResult on close; it is set to Yes only after a changed group
        /// count has been saved.
        /// </summary>
        private DialogResult result = DialogResult.No;
        private DataTable tbSub = new DataTable();
        private GroupBox groupBox1;

        public EStdPaper()
        {
            this.InitializeComponent();
        }
        #region Form_Load

        private void BindingControls(DataRow dv)
        {

            // Setting a NumericUpDown value outside its range can throw; the empty catch swallows
            // that, leaving GroupCount at 0.
            try
            {
                this.dbeGroupCount.Value = StringFunctions.ParseInt(dv["GroupCount"], 0);
                GroupCount = (int)dbeGroupCount.Value;
            }
            catch
            {
            }
            if (dv["ExecuteDate"] != DBNull.Value)
            {
                this.dbeExecDate.Value = (DateTime)dv["ExecuteDate"];
            }
            if (dv["ExecuteTime"] != DBNull.Value)
            {
                DateTime execTime = (DateTime)dv["ExecuteTime"];
                this.execH.Value = execTime.Hour;
                this.execM.Value = execTime.Minute;
            }
            // Once SwapPaper has rows for this subject, the count cannot be edited, and
            // RunCmdDefault then saves nothing because it checks Enabled.
            if (DbConnect.Select("Select * From SwapPaper Where SubjectID=@0", new object[]
            {
                PublicVars.CurPaperInfo.ID
            }).Rows.Count > 0)
            {
                this.dbeGroupCount.Enabled = false;
            }
        }

        private void EStdPaper_Load(object sender, EventArgs e)
        {
            this.tbSub = DbConnect.Select("Select * From Subject Where SubjectNbr=@0", new object[]
            {
                PublicVars.CurPaperInfo.Nbr
            });
            this.lblNoOfQuest.Text = StringFunctions.AsString(PublicVars.CurPaperInfo.CurQuestCount);
            // Counts standalone and child questions but not group headers (GroupYN = 1); this
            // replaces the cached CurQuestCount shown just before.
            int num = StringFunctions.ParseInt(DbConnect.Select("Select count(questionnbr) From Question Where SubjectID=@0 And ifnull(GroupYN,0)<>1", new object[]
            {
                PublicVars.CurPaperInfo.ID
            }).Rows[0][0], 0);

            this.lblNoOfQuest.Text = StringFunctions.AsString(num);
            // Assumes the Subject query returned at least one row; Rows[0] throws otherwise.
            this.BindingControls(this.tbSub.Rows[0]);
        }
        #endregion

        #region Xu ly command bar chinh
        protected override void RunCmdDefault()
        {
            // Nothing is saved when the control is locked or the value is unchanged; the form
            // still closes with the current result.
            if (this.dbeGroupCount.Enabled && GroupCount != (int)this.dbeGroupCount.Value)
            {
                // Confirmation is asked only when both the old and new counts are positive, e.g. 3
                // to 5; going from 0 to 4 or from 4 to 0 saves without asking.
                if (GroupCount != (int)this.dbeGroupCount.Value &&  GroupCount > 0 && 0 < (int)this.dbeGroupCount.Value && MsgBox.Show( "Số nhóm đã thay đổi.\nSố nhóm cũ: " + StringFunctions.AsString(GroupCount) + ".\nSố nhóm mới: " + StringFunctions.AsString(this.dbeGroupCount.Value) + ".\nTiếp tục tạo?", ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                // Picks the SaveQuestions argument. Raising a positive count passes "", so no
                // question changes group. A zero count passes "0", which sets every question's
                // GroupNo to 0. Otherwise, questions above the new count, or with GroupNo 0 or
                // null, move into the last group; e.g. 5 to 3 puts groups 4 and 5 into group 3.
                if (this.dbeGroupCount.Value > (decimal)GroupCount && GroupCount > 0)
                {
                    SaveQuestions("");
                }
                else if (this.dbeGroupCount.Value == 0m)
                {
                    SaveQuestions("0");
                }
                else
                {
                    SaveQuestions(StringFunctions.AsString(this.dbeGroupCount.Value));
                }
                this.SaveGroup((int)this.dbeGroupCount.Value, PublicVars.CurPaperInfo.ID);
                this.result = DialogResult.Yes;
            }
            this.bnExit_Click(null, null);
        }

        private void bnOk_Click(object sender, EventArgs e)
        {
            RunCmdDefault();  
        }
        private void bnExit_Click(object sender, EventArgs e)
        {
            base.DialogResult = this.result;
            base.Close();
        }
        #endregion

        #region Process
        /// <summary>
        /// Keeps one SamplePaperGroup row per group, numbered 1 to nGroupCount, and stores the
        /// count on the Subject row. A count below 2 is stored as 0, which deletes rows with any
        /// GroupNo above 0. Existing rows are counted before the delete: with 3 rows and a new
        /// count of 5, rows 4 and 5 are inserted; with 5 rows and a new count of 3, rows 4 and 5
        /// are deleted and the loop inserts none.
        /// </summary>
        private void SaveGroup(int nGroupCount, ObjectId PID)
        {
            int num = StringFunctions.ParseInt(DbConnect.Select("Select count(*) as sl From SamplePaperGroup Where PaperID=@0", new object[]
            {
                PID
            }).Rows[0][0], 0);
            if (nGroupCount < 2)
            {
                nGroupCount = 0;
            }


            DbConnect.ExecSql("Delete From SamplePaperGroup Where PaperID=@0 And GroupNo>" + StringFunctions.AsString(nGroupCount), new object[]
            {
                PID
            });

            DbConnect.ExecSql("Update Subject Set GroupCount=" + StringFunctions.AsString(nGroupCount) + " Where SubjectID=@0", new object[]
            {
                PID
            });
            for (int i = num + 1; i <= nGroupCount; i++)
            {
                DbConnect.ExecSql("Insert Into SamplePaperGroup (PaperID, GroupNo)Values(@0," + StringFunctions.AsString(i) + ")", new object[]
                {
                    PID
                });
            }
        }

        /// <summary>
        /// Renumbers TestOrderNo for the current paper's questions in steps of 100, then optionally
        /// reassigns GroupNo and refreshes CurQuestCount. A header's children take the header's
        /// number plus their ChildOrderNo, and the header reserves 100 per child. For example, a
        /// header at 100 with children 1, 2 and 3 gives them 101, 102 and 103, and the next
        /// top-level question gets 400. An empty pGroup leaves GroupNo untouched.
        /// </summary>
        public static void SaveQuestions(string pGroup)
        {
            DataTable questList = DbConnect.Select("Select * From Question Where SubjectID=@0", new object[]
			{
				PublicVars.CurPaperInfo.ID
			});
            int num = 100;
            // The shared connection is opened if needed so the renumbering runs inside one
            // transaction; the GroupNo update runs after the commit.
            SQLiteConnection connection = DbConnect.Connection;

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            using (SQLiteTransaction SQLiteTransaction1 = connection.BeginTransaction())
            {
                // One command object is passed to every BatchSave call inside the transaction.
                using (SQLiteCommand cmd = connection.CreateCommand())
                {
                    // Only top-level rows get a base order; rows with ChildYN true are placed
                    // later under their parent. Null ChildYN counts as top-level. They keep the
                    // paper's order as the bank shows it, unnumbered ones last.
                    foreach (DataRow row in from r in questList.AsEnumerable()
                                            where !r.Field<bool?>("ChildYN").GetValueOrDefault()
                                            orderby r.Field<long?>("TestOrderNo").GetValueOrDefault() == 0, r.Field<long?>("TestOrderNo")
                                            select r)
                    {
                        DbConnect.BatchSave(cmd, "Update Question Set TestOrderNo=" + StringFunctions.AsString(num) + " Where QuestionID=@0", new object[]
                            {
                                    row["QuestionID"]
                            });
                        // GroupYN is compared as text, so only a value that formats as "True"
                        // marks a header.
                        if (StringFunctions.AsString(row["GroupYN"]) == "True")
                        {
                            List<DataRow> list = (from r in questList.AsEnumerable()
                                                  where object.Equals(r["ParentID"], row["QuestionID"])
                                                  orderby r.Field<long?>("ChildOrderNo")
                                                  select r).ToList<DataRow>();
                            foreach (DataRow row2 in list)
                            {
                                // A missing ChildOrderNo parses to 0, which gives the child the
                                // same number as its parent.
                                DbConnect.BatchSave(cmd, "Update Question Set TestOrderNo=" + StringFunctions.AsString(num + StringFunctions.ParseInt(row2["ChildOrderNo"], 0)) + " Where QuestionID=@0 And SubjectID=@1", new object[]
                                    {
                                        row2["QuestionID"],
                                         PublicVars.CurPaperInfo.ID
                                    });
                            }
                            if (list.Count > 0)
                            {
                                // Leaves room so the next top-level number stays above the last
                                // child; a header with no children advances by 100 like any other
                                // question.
                                num += (list.Count - 1) * 100;
                            }
                        }
                        num += 100;
                    }
                }
                SQLiteTransaction1.Commit();
            }
            if (pGroup != "")
            {
                // pGroup is concatenated into the SQL text, so callers pass a plain number string
                // such as "3".
                DbConnect.ExecSql("Update Question Set GroupNo=" + pGroup + " Where SubjectID=@0 And (GroupNo>" + pGroup + " Or GroupNo = 0 Or GroupNo Is Null)", new object[]
                {
                    PublicVars.CurPaperInfo.ID
                });
            }
            // Refreshes the cached count that EStdPaper_Load displays first.
            PublicVars.CurPaperInfo.CurQuestCount = PublicVars.CountQuestions(PublicVars.CurPaperInfo.ID);
        }

        /// <summary>
        /// Lists the numbers of questions whose TheAnswer is below 1. Standalone questions are
        /// listed directly; for child questions, the distinct number of their parent header is
        /// listed. Each entry becomes a line with two leading tabs and a trailing newline, and no
        /// matches gives an empty string.
        /// </summary>
        private string CheckAnswers(ObjectId sub)
        {
            ArrayList arrayList = new ArrayList();
            foreach (DataRow dataRow in DbConnect.Select("Select QuestionNbr From Question Where SubjectID=@0 And ifnull(GroupYN,0)<>1 And ifnull(ChildYN,0)<>1 And (TheAnswer<1)", new object[]
            {
                sub
            }).Rows)
            {
                arrayList.Add(StringFunctions.AsString(dataRow[0]));
            }
            foreach (DataRow dataRow2 in DbConnect.Select("Select Distinct QuestionNbr From Question Where QuestionID in (Select ParentID From Question Where ifnull(ChildYN,0)=1 And (TheAnswer<1)And SubjectID=@0)", new object[]
            {
                sub
            }).Rows)
            {
                arrayList.Add(StringFunctions.AsString(dataRow2[0]));
            }
            string text = "";
            foreach (object obj in arrayList)
            {
                text = text + "\t\t" + StringFunctions.AsString(obj) + "\n";
            }
            return text;
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// groupBox1, which holds the date, time and duration controls, is hidden, so only the
        /// group count field and its label show; RunCmdDefault saves only the group count.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EStdPaper));
            this.dbeExecDate = new PmtSoft.Windows.Forms.PmtCustomPicker();
            this.pmtLabel9 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel11 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel17 = new PmtSoft.Windows.Forms.PmtLabel();
            this.dbeExecTimeAmt = new PmtSoft.Windows.Forms.PmtNumericUpDown();
            this.execH = new PmtSoft.Windows.Forms.PmtNumericUpDown();
            this.pmtLabel21 = new PmtSoft.Windows.Forms.PmtLabel();
            this.execM = new PmtSoft.Windows.Forms.PmtNumericUpDown();
            this.dbeGroupCount = new PmtSoft.Windows.Forms.PmtNumericUpDown();
            this.pmtLabel4 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel3 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel5 = new PmtSoft.Windows.Forms.PmtLabel();
            this.lblNoOfQuest = new PmtSoft.Windows.Forms.PmtLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbeExecTimeAmt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.execH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.execM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbeGroupCount)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-8, 194);
            this.LineLabel.Size = new System.Drawing.Size(580, 2);
            // 
            // shadow
            // 
            this.shadow.Size = new System.Drawing.Size(321, 20);
            this.shadow.Text = "Sửa Số Nhóm";
            // 
            // images
            // 
            this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
            this.images.Images.SetKeyName(0, "");
            this.images.Images.SetKeyName(1, "");
            this.images.Images.SetKeyName(2, "");
            this.images.Images.SetKeyName(3, "");
            this.images.Images.SetKeyName(4, "");
            this.images.Images.SetKeyName(5, "");
            this.images.Images.SetKeyName(6, "");
            this.images.Images.SetKeyName(7, "");
            this.images.Images.SetKeyName(8, "");
            this.images.Images.SetKeyName(9, "");
            this.images.Images.SetKeyName(10, "");
            this.images.Images.SetKeyName(11, "");
            this.images.Images.SetKeyName(12, "");
            this.images.Images.SetKeyName(13, "");
            this.images.Images.SetKeyName(14, "");
            this.images.Images.SetKeyName(15, "");
            this.images.Images.SetKeyName(16, "");
            this.images.Images.SetKeyName(17, "");
            this.images.Images.SetKeyName(18, "");
            this.images.Images.SetKeyName(19, "");
            this.images.Images.SetKeyName(20, "");
            this.images.Images.SetKeyName(21, "");
            this.images.Images.SetKeyName(22, "");
            this.images.Images.SetKeyName(23, "");
            this.images.Images.SetKeyName(24, "");
            this.images.Images.SetKeyName(25, "");
            this.images.Images.SetKeyName(26, "");
            this.images.Images.SetKeyName(27, "");
            this.images.Images.SetKeyName(28, "");
            this.images.Images.SetKeyName(29, "");
            this.images.Images.SetKeyName(30, "");
            this.images.Images.SetKeyName(31, "");
            this.images.Images.SetKeyName(32, "");
            // 
            // bnExit1
            // 
            this.bnExit1.Location = new System.Drawing.Point(254, 213);
            this.bnExit1.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // bnOK1
            // 
            this.bnOK1.Location = new System.Drawing.Point(191, 213);
            this.bnOK1.Click += new System.EventHandler(this.bnOk_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(331, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 229);
            this.stInfo.Size = new System.Drawing.Size(331, 24);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 211;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(321, 20);
            this.lblTitle.Text = "Sửa Số Nhóm";
            // 
            // dbeExecDate
            // 
            this.dbeExecDate.CustomFormat = "dd/MM/yyyy";
            this.dbeExecDate.CustomText = "";
            this.dbeExecDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dbeExecDate.Location = new System.Drawing.Point(135, 102);
            this.dbeExecDate.Name = "dbeExecDate";
            this.dbeExecDate.Size = new System.Drawing.Size(129, 20);
            this.dbeExecDate.TabIndex = 4;
            // 
            // pmtLabel9
            // 
            this.pmtLabel9.AutoSize = true;
            this.pmtLabel9.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel9.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel9.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel9.Location = new System.Drawing.Point(6, 108);
            this.pmtLabel9.Name = "pmtLabel9";
            this.pmtLabel9.Size = new System.Drawing.Size(47, 13);
            this.pmtLabel9.TabIndex = 79;
            this.pmtLabel9.Text = "Ngày thi";
            // 
            // pmtLabel11
            // 
            this.pmtLabel11.AutoSize = true;
            this.pmtLabel11.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel11.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel11.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel11.Location = new System.Drawing.Point(6, 157);
            this.pmtLabel11.Name = "pmtLabel11";
            this.pmtLabel11.Size = new System.Drawing.Size(37, 13);
            this.pmtLabel11.TabIndex = 81;
            this.pmtLabel11.Text = "Giờ thi";
            // 
            // pmtLabel17
            // 
            this.pmtLabel17.AutoSize = true;
            this.pmtLabel17.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel17.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel17.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel17.Location = new System.Drawing.Point(6, 197);
            this.pmtLabel17.Name = "pmtLabel17";
            this.pmtLabel17.Size = new System.Drawing.Size(86, 13);
            this.pmtLabel17.TabIndex = 85;
            this.pmtLabel17.Text = "Thời gian làm bài";
            // 
            // dbeExecTimeAmt
            // 
            this.dbeExecTimeAmt.ForeColor = System.Drawing.Color.Navy;
            this.dbeExecTimeAmt.Location = new System.Drawing.Point(135, 195);
            this.dbeExecTimeAmt.Name = "dbeExecTimeAmt";
            this.dbeExecTimeAmt.Size = new System.Drawing.Size(65, 20);
            this.dbeExecTimeAmt.TabIndex = 7;
            // 
            // execH
            // 
            this.execH.ForeColor = System.Drawing.Color.Navy;
            this.execH.Location = new System.Drawing.Point(135, 150);
            this.execH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.execH.Name = "execH";
            this.execH.Size = new System.Drawing.Size(53, 20);
            this.execH.TabIndex = 5;
            // 
            // pmtLabel21
            // 
            this.pmtLabel21.AutoSize = true;
            this.pmtLabel21.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel21.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel21.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel21.Location = new System.Drawing.Point(188, 154);
            this.pmtLabel21.Name = "pmtLabel21";
            this.pmtLabel21.Size = new System.Drawing.Size(21, 13);
            this.pmtLabel21.TabIndex = 98;
            this.pmtLabel21.Text = "giờ";
            // 
            // execM
            // 
            this.execM.ForeColor = System.Drawing.Color.Navy;
            this.execM.Location = new System.Drawing.Point(211, 150);
            this.execM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.execM.Name = "execM";
            this.execM.Size = new System.Drawing.Size(53, 20);
            this.execM.TabIndex = 6;
            // 
            // dbeGroupCount
            // 
            this.dbeGroupCount.ForeColor = System.Drawing.Color.Navy;
            this.dbeGroupCount.Location = new System.Drawing.Point(162, 105);
            this.dbeGroupCount.Name = "dbeGroupCount";
            this.dbeGroupCount.Size = new System.Drawing.Size(53, 20);
            this.dbeGroupCount.TabIndex = 3;
            // 
            // pmtLabel4
            // 
            this.pmtLabel4.AutoSize = true;
            this.pmtLabel4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel4.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel4.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel4.Location = new System.Drawing.Point(88, 107);
            this.pmtLabel4.Name = "pmtLabel4";
            this.pmtLabel4.Size = new System.Drawing.Size(48, 13);
            this.pmtLabel4.TabIndex = 100;
            this.pmtLabel4.Text = "Số nhóm";
            // 
            // pmtLabel3
            // 
            this.pmtLabel3.AutoSize = true;
            this.pmtLabel3.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel3.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel3.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel3.Location = new System.Drawing.Point(264, 154);
            this.pmtLabel3.Name = "pmtLabel3";
            this.pmtLabel3.Size = new System.Drawing.Size(29, 13);
            this.pmtLabel3.TabIndex = 106;
            this.pmtLabel3.Text = "phút";
            // 
            // pmtLabel5
            // 
            this.pmtLabel5.AutoSize = true;
            this.pmtLabel5.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel5.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel5.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel5.Location = new System.Drawing.Point(6, 16);
            this.pmtLabel5.Name = "pmtLabel5";
            this.pmtLabel5.Size = new System.Drawing.Size(56, 13);
            this.pmtLabel5.TabIndex = 102;
            this.pmtLabel5.Text = "Số câu hỏi";
            // 
            // lblNoOfQuest
            // 
            this.lblNoOfQuest.BackColor = System.Drawing.Color.White;
            this.lblNoOfQuest.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNoOfQuest.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblNoOfQuest.FontShadow = System.Drawing.Color.Transparent;
            this.lblNoOfQuest.ForeColor = System.Drawing.Color.Navy;
            this.lblNoOfQuest.Location = new System.Drawing.Point(135, 14);
            this.lblNoOfQuest.Name = "lblNoOfQuest";
            this.lblNoOfQuest.Size = new System.Drawing.Size(129, 22);
            this.lblNoOfQuest.TabIndex = 103;
            this.lblNoOfQuest.Text = " ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pmtLabel5);
            this.groupBox1.Controls.Add(this.pmtLabel3);
            this.groupBox1.Controls.Add(this.execM);
            this.groupBox1.Controls.Add(this.execH);
            this.groupBox1.Controls.Add(this.pmtLabel21);
            this.groupBox1.Controls.Add(this.lblNoOfQuest);
            this.groupBox1.Controls.Add(this.pmtLabel11);
            this.groupBox1.Controls.Add(this.pmtLabel17);
            this.groupBox1.Controls.Add(this.dbeExecTimeAmt);
            this.groupBox1.Controls.Add(this.dbeExecDate);
            this.groupBox1.Controls.Add(this.pmtLabel9);
            this.groupBox1.Location = new System.Drawing.Point(18, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 37);
            this.groupBox1.TabIndex = 107;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            this.groupBox1.Visible = false;
            // 
            // EStdPaper
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(331, 253);
            this.Controls.Add(this.pmtLabel4);
            this.Controls.Add(this.dbeGroupCount);
            this.Controls.Add(this.groupBox1);
            this.Name = "EStdPaper";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (RalvaLio)";
            this.Load += new System.EventHandler(this.EStdPaper_Load);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.dbeGroupCount, 0);
            this.Controls.SetChildIndex(this.pmtLabel4, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dbeExecTimeAmt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.execH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.execM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbeGroupCount)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
