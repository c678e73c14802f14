/*
 * Edits one exam question, or a group question with its child rows, in a Word document hosted in
 * the form, and stores it in the SQLite Question table. On load it fills the topics map from
 * QClass, and LoadQuest fills tbMain with either an empty schema (adding) or the stored row plus
 * rows whose ParentID is QuestionID (editing). Once Word has started, LoadContent writes the
 * stored content and an option tag line into the document and snapshots the text. Saving parses
 * the document back into tbMain through ParseHelper, fills default values and writes through the
 * adapter inside a transaction on ToolTipProvider.conn. Which connection is active, CnMain or
 * Connection, decides the queries, the numbering source and the option fields.
 */
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using SelvaRa.Common;
using SelvaRa.Print;
using SelvaRa.QBank;
using SelvaRa.TreeHelper;
using SelvaRa.WordApp;
using Microsoft.Office.Interop.Word;
using Newtonsoft.Json;
using PmtSoft.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Windows.Forms;

namespace SelvaRa.Question
{
    public class QEditor : FormBase
    {
        /// <summary>
        /// False means saving adds new rows through ParseHelper.Save; true means the rows loaded
        /// for QuestionID are updated. bnNew_Click sets it back to false.
        /// </summary>
        public bool IsEdited = false;
        public LiteDB.ObjectId QuestionID;
        public LiteDB.ObjectId classID;
        /// <summary>
        /// Rows of tbMain whose ParentID equals QuestionID, set in LoadQuest; LoadContent reorders
        /// them by ChildOrderNo for group questions.
        /// </summary>
        DataRow[] childRows;
        /// <summary>
        /// Trimmed document text at load time; BeforeExit compares it with the current text to
        /// decide whether to ask about saving.
        /// </summary>
        private string OrginalText = "";
        public QuestionNode CurrentQuestion = null;
        /// <summary>
        /// Set after an edit-mode save to whether ParseHelper.Save left tbMain with more rows than
        /// before.
        /// </summary>
        public bool QChangeType = false;
        /// <summary>
        /// Running count of rows added in add mode, counted only while the active connection is
        /// DbConnect.Connection.
        /// </summary>
        public int InputCount = 0;
        private System.ComponentModel.IContainer components;

        #region Form Fields
        /// <summary>
        /// Reused for every question in this form; bnNew_Click clears it before LoadQuest fills it
        /// again, because Fill appends rows.
        /// </summary>
        DataTable tbMain = new DataTable();
        #endregion Form Fields

        public QEditor()
        {
            InitializeComponent();
            // Both answer combo columns share one handler, so each one's drop-down list is rebuilt
            // from the selected node's answer count just before it opens.
            this.ctAnswer.EditorShowing += new System.ComponentModel.CancelEventHandler(this.ctAnswer_EditorShowing);
            this.ctAns.EditorShowing += new System.ComponentModel.CancelEventHandler(this.ctAnswer_EditorShowing);
        }

        private void cboSelectedIndexChanged(object sender, EventArgs e)
        {
            (sender as ComboBox).Tag = (sender as ComboBox).SelectedIndex;
        }

        /// <summary>
        /// Restores the index stored by cboSelectedIndexChanged; the cast fails unless Tag holds a
        /// boxed int.
        /// </summary>
        private void cboTagChanged(object sender, EventArgs e)
        {
            (sender as ComboBox).SelectedIndex = (int)(sender as ComboBox).Tag;
        }

        /// <summary>
        /// load dữ liệu
        /// </summary>
        private void LoadQuest()
        {
            // The connection is read again on every call, so the database loaded here is whichever
            // one ToolTipProvider.conn holds at that moment.
            BaseConnection = ToolTipProvider.conn;
            if (IsEdited == false)
            {
                // "Where 1=0" returns no rows, but Fill still gives tbMain the Question columns,
                // so column defaults can be set and ParseHelper.Save can add rows.
                SQLiteDataAdapter.SelectCommand = new SQLiteCommand(
                    "Select * From Question Where 1=0",
                    BaseConnection
                );
                SQLiteDataAdapter.Fill(tbMain);
                tbMain.Columns["GroupNo"].DefaultValue = 0;
                bindData = new BindingSource(tbMain, tbMain.TableName);
            }
            else
            {
                // Loads the question and its children, with a null ChildOrderNo sorted as 0; on
                // CnMain the SubjectID filter is dropped.
                string sql = @"Select * From Question Where SubjectID=@1 And (QuestionID=@0 Or ParentID=@0) Order By ifnull(ChildOrderNo,0)";
                if (BaseConnection == DbConnect.CnMain)
                {
                    sql = @"Select * From Question Where (QuestionID=@0 Or ParentID=@0) Order By ifnull(ChildOrderNo,0)";
                }
                SQLiteDataAdapter.SelectCommand = new SQLiteCommand(sql, BaseConnection);
                SQLiteDataAdapter.SelectCommand.Parameters.Add(
                    new SQLiteParameter("@0", QuestionID)
                );
                SQLiteDataAdapter.SelectCommand.Parameters.Add(
                    new SQLiteParameter("@1", PublicVars.CurPaperInfo.ID)
                );
                SQLiteDataAdapter.Fill(tbMain);
                bindData = new BindingSource(tbMain, tbMain.TableName);
            }

            // New rows start with all five answers swappable and TheAnswer 0.
            tbMain.Columns["Answer1SwapYN"].DefaultValue = true;
            tbMain.Columns["Answer2SwapYN"].DefaultValue = true;
            tbMain.Columns["Answer3SwapYN"].DefaultValue = true;
            tbMain.Columns["Answer4SwapYN"].DefaultValue = true;
            tbMain.Columns["Answer5SwapYN"].DefaultValue = true;
            tbMain.Columns["TheAnswer"].DefaultValue = 0;

            BindingControls();

            // The filter compares the ParentID column with QuestionID as text; a null QuestionID
            // makes it compare with an empty string.
            childRows = tbMain.Select("[ParentID] = '" + QuestionID?.ToString() + "'");

            // bnSave_Click sets these connections again before it updates, so a connection switch
            // after loading still writes to the active database.
            sqlInsertCommand.Connection = BaseConnection;
            sqlUpdateCommand.Connection = BaseConnection;
        }
        /// <summary>
        /// The topic name comes from topics, which QEditor_Load fills, so this only adds C after
        /// the form has loaded. A row with a null DiffID gives D=`0` through ParseInt's default.
        /// </summary>
        private string getOptions(DataRow dr)
        {
            // The output looks like [<O A=`x` D=`3` C=`topic` >]. D appears only for the shared
            // bank, and C only when the class is a known topic.
            string rs = "A=`" + AnswerHelper.ToAbc(StringFunctions.ParseInt(dr["TheAnswer"], 0)) + "`";
            if (ToolTipProvider.conn.Equals(DbConnect.CnMain))
            {
                rs += $" D=`{StringFunctions.ParseInt(dr["DiffID"], 0)}`";
            }
            if (!StringFunctions.IsEmptyString(dr["classid"].ToString()))
            {
                var cid = PubFuncs.GetID(dr["classid"]);
                if (topics.ContainsKey(cid))
                {
                    rs = rs + " C=`" + topics[cid] + "`";
                }
            }
            return "[<O " + rs + " >]";
        }
        private void QEditor_Load(object sender, EventArgs e)
        {
            #region Prepare GUI

            if (ToolTipProvider.conn.Equals(DbConnect.CnMain))
            {
                // Counts this subject's questions in CnMain, leaving out group rows; a null
                // GroupYN counts as 0, so the row is included.
                QBank.QBank.QuestionCount = DbConnect.Select("Select 0 From Question Where OSubjectID=@0 And ifnull(GroupYN,0)<>1", DbConnect.CnMain, PublicVars.CurPaperInfo.SubID).Rows.Count;
            }
            #endregion Prepare GUI
            // Maps each class id to its ClassNbr text for getOptions. Dictionary.Add throws on a
            // repeated id, so this must run once per form.
            DbConnect.Select("Select * From QClass Where SubjectID=@0 Order By ClassNbr", DbConnect.CnMain, PublicVars.CurPaperInfo.SubID).AsEnumerable().ToList().ForEach(x => topics.Add(PubFuncs.GetID(x["classid"]), x["classnbr"].ToString()));
            Program.StartWait(this);
            // Runs after topics is filled and before CurrentChanged is hooked, because LoadQuest
            // replaces bindData with a new BindingSource.
            LoadQuest();
            lblTitle.Text = lblTitle.Text + " - " + PublicVars.CurPaperInfo.SubDescr;
            bindData.CurrentChanged += new EventHandler(this.bindData_CurrentChanged);

            if (!this.DesignMode)
            {
                // Only starts loading Word; the stored content is written later in
                // oWeb_AfterRunWord, once Word is ready.
                oWeb.Navigate("NewQuestion.doc");
            }

            // Import is disabled only on DbConnect.Connection, and only while editing or when the
            // paper has a swap paper.
            if (this.IsEdited || PublicVars.CurPaperInfo.HasSwapPaper)
            {
                if (ToolTipProvider.conn.Equals(DbConnect.Connection))
                {
                    this.bnImport.Enabled = false;
                }
            }
            Program.StopWait();

        }

        private void bindData_CurrentChanged(object sender, EventArgs e)
        {
        }
        private void BindingControls()
        {
        }
        private void LoadContent()
        {
            if (IsEdited)
            {
                DataRowView v = (DataRowView)bindData.Current;
                oWeb.oWordDoc.Content.ToWord(v["Content"]);
                // Flags are compared as the text "True", so a null flag counts as false. Group and
                // child rows get no option line; plain questions get one.
                if (!v["groupyn"].ToString().Equals("True") && !v["childyn"].ToString().Equals("True"))
                {
                    oWeb.oWordDoc.NewLine();
                    oWeb.oWordDoc.Content.Paragraphs.Last.Range.Text = getOptions(((DataRowView)bindData.Current).Row);
                }
                if (StringFunctions.AsString(((DataRowView)bindData.Current)["GroupYN"]) == "True")
                {//group question
                    // link and sort child questions
                    int[] keys = new int[childRows.Length];
                    int ctr = 0;

                    foreach (DataRow rw in childRows)
                    {
                        keys[ctr++] = StringFunctions.ParseInt(rw["ChildOrderNo"], 0);
                    }
                    // Array.Sort(keys, items) reorders childRows in step with their keys:
                    // ChildOrderNo values [2, 1] swap the two rows. A missing order counts as 0.
                    // Equal keys may come out in either order.
                    Array.Sort(keys, childRows);
                }
                // The snapshot is taken after the option line is added, so a document opened and
                // closed unchanged does not trigger the save prompt.
                OrginalText = oWeb.oWordDoc.Content.Text;
            }
        }

        #region oWeb_AfterRun
        private void oWeb_AfterRunWord(object sender, EventArgs e)
        {
            if (IsEdited)
            {
                LoadContent();
            }
        }
        #endregion
        private bool BeforeExit()
        {
            // Returns true when closing may go ahead: the text is unchanged, or the user answered
            // Yes (after saving) or No. Cancel returns false.
            bool SavePrompt = true;
            if (OrginalText.Trim() != oWeb.oWordDoc.Content.Text.Trim())
            {
                DialogResult r = MsgBox.Show("Chưa lưu câu hỏi, có lưu lại không?", ProductInfo.Value, MsgBoxButton.YesNoCancel, MsgBoxIcon.Question);
                if (r == DialogResult.Yes)
                {
                    bnSave_Click(null, null);
                    SavePrompt = true;
                }
                else
                    SavePrompt = r == DialogResult.No;
            }
            return SavePrompt;
        }
        private void bnExit_Click(object sender, EventArgs e)
        {
            if (BeforeExit())
                this.Close();
        }

        private void QEditor_Resize(object sender, EventArgs e)
        {
            // Leaves 50 pixels of the form's height outside the split container.
            hSplit.Height = this.Height - 50;
        }

        private void checkShapes()
        {
        }
        private void bnSave_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (oWeb.oWordDoc.Content.Text.Trim() == "")
                {
                    MsgBox.Show("Chưa nhập câu hỏi!", ProductInfo.Value);
                    return;
                }
                // Clears tab stops and left-trims every paragraph. A failure on one paragraph is
                // ignored so the others are still processed.
                foreach (Paragraph f in oWeb.oWordDoc.Content.Paragraphs)
                {
                    try
                    {
                        f.Format.TabStops.ClearAll();
                        f.Range.LTrimRange(true);
                    }
                    catch (Exception)
                    {
                    }
                }
                // The check is on lowercase text, so the closing group tag is rejected in any
                // letter case, and only on CnMain.
                if (ToolTipProvider.conn.Equals(DbConnect.CnMain) && StringFunctions.LowerCase(oWeb.oWordDoc.Content.Text).IndexOf("[</g>]") >= 0)
                {
                    MsgBox.Show("Ngân hàng câu hỏi không được chứa ký kiệu [<g>] và [</g>]");
                    return;
                }
                string err = "";

                // The "0" prefix makes an empty QNbr parse as 0, and "12" becomes "012", which
                // parses as 12. Text that is not a number throws and ends in the outer catch.
                int questNbr = Convert.ToInt32("0" + QNbr.Trim());

                ParseHelper.CorrectRange(oWeb.oWordDoc);
                if (IsEdited == false)//add new question
                {
                    // An error result starting with "ERR:" stops the save; "ERR:abc" shows "abc".
                    // Any other text is kept and shown after saving.
                    err = ParseHelper.Save(oWeb.oWordDoc, tbMain, questNbr);
                    if (err != null && err.StartsWith("ERR:"))
                    {
                        MsgBox.Show(err.Substring(4));
                        return;
                    }
                    // A preset classID overrides the class of every parsed row, children included.
                    if (classID != null)
                    {
                        foreach (var row in tbMain.AsEnumerable())
                        {
                            row["ClassID"] = classID;
                        }
                    }
                    if (ToolTipProvider.conn == DbConnect.Connection)
                    {
                        InputCount += tbMain.Rows.Count;
                    }
                }
                else
                {
                    tbMain.DefaultView.Sort = "QuestionNbr";
                    var rows = tbMain.Select();
                    var y = rows[0].Table.Rows.Count;

                    err = ParseHelper.Save(oWeb.oWordDoc.Content, rows);
                    QChangeType = rows[0].Table.Rows.Count > y;
                }
                foreach (DataRow rw in tbMain.Rows)
                {
                    // Year, month and day are joined without padding, so a month of 3 and a day of
                    // 5 add "35", and some different days can give the same string.
                    rw["Qversion"] = StringFunctions.AsString(DateTime.Now.Year) + StringFunctions.AsString(DateTime.Now.Month) + StringFunctions.AsString(DateTime.Now.Day);
                    if (PublicVars.CurPaperInfo.SubID != LiteDB.ObjectId.Empty)
                    {
                        // Only empty values are filled; the class and difficulty the option tag
                        // gave are kept. These rules apply only when a subject is selected.
                        if (string.IsNullOrEmpty(StringFunctions.AsString(rw["ClassID"])))
                        {
                            rw["ClassID"] = PublicVars.DefaultClass;
                        }
                        if (string.IsNullOrEmpty(StringFunctions.AsString(rw["DiffID"])))
                        {
                            rw["DiffID"] = 3;
                        }
                    }
                }
                //'= select insert command connection according to the active db
                SQLiteDataAdapter.InsertCommand.Connection = ToolTipProvider.conn;
                SQLiteDataAdapter.UpdateCommand.Connection = ToolTipProvider.conn;
                // Commits any pending edit in the binding source so the adapter sees it.
                bindData.EndEdit();
                SQLiteConnection cn = ToolTipProvider.conn;
                if (cn.State != ConnectionState.Open) cn.Open();
                // Update runs inside the transaction. If Update throws, Commit is skipped,
                // disposing the transaction rolls it back, and the outer catch shows the error.
                using (SQLiteTransaction st = cn.BeginTransaction())
                {
                    SQLiteDataAdapter.Update(tbMain);
                    st.Commit();
                }
                if (IsEdited)
                {
                    if (err != "")
                    { MsgBox.Show(err); }
                    // Edit mode closes with DialogResult.Yes after one save. Add mode instead
                    // resets the form for the next question.
                    this.DialogResult = DialogResult.Yes;
                    this.Close();
                }
                else
                {
                    // A result of exactly "error" shows no warning form.
                    if (err != "" && err != "error")
                    {
                        WarningForm wf = new WarningForm();
                        wf.txtWarning.Text = err;
                        wf.ShowDialog(this);
                    }
                    bnNew_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is shown with its stack trace, and the form
                // stays open.
                System.Windows.Forms.MessageBox.Show(ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        ///     generate value list for the answer on the fly
        /// </summary>
        /// <param name="num">the number of chars to return</param>
        /// <returns>generated value list</returns>
        public static object[] BuildTheAnswerCombo( int num ) {
			// Returns "-" followed by the first num letters: num 4 gives "-", "A", "B", "C", "D".
			// A num above 6 overruns allStrings and throws, and num -1 returns an empty array.
			object[] allStrings = new object[] { "-", "A", "B", "C", "D", "E", "F" };
			object[] retStrings = new object[ num + 1 ];
			for( int i = 0; i <= num; i++ ) {
				retStrings[ i ] = allStrings[ i ];
			}
			return retStrings;
		}

		private void ctAnswer_EditorShowing( object sender, CancelEventArgs e ) {
			// If no node is selected or its Tag is not a QuestionNode, q is null and the next line
			// throws.
			var q = ( ( NodeControl )sender ).Parent.SelectedNode.Tag as QuestionNode;
			this.ctAnswer.DropDownItems = BuildTheAnswerCombo( q.NoOfAnswers );
            this.ctAns.DropDownItems = BuildTheAnswerCombo(q.NoOfAnswers);

		}

		private void bnNew_Click( object sender, EventArgs e ) {
			this.IsEdited = false;
            // A fresh ID is made before LoadQuest, so the ParentID search there finds no children.
            QuestionID = PubFuncs.CreateID();
			if (ToolTipProvider.conn.Equals(DbConnect.Connection))
			{
				// On DbConnect.Connection the next number is taken from the paper ID; otherwise
				// from the subject ID.
				this.QNbr = PubFuncs.QGetNextNbr(PublicVars.CurPaperInfo.ID, null);
            }
			else
			{ 
				this.QNbr = PubFuncs.QGetNextNbr(PublicVars.CurPaperInfo.SubID, null);
			}
			tbMain.Clear();
			LoadQuest();
			oWeb.oWordDoc.Content.Text = "";
			// Resetting the snapshot along with the text stops BeforeExit from prompting for an
			// empty new question.
			OrginalText = "";
        }

		private void bnImport_Click( object sender, EventArgs e ) {
			OpenWord( oWeb.oWordDoc );
		}


		/// <summary>
		/// Insert the content of a Word file at the end of the document
		/// </summary>
		/// <param name="doc"></param>
		public static void OpenWord( Microsoft.Office.Interop.Word.Document doc, string path = "" )
		{
			OpenFileDialog ofd = new OpenFileDialog()
			{
				Title = PubFuncs.FormatText( "Mở File Câu Hỏi" ),
				Filter = "MS Word(*.doc, *.docx)|*.doc?"
			};//  Không chọn file mọi định dạng mở được

			// A non-empty path skips the dialog; otherwise nothing happens unless the user picks a
			// file.
			if (!path.IsEmptyString() || ofd.ShowDialog() == DialogResult.OK)
			{
				if (path.IsEmptyString())
				{
					path = ofd.FileName;
				}
				// The original file size w is the yardstick for the converted output below.
				long w = new FileInfo(path).Length;

				try
				{
					var wrd = doc.Content;
					// Collapsing the range to its end makes the content land after the existing
					// text instead of replacing it.
					wrd.Start = wrd.End;
					using (var outStream = new MemoryStream()) {
						Aspose.Words.Document forConvert = new Aspose.Words.Document(path);
                        var doSO = new Aspose.Words.Saving.DocSaveOptions()
						{
							MemoryOptimization = true,
							PrettyFormat = true,
							UpdateFields = false
						};
                        forConvert.Save(outStream, doSO);
						// The converted .doc is used directly only when it is smaller than five
						// times the file size: a 100 KB file allows up to 500 KB. Larger output
						// falls through to Word automation.
						if (outStream.Length < 5 * w)
						{
							wrd.ToWord(outStream.ToArray());
							return;
						}
					}

					// Starts a separate hidden Word instance, used only to open and copy the file.
					var oWordApp = (Microsoft.Office.Interop.Word.Application)System.Activator
						.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
					oWordApp.Visible = false;
					Object vnWrdFrmFileDialog  = WdSaveFormat.wdFormatDocument;
					Object vnMissing = Missing.Value;
					Object fileName = path;
					Object readOnly = true;
					try
					{
						Object wd = null;
						// Polls once a second until Documents is not null; any exception while
						// polling ends the wait silently.
						do
						{
							System.Threading.Thread.Sleep(1000);
							wd = oWordApp.Documents;
						} while (wd == null);
					}
					catch
					{
					} //Hắn đang xử lý lệnh đó gì đó thì không Convert.
					// Word versions 11 and later use Open; older ones use OpenOld with fewer
					// arguments.
					if ((Convert.ToSingle(oWordApp.Version) >= 11)) //Nếu version word lớn hơn 11 (2003) thì mở file như sau, bỏ ko sẽ lỗi
					{
						oWordApp.Documents.Open(ref fileName, ref vnMissing, ref readOnly, ref vnMissing, ref vnMissing, ref vnMissing, ref vnMissing, ref vnMissing, ref vnMissing, ref vnWrdFrmFileDialog, ref vnMissing, ref vnMissing, ref vnMissing, ref vnMissing, ref vnMissing, ref vnMissing);
					}
					else
					{
						oWordApp.Documents.OpenOld(ref fileName, ref vnMissing, ref readOnly, ref vnMissing, ref vnMissing, ref vnMissing, ref vnMissing,
										 ref vnMissing, ref vnMissing, ref vnWrdFrmFileDialog);
					}
					// The content is moved through the clipboard, so this replaces whatever the
					// user had copied.
					oWordApp.ActiveDocument.Content.Select();
					oWordApp.ActiveDocument.Content.Copy();

					wrd.Select();
					wrd.Application.Selection.Paste();

					oWordApp.Quit(ref vnMissing, ref vnMissing, ref vnMissing); // vo va thoat de giai phong cai oWordApp
				}
				catch (Exception ex)
				{
					// Any failure during conversion, opening or pasting is reported here; content
					// already pasted stays in place.
					MsgBox.Show("Word không cho phép mở file.\nVui lòng mở đề thi bên ngoài rồi copy/paste vào chương trình!\n\n" + ex + "!", ProductInfo.Value);
				}
			}
		}
		private void bnFont_Click(object sender, EventArgs e)
		{
			Object charStyleIndex = 0;// char index start from 0
			// Shows Word's font dialog for defining a style's font, passing 0 as the argument.
			oWeb.oWordApp.Dialogs[WdWordDialog.wdDialogFormatDefineStyleFont].Show(ref charStyleIndex);
        }

		protected override void OnClosed(EventArgs e)
		{
		}

		/// <summary>
		///     clean up any resources being used
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			// Only the designer container is disposed here; base.Dispose then disposes the form.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
		    base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the layout and the adapter. Insert parameters take their values from the
        /// same-named tbMain columns. Update and delete find the row by the original QuestionID,
        /// and update also by the original SubjectID. Both answer combo columns are bound to
        /// TheAnswer.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QEditor));
			this.ctAns = new Aga.Controls.Tree.NodeControls.NodeComboBox();
			this.hSplit = new System.Windows.Forms.SplitContainer();
			this.hSplit1 = new System.Windows.Forms.SplitContainer();
			this.oWeb = new SelvaRa.WordApp.WordControl(this.components);
			this.bnExit = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnImport = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnSave = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.ctQID = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.ctNbr = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.ctAnswer = new Aga.Controls.Tree.NodeControls.NodeComboBox();
			this.ctAnswers = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.ctSwap1 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
			this.ctSwap2 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
			this.ctSwap3 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
			this.ctSwap4 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
			this.ctSwap5 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
			this.ctSkipAns = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.bindData = new System.Windows.Forms.BindingSource(this.components);
			this.sqlSelectCommand = new System.Data.SQLite.SQLiteCommand();
			this.sqlInsertCommand = new System.Data.SQLite.SQLiteCommand();
			this.sqlUpdateCommand = new System.Data.SQLite.SQLiteCommand();
			this.sqlDeleteCommand = new System.Data.SQLite.SQLiteCommand();
			this.SQLiteDataAdapter = new System.Data.SQLite.SQLiteDataAdapter();
			Aga.Controls.Tree.NodeControls.NodeTextBox ctbDescr = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			Aga.Controls.Tree.NodeControls.NodeCheckBox ctcChildYN = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
			Aga.Controls.Tree.NodeControls.NodeTextBox ctNbrA = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			Aga.Controls.Tree.NodeControls.NodeCheckBox ctcSwap1 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
			Aga.Controls.Tree.NodeControls.NodeCheckBox ctcSwap2 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
			Aga.Controls.Tree.NodeControls.NodeCheckBox ctcSwap3 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
			Aga.Controls.Tree.NodeControls.NodeCheckBox ctcSwap4 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
			Aga.Controls.Tree.NodeControls.NodeCheckBox ctcSwap5 = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
			Aga.Controls.Tree.NodeControls.NodeCheckBox ctcSkipYN = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
			System.Data.SQLite.SQLiteParameter sqlParameter1 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter2 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter3 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter4 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter5 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter6 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter7 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter8 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter9 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter10 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter11 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter12 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter13 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter14 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter15 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter16 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter17 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter18 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter19 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter20 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter21 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter22 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter23 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter24 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter25 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter26 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter27 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter28 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter29 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter30 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter31 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter32 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter33 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter34 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter35 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter36 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter37 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter38 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter39 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter40 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter41 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter42 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter43 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter44 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter45 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter46 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter47 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter48 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter49 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter50 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter51 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter52 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter53 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter54 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter55 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter56 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter57 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter58 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter59 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter60 = new System.Data.SQLite.SQLiteParameter();
			System.Data.SQLite.SQLiteParameter sqlParameter61 = new System.Data.SQLite.SQLiteParameter();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.lblTitle.SuspendLayout();
			this.hSplit.Panel1.SuspendLayout();
			this.hSplit.Panel2.SuspendLayout();
			this.hSplit.SuspendLayout();
			this.hSplit1.Panel2.SuspendLayout();
			this.hSplit1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindData)).BeginInit();
			this.SuspendLayout();
			// 
			// gLine1
			// 
			this.gLine1.Size = new System.Drawing.Size(810, 2);
			// 
			// shadow
			// 
			this.shadow.ForeColor = System.Drawing.Color.Blue;
			this.shadow.Size = new System.Drawing.Size(794, 20);
			this.shadow.Text = "Thêm/Sửa Câu Hỏi";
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
			// bnOK1
			// 
			this.bnOK1.FlatAppearance.BorderSize = 0;
			this.bnOK1.Visible = false;
			// 
			// bnExit1
			// 
			this.bnExit1.FlatAppearance.BorderSize = 0;
			this.bnExit1.Visible = false;
			// 
			// panelHeader
			// 
			this.panelHeader.Size = new System.Drawing.Size(794, 20);
			// 
			// stInfo
			// 
			this.stInfo.Location = new System.Drawing.Point(0, 382);
			this.stInfo.Size = new System.Drawing.Size(794, 0);
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 674;
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(794, 20);
			this.lblTitle.Text = "Thêm/Sửa Câu Hỏi";
			// 
			// ctbDescr
			// 
			ctbDescr.DataPropertyName = "Descr";
			ctbDescr.MaskedTexBox = null;
			ctbDescr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ctcChildYN
			// 
			ctcChildYN.Column = 2;
			ctcChildYN.DataPropertyName = "ChildSwapYN";
			// 
			// ctNbrA
			// 
			ctNbrA.Column = 3;
			ctNbrA.DataPropertyName = "NoOfAnswers";
			ctNbrA.EditEnabled = true;
			ctNbrA.MaskedTexBox = null;
			ctNbrA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ctcSwap1
			// 
			ctcSwap1.Column = 4;
			ctcSwap1.DataPropertyName = "A1Swap";
			// 
			// ctcSwap2
			// 
			ctcSwap2.Column = 5;
			ctcSwap2.DataPropertyName = "A2Swap";
			// 
			// ctcSwap3
			// 
			ctcSwap3.Column = 6;
			ctcSwap3.DataPropertyName = "A3Swap";
			// 
			// ctcSwap4
			// 
			ctcSwap4.Column = 7;
			ctcSwap4.DataPropertyName = "A4Swap";
			// 
			// ctcSwap5
			// 
			ctcSwap5.Column = 8;
			ctcSwap5.DataPropertyName = "A5Swap";
			// 
			// ctcSkipYN
			// 
			ctcSkipYN.Column = 9;
			ctcSkipYN.DataPropertyName = "SkipAnswers";
			// 
			// ctAns
			// 
			this.ctAns.Column = 1;
			this.ctAns.DataPropertyName = "TheAnswer";
			this.ctAns.EditEnabled = true;
			this.ctAns.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// hSplit
			// 
			this.hSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.hSplit.Location = new System.Drawing.Point(0, 0);
			this.hSplit.Name = "hSplit";
			this.hSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// hSplit.Panel1
			// 
			this.hSplit.Panel1.Controls.Add(this.hSplit1);
			// 
			// hSplit.Panel2
			// 
			this.hSplit.Panel2.Controls.Add(this.bnExit);
			this.hSplit.Panel2.Controls.Add(this.bnImport);
			this.hSplit.Panel2.Controls.Add(this.bnSave);
			this.hSplit.Size = new System.Drawing.Size(794, 382);
			this.hSplit.SplitterDistance = 316;
			this.hSplit.TabIndex = 4;
			// 
			// hSplit1
			// 
			this.hSplit1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hSplit1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.hSplit1.IsSplitterFixed = true;
			this.hSplit1.Location = new System.Drawing.Point(0, 0);
			this.hSplit1.Name = "hSplit1";
			this.hSplit1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// hSplit1.Panel2
			// 
			this.hSplit1.Panel2.Controls.Add(this.oWeb);
			this.hSplit1.Size = new System.Drawing.Size(794, 316);
			this.hSplit1.SplitterDistance = 25;
			this.hSplit1.TabIndex = 0;
			// 
			// oWeb
			// 
			this.oWeb.BackColor = System.Drawing.Color.White;
			this.oWeb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oWeb.Location = new System.Drawing.Point(0, 0);
			this.oWeb.Name = "oWeb";
			this.oWeb.Size = new System.Drawing.Size(794, 287);
			this.oWeb.TabIndex = 0;
			this.oWeb.AfterRunWord += new System.EventHandler(this.oWeb_AfterRunWord);
			// 
			// bnExit
			// 
			this.bnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bnExit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
			this.bnExit.BackColor = System.Drawing.Color.Transparent;
			this.bnExit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnExit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnExit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnExit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnExit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnExit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnExit.FadingSpeed = 35;
			this.bnExit.FlatAppearance.BorderSize = 0;
			this.bnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnExit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bnExit.ForeColor = System.Drawing.Color.Navy;
			this.bnExit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.none;
			this.bnExit.Image = SelvaRa.Properties.Resources.back;
			this.bnExit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
			this.bnExit.ImageOffset = 0;
			this.bnExit.IsPressed = false;
			this.bnExit.KeepPress = false;
			this.bnExit.Location = new System.Drawing.Point(685, 14);
			this.bnExit.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnExit.MenuPos = new System.Drawing.Point(0, 0);
			this.bnExit.Name = "bnExit";
			this.bnExit.Radius = 4;
			this.bnExit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Auto;
			this.bnExit.Size = new System.Drawing.Size(83, 26);
			this.bnExit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.none;
			this.bnExit.SplitDistance = 0;
			this.bnExit.TabIndex = 33;
			this.bnExit.Text = "Thoát";
			this.bnExit.Title = "";
			this.bnExit.UseVisualStyleBackColor = true;
			this.bnExit.Click += new System.EventHandler(this.bnExit_Click);
			// 
			// bnImport
			// 
			this.bnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bnImport.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
			this.bnImport.BackColor = System.Drawing.Color.Transparent;
			this.bnImport.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnImport.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnImport.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnImport.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnImport.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnImport.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnImport.FadingSpeed = 35;
			this.bnImport.FlatAppearance.BorderSize = 0;
			this.bnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnImport.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bnImport.ForeColor = System.Drawing.Color.Navy;
			this.bnImport.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.none;
			this.bnImport.ImageIndex = 9;
			this.bnImport.ImageList = this.images;
			this.bnImport.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
			this.bnImport.ImageOffset = 0;
			this.bnImport.IsPressed = false;
			this.bnImport.KeepPress = false;
			this.bnImport.Location = new System.Drawing.Point(596, 14);
			this.bnImport.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnImport.MenuPos = new System.Drawing.Point(0, 0);
			this.bnImport.Name = "bnImport";
			this.bnImport.Radius = 4;
			this.bnImport.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Auto;
			this.bnImport.Size = new System.Drawing.Size(83, 26);
			this.bnImport.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.none;
			this.bnImport.SplitDistance = 0;
			this.bnImport.TabIndex = 32;
			this.bnImport.Text = "Import";
			this.bnImport.Title = "";
			this.bnImport.UseVisualStyleBackColor = true;
			this.bnImport.Click += new System.EventHandler(this.bnImport_Click);
			// 
			// bnSave
			// 
			this.bnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bnSave.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
			this.bnSave.BackColor = System.Drawing.Color.Transparent;
			this.bnSave.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnSave.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnSave.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnSave.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnSave.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnSave.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnSave.FadingSpeed = 35;
			this.bnSave.FlatAppearance.BorderSize = 0;
			this.bnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnSave.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bnSave.ForeColor = System.Drawing.Color.Navy;
			this.bnSave.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.none;
			this.bnSave.ImageIndex = 12;
			this.bnSave.ImageList = this.images;
			this.bnSave.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
			this.bnSave.ImageOffset = 0;
			this.bnSave.IsPressed = false;
			this.bnSave.KeepPress = false;
			this.bnSave.Location = new System.Drawing.Point(507, 14);
			this.bnSave.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnSave.MenuPos = new System.Drawing.Point(0, 0);
			this.bnSave.Name = "bnSave";
			this.bnSave.Radius = 4;
			this.bnSave.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Auto;
			this.bnSave.Size = new System.Drawing.Size(83, 26);
			this.bnSave.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.none;
			this.bnSave.SplitDistance = 0;
			this.bnSave.TabIndex = 31;
			this.bnSave.Text = "Lưu";
			this.bnSave.Title = "";
			this.bnSave.UseVisualStyleBackColor = true;
			this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
			// 
			// ctQID
			// 
			this.ctQID.DataPropertyName = "Descr";
			this.ctQID.MaskedTexBox = null;
			this.ctQID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// ctNbr
			// 
			this.ctNbr.Column = 1;
			this.ctNbr.DataPropertyName = "Nbr";
			this.ctNbr.MaskedTexBox = null;
			// 
			// ctAnswer
			// 
			this.ctAnswer.Column = 2;
			this.ctAnswer.DataPropertyName = "TheAnswer";
			this.ctAnswer.EditEnabled = true;
			this.ctAnswer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// ctAnswers
			// 
			this.ctAnswers.Column = 3;
			this.ctAnswers.DataPropertyName = "NoOfAnswers";
			this.ctAnswers.EditEnabled = true;
			this.ctAnswers.MaskedTexBox = null;
			this.ctAnswers.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ctSwap1
			// 
			this.ctSwap1.Column = 4;
			this.ctSwap1.DataPropertyName = "A1Swap";
			// 
			// ctSwap2
			// 
			this.ctSwap2.Column = 5;
			this.ctSwap2.DataPropertyName = "A2Swap";
			// 
			// ctSwap3
			// 
			this.ctSwap3.Column = 6;
			this.ctSwap3.DataPropertyName = "A3Swap";
			// 
			// ctSwap4
			// 
			this.ctSwap4.Column = 7;
			this.ctSwap4.DataPropertyName = "A4Swap";
			// 
			// ctSwap5
			// 
			this.ctSwap5.Column = 8;
			this.ctSwap5.DataPropertyName = "A5Swap";
			// 
			// ctSkipAns
			// 
			this.ctSkipAns.Column = 9;
			this.ctSkipAns.DataPropertyName = "SkipAnswers";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "check.bmp");
			// 
			// sqlSelectCommand
			// 
			this.sqlSelectCommand.CommandText = null;
			// 
			// sqlInsertCommand
			// 
			this.sqlInsertCommand.CommandText = resources.GetString("sqlInsertCommand.CommandText");
			sqlParameter1.Command = null;
			sqlParameter1.ParameterName = "@QuestionID";
			sqlParameter1.SourceColumn = "QuestionID";
			sqlParameter1.TypeName = null;
			sqlParameter2.Command = null;
			sqlParameter2.ParameterName = "@QuestionNbr";
			sqlParameter2.SourceColumn = "QuestionNbr";
			sqlParameter2.TypeName = null;
			sqlParameter3.Command = null;
			sqlParameter3.ParameterName = "@SubjectID";
			sqlParameter3.SourceColumn = "SubjectID";
			sqlParameter3.TypeName = null;
			sqlParameter4.Command = null;
			sqlParameter4.ParameterName = "@Content";
			sqlParameter4.SourceColumn = "Content";
			sqlParameter4.TypeName = null;
			sqlParameter5.Command = null;
			sqlParameter5.ParameterName = "@Question";
			sqlParameter5.SourceColumn = "Question";
			sqlParameter5.TypeName = null;
			sqlParameter6.Command = null;
			sqlParameter6.ParameterName = "@NoOfAnswers";
			sqlParameter6.SourceColumn = "NoOfAnswers";
			sqlParameter6.TypeName = null;
			sqlParameter7.Command = null;
			sqlParameter7.ParameterName = "@TheAnswer";
			sqlParameter7.SourceColumn = "TheAnswer";
			sqlParameter7.TypeName = null;
			sqlParameter8.Command = null;
			sqlParameter8.ParameterName = "@Answer1";
			sqlParameter8.SourceColumn = "Answer1";
			sqlParameter8.TypeName = null;
			sqlParameter9.Command = null;
			sqlParameter9.ParameterName = "@Answer2";
			sqlParameter9.SourceColumn = "Answer2";
			sqlParameter9.TypeName = null;
			sqlParameter10.Command = null;
			sqlParameter10.ParameterName = "@Answer3";
			sqlParameter10.SourceColumn = "Answer3";
			sqlParameter10.TypeName = null;
			sqlParameter11.Command = null;
			sqlParameter11.ParameterName = "@Answer4";
			sqlParameter11.SourceColumn = "Answer4";
			sqlParameter11.TypeName = null;
			sqlParameter12.Command = null;
			sqlParameter12.ParameterName = "@Answer5";
			sqlParameter12.SourceColumn = "Answer5";
			sqlParameter12.TypeName = null;
			sqlParameter13.Command = null;
			sqlParameter13.ParameterName = "@Answer1SwapYN";
			sqlParameter13.SourceColumn = "Answer1SwapYN";
			sqlParameter13.TypeName = null;
			sqlParameter14.Command = null;
			sqlParameter14.ParameterName = "@Answer2SwapYN";
			sqlParameter14.SourceColumn = "Answer2SwapYN";
			sqlParameter14.TypeName = null;
			sqlParameter15.Command = null;
			sqlParameter15.ParameterName = "@Answer3SwapYN";
			sqlParameter15.SourceColumn = "Answer3SwapYN";
			sqlParameter15.TypeName = null;
			sqlParameter16.Command = null;
			sqlParameter16.ParameterName = "@Answer4SwapYN";
			sqlParameter16.SourceColumn = "Answer4SwapYN";
			sqlParameter16.TypeName = null;
			sqlParameter17.Command = null;
			sqlParameter17.ParameterName = "@Answer5SwapYN";
			sqlParameter17.SourceColumn = "Answer5SwapYN";
			sqlParameter17.TypeName = null;
			sqlParameter18.Command = null;
			sqlParameter18.ParameterName = "@MaxAnswerLen";
			sqlParameter18.SourceColumn = "MaxAnswerLen";
			sqlParameter18.TypeName = null;
			sqlParameter19.Command = null;
			sqlParameter19.ParameterName = "@SkipAnswersYN";
			sqlParameter19.SourceColumn = "SkipAnswersYN";
			sqlParameter19.TypeName = null;
			sqlParameter20.Command = null;
			sqlParameter20.ParameterName = "@GroupYN";
			sqlParameter20.SourceColumn = "GroupYN";
			sqlParameter20.TypeName = null;
			sqlParameter21.Command = null;
			sqlParameter21.ParameterName = "@ChildYN";
			sqlParameter21.SourceColumn = "ChildYN";
			sqlParameter21.TypeName = null;
			sqlParameter22.Command = null;
			sqlParameter22.ParameterName = "@ParentID";
			sqlParameter22.SourceColumn = "ParentID";
			sqlParameter22.TypeName = null;
			sqlParameter23.Command = null;
			sqlParameter23.ParameterName = "@NoOfChildren";
			sqlParameter23.SourceColumn = "NoOfChildren";
			sqlParameter23.TypeName = null;
			sqlParameter24.Command = null;
			sqlParameter24.ParameterName = "@ChildSwapYN";
			sqlParameter24.SourceColumn = "ChildSwapYN";
			sqlParameter24.TypeName = null;
			sqlParameter25.Command = null;
			sqlParameter25.ParameterName = "@ChildOrderNo";
			sqlParameter25.SourceColumn = "ChildOrderNo";
			sqlParameter25.TypeName = null;
			sqlParameter26.Command = null;
			sqlParameter26.ParameterName = "@GroupNo";
			sqlParameter26.SourceColumn = "GroupNo";
			sqlParameter26.TypeName = null;
			sqlParameter27.Command = null;
			sqlParameter27.ParameterName = "@ClassID";
			sqlParameter27.SourceColumn = "ClassID";
			sqlParameter27.TypeName = null;
			sqlParameter28.Command = null;
			sqlParameter28.ParameterName = "@DiffID";
			sqlParameter28.SourceColumn = "DiffID";
			sqlParameter28.TypeName = null;
			sqlParameter29.Command = null;
			sqlParameter29.ParameterName = "@Used";
			sqlParameter29.SourceColumn = "Used";
			sqlParameter29.TypeName = null;
			sqlParameter30.Command = null;
			sqlParameter30.ParameterName = "@QVersion";
			sqlParameter30.SourceColumn = "QVersion";
			sqlParameter30.TypeName = null;
			sqlParameter31.Command = null;
			sqlParameter31.ParameterName = "@TestOrderNo";
			sqlParameter31.SourceColumn = "TestOrderNo";
			sqlParameter31.TypeName = null;
			sqlParameter32.Command = null;
			sqlParameter32.ParameterName = "@OSubjectID";
			sqlParameter32.SourceColumn = "OSubjectID";
			sqlParameter32.TypeName = null;
			sqlParameter33.Command = null;
			sqlParameter33.ParameterName = "@CustomAnswer";
			sqlParameter33.SourceColumn = "CustomAnswer";
			sqlParameter33.TypeName = null;
			this.sqlInsertCommand.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            sqlParameter1,
            sqlParameter2,
            sqlParameter3,
            sqlParameter4,
            sqlParameter5,
            sqlParameter6,
            sqlParameter7,
            sqlParameter8,
            sqlParameter9,
            sqlParameter10,
            sqlParameter11,
            sqlParameter12,
            sqlParameter13,
            sqlParameter14,
            sqlParameter15,
            sqlParameter16,
            sqlParameter17,
            sqlParameter18,
            sqlParameter19,
            sqlParameter20,
            sqlParameter21,
            sqlParameter22,
            sqlParameter23,
            sqlParameter24,
            sqlParameter25,
            sqlParameter26,
            sqlParameter27,
            sqlParameter28,
            sqlParameter29,
            sqlParameter30,
            sqlParameter31,
            sqlParameter32,
            sqlParameter33});
			// 
			// sqlUpdateCommand
			// 
			this.sqlUpdateCommand.CommandText = resources.GetString("sqlUpdateCommand.CommandText");
			sqlParameter34.Command = null;
			sqlParameter34.ParameterName = "@Content";
			sqlParameter34.SourceColumn = "Content";
			sqlParameter34.TypeName = null;
			sqlParameter35.Command = null;
			sqlParameter35.ParameterName = "@Question";
			sqlParameter35.SourceColumn = "Question";
			sqlParameter35.TypeName = null;
			sqlParameter36.Command = null;
			sqlParameter36.ParameterName = "@NoOfAnswers";
			sqlParameter36.SourceColumn = "NoOfAnswers";
			sqlParameter36.TypeName = null;
			sqlParameter37.Command = null;
			sqlParameter37.ParameterName = "@TheAnswer";
			sqlParameter37.SourceColumn = "TheAnswer";
			sqlParameter37.TypeName = null;
			sqlParameter38.Command = null;
			sqlParameter38.ParameterName = "@Answer1";
			sqlParameter38.SourceColumn = "Answer1";
			sqlParameter38.TypeName = null;
			sqlParameter39.Command = null;
			sqlParameter39.ParameterName = "@Answer2";
			sqlParameter39.SourceColumn = "Answer2";
			sqlParameter39.TypeName = null;
			sqlParameter40.Command = null;
			sqlParameter40.ParameterName = "@Answer3";
			sqlParameter40.SourceColumn = "Answer3";
			sqlParameter40.TypeName = null;
			sqlParameter41.Command = null;
			sqlParameter41.ParameterName = "@Answer4";
			sqlParameter41.SourceColumn = "Answer4";
			sqlParameter41.TypeName = null;
			sqlParameter42.Command = null;
			sqlParameter42.ParameterName = "@Answer5";
			sqlParameter42.SourceColumn = "Answer5";
			sqlParameter42.TypeName = null;
			sqlParameter43.Command = null;
			sqlParameter43.ParameterName = "@Answer1SwapYN";
			sqlParameter43.SourceColumn = "Answer1SwapYN";
			sqlParameter43.TypeName = null;
			sqlParameter44.Command = null;
			sqlParameter44.ParameterName = "@Answer2SwapYN";
			sqlParameter44.SourceColumn = "Answer2SwapYN";
			sqlParameter44.TypeName = null;
			sqlParameter45.Command = null;
			sqlParameter45.ParameterName = "@Answer3SwapYN";
			sqlParameter45.SourceColumn = "Answer3SwapYN";
			sqlParameter45.TypeName = null;
			sqlParameter46.Command = null;
			sqlParameter46.ParameterName = "@Answer4SwapYN";
			sqlParameter46.SourceColumn = "Answer4SwapYN";
			sqlParameter46.TypeName = null;
			sqlParameter47.Command = null;
			sqlParameter47.ParameterName = "@Answer5SwapYN";
			sqlParameter47.SourceColumn = "Answer5SwapYN";
			sqlParameter47.TypeName = null;
			sqlParameter48.Command = null;
			sqlParameter48.ParameterName = "@MaxAnswerLen";
			sqlParameter48.SourceColumn = "MaxAnswerLen";
			sqlParameter48.TypeName = null;
			sqlParameter49.Command = null;
			sqlParameter49.ParameterName = "@SkipAnswersYN";
			sqlParameter49.SourceColumn = "SkipAnswersYN";
			sqlParameter49.TypeName = null;
			sqlParameter50.Command = null;
			sqlParameter50.ParameterName = "@GroupYN";
			sqlParameter50.SourceColumn = "GroupYN";
			sqlParameter50.TypeName = null;
			sqlParameter51.Command = null;
			sqlParameter51.ParameterName = "@ChildYN";
			sqlParameter51.SourceColumn = "ChildYN";
			sqlParameter51.TypeName = null;
			sqlParameter52.Command = null;
			sqlParameter52.ParameterName = "@NoOfChildren";
			sqlParameter52.SourceColumn = "NoOfChildren";
			sqlParameter52.TypeName = null;
			sqlParameter53.Command = null;
			sqlParameter53.ParameterName = "@ChildSwapYN";
			sqlParameter53.SourceColumn = "ChildSwapYN";
			sqlParameter53.TypeName = null;
			sqlParameter54.Command = null;
			sqlParameter54.ParameterName = "@ChildOrderNo";
			sqlParameter54.SourceColumn = "ChildOrderNo";
			sqlParameter54.TypeName = null;
			sqlParameter55.Command = null;
			sqlParameter55.ParameterName = "@ClassID";
			sqlParameter55.SourceColumn = "ClassID";
			sqlParameter55.TypeName = null;
			sqlParameter56.Command = null;
			sqlParameter56.ParameterName = "@DiffID";
			sqlParameter56.SourceColumn = "DiffID";
			sqlParameter56.TypeName = null;
			sqlParameter57.Command = null;
			sqlParameter57.ParameterName = "@TestOrderNo";
			sqlParameter57.SourceColumn = "TestOrderNo";
			sqlParameter57.TypeName = null;
			sqlParameter58.Command = null;
			sqlParameter58.ParameterName = "@Original_QuestionID";
			sqlParameter58.SourceColumn = "QuestionID";
			sqlParameter58.SourceVersion = System.Data.DataRowVersion.Original;
			sqlParameter58.TypeName = null;
			sqlParameter59.Command = null;
			sqlParameter59.ParameterName = "@Original_SubjectID";
			sqlParameter59.SourceColumn = "SubjectID";
			sqlParameter59.SourceVersion = System.Data.DataRowVersion.Original;
			sqlParameter59.TypeName = null;
			sqlParameter61.ParameterName = "@CustomAnswer";
			sqlParameter61.SourceColumn = "CustomAnswer";
			this.sqlUpdateCommand.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            sqlParameter34,
            sqlParameter35,
            sqlParameter36,
            sqlParameter37,
            sqlParameter38,
            sqlParameter39,
            sqlParameter40,
            sqlParameter41,
            sqlParameter42,
            sqlParameter43,
            sqlParameter44,
            sqlParameter45,
            sqlParameter46,
            sqlParameter47,
            sqlParameter48,
            sqlParameter49,
            sqlParameter50,
            sqlParameter51,
            sqlParameter52,
            sqlParameter53,
            sqlParameter54,
            sqlParameter55,
            sqlParameter56,
            sqlParameter57,
            sqlParameter58,
            sqlParameter59,
            sqlParameter61});
			// 
			// sqlDeleteCommand
			// 
			this.sqlDeleteCommand.CommandText = "DELETE FROM [Question] WHERE ([QuestionID] = @Original_QuestionID)";
			sqlParameter60.Command = null;
			sqlParameter60.ParameterName = "@Original_QuestionID";
			sqlParameter60.SourceColumn = "QuestionID";
			sqlParameter60.SourceVersion = System.Data.DataRowVersion.Original;
			sqlParameter60.TypeName = null;
			this.sqlDeleteCommand.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            sqlParameter60});
			// 
			// SQLiteDataAdapter
			// 
			this.SQLiteDataAdapter.DeleteCommand = this.sqlDeleteCommand;
			this.SQLiteDataAdapter.InsertCommand = this.sqlInsertCommand;
			this.SQLiteDataAdapter.SelectCommand = this.sqlSelectCommand;
			this.SQLiteDataAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Question", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("QuestionID", "QuestionID"),
                        new System.Data.Common.DataColumnMapping("QuestionNbr", "QuestionNbr"),
                        new System.Data.Common.DataColumnMapping("SubjectID", "SubjectID"),
                        new System.Data.Common.DataColumnMapping("Content", "Content"),
                        new System.Data.Common.DataColumnMapping("Question", "Question"),
                        new System.Data.Common.DataColumnMapping("NoOfAnswers", "NoOfAnswers"),
                        new System.Data.Common.DataColumnMapping("TheAnswer", "TheAnswer"),
                        new System.Data.Common.DataColumnMapping("Answer1", "Answer1"),
                        new System.Data.Common.DataColumnMapping("Answer2", "Answer2"),
                        new System.Data.Common.DataColumnMapping("Answer3", "Answer3"),
                        new System.Data.Common.DataColumnMapping("Answer4", "Answer4"),
                        new System.Data.Common.DataColumnMapping("Answer5", "Answer5"),
                        new System.Data.Common.DataColumnMapping("Answer1SwapYN", "Answer1SwapYN"),
                        new System.Data.Common.DataColumnMapping("Answer2SwapYN", "Answer2SwapYN"),
                        new System.Data.Common.DataColumnMapping("Answer3SwapYN", "Answer3SwapYN"),
                        new System.Data.Common.DataColumnMapping("Answer4SwapYN", "Answer4SwapYN"),
                        new System.Data.Common.DataColumnMapping("Answer5SwapYN", "Answer5SwapYN"),
                        new System.Data.Common.DataColumnMapping("MaxAnswerLen", "MaxAnswerLen"),
                        new System.Data.Common.DataColumnMapping("SkipAnswersYN", "SkipAnswersYN"),
                        new System.Data.Common.DataColumnMapping("GroupYN", "GroupYN"),
                        new System.Data.Common.DataColumnMapping("ChildYN", "ChildYN"),
                        new System.Data.Common.DataColumnMapping("ParentID", "ParentID"),
                        new System.Data.Common.DataColumnMapping("NoOfChildren", "NoOfChildren"),
                        new System.Data.Common.DataColumnMapping("ChildSwapYN", "ChildSwapYN"),
                        new System.Data.Common.DataColumnMapping("ChildOrderNo", "ChildOrderNo"),
                        new System.Data.Common.DataColumnMapping("GroupNo", "GroupNo"),
                        new System.Data.Common.DataColumnMapping("TestOrderNo", "TestOrderNo"),
                        new System.Data.Common.DataColumnMapping("OSubjectID", "OSubjectID")})});
			this.SQLiteDataAdapter.UpdateCommand = this.sqlUpdateCommand;
			// 
			// QEditor
			// 
			this.ClientSize = new System.Drawing.Size(794, 382);
			this.Controls.Add(this.hSplit);
			this.Name = "QEditor";
			this.ShowInTaskbar = true;
			this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (RalvaLio)";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.QEditor_Load);
			this.Resize += new System.EventHandler(this.QEditor_Resize);
			this.Controls.SetChildIndex(this.gLine1, 0);
			this.Controls.SetChildIndex(this.bnOK1, 0);
			this.Controls.SetChildIndex(this.bnExit1, 0);
			this.Controls.SetChildIndex(this.LineLabel, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.Controls.SetChildIndex(this.hSplit, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.lblTitle.ResumeLayout(false);
			this.hSplit.Panel1.ResumeLayout(false);
			this.hSplit.Panel2.ResumeLayout(false);
			this.hSplit.ResumeLayout(false);
			this.hSplit1.Panel2.ResumeLayout(false);
			this.hSplit1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindData)).EndInit();
			this.ResumeLayout(false);

		}
        #endregion Windows Form Designer generated code	    
        private System.Windows.Forms.SplitContainer hSplit;
        private System.Windows.Forms.SplitContainer hSplit1;
        /// <summary>
        /// Hosts the Word document that holds the question text; oWordDoc is used only after
        /// AfterRunWord has fired.
        /// </summary>
        private SelvaRa.WordApp.WordControl oWeb;
        private Aga.Controls.Tree.NodeControls.NodeTextBox ctQID;
        private Aga.Controls.Tree.NodeControls.NodeComboBox ctAnswer;
        private Aga.Controls.Tree.NodeControls.NodeTextBox ctAnswers;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox ctSwap1;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox ctSwap2;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox ctSwap3;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox ctSwap4;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox ctSwap5;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox ctSkipAns;
        private System.Data.SQLite.SQLiteCommand sqlSelectCommand;
        private System.Data.SQLite.SQLiteCommand sqlInsertCommand;
        private System.Data.SQLite.SQLiteCommand sqlUpdateCommand;
        private System.Data.SQLite.SQLiteCommand sqlDeleteCommand;
        /// <summary>
        /// LoadQuest replaces this with a new BindingSource over tbMain on every call.
        /// </summary>
        private System.Windows.Forms.BindingSource bindData;
        private Aga.Controls.Tree.NodeControls.NodeTextBox ctNbr;
        private Aga.Controls.Tree.NodeControls.NodeComboBox ctAns;
        private System.Windows.Forms.ImageList imageList1;
        protected PmtMenuButton bnExit, bnImport, bnSave;
		/// <summary>
		/// Its insert and update commands are bound to the connection that is active when saving.
		/// </summary>
		public SQLiteDataAdapter SQLiteDataAdapter;
		/// <summary>
		/// Class id to ClassNbr text, used for the C field of the option line.
		/// </summary>
		Dictionary<LiteDB.ObjectId, String> topics = new Dictionary<LiteDB.ObjectId, String>();
		/// <summary>
		/// Numeric text set by bnNew_Click and parsed by bnSave_Click; empty means 0.
		/// </summary>
		public string QNbr = "";
    }
}
