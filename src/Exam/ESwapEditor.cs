/*
 * Shows a standard exam paper beside a swap paper as two trees and lets the user reorder the swap
 * paper's questions and answer letters, by hand or at random, then writes the result to the
 * database. On load, GetInfo reads the swap paper row, and LoadSwapPaper builds the swap tree from
 * groups, single questions and combo questions with their child questions. Drag and drop, the
 * context menu and the random button all change the tree nodes in place, call
 * PubFuncs.ReOrderQuest or redraw, and set bModified. Saving runs SaveQuestion over the tree to
 * update SwapPaperQuestion rows, then replaces this paper's hoanvi rows. Closing with unsaved
 * changes asks whether to save first.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

using LiteDB;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;
using SelvaRa.Print;
using SelvaRa.Question;
using SelvaRa.Sample;
using SelvaRa.TreeHelper;

namespace SelvaRa.Exam
{
	/// <summary>
	/// Editor form; PaperID must be set before it is shown, because the Load handler queries by it.
	/// </summary>
	public class ESwapEditor : FormBase
	{
        /// <summary>
        /// One generator for every shuffle, seeded from the clock, so each session makes new
        /// papers.
        /// </summary>
        private static Random rand = new Random();

		/// <summary>
		/// Number of groups kept by LoadSwapPaper, either 0 or at least 2; above 1 it limits drops
		/// to the same parent and makes RandomSwap shuffle inside each group.
		/// </summary>
		private int GroupCount;

	    internal const string AddHoanviSQL = @"
INSERT INTO hoanvi(mamon, made, cauhoi, cautron, troncl1, troncl2, troncl3, troncl4, troncl5 )
SELECT hv.Mamon, hv.Made, hv.Cauhoi, hv.Cautron, hv.troncl1, hv.troncl2, hv.troncl3, hv.troncl4, hv.troncl5
FROM ____ExportHoanvi hv
WHERE hv.Mamon=@0 AND hv.Made=@1 AND not Exists (select 0 from hoanvi where mamon =@0 And[made]=@1)
";
        /// <summary>
        /// Swap paper being edited; GetInfo reads dt.Rows[0] for it, so a matching SwapPaper row
        /// must exist.
        /// </summary>
        public LiteDB.ObjectId PaperID = LiteDB.ObjectId.Empty; 
		public LiteDB.ObjectId StdPaperID = LiteDB.ObjectId.Empty;
		/// <summary>
		/// Filled by GetInfo from the same SubjectID column as StdPaperID and used to load the left
		/// tree.
		/// </summary>
		private LiteDB.ObjectId SamplePaperID = LiteDB.ObjectId.Empty;

		private int noOfAnswer = 0;

		/// <summary>
		/// Set by every edit, cleared by RunCmdDefault and checked in FormClosing.
		/// </summary>
		private bool bModified = false;

		private ArrayList subList;
		/// <summary>
		/// Paper number from GetInfo; used with CurPaperInfo.Nbr as the key of the dethi and hoanvi
		/// rows.
		/// </summary>
		private string made;

		#region Controls

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.SplitContainer split0;
		private System.Windows.Forms.SplitContainer split1;
		private System.Windows.Forms.SplitContainer split2;
		private System.Windows.Forms.SplitContainer split3;
		private PmtLabel pmtLabel1;
		private PmtTree tvStd;
		private PmtTree tvSwap;
		private Button bnPrintStd;
		private Button bnExit;
		private Button bnPrint;
		private Button bnSave;
		private Button bnPrintInfo;
		private Button bnRandom;
		private PmtLabel lblSwapNbr;
		private NodeTextBox nodeTextBox1;
		private NodeTextBox lNbrNode;
		private NodeTextBox nodeTextBox3;
		private NodeTextBox rNbrNode;
		private NodeTextBox nodeTextBox5;
		private NodeTextBox nodeTextBox6;
		private NodeTextBox nodeTextBox7;
		private NodeTextBox nodeTextBox8;
		private NodeTextBox nodeTextBox9;
		private NodeTextBox nodeTextBox10;
		private PmtContextMenu popupMain;
		private MenuItem mnuitmAutoSwapAnswers;
		private MenuItem mnuitmManualSwapAnswers;
		private NodeTextBox nodeTextBox2;
		#endregion

		#region Events && methods

		public ESwapEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Form events
		private void ESwapPaperEditor_Resize(object sender, EventArgs e)
		{
			// Keeps split0 50 pixels shorter than the form so the bottom strip stays visible.
			split0.Height = Height - 50;
		}

		private void split1_Panel2_Resize(object sender, EventArgs e)
		{
			// Moves the swap paper label to where the right panel starts.
			lblSwapNbr.Left = split1.SplitterWidth + split1.SplitterDistance;
		}
		#endregion

		private void GetInfo()
		{
			// The standard paper is the swap paper's subject.
			var dt = DbConnect.Select(@"Select c.SubjectID As SamplePaperID,c.SubjectID As StdPaperID,b.NoOfAnswers,c.PaperNbr From SwapPaper c, Subject b Where c.SubjectID=b.SubjectID And c.PaperID=@0", PaperID);
			SamplePaperID = PubFuncs.GetID(dt.Rows[0]["SamplePaperID"]);
			StdPaperID=PubFuncs.GetID(dt.Rows[0]["StdPaperID"]);
			// Appends to the designer text, so the number appears once only because GetInfo runs
			// once per load.
			lblSwapNbr.Text += StringFunctions.AsString(dt.Rows[0]["PaperNbr"]);
            made = StringFunctions.AsString(dt.Rows[0]["PaperNbr"]);
			noOfAnswer = StringFunctions.ParseInt(dt.Rows[0]["NoOfAnswers"]);
		}

		private void ESwapPaperEditor_Load(object sender, EventArgs e)
		{
			split1.Panel1MinSize=150;
			split1.Panel2MinSize=480;

			// Must run before LoadSamplePaper, which needs the SamplePaperID set here.
			GetInfo();

			SampleCommon.LoadSamplePaper(tvStd, SamplePaperID);
			PubFuncs.ReOrderQuest(tvStd);

			subList = LoadSwapPaper(tvSwap, PaperID, ref GroupCount);
			PubFuncs.ReOrderQuest(tvSwap);

			PmtGraphicMenu mainGraphic = new PmtGraphicMenu();
			mainGraphic.Init(popupMain);
			tvSwap.ContextMenu = popupMain;

			lNbrNode.ToolTipProvider = new ToolTipProvider();
			rNbrNode.ToolTipProvider = new ToolTipProvider();
		}

        /// <summary>
        /// Static so a tree can be filled outside this form; GroupCount comes back through ref.
        /// With an empty PaperID it loads the current subject's own questions instead of a swap
        /// paper.
        /// </summary>
        public static ArrayList LoadSwapPaper(PmtTree tree, LiteDB.ObjectId PaperID, ref int GroupCount)
        {
			// Load the paper's groups
			DataTable dt = new DataTable();
			if (PaperID != LiteDB.ObjectId.Empty)
			{
				dt = DbConnect.Select(@"Select GroupNo, PaperID From (Select PaperID, GroupNo, OrderNo From vSwapQuestionGroup Where PaperID=@0 Order by OrderNo) a", PaperID);
			}
			else
			{
				dt = DbConnect.Select(@"Select GroupNo From SamplePaperGroup Where PaperID=@0", PublicVars.CurPaperInfo.ID);
			}
			tree.SuspendLayout();
			tree.DataNodes.Clear();

			// Collapses runs of the same GroupNo to the first row, so 1,1,2,2,2,3 becomes 1,2,3;
			// only adjacent repeats go, so 1,2,1 stays as it is.
			if (dt.Rows.Count>0)
			{
				try
				{
					int gn=StringFunctions.ParseInt(dt.Rows[0][0]);
					int i=1;
					while (i<dt.Rows.Count)
					{
						if (gn==StringFunctions.ParseInt(dt.Rows[i][0]))
							dt.Rows.Remove(dt.Rows[i]);
						else
						{
							gn=StringFunctions.ParseInt(dt.Rows[i][0]);
							i++;
						}
					}
				}
				catch
				{
					// Any parse or removal error drops all groups and the questions load flat.
					dt.Rows.Clear();
				}
			}
			// A single group counts as no groups, so its questions go straight under the root.
			if (dt.Rows.Count<=1) dt.Rows.Clear();

            var lst = new ArrayList();
			GroupCount=dt.Rows.Count;
			DataTable questDt;
            if (dt.Rows.Count > 1)
            {
                var paperID = PublicVars.CurPaperInfo.ID;
				for(int i=0;i<dt.Rows.Count;i++)
				{
					BaseNode gp=TreeNodeHelper.AddGroup(tree, dt.Rows[i]);
					(gp as GroupNode).PaperID=paperID;

					if (PaperID!=LiteDB.ObjectId.Empty)
						questDt=DbConnect.Select(@"Select swpq.*, SkipAnswersYN, DiffID From vSwapQuestionGroup as a, "+PublicVars.ESwapPaperQuestionAll+ @", Question as c Where a.QuestionID=swpq.QuestionID And swpq.QuestionID=c.QuestionID And a.PaperID=swpq.PaperID And a.PaperID=@1 And c.SubjectID=@0 And a.GroupNo=@2 Order By a.OrderNo", PublicVars.CurPaperInfo.ID, PaperID, gp.Id);
					else questDt=DbConnect.Select(@"Select * From Question Where SubjectID=@0 And ifnull(ChildYN,0)<>1 And GroupNo=@1 Order By TestOrderNo", PublicVars.CurPaperInfo.ID, gp.Id);

					foreach(DataRow dr in questDt.Rows)
						AddSwapQuestNode(tree, gp, dr, PaperID);
				}
			}
			else
			{
				if (PaperID!=LiteDB.ObjectId.Empty)
					questDt=DbConnect.Select(@"Select Distinct swpq.*,SkipAnswersYN, DiffID From "+PublicVars.ESwapPaperQuestionAll+ @", Question as b Where swpq.QuestionID=b.QuestionID And swpq.PaperID=@1 And SubjectID=@0 Order By OrderNo", PublicVars.CurPaperInfo.ID, PaperID);
				else questDt=DbConnect.Select(@"Select * From Question Where SubjectID=@0 And ifnull(ChildYN,0)<>1 Order By TestOrderNo", PublicVars.CurPaperInfo.ID);

				foreach(DataRow dr in questDt.Rows)
					AddSwapQuestNode(tree, null, dr, PaperID);
			}

            PubFuncs.ExpandAllNode(tree.Root);
			tree.ResumeLayout();
            return lst;
		}

		/// <summary>
		/// Adds one question under parent, or at the root when parent is null; rows flagged as
		/// children are skipped because they are loaded under their combo question.
		/// </summary>
		private static void AddSwapQuestNode(PmtTree tree, Node parent, DataRow quest, LiteDB.ObjectId PaperID)
		{
			var dr = quest;
			if (StringFunctions.AsString(dr["ChildYN"]) == "True") return;
            var nd = new QuestionNode(StringFunctions.AsString(dr["QuestionID"]))
            {
                Descr = StringFunctions.AsString(dr["QuestionNbr"]), DiffID = StringFunctions.AsString(dr["diffid"])
            };

            // A missing or bad NoOfAnswers leaves the node's default.
            try
            {
                nd.NoOfAnswers = StringFunctions.ParseInt(dr["NoOfAnswers"]);
            }
            catch
            {
            }
 
			if (parent==null)
				tree.DataNodes.Add(nd);
			else
				parent.Nodes.Add(nd);

			// A combo question gets its children loaded under it and its Descr gets their count,
			// so "12" with three children shows "12 (3)".
			if (StringFunctions.AsString(dr["GroupYN"])=="True")
			{
				nd.QuestionType=QuestionType.qtCombo;
				nd.ParentID = LiteDB.ObjectId.Empty;
				nd.ChildSwapYN = StringFunctions.AsString(dr["ChildSwapYN"]) == "True";

                DataTable childsDt;
				if (PaperID!=LiteDB.ObjectId.Empty)
					childsDt=DbConnect.Select(@"Select swpq.*, SkipAnswersYN From "+PublicVars.ESwapPaperQuestionAll+ @", Question b Where swpq.QuestionID=b.QuestionID And PaperID=@1 And swpq.ParentID=@2 And b.SubjectID=@0 Order By OrderNo", PublicVars.CurPaperInfo.ID, PaperID, nd.Oid);
				else childsDt=DbConnect.Select("Select * FROM Question WHERE ParentID=@0 And SubjectID=@1 Order by TestOrderNo, ChildOrderNo", nd.Oid, PublicVars.CurPaperInfo.ID);

				foreach(DataRow dr1 in childsDt.Rows)
				{
					var ch = new QuestionNode(StringFunctions.AsString(dr1["QuestionID"]))
					{
						Descr = StringFunctions.AsString(dr1["QuestionNbr"]), ChildSwapYN = StringFunctions.AsString(dr1["ChildSwapYN"]) == "True",
						QuestionType = QuestionType.qtChild
					};

					try
					{
                        ch.NoOfAnswers = StringFunctions.ParseInt(dr1["NoOfAnswers"]);
					}
					catch
					{
					}
 
					BuildQuestNode(dr1, ch);

					nd.Nodes.Add(ch);
				}

				nd.Descr+= " ("+StringFunctions.AsString(nd.Nodes.Count)+")";
			}
			else
			{
				nd.QuestionType=QuestionType.qtSingle;
				// Singles are marked swappable, like children whose combo allows it.
				nd.ChildSwapYN = true;
				
				BuildQuestNode(dr, nd);
			}
		}

		/// <summary>
		/// When Answer1 is a byte array column, the letters start in order A to E; otherwise each
		/// stored number is turned into a letter.
		/// </summary>
		private static void BuildQuestNode(DataRow dr, QuestionNode node)
		{
			node.SkipAnswers = StringFunctions.AsString(dr["SkipAnswersYN"]) == "True";
		    if (dr.Table.Columns["answer1"].DataType == typeof(byte[]))
		    {
                node.A1 = "A";
                node.A2 = "B";
                node.A3 = "C";
                node.A4 = "D";
                node.A5 = "E";
		    }
            else
            {
                node.A1 = AnswerHelper.ChangeToABC(StringFunctions.ParseInt(dr["Answer1"]));
                node.A2 = AnswerHelper.ChangeToABC(StringFunctions.ParseInt(dr["Answer2"]));
                node.A3 = AnswerHelper.ChangeToABC(StringFunctions.ParseInt(dr["Answer3"]));
                node.A4 = AnswerHelper.ChangeToABC(StringFunctions.ParseInt(dr["Answer4"]));
                node.A5 = AnswerHelper.ChangeToABC(StringFunctions.ParseInt(dr["Answer5"]));
            }

            // Each flag is read on its own, so a missing column or bad value only leaves that flag
            // at its default.
            try
			{
				node.A1Swap = StringFunctions.AsString(dr["Answer1SwapYN"]) == "True";
			}
			catch{}
			try
			{
				node.A2Swap = StringFunctions.AsString(dr["Answer2SwapYN"]) == "True";
			}
			catch{}
			try
			{
				node.A3Swap = StringFunctions.AsString(dr["Answer3SwapYN"]) == "True";
			}
			catch{}
			try
			{
                node.A4Swap = StringFunctions.AsString(dr["Answer4SwapYN"]) == "True";
			}
			catch{}
			try
			{
				node.A5Swap = StringFunctions.AsString(dr["Answer5SwapYN"]) == "True";
			}
			catch{}

            var ta = StringFunctions.ParseInt(dr["TheAnswer"]);
			node.TheAnswer = AnswerHelper.ChangeToABC(ta);
		}

		#region Drag && drop event handlers
		private void tvSwap_ItemDrag(object sender, ItemDragEventArgs e)
		{
            // Only question nodes drag, and children of a combo with ChildSwapYN false stay put.
            if (tvSwap.SelectedDataNode is QuestionNode == false) return;

			var nd = tvSwap.SelectedDataNode as QuestionNode;
            if (nd.QuestionType==QuestionType.qtChild && (nd.Parent as QuestionNode).ChildSwapYN==false)
				return;

			// creat node array storing selected nodes
			TreeNodeAdv[] draggedNodes = new TreeNodeAdv[tvSwap.SelectedNodes.Count];
			// The array is the payload that tvSwap_DragDrop reads back as TreeNodeAdv[].
			tvSwap.SelectedNodes.CopyTo(draggedNodes, 0);
			// start drag-n-drop operation, allow any drag effects on drop traget
			tvSwap.DoDragDrop(draggedNodes, DragDropEffects.Move);
		}

		private void tvSwap_DragOver(object sender, DragEventArgs e)
		{
			//  default to a move, given no good reason for doing otherwise in this scenario
			e.Effect = DragDropEffects.Move;
			LiteDB.ObjectId parent;
			// With groups, or when a child is dragged, the drop must land under the dragged node's
			// own parent, meaning on that parent itself or on a sibling; a drop on empty space is
			// refused. Only SelectedNode is checked because MultiSameParent selection keeps all
			// selected nodes under one parent.
			if (GroupCount>1 || (tvSwap.SelectedNode.Tag as QuestionNode).QuestionType==QuestionType.qtChild)
			{
				if (tvSwap.DropPosition.Node==null)
				{
					e.Effect = DragDropEffects.None;
					return;
				}
				if (tvSwap.DropPosition.Node.Tag is SubjectNode || tvSwap.DropPosition.Node.Tag is GroupNode)
					parent=(tvSwap.DropPosition.Node.Tag as BaseNode).Oid;
				else parent=(tvSwap.DropPosition.Node.Parent.Tag as BaseNode).Oid;

				if (!(tvSwap.SelectedNode.Parent.Tag as BaseNode).Oid.Equals(parent))
					e.Effect = DragDropEffects.None;
                
			}
		}

		private void tvSwap_DragDrop(object sender, DragEventArgs e)
		{
			Node parent=null;
			// With no node under the drop point this throws, parent stays null and the nodes go to
			// the root list.
			try 
			{
				DropPosition pos=tvSwap.DropPosition;
				parent=pos.Node.Tag as BaseNode;
			}
			catch{};

			// get drag node
			TreeNodeAdv[] nodes =
				(TreeNodeAdv[])e.Data.GetData(typeof(TreeNodeAdv[]));

			if (parent is QuestionNode && (parent as QuestionNode).QuestionType==QuestionType.qtChild)
				parent=parent.Parent;

			Collection<Node> col;
			if (parent is SubjectNode || parent is GroupNode)
				col = parent.Nodes;
			else if (parent != null && parent.Parent != null)
				col = parent.Parent.Nodes;
			else col=tvSwap.DataNodes;

			ArrayList list=new ArrayList(nodes);

			// Nothing moves when every node of the list is dragged or when the drop target is one
			// of the dragged nodes.
			if ((nodes.Length==col.Count)
				|| list.Contains(tvSwap.DropPosition.Node))
				return;

			// Dragged nodes are removed before the insert index is taken, so it counts from the
			// shortened list.
			foreach (TreeNodeAdv node in nodes)
				col.Remove(node.Tag as Node);

			// redraw tree
			tvSwap.Invalidate(true);

			// insert moved nodes into specified position
			int pos1 = (parent==null || parent.Index >= col.Count)? col.Count-1 : parent.Index;
			foreach (TreeNodeAdv node in nodes)
			{
				if (parent is SubjectNode || parent is GroupNode)
					col.Add(node.Tag as Node);
				else col.Insert(pos1++, node.Tag as Node);
			}

			PubFuncs.ReOrderQuest(tvSwap);
			bModified=true;
		}
		#endregion

		private void mnuitmManualSwapAnswers_Click(object sender, System.EventArgs e)
		{
			if (tvSwap.SelectedDataNode is QuestionNode == false) return;
			var info = new SwapAnswers()
			{
                NoOfAnswers = (tvSwap.SelectedDataNode as QuestionNode).NoOfAnswers,
                quest = tvSwap.SelectedDataNode as QuestionNode
            };
			// Only a Yes result from the dialog marks the paper as changed.
			if (ShowForm(info) == DialogResult.Yes)
				bModified = true;
		}

		private void mnuitmAutoSwapAnswers_Click(object sender, EventArgs e)
		{
			SwapAns(tvSwap.SelectedDataNode);
			// Redraw so the new letters in columns A1 to A5 show.
			tvSwap.Invalidate();
			bModified = true;
		}
		#endregion

		#region Swap random
		/// <summary>
		/// Shuffles one question's answer letters in place; combos, papers with NoSwapAnswers and
		/// questions with SkipAnswers keep their letters.
		/// </summary>
		private static void SwapAns(Node scr)
		{
			if (scr is QuestionNode == false) return;

			var nd = scr as QuestionNode;
			if (nd.QuestionType==QuestionType.qtCombo || PublicVars.CurPaperInfo.NoSwapAnswers) return;

			if (nd.SkipAnswers ||
				(StringFunctions.ParseInt(nd.SwapAnswer)<1 && StringFunctions.ParseInt(nd) > 63))
				return;

			bool[] bng=new bool[5] {nd.A1Swap, nd.A2Swap, nd.A3Swap, nd.A4Swap, nd.A5Swap};
			string[] ch=new string[5] {nd.A1, nd.A2, nd.A3, nd.A4, nd.A5};

			int no = (scr as QuestionNode).NoOfAnswers;

			// For each of the first NoOfAnswers positions it swaps with a random position only
			// when both are flagged swappable. With 4 answers and flags T,T,F,T, the third letter
			// never moves and the other three are mixed. TheAnswer is not touched here.
			for (int i=0;i<no;i++)
			{
				int j = rand.Next(no);
				if (i!=j && bng[i] && bng[j])
				{
					string s=ch[i];
					ch[i]=ch[j];
					ch[j]=s;
				}
			}

			nd.A1=ch[0];
			nd.A2=ch[1];
			nd.A3=ch[2];
			nd.A4=ch[3];
			nd.A5=ch[4];
		}

		/// <summary>
		/// Recursive shuffle of one level. Every question has its answers shuffled; child questions
		/// keep their place, while other nodes first have their own children shuffled and then swap
		/// with a random sibling.
		/// </summary>
		private static void SwapQuestions(Collection<Node> list)
		{
			for(int i=0;i<list.Count;i++)
			{
				if (list[i] is QuestionNode)
				{
					SwapAns(list[i]);
					if ((list[i] as QuestionNode).QuestionType==QuestionType.qtChild) continue;
				}

				SwapQuestions(list[i].Nodes);
				
				int j = rand.Next(list.Count);
                if (list[i] is GroupNode ||
                    ((list[j] as QuestionNode).ChildSwapYN || (list[j] as QuestionNode).QuestionType != QuestionType.qtChild) &&
                    i != j)
                {
                    // Both nodes are removed and reinserted, b at a's old index and a at b's,
                    // appending when the index reaches the last slot of the shortened list.
                    Node a = list[i];
                    Node b = list[j];
                    
					int ia=a.Index;
					int jb=b.Index;
					list.Remove(a);
					list.Remove(b);
					if (ia>=list.Count-1)
						list.Add(b);
					else list.Insert(ia, b);
					if (jb>=list.Count-1)
						list.Add(a);
					else list.Insert(jb, a);
				}
			}

            // Top-level question lists are then regrouped by DiffID in ascending order, keeping
            // the shuffled order within each level, so DiffIDs 2,1,2,1 come out as 1,1,2,2.
            // Difficulty order stays fixed and only same-level questions mix.
            if (list.Count > 1 && list[0] is QuestionNode &&
                (list[0] as QuestionNode).QuestionType != QuestionType.qtChild)
            {
                var a = from r in list.Cast<QuestionNode>() group r by StringFunctions.ParseInt(r.DiffID) into c orderby c.Key select c;
                var lst = a.ToArray();
                list.Clear();
                foreach (var x in lst)
                    foreach (var q in x)
                        list.Add(q);
            }
		}

		public static void RandomSwap(ref PmtTree tree, int GroupCount)
		{
			// When a "SwapGroup" setting other than "1" meets multiple groups, only questions
			// inside each group move; otherwise the root list is shuffled, which moves whole
			// groups as well.
			string style = Config.ReadSetting("SwapGroup");
			if (GroupCount>1 && style!="1")
				foreach(Node nd in tree.DataNodes)
					SwapQuestions(nd.Nodes);
			else SwapQuestions(tree.DataNodes);
			PubFuncs.ReOrderQuest(tree);
            PubFuncs.ExpandAllNode(tree.Root);
			DistAnswers(ref tree);
		}

		/// <summary>
		/// Counts SwapAnswer letters over all non-combo questions, recursively, by index letter
		/// minus 65 ('A' is 0, 'C' is 2). An empty letter counts as A, and so does a letter beyond
		/// NoOfAnswers: with 4 answers, 'E' (index 4) is counted at index 0.
		/// </summary>
		private static int[] CountAnswers(Collection<Node> nodes)
		{
			int[] aaa=new int[PublicVars.CurPaperInfo.NoOfAnswers];
			int[] bbb=new int[PublicVars.CurPaperInfo.NoOfAnswers];
            
			foreach(Node nd in nodes)
			{
				if (nd is QuestionNode)
				{
					var q = nd as QuestionNode;
					if (q.QuestionType!=QuestionType.qtCombo)
					{
						int idx = ((q.SwapAnswer==""?"A":q.SwapAnswer)[0])-65;
						if (idx < aaa.Length)
							aaa[idx]++;
						else aaa[0]++;
					}
				}
				bbb=CountAnswers(nd.Nodes);
				for(int i=0;i<PublicVars.CurPaperInfo.NoOfAnswers;i++)
					aaa[i]+=bbb[i];
			}

			return aaa;
		}

		/// <summary>
		/// Flattens the non-combo questions depth-first, each node before its children.
		/// </summary>
		private static ArrayList GetQuestions(Collection<Node> nodes)
		{
			var lst = new ArrayList();
			foreach(Node nd in nodes)
			{
				if (nd is QuestionNode)
				{
					var q = nd as QuestionNode;
					if (q.QuestionType!=QuestionType.qtCombo)
						lst.Add(q);
				}
                lst.AddRange(GetQuestions(nd.Nodes));
            }
            return lst;
		}

		/// <summary>
		/// True when every letter count reaches CurQuestCount / NoOfAnswers in integer division;
		/// with 42 questions and 4 answers, each letter needs at least 10.
		/// </summary>
		private static bool CheckAnswers(int[] aaa)
		{
			bool blol = true;
			for(int i = 0; i < aaa.Length; i++)
				if (aaa[i] < PublicVars.CurPaperInfo.CurQuestCount/PublicVars.CurPaperInfo.NoOfAnswers)
				{
					blol = false;
				}

			return blol;
		}

		private static void DistAnswers(ref PmtTree tree)
		{
        }

        private void bnRandom_Click(object sender, System.EventArgs e)
		{
			RandomSwap(ref tvSwap, GroupCount);
			bModified=true;
		}

		#endregion

		/// <summary>
		/// Writes each question's IntOrder as OrderNo; non-combos also store their five letters as
		/// numbers, letter code minus 64, so 'A' becomes 1 and 'E' becomes 5. Rows are matched on
		/// PaperID and QuestionID, and the method recurses into child nodes.
		/// </summary>
		public static void SaveQuestion(Collection<Node> nodes, LiteDB.ObjectId PaperID)
		{
			foreach(Node nd in nodes)
			{
				if (nd is QuestionNode)
				{
					var q = nd as QuestionNode;

					string sa=" ";
					if (q.QuestionType!=QuestionType.qtCombo)
						sa=", Answer1=" + StringFunctions.AsString(q.A1[0] - 64) +
							", Answer2=" + StringFunctions.AsString(q.A2[0] - 64) +
							", Answer3=" + StringFunctions.AsString(q.A3[0] - 64) +
							", Answer4=" + StringFunctions.AsString(q.A4[0] - 64) +
							", Answer5=" + StringFunctions.AsString(q.A5[0] - 64) + " ";

					DbConnect.ExecSql(@"Update SwapPaperQuestion Set OrderNo=" + StringFunctions.AsString(q.IntOrder)
						                                           + sa + @"Where PaperID=@0 And QuestionID=@1", PaperID, q.Oid);
				}
				SaveQuestion(nd.Nodes, PaperID);
			}
		}

		/// <summary>
		/// The question rows are saved first, then the hoanvi rows for the pair are deleted so that
		/// AddHoanviSQL's not-exists check passes and they are rebuilt.
		/// </summary>
		protected override void RunCmdDefault()
		{
			SaveQuestion(tvSwap.DataNodes, PaperID);
			DbConnect.ExecSql(@"DELETE FROM Hoanvi WHERE mamon=@0 And made=@1", PublicVars.CurPaperInfo.Nbr, made);

            try
            {
                // Any failure of this insert is ignored so the save goes on.
                DbConnect.ExecSql("Insert Into dethi values(@0,@1)", PublicVars.CurPaperInfo.Nbr, made);
            }
            catch
            {
            }
            DbConnect.ExecSql(AddHoanviSQL, PublicVars.CurPaperInfo.Nbr, made);

			bModified = false;
			MsgBox.Show("Đã lưu xong đề thi!");
        }

		private void bnSave_Click(object sender, System.EventArgs e)
		{
			RunCmdDefault();
		}

		private void ESwapPaperEditor_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (bModified)
			{
				// Yes saves and closes, No closes without saving, and Cancel keeps the form open.
				var dg = MsgBox.Show("Đề thi đã sửa, lưu lại không?", MsgBoxButton.YesNoCancel);
				if (dg == DialogResult.Yes)
					bnSave_Click(null, null);
				else
					if (dg == DialogResult.Cancel)
						e.Cancel = true;
			}
		}

		private void bnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void bnPrintInfo_Click(object sender, EventArgs e)
		{
			var inf = new Report();
            inf.ShowTTDeHoanvi(PaperID);
		}

		private void bnPrintStd_Click(object sender, System.EventArgs e)
		{
			// The standard paper prints from the current subject paper ID, while bnPrint uses the
			// swap PaperID.
			var swap = new PrintStdSwap() {PaperID = PublicVars.CurPaperInfo.ID, SwapOrStd = "Std"};
			ShowForm(swap);
		}

		private void bnPrint_Click(object sender, System.EventArgs e)
		{
			var swap = new PrintStdSwap() {PaperID = PaperID, SwapOrStd = "Swap"};
            ShowForm(swap);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing && components != null)
            {
                components.Dispose();
            }
			base.Dispose( disposing );
		}

		#region Designer

        /// <summary>
        /// The tvSwap columns are bound by name to OrderNo, Descr, SwapAnswer, A1 to A5 and Diff,
        /// so changes to those node properties show after a redraw.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ESwapEditor));
            Aga.Controls.Tree.TreeColumn treeColumn1 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn2 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeModel treeModel1 = new Aga.Controls.Tree.TreeModel();
            Aga.Controls.Tree.TreeColumn treeColumn3 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn4 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn5 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn6 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn7 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn8 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn9 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn10 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn11 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeModel treeModel2 = new Aga.Controls.Tree.TreeModel();
            this.split0 = new System.Windows.Forms.SplitContainer();
            this.lblSwapNbr = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
            this.split1 = new System.Windows.Forms.SplitContainer();
            this.split2 = new System.Windows.Forms.SplitContainer();
            this.tvStd = new Aga.Controls.Tree.PmtTree();
            this.nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.lNbrNode = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.bnPrintStd = new System.Windows.Forms.Button();
            this.split3 = new System.Windows.Forms.SplitContainer();
            this.tvSwap = new Aga.Controls.Tree.PmtTree();
            this.nodeTextBox3 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.rNbrNode = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox5 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox6 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox7 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox8 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox9 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox10 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.bnExit = new System.Windows.Forms.Button();
            this.bnPrint = new System.Windows.Forms.Button();
            this.bnSave = new System.Windows.Forms.Button();
            this.bnPrintInfo = new System.Windows.Forms.Button();
            this.bnRandom = new System.Windows.Forms.Button();
            this.popupMain = new PmtSoft.Windows.Forms.PmtContextMenu();
            this.mnuitmAutoSwapAnswers = new System.Windows.Forms.MenuItem();
            this.mnuitmManualSwapAnswers = new System.Windows.Forms.MenuItem();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.split0.Panel1.SuspendLayout();
            this.split0.Panel2.SuspendLayout();
            this.split0.SuspendLayout();
            this.split1.Panel1.SuspendLayout();
            this.split1.Panel2.SuspendLayout();
            this.split1.SuspendLayout();
            this.split2.Panel1.SuspendLayout();
            this.split2.Panel2.SuspendLayout();
            this.split2.SuspendLayout();
            this.split3.Panel1.SuspendLayout();
            this.split3.Panel2.SuspendLayout();
            this.split3.SuspendLayout();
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
            this.shadow.Text = "Hoán Vị Câu Hỏi Đề Thi";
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
            this.stInfo.Location = new System.Drawing.Point(0, 26);
            this.stInfo.Size = new System.Drawing.Size(794, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 674;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(794, 20);
            this.lblTitle.Text = "Hoán Vị Câu Hỏi Đề Thi";
            // 
            // split0
            // 
            this.split0.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.split0.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.split0.IsSplitterFixed = true;
            this.split0.Location = new System.Drawing.Point(0, 26);
            this.split0.Name = "split0";
            this.split0.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split0.Panel1
            // 
            this.split0.Panel1.Controls.Add(this.lblSwapNbr);
            this.split0.Panel1.Controls.Add(this.pmtLabel1);
            // 
            // split0.Panel2
            // 
            this.split0.Panel2.Controls.Add(this.split1);
            this.split0.Size = new System.Drawing.Size(794, 549);
            this.split0.SplitterDistance = 27;
            this.split0.TabIndex = 2;
            // 
            // lblSwapNbr
            // 
            this.lblSwapNbr.AutoSize = true;
            this.lblSwapNbr.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lblSwapNbr.FontShadow = System.Drawing.Color.Transparent;
            this.lblSwapNbr.ForeColor = System.Drawing.Color.Navy;
            this.lblSwapNbr.Location = new System.Drawing.Point(291, 8);
            this.lblSwapNbr.Name = "lblSwapNbr";
            this.lblSwapNbr.Size = new System.Drawing.Size(81, 13);
            this.lblSwapNbr.TabIndex = 1;
            this.lblSwapNbr.Text = "Đề thi hoán vị: ";
            // 
            // pmtLabel1
            // 
            this.pmtLabel1.AutoSize = true;
            this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel1.Location = new System.Drawing.Point(8, 8);
            this.pmtLabel1.Name = "pmtLabel1";
            this.pmtLabel1.Size = new System.Drawing.Size(68, 13);
            this.pmtLabel1.TabIndex = 0;
            this.pmtLabel1.Text = "Đề thi chuẩn";
            // 
            // split1
            // 
            this.split1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split1.Location = new System.Drawing.Point(0, 0);
            this.split1.Name = "split1";
            // 
            // split1.Panel1
            // 
            this.split1.Panel1.Controls.Add(this.split2);
            // 
            // split1.Panel2
            // 
            this.split1.Panel2.Controls.Add(this.split3);
            this.split1.Panel2.Resize += new System.EventHandler(this.split1_Panel2_Resize);
            this.split1.Size = new System.Drawing.Size(794, 518);
            this.split1.SplitterDistance = 250;
            this.split1.TabIndex = 3;
            // 
            // split2
            // 
            this.split2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.split2.IsSplitterFixed = true;
            this.split2.Location = new System.Drawing.Point(0, 0);
            this.split2.Name = "split2";
            this.split2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split2.Panel1
            // 
            this.split2.Panel1.Controls.Add(this.tvStd);
            // 
            // split2.Panel2
            // 
            this.split2.Panel2.Controls.Add(this.bnPrintStd);
            this.split2.Size = new System.Drawing.Size(250, 518);
            this.split2.SplitterDistance = 461;
            this.split2.TabIndex = 0;
            // 
            // tvStd
            // 
            this.tvStd.BackColor = System.Drawing.SystemColors.Window;
            this.tvStd.BgHeaderColor = System.Drawing.SystemColors.Control;
            treeColumn1.BgColor = System.Drawing.Color.White;
            treeColumn1.Header = "";
            treeColumn1.Width = 20;
            treeColumn2.BgColor = System.Drawing.Color.White;
            treeColumn2.Header = "Mã câu hỏi/Môn";
            treeColumn2.Width = 200;
            this.tvStd.Columns.Add(treeColumn1);
            this.tvStd.Columns.Add(treeColumn2);
            this.tvStd.ColumnTextColor = System.Drawing.Color.Navy;
            this.tvStd.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tvStd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tvStd.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvStd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvStd.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvStd.ForeColor = System.Drawing.Color.Navy;
            this.tvStd.FullRowSelect = true;
            this.tvStd.GridLineColor = System.Drawing.Color.LightGray;
            this.tvStd.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvStd.KeepNodesExpanded = true;
            this.tvStd.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvStd.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvStd.Location = new System.Drawing.Point(0, 0);
            this.tvStd.MainColumn = 1;
            this.tvStd.Model = treeModel1;
            this.tvStd.Name = "tvStd";
            this.tvStd.NodeControls.Add(this.nodeTextBox1);
            this.tvStd.NodeControls.Add(this.lNbrNode);
            this.tvStd.SelectedNode = null;
            this.tvStd.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
            this.tvStd.ShowColumnHeader = true;
            this.tvStd.ShowGrid = true;
            this.tvStd.ShowNodeToolTips = true;
            this.tvStd.Size = new System.Drawing.Size(250, 461);
            this.tvStd.TabIndex = 0;
            this.tvStd.Text = "pmtTree1";
            this.tvStd.UnselectWhenNullRow = true;
            this.tvStd.UseColumns = true;
            // 
            // nodeTextBox1
            // 
            this.nodeTextBox1.DataPropertyName = "NullString";
            this.nodeTextBox1.MaskedTexBox = null;
            // 
            // lNbrNode
            // 
            this.lNbrNode.Column = 1;
            this.lNbrNode.DataPropertyName = "Descr";
            this.lNbrNode.MaskedTexBox = null;
            // 
            // bnPrintStd
            // 
            this.bnPrintStd.ForeColor = System.Drawing.Color.Navy;
            this.bnPrintStd.Location = new System.Drawing.Point(12, 15);
            this.bnPrintStd.Name = "bnPrintStd";
            this.bnPrintStd.Size = new System.Drawing.Size(99, 23);
            this.bnPrintStd.TabIndex = 0;
            this.bnPrintStd.Text = "In đề chuẩn";
            this.bnPrintStd.UseVisualStyleBackColor = true;
            this.bnPrintStd.Click += new System.EventHandler(this.bnPrintStd_Click);
            // 
            // split3
            // 
            this.split3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.split3.IsSplitterFixed = true;
            this.split3.Location = new System.Drawing.Point(0, 0);
            this.split3.Name = "split3";
            this.split3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split3.Panel1
            // 
            this.split3.Panel1.Controls.Add(this.tvSwap);
            // 
            // split3.Panel2
            // 
            this.split3.Panel2.Controls.Add(this.bnExit);
            this.split3.Panel2.Controls.Add(this.bnPrint);
            this.split3.Panel2.Controls.Add(this.bnSave);
            this.split3.Panel2.Controls.Add(this.bnPrintInfo);
            this.split3.Panel2.Controls.Add(this.bnRandom);
            this.split3.Size = new System.Drawing.Size(540, 518);
            this.split3.SplitterDistance = 461;
            this.split3.TabIndex = 1;
            // 
            // tvSwap
            // 
            this.tvSwap.AllowDrop = true;
            this.tvSwap.BackColor = System.Drawing.SystemColors.Window;
            this.tvSwap.BgHeaderColor = System.Drawing.SystemColors.Control;
            treeColumn3.BgColor = System.Drawing.Color.White;
            treeColumn3.Header = "";
            treeColumn3.Width = 30;
            treeColumn4.BgColor = System.Drawing.Color.White;
            treeColumn4.Header = "Mã câu hỏi/Môn";
            treeColumn4.Width = 150;
            treeColumn5.BgColor = System.Drawing.Color.Gainsboro;
            treeColumn5.Header = "Đáp án";
            treeColumn5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeColumn6.BgColor = System.Drawing.Color.White;
            treeColumn6.Header = "1";
            treeColumn6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeColumn6.Width = 30;
            treeColumn7.BgColor = System.Drawing.Color.White;
            treeColumn7.Header = "2";
            treeColumn7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeColumn7.Width = 30;
            treeColumn8.BgColor = System.Drawing.Color.White;
            treeColumn8.Header = "3";
            treeColumn8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeColumn8.Width = 30;
            treeColumn9.BgColor = System.Drawing.Color.White;
            treeColumn9.Header = "4";
            treeColumn9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeColumn9.Width = 30;
            treeColumn10.BgColor = System.Drawing.Color.White;
            treeColumn10.Header = "5";
            treeColumn10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeColumn10.Width = 30;
            treeColumn11.BgColor = System.Drawing.Color.White;
            treeColumn11.Header = "Độ khó";
            treeColumn11.Width = 100;
            this.tvSwap.Columns.Add(treeColumn3);
            this.tvSwap.Columns.Add(treeColumn4);
            this.tvSwap.Columns.Add(treeColumn5);
            this.tvSwap.Columns.Add(treeColumn6);
            this.tvSwap.Columns.Add(treeColumn7);
            this.tvSwap.Columns.Add(treeColumn8);
            this.tvSwap.Columns.Add(treeColumn9);
            this.tvSwap.Columns.Add(treeColumn10);
            this.tvSwap.Columns.Add(treeColumn11);
            this.tvSwap.ColumnTextColor = System.Drawing.Color.Navy;
            this.tvSwap.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tvSwap.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tvSwap.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvSwap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSwap.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvSwap.ForeColor = System.Drawing.Color.Navy;
            this.tvSwap.FullRowSelect = true;
            this.tvSwap.GridLineColor = System.Drawing.Color.LightGray;
            this.tvSwap.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvSwap.KeepNodesExpanded = true;
            this.tvSwap.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvSwap.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvSwap.Location = new System.Drawing.Point(0, 0);
            this.tvSwap.MainColumn = 1;
            this.tvSwap.Model = treeModel2;
            this.tvSwap.Name = "tvSwap";
            this.tvSwap.NodeControls.Add(this.nodeTextBox3);
            this.tvSwap.NodeControls.Add(this.rNbrNode);
            this.tvSwap.NodeControls.Add(this.nodeTextBox5);
            this.tvSwap.NodeControls.Add(this.nodeTextBox6);
            this.tvSwap.NodeControls.Add(this.nodeTextBox7);
            this.tvSwap.NodeControls.Add(this.nodeTextBox8);
            this.tvSwap.NodeControls.Add(this.nodeTextBox9);
            this.tvSwap.NodeControls.Add(this.nodeTextBox10);
            this.tvSwap.NodeControls.Add(this.nodeTextBox2);
            this.tvSwap.SelectedNode = null;
            this.tvSwap.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
            this.tvSwap.ShowColumnHeader = true;
            this.tvSwap.ShowGrid = true;
            this.tvSwap.ShowNodeToolTips = true;
            this.tvSwap.Size = new System.Drawing.Size(540, 461);
            this.tvSwap.TabIndex = 1;
            this.tvSwap.Text = "pmtTree2";
            this.tvSwap.UnselectWhenNullRow = true;
            this.tvSwap.UseColumns = true;
            this.tvSwap.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvSwap_ItemDrag);
            this.tvSwap.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvSwap_DragDrop);
            this.tvSwap.DragOver += new System.Windows.Forms.DragEventHandler(this.tvSwap_DragOver);
            // 
            // nodeTextBox3
            // 
            this.nodeTextBox3.DataPropertyName = "OrderNo";
            this.nodeTextBox3.MaskedTexBox = null;
            this.nodeTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rNbrNode
            // 
            this.rNbrNode.Column = 1;
            this.rNbrNode.DataPropertyName = "Descr";
            this.rNbrNode.MaskedTexBox = null;
            // 
            // nodeTextBox5
            // 
            this.nodeTextBox5.Column = 2;
            this.nodeTextBox5.DataPropertyName = "SwapAnswer";
            this.nodeTextBox5.MaskedTexBox = null;
            this.nodeTextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeTextBox6
            // 
            this.nodeTextBox6.Column = 3;
            this.nodeTextBox6.DataPropertyName = "A1";
            this.nodeTextBox6.MaskedTexBox = null;
            this.nodeTextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeTextBox7
            // 
            this.nodeTextBox7.Column = 4;
            this.nodeTextBox7.DataPropertyName = "A2";
            this.nodeTextBox7.MaskedTexBox = null;
            this.nodeTextBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeTextBox8
            // 
            this.nodeTextBox8.Column = 5;
            this.nodeTextBox8.DataPropertyName = "A3";
            this.nodeTextBox8.MaskedTexBox = null;
            this.nodeTextBox8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeTextBox9
            // 
            this.nodeTextBox9.Column = 6;
            this.nodeTextBox9.DataPropertyName = "A4";
            this.nodeTextBox9.MaskedTexBox = null;
            this.nodeTextBox9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeTextBox10
            // 
            this.nodeTextBox10.Column = 7;
            this.nodeTextBox10.DataPropertyName = "A5";
            this.nodeTextBox10.MaskedTexBox = null;
            this.nodeTextBox10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeTextBox2
            // 
            this.nodeTextBox2.Column = 8;
            this.nodeTextBox2.DataPropertyName = "Diff";
            this.nodeTextBox2.MaskedTexBox = null;
            // 
            // bnExit
            // 
            this.bnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnExit.ForeColor = System.Drawing.Color.Navy;
            this.bnExit.Location = new System.Drawing.Point(456, 15);
            this.bnExit.Name = "bnExit";
            this.bnExit.Size = new System.Drawing.Size(69, 23);
            this.bnExit.TabIndex = 5;
            this.bnExit.Text = "Thoát";
            this.bnExit.UseVisualStyleBackColor = true;
            this.bnExit.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // bnPrint
            // 
            this.bnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnPrint.ForeColor = System.Drawing.Color.Navy;
            this.bnPrint.Location = new System.Drawing.Point(383, 15);
            this.bnPrint.Name = "bnPrint";
            this.bnPrint.Size = new System.Drawing.Size(69, 23);
            this.bnPrint.TabIndex = 4;
            this.bnPrint.Text = "In";
            this.bnPrint.UseVisualStyleBackColor = true;
            this.bnPrint.Click += new System.EventHandler(this.bnPrint_Click);
            // 
            // bnSave
            // 
            this.bnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnSave.ForeColor = System.Drawing.Color.Navy;
            this.bnSave.Location = new System.Drawing.Point(310, 15);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new System.Drawing.Size(69, 23);
            this.bnSave.TabIndex = 3;
            this.bnSave.Text = "Lưu";
            this.bnSave.UseVisualStyleBackColor = true;
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // bnPrintInfo
            // 
            this.bnPrintInfo.ForeColor = System.Drawing.Color.Navy;
            this.bnPrintInfo.Location = new System.Drawing.Point(128, 15);
            this.bnPrintInfo.Name = "bnPrintInfo";
            this.bnPrintInfo.Size = new System.Drawing.Size(107, 23);
            this.bnPrintInfo.TabIndex = 2;
            this.bnPrintInfo.Text = "In thông tin hoán vị";
            this.bnPrintInfo.UseVisualStyleBackColor = true;
            this.bnPrintInfo.Click += new System.EventHandler(this.bnPrintInfo_Click);
            // 
            // bnRandom
            // 
            this.bnRandom.ForeColor = System.Drawing.Color.Navy;
            this.bnRandom.Location = new System.Drawing.Point(8, 15);
            this.bnRandom.Name = "bnRandom";
            this.bnRandom.Size = new System.Drawing.Size(119, 23);
            this.bnRandom.TabIndex = 1;
            this.bnRandom.Text = "Hoán vị ngẫu nhiên";
            this.bnRandom.UseVisualStyleBackColor = true;
            this.bnRandom.Click += new System.EventHandler(this.bnRandom_Click);
            // 
            // popupMain
            // 
            this.popupMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuitmAutoSwapAnswers,
            this.mnuitmManualSwapAnswers});
            // 
            // mnuitmAutoSwapAnswers
            // 
            this.mnuitmAutoSwapAnswers.Index = 0;
            this.mnuitmAutoSwapAnswers.Text = "Hoán vị ngẫu nhiên";
            this.mnuitmAutoSwapAnswers.Click += new System.EventHandler(this.mnuitmAutoSwapAnswers_Click);
            // 
            // mnuitmManualSwapAnswers
            // 
            this.mnuitmManualSwapAnswers.Index = 1;
            this.mnuitmManualSwapAnswers.Text = "Hoán vị câu lựa chọn";
            this.mnuitmManualSwapAnswers.Click += new System.EventHandler(this.mnuitmManualSwapAnswers_Click);
            // 
            // ESwapEditor
            // 
            this.ClientSize = new System.Drawing.Size(794, 575);
            this.Controls.Add(this.split0);
            this.Name = "ESwapEditor";
            this.Text = "";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ESwapPaperEditor_FormClosing);
            this.Load += new System.EventHandler(this.ESwapPaperEditor_Load);
            this.Resize += new System.EventHandler(this.ESwapPaperEditor_Resize);
            this.Controls.SetChildIndex(this.gLine1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.split0, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.split0.Panel1.ResumeLayout(false);
            this.split0.Panel1.PerformLayout();
            this.split0.Panel2.ResumeLayout(false);
            this.split0.ResumeLayout(false);
            this.split1.Panel1.ResumeLayout(false);
            this.split1.Panel2.ResumeLayout(false);
            this.split1.ResumeLayout(false);
            this.split2.Panel1.ResumeLayout(false);
            this.split2.Panel2.ResumeLayout(false);
            this.split2.ResumeLayout(false);
            this.split3.Panel1.ResumeLayout(false);
            this.split3.Panel2.ResumeLayout(false);
            this.split3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

	}
}
