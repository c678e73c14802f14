/*
 * Shows the questions of the current paper (PublicVars.CurPaperInfo) in the tvMain tree, where the
 * top level holds group nodes when the paper is grouped and question nodes otherwise. From this
 * form the user adds, edits, deletes and drag-reorders questions, edits answers and swap flags,
 * prints, and copies questions to or from the question bank. LoadPaper rebuilds the tree from the
 * database, and SaveQuestions writes the tree's order back as TestOrderNo and GroupNo. Shared
 * state links the handlers: the static GroupCount, the IsSwapped flag for a reorder not yet saved,
 * and AnswerModified for answer-editing mode. After most actions that change content or selection,
 * EnableCommands recomputes which buttons and menu items are usable.
 */
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using PmtSoft.Windows.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LiteDB;
using SelvaRa.Common;
using SelvaRa.WordApp;
using QuestionType = SelvaRa.TreeHelper.QuestionType;

namespace SelvaRa.Question
{
	public partial class SBank : FormBase
	{
		/// <summary>
		/// Read from Subject.GroupCount in SBank_Load, changed by bnStdEdit_Click and reset to 0 in
		/// OnClosed. Values above 0 make SBank_Load and tvMain_DragOver treat the top level as
		/// group nodes; values below 2 make SaveQuestions write group 0 for every question.
		/// </summary>
		public static int GroupCount;
		/// <summary>
		/// Shown by the swap and card-printing handlers when the planned question count
		/// (QuestCount) differs from the entered count (CurQuestCount).
		/// </summary>
		private const string msg = "Số câu hỏi dự kiến chưa bằng số câu nhập\nVui lòng trở lại màn hình chính sửa số câu của đề thi hoặc thêm/xóa câu hỏi";
		/// <summary>
		/// Backing field of IsSwapped: true after a drag-drop reorder whose order has not yet been
		/// written to the database.
		/// </summary>
		bool isSwapped;
		/// <summary>
		/// Set when answer-editing mode starts or a swap checkbox changes, and cleared by save or
		/// cancel. While it is set, tvMain_KeyDown ignores its shortcut and closing the form offers
		/// to save the answers.
		/// </summary>
		bool AnswerModified;
		/// <summary>
		/// Loaded from Subject.IsMerge; when true, EnableCommands turns off adding, deleting,
		/// editing and answer input.
		/// </summary>
		bool IsSubjectMerged;
		public SBank()
		{
			InitializeComponent();
			txtPreview.Clear();
		}
		/// <summary>
		/// Any reorder made by dragging but not saved is lost here, which is why most callers run
		/// AskToSaveStd first. ReOrderQuest renumbers the freshly loaded nodes.
		/// </summary>
		void LoadPaper()
		{
			tvMain.DataNodes.Clear();
			Sample.SampleCommon.LoadSamplePaper(tvMain, PublicVars.CurPaperInfo.ID);
			PubFuncs.ReOrderQuest(tvMain);
		}
		/// <summary>
		/// Copies to the default connection every QClass row of the subject that exists in CnMain
		/// but whose ClassID is missing locally. For example, if main has classes 1, 2 and 3 and
		/// the local database has only 1, then rows 2 and 3 are inserted. Existing local rows are
		/// not updated.
		/// </summary>
		public static void SynSubject(ObjectId sub)
		{
			var lstClasses = DbConnect.Select("Select * From QClass Where SubjectID=@0", DbConnect.CnMain, sub);
			var lstClId=DbConnect.Select("Select ClassID From QClass Where SubjectID=@0", sub).AsEnumerable().Select(r=>r["ClassID"]).ToList();
			// ToArray materialises the filtered rows before the inserts run.
			foreach(DataRow r in lstClasses.AsEnumerable().Where(r=>!lstClId.Contains(r["ClassID"])).ToArray())
			{ 
				DbConnect.ExecSql("Insert Into QClass(SubjectID,ClassID,ClassNbr,Descr) Values(@0,@1,@2,@3)",
					r["SubjectID"], r["ClassID"], r["ClassNbr"], r["Descr"]);
			}
		}
		private void SBank_Load(object sender, EventArgs e)
		{
			Program.StartWait(this);
			// The static connection must be set before questID receives its ToolTipProvider below.
			TreeHelper.ToolTipProvider.conn = DbConnect.Connection;
			// A non-empty SubID means the paper is linked to a bank subject. Its classes are
			// synced here, and the bank menu items are made visible at the end of this method.
			if (PublicVars.CurPaperInfo.SubID != ObjectId.Empty)
			{
				PublicVars.SubParentID = PublicVars.CurPaperInfo.SubID;
				SynSubject(PublicVars.CurPaperInfo.SubID);
			}
			lblSubject.Text = PublicVars.CurPaperInfo.Descr;
			lblExam.Text = PublicVars.CurExamDescr;
			LoadPaper();
			// If the Subject row is missing, Rows[0] throws and GroupCount keeps its prior value
			// (0 after an earlier close, because of OnClosed).
			try
			{
				DataRow rv = DbConnect.Select("Select GroupCount,IsMerge From Subject Where SubjectID=@0", PublicVars.CurPaperInfo.ID).Rows[0];
				GroupCount = rv[0].ParseInt();
				// GroupCount is assigned before this line, so a null IsMerge only leaves
				// IsSubjectMerged false.
				IsSubjectMerged = rv.Field<bool>(1);
			}
			catch { }
			questID.ToolTipProvider = new TreeHelper.ToolTipProvider();
			// In a grouped paper, the first question of the first group is selected; if that group
			// is empty, nothing is selected.
			if (tvMain.DataNodes.Count > 0)
			{
				if (GroupCount > 0)
				{
					if (tvMain.Root.Nodes[0].Nodes.Count > 0)
						tvMain.Root.Nodes[0].Nodes[0].IsSelected = true;
				}
				else
					tvMain.Root.Nodes[0].IsSelected = true;
			}
			else
			{
				// When the tree has rows, the explicit tvMain_SelectionChanged call below runs
				// EnableCommands and fills the preview.
				EnableCommands();
			}
			Program.StopWait();
			tvMain_SelectionChanged(null, null);
			ResetColumns();
			// The three bank-related menu items appear only for papers linked to a bank subject.
			mnuFromBank.Visible = PublicVars.CurPaperInfo.SubID != ObjectId.Empty;
			mnuFromBankSep.Visible = PublicVars.CurPaperInfo.SubID != ObjectId.Empty;
			mnuBackToBank.Visible = PublicVars.CurPaperInfo.SubID != ObjectId.Empty;
			nTheAnswer.EditorShowing += nTheAnswer_EditorShowing;
		}
		private void ResetColumns()
		{
		}

		/// <summary>
		/// For a non-combo question, the answer drop-down is rebuilt with one choice per answer
		/// count (NoOfAnswers). For a combo question the list is left as it was, and for any other
		/// node it is cleared.
		/// </summary>
		private void nTheAnswer_EditorShowing(object sender, CancelEventArgs e)
		{
			if (tvMain.SelectedDataNode is TreeHelper.QuestionNode)
			{
				if ((tvMain.SelectedDataNode as TreeHelper.QuestionNode).QuestionType != SelvaRa.TreeHelper.QuestionType.qtCombo)
					nTheAnswer.DropDownItems = QEditor.BuildTheAnswerCombo(PublicVars.CurPaperInfo.NoOfAnswers);
			}
			else
				nTheAnswer.DropDownItems = null;
		}
		/// <summary>
		/// Shows the stored content of a question or group (RTF) in the preview box. Any failure
		/// leaves the preview as it was, already blanked by the caller.
		/// </summary>
		private void QuickView(Node n)
		{
			try
			{
				// A question's content is keyed by its own ID; a group's content is keyed by paper
				// ID plus GroupNo, which comes from the node Id.
				byte[] bytes;
				if (n is TreeHelper.QuestionNode)
					bytes = DbConnect.ReadImage("Select Content From Question Where QuestionID = @0", "Content", n.Oid) as byte[];
				else
					bytes = DbConnect.ReadImage("Select Content From SamplePaperGroup Where PaperID = @0 And GroupNo=" + n.Id, "Content", PublicVars.CurPaperInfo.ID) as byte[];
				txtPreview.ShowContent(bytes);
				// Combo questions get no answer line appended after their content.
				if (n is TreeHelper.QuestionNode && (n as TreeHelper.QuestionNode).QuestionType != QuestionType.qtCombo)
					txtPreview.AppendText("\n\n***Đáp án: " + (n as TreeHelper.QuestionNode).TheAnswer);
			}
			catch (Exception) { }
		}
		/// <summary>
		/// Edits the selected node. A question opens QEditor, asking for confirmation first when
		/// swapped papers already exist. A group opens GroupEditor. The preview is refreshed only
		/// when the editor returns Yes.
		/// </summary>
		private void mnuQuestEdit_Click(object sender, EventArgs e)
		{
			Node n = null;
			if (tvMain.SelectedNode != null)
			{
				n = tvMain.SelectedDataNode;
			}
			DialogResult res = DialogResult.No;
			if (n != null)
			{
				if (n is TreeHelper.QuestionNode)
				{
					if (PublicVars.CurPaperInfo.HasSwapPaper)
						if (MsgBox.Show("Đề thi chuẩn " + PublicVars.CurPaperInfo.Descr + " đã có đề thi hoán vị rồi.\nChỉ được sửa đổi những yếu tố không ảnh hướng đến đề hoán vị.\n Tiếp tục không?", ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) != DialogResult.Yes)
							return;
					var f = new QEditor { CurrentQuestion = n as TreeHelper.QuestionNode, IsEdited = true, QuestionID = n.Oid };
					res = ShowForm(f);
					// A saved edit that changed the question type reloads the whole tree, because
					// the node structure may differ; otherwise only a repaint is needed.
					if (res == DialogResult.Yes && f.QChangeType)
						LoadPaper();
					else tvMain.Refresh();
				}
				else
				{
					Sample.GroupEditor f = new Sample.GroupEditor { GroupNo = n.Id, PaperID = PublicVars.CurPaperInfo.ID };
					res = ShowForm(f);
				}
				if (PublicVars.CurPaperInfo.NoOfAnswers != PublicVars.CurPaperInfo.NoOfAnswers)
					ResetColumns();
				if (res == DialogResult.Yes)
					QuickView(tvMain.SelectedDataNode);
			}
		}

		/// <summary>
		/// AskToSaveStd runs first, so a pending drag reorder is either saved or dropped (IsSwapped
		/// is cleared) before rows disappear. Group nodes in the selection are skipped.
		/// </summary>
		private void mnuQuestDelete_Click(object sender, EventArgs e)
		{
			AskToSaveStd();
			if (MsgBox.Show("Xóa các câu hỏi đang chọn?", ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) != DialogResult.Yes)
				return;
			foreach(TreeNodeAdv o in tvMain.SelectedNodes)
			{
				TreeHelper.QuestionNode n=o.Tag as TreeHelper.QuestionNode;
				if (n == null) continue;
				// Deletes the question and its child questions (matched by ParentID), limited to
				// the current paper's SubjectID.
				DbConnect.ExecSql("Delete From Question Where (QuestionID=@0 Or ParentID=@0) And SubjectID=@1", DbConnect.Connection, n.Oid, PublicVars.CurPaperInfo.ID);
				// In the main database, the question's Used counter is decremented, only while it
				// is above zero.
				DbConnect.ExecSql("Update Question Set Used=Used-1 Where Used is not null And Used>0 And QuestionID=@0", DbConnect.CnMain, n.Oid);
			}
			// After the deletes, the paper's question list is saved again through EStdPaper and
			// the tree is reloaded.
			Exam.EStdPaper.SaveQuestions("");
			LoadPaper();
			if (PublicVars.CurPaperInfo.NoOfAnswers != PublicVars.CurPaperInfo.NoOfAnswers)
				ResetColumns();
			EnableCommands();
		}
		/// <summary>
		/// With all = false, prints the selected tree nodes. With all = true, prints every
		/// top-level question of the paper (ChildYN null or 0) in QuestionNbr order.
		/// </summary>
		void PrintBank(bool all)
		{
			if (tvMain.SelectedNodes.Count == 0 && !all)
				return;
			var sn = tvMain.SelectedNodes;
			TreeHelper.QuestionNode[] qn;
			Print.PrintBank f;
			if (!all)
			{
				qn = new TreeHelper.QuestionNode[sn.Count];
				int i = 0;
				TreeHelper.QuestionNode n;
				foreach (TreeNodeAdv o in sn)
				{
					n = o.Tag as TreeHelper.QuestionNode;
					qn[i++] = n;
				}
			} else
			{
				var tb = DbConnect.Select("Select QuestionID, NoOfChildren,SkipAnswersYN From Question Where SubjectId=@0 And ifnull(ChildYN,0)=0 Order By QuestionNbr", PublicVars.CurPaperInfo.ID);
				int i = 0;
				qn = new TreeHelper.QuestionNode[tb.Rows.Count];
				foreach(DataRow r in tb.Rows)
				{
					qn[i] = new TreeHelper.QuestionNode(r[0].AsString());
					// A null or non-numeric NoOfChildren leaves the node's default value.
					try { qn[i].NoOfChildren = Convert.ToInt32(r[1]); }
					catch { }
					// SkipAnswers becomes true only when the stored value reads "True".
					try { qn[i].SkipAnswers = r[2].AsString() == "True"; }
					catch { }
					i++;
				}
			}
			f = new Print.PrintBank { printDetail = false, list = qn };
			ShowForm(f);
		}
		/// <summary>
		/// Gives questions with no TestOrderNo (null or 0) an order 100 above the current maximum,
		/// stepping by 100 per top-level question. Children of a group question get the parent's
		/// value plus their ChildOrderNo. Example: with max 300, a group question with three
		/// children gets 400, its children 401 to 403, then j becomes 400+200+100 = 700 for the
		/// next question.
		/// </summary>
		public void UpdateQuestions()
		{
			DataTable tb = DbConnect.Select("Select * From Question Where SubjectID=@0 And ifnull(TestOrderNo,0)=0 Order by QuestionNbr", PublicVars.CurPaperInfo.ID);
			int j = 100;
			// If the paper has no rows, max returns NULL, the conversion throws, and numbering
			// starts at 100.
			try { j += Convert.ToInt32(DbConnect.Select("Select max(ifnull(TestOrderNo,0)) From Question Where SubjectID=@0", PublicVars.CurPaperInfo.ID).Rows[0][0]); }
			catch { }
			// The default group is GroupCount itself ("0" or "1"). With more than one group, the
			// selected node's group is used instead: the grandparent for a child question, the
			// parent for other questions.
			string gr = StringFunctions.AsString(GroupCount);
			if (GroupCount > 1)
			{
					if (tvMain.SelectedDataNode is TreeHelper.GroupNode)
						gr = tvMain.SelectedDataNode.Id;
					else if (tvMain.SelectedDataNode is TreeHelper.QuestionNode)
					{
						if ((tvMain.SelectedDataNode as TreeHelper.QuestionNode).QuestionType == QuestionType.qtChild)
							gr = tvMain.SelectedDataNode.Parent.Parent.Id;
						else
							gr = tvMain.SelectedDataNode.Parent.Id;
					}
			}
			// All updates run in one transaction. If an exception escapes before Commit, disposing
			// the transaction rolls the batch back.
			var con = DbConnect.Connection;
			if (con.State != System.Data.ConnectionState.Open)
				con.Open();
			DataRow[] rows;
			using (var transaction = con.BeginTransaction())
			{
				using (var command = con.CreateCommand())
				{
					// Child questions are not numbered on their own; each is handled under its
					// group question below.
					rows = tb.AsEnumerable().Where(r => r.Field<bool?>("ChildYN") != true).ToArray();
					foreach (var r in rows)
					{
						try
						{
							// A row's own positive GroupNo replaces gr, and the new value carries
							// over to following rows that have none. A null GroupNo throws inside
							// the try and leaves gr unchanged.
							if (Convert.ToInt32(r["GroupNo"]) > 0)
							{
								gr = StringFunctions.AsString(r["GroupNo"]);
							}
						}
						catch { }
						DbConnect.BatchSave(command, "Update Question Set TestOrderNo=@1, GroupNo=@2 Where QuestionID=@0", r["QuestionID"], j, gr);
						if (StringFunctions.AsString(r["GroupYN"]) == bool.TrueString)
						{
							var lst = tb.AsEnumerable().Where(rr => Equals(rr["ParentID"], r["QuestionID"])).OrderBy(rr => rr["ChildOrderNo"]).ToList();
							foreach (var rq in lst)
							{
								DbConnect.BatchSave(command, "Update Question Set TestOrderNo=@2, GroupNo=@3 Where QuestionID=@0 And SubjectID=@1",
									rq["QuestionID"], PublicVars.CurPaperInfo.ID, j + Convert.ToInt32(rq["ChildOrderNo"]), gr);
							}
							if (lst.Count > 0)
								j += (lst.Count - 1) * 100;
						}
					j += 100;
					}
				}
				transaction.Commit();
			}
			// Refreshes the cached question count after the new rows are placed.
			PublicVars.CurPaperInfo.CurQuestCount = PublicVars.CountQuestions(PublicVars.CurPaperInfo.ID);
		}
		/// <summary>
		/// Walks the tree depth-first and adds one row (order, group number, ID) per question node,
		/// including child questions. Group nodes add no row; only their children are visited.
		/// </summary>
		void SaveQuestions(Collection<Node> nodes, DataTable tb)
		{
			foreach (Node o in nodes)
			{
				if (o is TreeHelper.QuestionNode)
				{
					// Ungrouped papers store group 0. Grouped papers store the enclosing group's
					// number, taken from the grandparent for a child question.
					if(GroupCount<2)
						tb.Rows.Add((o as TreeHelper.QuestionNode).IntOrder, 0, new ObjectId(o.Id));
					else
					{
						Node n;
						if ((o as TreeHelper.QuestionNode).QuestionType == QuestionType.qtChild)
							n = o.Parent.Parent;
						else
							n = o.Parent;		
						tb.Rows.Add((o as TreeHelper.QuestionNode).IntOrder, n.Id.ParseInt(0), o.Oid);
					}
				}
				SaveQuestions(o.Nodes, tb);
			}
		}
		/// <summary>
		/// Opens QEditor with a fresh ID and the next question number. If anything was entered,
		/// UpdateQuestions places the new rows, the tree is reloaded, and SaveQuestions writes the
		/// renumbered tree order back. The reload runs even when nothing was entered.
		/// </summary>
		private void mnuQuestNew_Click(object sender, EventArgs e)
		{
			AskToSaveStd();
			var f = new QEditor();
			f.QuestionID = PubFuncs.CreateID();
			f.QNbr = PubFuncs.QGetNextNbr(PublicVars.CurPaperInfo.ID);
			f.IsEdited = false;
			ShowForm(f);
			if (f.InputCount > 0)
				UpdateQuestions();
			LoadPaper();
			if (f.InputCount > 0)
				SaveQuestions(tvMain.DataNodes);
			if (PublicVars.CurPaperInfo.NoOfAnswers != PublicVars.CurPaperInfo.NoOfAnswers)
				ResetColumns();
			EnableCommands();
		}
		private void rhSplit_Resize(object sender, EventArgs e)
		{
		}
		private void txtPreview_KeyDown(object sender, KeyEventArgs e)
		{
			// Swallows every key pressed in the preview box.
			e.SuppressKeyPress = true;
		}
		/// <summary>
		/// The preview is cleared first, so it stays empty unless exactly one node is selected and
		/// its content loads.
		/// </summary>
		private void tvMain_SelectionChanged(object sender, EventArgs e)
		{
			txtPreview.Clear();
			EnableCommands();
			if (tvMain.SelectedNodes.Count == 1)
			{
				Node n = tvMain.SelectedDataNode;
				if (n != null)
					QuickView(n);
			}
		}
		private void bnExit_Click(object sender, EventArgs e) => this.Close();
		/// <summary>
		/// Returns false when no reorder is pending. Returns true when one is pending, whether the
		/// user saves it or declines. The finally block clears IsSwapped in every case, so
		/// declining drops the flag but keeps the unsaved order in the tree.
		/// </summary>
		bool AskToSaveStd()
		{
			try
			{
				if (IsSwapped)
				{
					if (MsgBox.Show("Câu hỏi đã được hoán vị, lưu lại?", ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.Yes)
					{
						SaveQuestions(tvMain.DataNodes);
						return true;
					}
				}
				else
					return false;
				return true;
			}
			finally
			{
				IsSwapped = false;
			}
		}
		private void bnStdPrint_Click(object sender, EventArgs e)
		{
			// A false result (nothing pending) reloads the tree from the database before printing.
			if (!AskToSaveStd())
			{
				LoadPaper();
				EnableCommands();
			}
			Sample.TemplateEdit f = new Sample.TemplateEdit();
			// Printing goes ahead only when the template editor returns Yes.
			if (ShowForm(f) != DialogResult.Yes)
				return;
			Print.PrintStdSwap f1 = new Print.PrintStdSwap { PaperID = PublicVars.CurPaperInfo.ID, NumPages = 1, SwapOrStd = "Std" };
			ShowForm(f1);
		}
		private void bnSwap_Click(object sender, EventArgs e)
		{
			// Swapped papers can be created only when the entered question count matches the
			// planned count.
			if (PublicVars.CurPaperInfo.QuestCount != PublicVars.CurPaperInfo.CurQuestCount)
			{
				MsgBox.Show(msg);
				return;
			}
			if (!AskToSaveStd())
			{
				LoadPaper();
			}
			Sample.SwapList f = new Sample.SwapList();
			ShowForm(f);
			EnableCommands();
		}

		/// <summary>
		/// Allowed only while no swapped paper exists. A changed group count reloads the tree,
		/// which discards any pending order, so IsSwapped is cleared.
		/// </summary>
		private void bnStdEdit_Click(object sender, EventArgs e)
		{
			if (!PublicVars.CurPaperInfo.HasSwapPaper)
			{
				Exam.EStdPaper f = new Exam.EStdPaper();
				f.dbeGroupCount.Enabled = !PublicVars.CurPaperInfo.HasSwapPaper;
				if (ShowForm(f) == DialogResult.Yes)
				{
					if ((int)f.dbeGroupCount.Value != GroupCount)
					{
						GroupCount = (int)f.dbeGroupCount.Value;
						LoadPaper();
						IsSwapped = false;
						EnableCommands();
					}
				}
			}
		}

		/// <summary>
		/// A drop on a group appends the dragged nodes to that group and expands it. A drop on a
		/// question inserts the dragged nodes at that question's position among its siblings; a
		/// child question is replaced by its parent first. ReOrderQuest renumbers afterwards.
		/// </summary>
		void MoveToMain(TreeNodeAdv dest, DragEventArgs e)
		{
			TreeHelper.BaseNode n = null;
			try { n = dest.Tag as TreeHelper.BaseNode; }
			catch { }
			if (n == null) return;
			TreeNodeAdv[] nodes = (TreeNodeAdv[])e.Data.GetData(typeof(TreeNodeAdv[]));
			if (n is TreeHelper.GroupNode)
			{
				Node a = n as Node;
				foreach (TreeNodeAdv o in nodes)
					a.Nodes.Add(o.Tag as TreeHelper.BaseNode);
				dest.IsExpanded = true;
			}
			else
			{
				if ((n as TreeHelper.QuestionNode).QuestionType == QuestionType.qtChild)
					n = n.Parent as TreeHelper.BaseNode;
				Collection<Node> all;
				if (n.Parent == null)
					all = tvMain.DataNodes;
				else
					all = n.Parent.Nodes;
				// Only the first dragged node's parent is compared, since the tree's
				// MultiSameParent mode keeps all selected nodes under one parent. When they share
				// the target's parent, they are removed before reinsertion.
				if ((n.Parent) == (nodes[0].Tag as TreeHelper.BaseNode).Parent)
				{
					var arr = new ArrayList(nodes);
					// Nothing moves when every sibling is dragged or the target is itself among
					// the dragged nodes.
					if (nodes.Length == all.Count || arr.Contains(dest))
						return;
					foreach (TreeNodeAdv o in nodes)
						all.Remove(o.Tag as TreeHelper.BaseNode);

				}
				tvMain.Invalidate(true);
				// The index is taken after the removals. Example: siblings A, B, C, D with A
				// dropped on D gives B, C, D, and D's index 2 yields B, C, A, D.
				int j = n.Index < all.Count ? n.Index : all.Count - 1;
				foreach (TreeNodeAdv o in nodes)
				{
					all.Insert(j++, o.Tag as TreeHelper.BaseNode);
				}
			}
			PubFuncs.ReOrderQuest(tvMain);
		}
		bool IsSwapped
		{
			get { return isSwapped; }
			set { isSwapped = value; }
		}
		/// <summary>
		/// Marks the new order as pending so later actions and closing offer to save it.
		/// </summary>
		private void tvMain_DragDrop(object sender, DragEventArgs e)
		{
			MoveToMain(tvMain.DropPosition.Node, e);
			IsSwapped = true;
		}

		private void tvMain_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
			// Ungrouped papers accept any move; grouped papers refuse dragging a group, a child
			// question, or a drop on empty space.
			if (GroupCount == 0) return;
			var i = tvMain.SelectedDataNode;
			TreeNodeAdv dest = tvMain.DropPosition.Node;
			if (i is TreeHelper.GroupNode || dest == null)
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			if ((i as TreeHelper.QuestionNode).QuestionType == QuestionType.qtChild)
				e.Effect = DragDropEffects.None;
		}

		private void tvMain_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// Once swapped papers exist, the question order is frozen.
			if (PublicVars.CurPaperInfo.HasSwapPaper)
				return;
			QTreeItemDrag(tvMain);
		}
		private void QTreeItemDrag(Aga.Controls.Tree.PmtTree tree)
		{
			if (tree.SelectedDataNode is TreeHelper.QuestionNode && (tree.SelectedDataNode as TreeHelper.QuestionNode).QuestionType != QuestionType.qtChild)
			{
				TreeNodeAdv[] nodes = new TreeNodeAdv[tree.SelectedNodes.Count];
				tree.SelectedNodes.CopyTo(nodes, 0);
				// The payload is a TreeNodeAdv array, the same type MoveToMain reads back with
				// GetData.
				tree.DoDragDrop(nodes, DragDropEffects.Move);
			}
		}

		private void bnPrintBank_Click(object sender, EventArgs e)
		{
			PrintBank(true);
		}

		private void bnFormatTemplate_Click(object sender, EventArgs e)
		{
			Sample.TemplateEdit f = new Sample.TemplateEdit();
			ShowForm(f);
		}

		/// <summary>
		/// Answers are handled first, then order. A pending reorder goes through AskToSaveStd;
		/// otherwise, if CheckOrder finds gaps, the current tree order is written.
		/// </summary>
		private void QBank_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (AnswerModified && MsgBox.Show("Đang sửa đáp án. Có lưu lại?", ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.Yes)
				SaveAnswers(tvMain.DataNodes);
			Program.StartWait(this);
			if (IsSwapped)
				AskToSaveStd();
			else if(!CheckOrder())
				SaveQuestions(tvMain.DataNodes);
			Program.StopWait();
		}

		/// <summary>
		/// Passing true restores normal mode. Passing false enters answer-editing mode: command
		/// buttons and the context menu are hidden, Save and Cancel appear, the answer column
		/// becomes editable, and the swap checkboxes become editable only when no swapped paper
		/// exists.
		/// </summary>
		private void SetVisibleButton(bool set)
		{
			bnQuestAdd.Visible = set;
			bnQuestDelete.Visible = set;
			bnQuestEdit.Visible = set;
			bnStdEdit.Visible = set;
			bnInputAnswers.Visible = set;
			bnPrintBank.Visible = set;
			bnStdPrint.Visible = set;
			bnSwap.Visible = set;
			bnExit.Visible = set;
			bnExportCard.Visible = set;
			bnPrintCardAnswers.Visible = set;
			if (set)
				tvMain.ContextMenuStrip = popupQuest;
			else
				tvMain.ContextMenuStrip = null;
			bnSaveAnswer.Visible = !set;
			bnCancelAnswer.Visible = !set;
			nTheAnswer.EditEnabled = !set;
			nodeCheckBox1.EditEnabled = !set && !PublicVars.CurPaperInfo.HasSwapPaper;
			nodeCheckBox2.EditEnabled = !set && !PublicVars.CurPaperInfo.HasSwapPaper;
			nodeCheckBox3.EditEnabled = !set && !PublicVars.CurPaperInfo.HasSwapPaper;
			nodeCheckBox4.EditEnabled = !set && !PublicVars.CurPaperInfo.HasSwapPaper;
			nodeCheckBox5.EditEnabled = !set && !PublicVars.CurPaperInfo.HasSwapPaper;
			// Subscriptions are added on every call; the handler only sets AnswerModified, so
			// repeated calls set the same flag.
			nodeCheckBox1.CheckStateChanged += nodeCheckBox1_CheckStateChanged;
			nodeCheckBox2.CheckStateChanged += nodeCheckBox1_CheckStateChanged;
			nodeCheckBox3.CheckStateChanged += nodeCheckBox1_CheckStateChanged;
			nodeCheckBox4.CheckStateChanged += nodeCheckBox1_CheckStateChanged;
			nodeCheckBox5.CheckStateChanged += nodeCheckBox1_CheckStateChanged;
		}

		private void nodeCheckBox1_CheckStateChanged(object sender, TreePathEventArgs e)
		{
			AnswerModified = true;
		}

		private void bnInputAnswers_Click(object sender, EventArgs e)
		{
			// The flag is set on entry, so cancelling asks to save even when nothing changed.
			AnswerModified = true;
			SetVisibleButton(false);
			bnFormatTemplate.Visible = false;
			if (PublicVars.CurPaperInfo.HasSwapPaper)
				MsgBox.Show("Đề thi chuẩn đã tạo đề hoán vị rồi, chỉ sửa đáp án, không cho sửa các hoán vị.\nMuốn sửa các hoán vị, hãy xóa đề hoán vị trước.", ProductInfo.Value);

		}
		/// <summary>
		/// Recursively writes each non-combo question's answer (converted by
		/// AnswerHelper.ChangeToInt) and its five swap flags. A flag that is anything other than
		/// false is written as 1, and false as 0.
		/// </summary>
		void SaveAnswers(Collection<Node> nodes)
		{
			foreach (Node o in nodes)
			{
				if (o is TreeHelper.QuestionNode && (o as TreeHelper.QuestionNode).QuestionType != QuestionType.qtCombo)
					DbConnect.ExecSql("Update Question Set TheAnswer=" +
						StringFunctions.AsString(AnswerHelper.ChangeToInt((o as TreeHelper.QuestionNode).TheAnswer)) +
						",Answer1SwapYN=" + ((o as TreeHelper.QuestionNode).A1Swap != false ? 1 : 0) +
						",Answer2SwapYN=" + ((o as TreeHelper.QuestionNode).A2Swap != false ? 1 : 0) +
						",Answer3SwapYN=" + ((o as TreeHelper.QuestionNode).A3Swap != false ? 1 : 0) +
						",Answer4SwapYN=" + ((o as TreeHelper.QuestionNode).A4Swap != false ? 1 : 0) +
						",Answer5SwapYN=" + ((o as TreeHelper.QuestionNode).A5Swap != false ? 1 : 0) +
						" Where QuestionID=@0", o.Oid);
				SaveAnswers(o.Nodes);
			}
		}
		private void bnSaveAnswer_Click(object sender, EventArgs e)
		{
			// The flag is cleared before saving, so the save path does not prompt again.
			AnswerModified = false;
			SaveAnswers(tvMain.DataNodes);

			SetVisibleButton(true);
			EnableCommands();

		}

		private void bnCancelAnswer_Click(object sender, EventArgs e)
		{
			if (AnswerModified)
			{
				// Yes saves through bnSaveAnswer_Click and returns. No reloads the tree to discard
				// answer edits held in the nodes.
				if (MsgBox.Show("Lưu lại đáp án?", ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.Yes)
				{
					bnSaveAnswer_Click(null, null);
					return;
				}
				else
					LoadPaper();
			}
			AnswerModified = false;

			SetVisibleButton(true);
			bnFormatTemplate.Visible = true;
			EnableCommands();
		}

		/// <summary>
		/// Shared by both "open file" menu items; the sender picks the _DEGOC or _DECHUAN suffix on
		/// a name built from ExamDir, CurExam and the paper Nbr. The path is an object because the
		/// Word interop call takes it by ref.
		/// </summary>
		private void mnuOpenFileOrg_Click(object sender, EventArgs e)
		{
			object path = PublicVars.ExamDir + @"\" + PublicVars.CurExam + "_" + PublicVars.CurPaperInfo.Nbr;
			if (sender.Equals(mnuOpenFileOrg))
				path += "_DEGOC.doc";
			else
				path += "_DECHUAN.doc";
			if (File.Exists(path.AsString()))
			{
				Microsoft.Office.Interop.Word.Application app = new Microsoft.Office.Interop.Word.Application();
				app.Visible = true;
				object format = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument;
				object miss= Type.Missing;
				// If Documents.Open throws, the older OpenOld call is tried with the same path and
				// format.
				try { app.Documents.Open(ref path,ref miss, ref miss, ref miss, ref miss, ref miss,ref miss,ref miss,ref miss,ref format,ref miss,ref miss,ref miss,ref miss,ref miss,ref miss); }
				catch { app.Documents.OpenOld(ref path, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref format); }
			}
			else
				MsgBox.Show("Chưa in đề thi " + (sender.Equals(mnuOpenFileOrg) ? "gốc." : "chuẩn."), ProductInfo.Value);

		}

		private void tvMain_DeleteKeyDown(object sender, EventArgs e)
		{
			// The Delete key does nothing once swapped papers exist, and it deletes only a
			// selected non-child question.
			if (PublicVars.CurPaperInfo.HasSwapPaper)
				return;
			if (tvMain.SelectedDataNode is TreeHelper.QuestionNode && (tvMain.SelectedDataNode as TreeHelper.QuestionNode).QuestionType != QuestionType.qtChild)
				mnuQuestDelete_Click(null, null);
		}
		/// <summary>
		/// Checks only the top level and returns at the first node that is a question or has
		/// children. A tree of empty groups gives false.
		/// </summary>
		bool HasQuestion()
		{
			if (tvMain.DataNodes.Count == 0)
				return false;
			foreach (Node n in tvMain.DataNodes)
				if (n is TreeHelper.QuestionNode)
					return true;
				else if (n.Nodes.Count > 0)
					return true;

			return false;
		}
		/// <summary>
		/// Starts from a baseline where add, delete and group edit are allowed unless swapped
		/// papers exist or the subject is merged, and most other commands are off. It then enables
		/// commands from the selection when questions exist, and finally applies overrides for an
		/// empty or merged paper.
		/// </summary>
		private void EnableCommands()
		{
			 bnQuestAdd.Enabled = !PublicVars.CurPaperInfo.HasSwapPaper && !IsSubjectMerged; mnuQuestAdd.Enabled = !PublicVars.CurPaperInfo.HasSwapPaper && !IsSubjectMerged;
			bnQuestDelete.Enabled = !PublicVars.CurPaperInfo.HasSwapPaper && !IsSubjectMerged; mnuQuestDelete.Enabled = !PublicVars.CurPaperInfo.HasSwapPaper && !IsSubjectMerged; bnStdEdit.Enabled = !PublicVars.CurPaperInfo.HasSwapPaper && !IsSubjectMerged; mnuStdEdit.Enabled = !PublicVars.CurPaperInfo.HasSwapPaper && !IsSubjectMerged;
			bnQuestEdit.Enabled = false; mnuQuestEdit.Enabled = false;
			mnuFormatTemplate.Enabled = false;
			bnInputAnswers.Enabled = false; mnuInputAnswers.Enabled = false;
			bnPrintBank.Enabled = false; mnuPrintBank.Enabled = false;
			bnStdPrint.Enabled = false; mnuStdPrint.Enabled = false;
			bnSwap.Enabled = false;
			bnExportCard.Enabled = false;
			mnuOpenFileOrg.Enabled = false;
			mnuOpenFileStd.Enabled = false;
			// Card printing is enabled only for papers that already have swapped papers.
			bnExportCard.Enabled = PublicVars.CurPaperInfo.HasSwapPaper;
			bnPrintCardAnswers.Enabled = PublicVars.CurPaperInfo.HasSwapPaper;
			mnuFromBank.Enabled = PublicVars.BankCount > 0 && !PublicVars.CurPaperInfo.HasSwapPaper;
			mnuSaveOrder.Enabled = PublicVars.CurPaperInfo.QuestCount > 0;
			mnuExport.Enabled = false;
			mnuCustomAnswer.Enabled = false;
			mnuMedia.Enabled = false; mnuTestMedia.Enabled = false;
			if (HasQuestion())
			{
				if (tvMain.SelectedNodes.Count == 1)
				{
					if (tvMain.SelectedDataNode is TreeHelper.GroupNode)
					{
						bnQuestEdit.Enabled = true; mnuQuestEdit.Enabled = true;
						mnuQuestDelete.Enabled = false;
						bnQuestDelete.Enabled = false;
					}
					else if ((tvMain.SelectedDataNode as TreeHelper.QuestionNode).QuestionType != QuestionType.qtChild)
					{ bnQuestEdit.Enabled = true; mnuQuestEdit.Enabled = true; }
					mnuCustomAnswer.Enabled = tvMain.SelectedDataNode is TreeHelper.QuestionNode && (tvMain.SelectedDataNode as TreeHelper.QuestionNode).QuestionType != QuestionType.qtCombo;
					// Media editing is offered when the node's tooltip text contains the "{media}"
					// marker.
					mnuMedia.Enabled = (new TreeHelper.ToolTipProvider().GetToolTip(tvMain.SelectedNode, DbConnect.Connection) ?? "").Contains("{media}");
					mnuTestMedia.Enabled = mnuMedia.Enabled;
				}
				else if (tvMain.SelectedNode == null)
				{ bnQuestDelete.Enabled = false; mnuQuestDelete.Enabled = false; }
				// Export is enabled for a selected group or a non-child question.
				mnuExport.Enabled = tvMain.SelectedDataNode != null && (tvMain.SelectedDataNode is TreeHelper.GroupNode || (tvMain.SelectedDataNode as TreeHelper.QuestionNode).QuestionType != QuestionType.qtChild);
				mnuFormatTemplate.Enabled = true;
				bnInputAnswers.Enabled = true; mnuInputAnswers.Enabled = true;
				bnPrintBank.Enabled = true; mnuPrintBank.Enabled = true;
				bnStdPrint.Enabled = true; mnuStdPrint.Enabled = true;
				bnSwap.Enabled = true;
				mnuOpenFileOrg.Enabled = true;
				mnuOpenFileStd.Enabled = true;
				if (tvMain.SelectedDataNode is TreeHelper.QuestionNode && (tvMain.SelectedDataNode as TreeHelper.QuestionNode).QuestionType == QuestionType.qtChild)
				{
					bnQuestDelete.Enabled = false; mnuQuestDelete.Enabled = false;
				}
			}
			// With no questions, adding is enabled unless merged, even when HasSwapPaper had
			// turned it off above.
			if (!HasQuestion() || IsSubjectMerged)
			{
				bnQuestAdd.Enabled = !IsSubjectMerged; mnuQuestAdd.Enabled = !IsSubjectMerged;
				bnQuestDelete.Enabled = false; mnuQuestDelete.Enabled = false;
				if (IsSubjectMerged)
				{ bnQuestEdit.Enabled = false; mnuQuestEdit.Enabled = false;
					mnuFromBank.Enabled = false;
					bnInputAnswers.Enabled = false; mnuInputAnswers.Enabled = false;
					bnStdEdit.Enabled = false; mnuStdEdit.Enabled = false;
					mnuCustomAnswer.Enabled = false;
				}
			}
			// Import follows whatever state adding ends with.
			mnuImport.Enabled = mnuQuestAdd.Enabled;
		}
		/// <summary>
		/// Recursively deletes every question node's rows and their child rows for the current
		/// paper; group nodes are only descended into.
		/// </summary>
		void DeleteAll(Collection<Node> nodes)
		{
			foreach (Node o in nodes)
			{
				if (o is TreeHelper.QuestionNode)
				{
					DbConnect.ExecSql("Delete From Question Where (QuestionID=@0 Or ParentID=@0) And SubjectID=@1", DbConnect.Connection, o.Oid, PublicVars.CurPaperInfo.ID);
				}
				else
				{
					DeleteAll(o.Nodes);
				}
			}
		}

		private void tvMain_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
		{
			// Double-clicking a child question does nothing; other nodes open the editor.
			if (tvMain.SelectedDataNode is TreeHelper.QuestionNode && (tvMain.SelectedDataNode as TreeHelper.QuestionNode).QuestionType == QuestionType.qtChild)
				return;
			mnuQuestEdit_Click(null, null);
		}

		private void tvMain_Validating(object sender, CancelEventArgs e)
		{
		}

		private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Keeps each header label as wide as the pane below it after the splitter moves.
			lblExam.Width = tvMain.Width;
			lblSubject.Width = txtPreview.Width;
		}
		private void bnPrintOpt_Click(object sender, EventArgs e)
		{
			var f=new Print.QPrintOption();
			ShowForm(f);
		}
		/// <summary>
		/// Returns false as soon as some question number from 1 to CurQuestCount has no row with
		/// that cauhoi value for this paper's Nbr. With a count of 0 it returns true.
		/// </summary>
		private bool CheckOrder()
		{
			var tb = DbConnect.Select("Select * From ____ExportDapan Where mamon=@0", PublicVars.CurPaperInfo.Nbr);
			for (int i=1;i<=PublicVars.CurPaperInfo.CurQuestCount;i++)
				if (tb.Select("cauhoi=" + StringFunctions.AsString(i)).Length == 0) return false;
			return true;
		}
		/// <summary>
		/// Set from the Control key state in the KeyDown handlers and cleared in SBank_KeyPress.
		/// </summary>
		bool handled;
		private void QBank_KeyDown(object sender, KeyEventArgs e)
		{
			handled = e.Control;
		}
		private void tvMain_KeyDown(object sender, KeyEventArgs e)
		{
			handled = e.Control;
			// The shortcut is ignored while answer-editing mode is active.
			if (AnswerModified)
				return;
			// Ctrl+Shift+C turns off answer swapping for every question of the paper after
			// confirmation. A pending reorder is offered for saving first, and the shortcut is
			// refused once swapped papers exist.
			if (e.Control && e.Shift && (StringFunctions.LowerCase(StringFunctions.AsString((char)e.KeyValue)) == "c"))
			{
				if (IsSwapped)
					AskToSaveStd();
				if (PublicVars.CurPaperInfo.HasSwapPaper)
				{
					MsgBox.Show("Đề thi đã có đề hoán vị, không sửa được!", ProductInfo.Value);
					return;
				}
				if (MsgBox.Show("Đề thi không cho phép hoán vị lựa chọn?\nLưu ý, khi đồng ý thì không thể phục hồi. Tiếp tục?", ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.Yes)
				{
					DbConnect.ExecSql("Update Question Set Answer1SwapYN=0,Answer2SwapYN=0,Answer3SwapYN=0,Answer4SwapYN=0,Answer5SwapYN=0 Where SubjectID=@0", PublicVars.CurPaperInfo.ID);
					LoadPaper();
				}
			}
		}
		private void bnExportCard_Click(object sender, EventArgs e)
		{
			if (PublicVars.CurPaperInfo.QuestCount != PublicVars.CurPaperInfo.CurQuestCount)
			{
				MsgBox.Show(msg);
				return;
			}
			if (PublicVars.CurPaperInfo.HasSwapPaper)
			{
				string fn = DbConnect.CombinePath(PublicVars.CurDir, "Templates", "phieutraloi_mobile.doc");
				if (!File.Exists(fn))
				{ MsgBox.Show("Không tìm thấy file " + fn); return; }
				// Swapped papers are ordered by PaperNbr, and their PaperIDs are joined as
				// "id1,id2,…" for the print form.
				var tb = DbConnect.Select("Select PaperNbr, PaperID From SwapPaper Where SubjectID=@0 Order By PaperNbr", PublicVars.CurPaperInfo.ID);
				string s = string.Join(",",tb.AsEnumerable().Select(x=>x["PaperID"].ToString()).ToArray());
				// An empty result means no swapped papers were created, so nothing is printed.
				if (tb.Rows.Count == 0)
				{
					MsgBox.Show("Chưa tạo đề hoán vị!");
					return;
				}
				WaitForm.StartWait(this);
				Print.PrintCard f = new Print.PrintCard(fn);
				f.SetTitle("In Phiếu Làm Bài");
				f.PaperID = s;
				ShowForm(f);
				WaitForm.StopWait();
			}
		}
		/// <summary>
		/// Same flow as bnExportCard_Click, with the answer template and IsAnswer set;
		/// EnableCommands enables the button only when swapped papers exist.
		/// </summary>
		private void bnPrintCardAnswers_Click(object sender, EventArgs e)
		{
			if (PublicVars.CurPaperInfo.QuestCount != PublicVars.CurPaperInfo.CurQuestCount)
			{
				MsgBox.Show(msg);
				return;
			}
			string fn = DbConnect.CombinePath(PublicVars.CurDir, "Templates", "phieudapan_mobile.doc");
			if (!File.Exists(fn))
			{ MsgBox.Show("Không tìm thấy file " + fn); return; }
			var tb = DbConnect.Select("Select PaperNbr, PaperID From SwapPaper Where SubjectID=@0 Order By PaperNbr", PublicVars.CurPaperInfo.ID);
			string s = string.Join(",", tb.AsEnumerable().Select(x => x["PaperID"].ToString()).ToArray());
			if (tb.Rows.Count == 0)
			{
				MsgBox.Show("Chưa tạo đề hoán vị!");
				return;
			}
			Print.PrintCard f = new Print.PrintCard(fn);
			f.SetTitle("In Đáp Án Các Đề Hoán Vị (Chấm Mobile)");
			f.PaperID = s;
			f.IsAnswer = true;
			ShowForm(f);
		}

		private void mnuFromBank_Click(object sender, EventArgs e)
		{
			// Without either license flag, the Splash dialog is shown first; the bank import still
			// follows.
			if (!Scanner.PubVars.IsValid && !Scanner.PubVars.UseSD)
			{
				Splash f = new Splash();
				f.ShowDialog(this);
			}
			QBank.GetQuestions f1 = new QBank.GetQuestions(tvMain);
			// The tree is reloaded only when the bank dialog returns Yes.
			if (ShowForm(f1) == DialogResult.Yes)
			{
				LoadPaper();
			}
		}

		private void mnuCustomAnswer_Click(object sender, EventArgs e)
		{
			var f = new QBank.AEditor();
			// Uses the selected node's ID; EnableCommands enables this item only for a single
			// non-combo question.
			f.QuestionID = tvMain.SelectedDataNode.Oid;
			ShowForm(f);
		}

		private void SBank_KeyPress(object sender, KeyPressEventArgs e)
		{
			handled = false;
		}
		void SaveQuestions(Collection<Node> nodes)
		{
			DataTable tb = new DataTable("Question");
			tb.Columns.Add("OrderNo", typeof(int));
			tb.Columns.Add("GroupNo", typeof(int));
			tb.Columns.Add("Quest");
			SaveQuestions(nodes, tb);
			// Added after the rows are filled; an expression column gives every row the same
			// literal value.
			tb.Columns.Add("Sub", typeof(string), String.Format("'{0}'", PublicVars.CurPaperInfo.ID));
			tb.AcceptChanges();
			DbConnect.BatchSave("Update Question Set TestOrderNo=@2, GroupNo=@1 Where QuestionID=@0 And SubjectID=@3", tb.AsEnumerable().ToArray(), new string[] { "Quest", "GroupNo", "OrderNo","Sub" });
			IsSwapped = false;
			PublicVars.CurPaperInfo.CurQuestCount = PublicVars.CountQuestions(PublicVars.CurPaperInfo.ID);
		}
		private void mnuSaveOrder_Click(object sender, EventArgs e)
		{
			WaitForm.StartWait(this);
			SaveQuestions(tvMain.DataNodes);
			WaitForm.StopWait();
		}
		public static void UpdateMedia(ObjectId quest, SQLiteConnection cnn = null)
		{
			OpenFileDialog o = new OpenFileDialog { Title = "Mở tệp âm thanh/phim",
				Filter= "Media Fiels(avi,wmv,mp4,mp3,aac,wma)|*.avi;*.wma;*.wmp;*.mp4;*.mp3;*.aac" };
			if (o.ShowDialog() == DialogResult.OK)
			{
				if (!File.Exists(o.FileName)) { MsgBox.Show("Tệp tin không tồn tại"); return; }
				try
				{
					var cn = cnn ?? DbConnect.Connection;
					if (DbConnect.ExecSql("update Question set MediaContent=@1, MediaName=@2 where QuestionID=@0",
						cn, quest, File.ReadAllBytes(o.FileName), new FileInfo(o.FileName).Name) > 0)
						MsgBox.Show("Đã cập nhật thành công");
					else
						MsgBox.Show("Cập nhật thất bại, vui lòng thử lại!");
				}
				catch { MsgBox.Show("Không đọc được tệp tin đã chọn"); }
			}
		}
		/// <summary>
		/// Writes the stored media bytes to ExamDir under the stored name, overwriting any file of
		/// that name, and opens it with the shell's associated program. An empty name or a missing
		/// row only shows a message.
		/// </summary>
		public static void TestMedia(ObjectId id, SQLiteConnection cn= null)
		{
			var cn1 = cn??DbConnect.Connection;
			var tb = DbConnect.Select("select MediaContent,MediaName from question where questionid=@0", cn1, id);
			if (tb.Rows.Count==0 || string.IsNullOrEmpty(tb.Rows[0][1].AsString()))
			{
				MsgBox.Show("Chưa nhập nội dung media");
				return;
			}
			string fn = Path.Combine(PublicVars.ExamDir, tb.Rows[0][1].AsString());
			File.WriteAllBytes(fn, tb.Rows[0][0] as byte[]);
			Process.Start(fn);
		}
		private void mnuMedia_Click(object sender, EventArgs e)
		{
			UpdateMedia(tvMain.SelectedDataNode.Oid);
		}

		private void mnuTestMedia_Click(object sender, EventArgs e)
		{
			TestMedia(tvMain.SelectedDataNode.Oid);
		}

		private void mnuImport_Click(object sender, EventArgs e)
		{
			TreeHelper.ToolTipProvider.conn = DbConnect.Connection;
			// Imports into the current paper. The target group is the selected group, or the group
			// above a selected question or child question; with no selection in a grouped paper,
			// group "1" is used.
			DB.ImportQuestion f = new DB.ImportQuestion() { IsSample=true};
			f.txtSubName.Text = PublicVars.CurPaperInfo.Nbr + "-" + PublicVars.CurPaperInfo.Descr;
			f.SubjectID = OidConvert.ToGuid(PublicVars.CurPaperInfo.ID);
			if (tvMain.SelectedNodes.Count > 0)
			{
				Node n = tvMain.SelectedDataNode;
				if (n is TreeHelper.GroupNode)
					f.SampleGroup = n.Id;
				else if (n.Parent != null && n.Parent is TreeHelper.GroupNode)
					f.SampleGroup = n.Parent.Id;
				else if (n.Parent != null && n.Parent.Parent != null && n.Parent.Parent is TreeHelper.GroupNode)
					f.SampleGroup = n.Parent.Parent.Id;
			}
			else if (GroupCount>0)
				f.SampleGroup = "1";
			f.ShowDialog(this);
			// The tree is reloaded only if at least one question was imported.
			if (f.ImportCount > 0)
				LoadPaper();
		}

		private void mnuExport_Click(object sender, EventArgs e)
		{
			// Exports exactly the selected tree nodes through the paper's connection.
			var f = new DB.ExportQuestion()
			{
				Connection = DbConnect.Connection,
				Nodes = tvMain.SelectedNodes.ToList()
			};
			f.ShowDialog(this);
		}
		/// <summary>
		/// Copies questions that have no BankID into the main bank, together with their child rows.
		/// It uses the selected nodes, or all nodes when none are selected, and skips IDs already
		/// present in the main database.
		/// </summary>
		private void mnuBackToBank_Click(object sender, EventArgs e)
		{
			if (!Scanner.PubVars.IsValid && !Scanner.PubVars.UseSD)
			{
				MsgBox.Show("Chức năng này chỉ được dùng khi có license!");
				return;
			}
			if (tvMain.DataNodes.Count == 0) { MsgBox.Show("Chưa có câu hỏi để lưu!"); return; }
			var ns = tvMain.DataNodes;
			if (tvMain.SelectedNodes.Count > 0)
				ns = new Collection<Node>(tvMain.SelectedNodes.Cast<TreeNodeAdv>().Select(r => (r.Tag as Node)).ToList());
			var qs = getQuestToBank(ns);
			if (qs.Count == 0) { MsgBox.Show("Không có câu hỏi ngoài ngân hàng!"); return; }
			// The loop runs backwards so RemoveAt does not shift entries still to be checked.
			for (int i = qs.Count; i > 0; i--)
				if (DbConnect.Select("select 0 from question where questionid=@0", DbConnect.CnMain, qs[i - 1]).Rows.Count > 0)
					qs.RemoveAt(i - 1);
			if (qs.Count == 0) { MsgBox.Show("Không còn câu hỏi ngoài ngân hàng!"); return; }
			// Builds "@0,@1,@2" for three IDs; the same list is used for both the questionid and
			// parentid tests.
			string arr = string.Join(",", Enumerable.Range(0, qs.Count).Select(r => "@" + r.ToString()).ToArray());
			DataTable tb = DbConnect.Select("select * from question where questionid in(" + arr + ") or parentid in(" + arr + ")", qs.Cast<object>().ToArray());
			// Select with ToList forces the assignment on each row; rows are moved to the bank
			// subject and default class with Used set to 1.
			tb.AsEnumerable().Select(r => r["SubjectID"] = PublicVars.CurPaperInfo.SubID).ToList();
			tb.AsEnumerable().Select(r => r["OSubjectID"] = PublicVars.CurPaperInfo.SubID).ToList();
			tb.AsEnumerable().Select(r => r["ClassID"] = PublicVars.DefaultClass).ToList();
			tb.AsEnumerable().Select(r => r["Used"] = 1).ToList();
			var num = PubFuncs.QGetNextNbr(PublicVars.CurPaperInfo.SubID, DbConnect.CnMain).ParseInt();
			// When the next number is above 1, top-level rows are renumbered from it and padded to
			// six digits, so 42 gives "000042", then "000043". Otherwise the copied QuestionNbr
			// values are kept.
			if (num > 1)
			{
				foreach (var r in tb.AsEnumerable().Where(r => r.Field<bool?>("ChildYN") != true))
					r["QuestionNbr"] = num++.AsString().PadLeft(6, '0');
			}
			var cols = tb.Columns.Cast<DataColumn>().Select(r => r.ColumnName).ToArray();
			string p = string.Join(",", Enumerable.Range(0, cols.Length).Select(r => "@" + r.ToString()).ToArray());
			// Every column of the loaded rows is inserted as-is into the main database, and the
			// inserted count is reported.
			int c = DbConnect.BatchSave(DbConnect.CnMain, "insert into question(" + string.Join(",", cols) + ") values(" + p + ")", tb.AsEnumerable().ToArray(), cols);
			MsgBox.Show(string.Format("Đã lưu thành công {0} câu hỏi vào ngân hàng!", c));
		}
		/// <summary>
		/// Question nodes are collected without visiting their children; child rows come along
		/// later through the parentid match in mnuBackToBank_Click.
		/// </summary>
		List<LiteDB.ObjectId> getQuestToBank(Collection<Node> nodes)
		{
			var rs = new List<ObjectId>();
			foreach (var n in nodes)
			{
				if (n is TreeHelper.QuestionNode)
				{
					if ((n as TreeHelper.QuestionNode).BankID == ObjectId.Empty)
						rs.Add(n.Oid);
				}
				else
					rs.AddRange(getQuestToBank(n.Nodes));
			}
			return rs;
		}
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			// Resetting the static count means the next form starts from 0 if the Subject row
			// cannot be read.
			GroupCount = 0;
		}
	}
}
