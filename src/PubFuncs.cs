/*
 * Static helpers shared by the program's forms. Dates are parsed and formatted through one culture
 * built in the static constructor. Settings are copied into PublicVars at startup. DataTables are
 * bound to list controls, with an optional leading "all" row. Questions in a tree are renumbered
 * depth-first. Header, footer and template choices are written to standard or swap papers. Papers
 * are deleted together with the rows and files that depend on them, and most of these helpers act
 * on every node selected in a PmtTree.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using Aga.Controls.Tree;
using SelvaRa.Common;
using PmtSoft.Data;
using PmtSoft.Windows.Forms;
using Newtonsoft.Json;
using System.Collections.Generic;
using LiteDB;

namespace SelvaRa
{
	class PubFuncs
	{
		/// <summary>
		/// En-US culture whose short date pattern is replaced by dd/MM/yyyy HH:mm. It is set once
		/// in the static constructor and shared by DateFromString and DateToString, so both use the
		/// same day-first layout.
		/// </summary>
		private static System.Globalization.CultureInfo ifo;
		/// <summary>
		/// Strings longer than 16 characters keep only their first 16, the length of the dd/MM/yyyy
		/// HH:mm pattern. This drops the long time part that the general "G" format appends after
		/// the short date when DateToString writes a value.
		/// </summary>
		static public DateTime DateFromString(string date)
		{
            if(date.Length > 16)
                return Convert.ToDateTime(date.Substring(0,16), ifo);
            else return Convert.ToDateTime(date, ifo);
		}
		static public string DateToString(DateTime date)
		{
			return Convert.ToString(date, ifo);
		}
		static PubFuncs()
		{
			ifo = new System.Globalization.CultureInfo("en-US");
			ifo.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy HH:mm";
		}

		/// <summary>
		/// Builds a Hashtable used as a set of the field's values, each mapped to 0. Hashtable.Add
		/// throws on a duplicate key, so the column must hold distinct values.
		/// </summary>
		public static Hashtable GetIdList(DataTable tb, string field)
		{
			Hashtable tempList = new Hashtable();
			foreach (DataRow row in tb.Rows)
			{
				tempList.Add(row[field], 0);
			}
			return tempList;
		}

		/// <summary>
		/// Copies settings from Config into PublicVars. It first requires a settings file named
		/// after the executable path plus ".xml" and calls ExitApp when that file is missing.
		/// </summary>
		static public void LoadPubVars()
		{
			if (!System.IO.File.Exists(Application.ExecutablePath.Trim() + ".xml"))
			{
				MsgBox.Show("Lỗi hệ thống, không thấy file: " + Application.ExecutablePath.Trim() + ".xml");
				ExitApp(false);
			}
			PublicVars.Reg = Config.ReadStrSetting("Code");
			// When CustomerInfo is null, both organisation names and Kyten fall back to fixed
			// defaults instead of the customer's values.
			PublicVars.RegCoName1 = PublicVars.CustomerInfo == null ? "Bo Giao duc va Dao tao" : PublicVars.CustomerInfo.DV1;
			PublicVars.RegCoName2 = PublicVars.CustomerInfo == null ? "Truong ABC" : PublicVars.CustomerInfo.DV2;
			PublicVars.Kyten = PublicVars.CustomerInfo == null ? "" : PublicVars.CustomerInfo.KT;
			PublicVars.RegInfoLine1 = Config.ReadStrSetting("RegInfoLine1");
			PublicVars.RegInfoLine2 = Config.ReadStrSetting("RegInfoLine2");
			PublicVars.CurDir = Application.StartupPath;
			try
			{
				PublicVars.DataDir = Config.ReadStrSetting("DataDir");
				// An empty setting, or an exception while reading it, makes the data folder the
				// Data subfolder of the startup directory.
				if (string.IsNullOrEmpty(PublicVars.DataDir))
					PublicVars.DataDir = PublicVars.CurDir + "\\Data";
			}
			catch { PublicVars.DataDir = PublicVars.CurDir + "\\Data"; }
			PublicVars.CodeTable = Config.ReadStrSetting("CodeTable");
			try
			{
				PublicVars.StringFile = Config.ReadStrSetting("StringFile");
			}
			catch { }
			try
			{
				// A null value makes Trim throw, and the catch then skips QuestABColor as well, so
				// both keep their earlier values.
				PublicVars.QuestNoColor = Config.ReadStrSetting("QuestNoColor").Trim();
				PublicVars.QuestABColor = Config.ReadStrSetting("QuestABColor").Trim();
			}
			catch { }

			try
			{
				PublicVars.NextIDType = StringFunctions.ParseInt(Config.ReadStrSetting("NextIDType"), 0);
			}
			catch { }
			try
			{
				// Only the value "x", in any case, sets DefaultAns to 1. Any other value leaves
				// DefaultAns as it was.
				if (Config.ReadStrSetting("UseADefault")?.ToLower() == "x")
					PublicVars.DefaultAns = 1;
			}
			catch { }
			PublicVars.CurExam = Config.ReadStrSetting("CurExam"); // Lấy tên kỳ thi
			try
			{
				string str = Config.ReadStrSetting("QuestNoText");
				// A missing or empty setting gives the default prefix "Câu ".
				if (string.IsNullOrEmpty(str))
					str = "Câu ";
				PublicVars.QuestNoTextSetting = str;
			}
			catch { }

		}
		/// <summary>
		/// Passes "" as the row text, which BindSource replaces with its default label when
		/// addRowAll is true.
		/// </summary>
		static private void BindList(ref ListControl lst, string sql, string valField, string disField, bool addRowAll)
		{
			BindList(ref lst, sql, valField, disField, addRowAll, "");
		}
		static private void BindList(ref ListControl lst, string sql, string valField, string disField, bool addRowAll, string rowAllText)
		{
			// Text without "select " in any case is taken as a table name. For example, sql
			// "Subject", valField "ID" and disField "Name" become "Select ID, Name From Subject".
			if (StringFunctions.LowerCase(sql).IndexOf("select ") < 0)
				sql = "Select " + valField + ", " + disField + " From " + sql;
			// The current paper's ID is always passed as the query's first argument, so
			// CurPaperInfo must be set before any list is bound.
			DataTable tb = DbConnect.Select(sql, PublicVars.CurPaperInfo.ID);
			// A null row text tells BindSource to add no extra row.
			BindSource(lst, tb, valField, disField, addRowAll ? rowAllText : null);
		}
		/// <summary>
		/// With rowAllText non-null, a row whose value is DBNull and whose display is the text is
		/// inserted at index 0 of the caller's own table, so the table itself gains that row. An
		/// empty text becomes "Tất cả".
		/// </summary>
		static public void BindSource(ListControl lst, DataTable tb, string val, string disp, string rowAllText = null)
		{
			if (rowAllText != null)
			{
				if (rowAllText == "")
					rowAllText = "Tất cả";
				DataRow nr = tb.NewRow();
				nr[val] = DBNull.Value;
				nr[disp] = rowAllText;
				tb.Rows.InsertAt(nr, 0);
			}
			lst.DataSource = tb;
			lst.ValueMember = val;
			lst.DisplayMember = disp;
		}
		/// <summary>
		/// The control is copied into a ListControl variable because a ref argument must match the
		/// parameter type exactly. BindList only reads it, so lst itself stays the same.
		/// </summary>
		static public void BindListbox(ref PmtListBox lst, string sql, string valField, string disField, bool addRowAll)
		{
			ListControl listControl = lst;
			BindList(ref listControl, sql, valField, disField, addRowAll);
		}
		/// <summary>
		/// Defaults addRowAll to true, so the list starts with the "all" row.
		/// </summary>
		static public void BindListbox(ref PmtListBox lst, string sql, string valField, string disField)
		{
			BindListbox(ref lst, sql, valField, disField, true);
		}
		static public void BindCombo(ref PmtComboBox cbo, string sql, string valField, string disField, bool addRowAll, string rowAllText)
		{
			ListControl listControl = cbo;
			BindList(ref listControl, sql, valField, disField, addRowAll, rowAllText);
		}
		static public void BindCombo(ref PmtComboBox cbo, string sql, string valField, string disField, bool addRowAll)
		{
			ListControl listControl = cbo;
			BindList(ref listControl, sql, valField, disField, addRowAll);
		}
		/// <summary>
		/// Defaults addRowAll to true, with the default "all" label.
		/// </summary>
		static public void BindCombo(ref PmtComboBox cbo, string sql, string valField, string disField)
		{
			BindCombo(ref cbo, sql, valField, disField, true);
		}

		/// <summary>
		/// A non-empty value is parsed into an ObjectId. An empty one produces a new ObjectId
		/// rather than an empty one.
		/// </summary>
		public static ObjectId CreateID(object str = null)
		{
            if(!StringFunctions.IsEmptyString(StringFunctions.AsString(str)))
                return new ObjectId(StringFunctions.AsString(str));
            return ObjectId.NewObjectId();
        }

        /// <summary>
        /// Same parsing as CreateID, but empty input gives ObjectId.Empty, which suits lookups
        /// where no new identity may be made.
        /// </summary>
        public static ObjectId GetID (object str = null)
		{
            if (!StringFunctions.IsEmptyString(StringFunctions.AsString(str)))
                return new ObjectId(StringFunctions.AsString(str));
            return ObjectId.Empty;
        }

        /// <summary>
        /// True when at least one row of tbName has fldName equal to nbr, checked on the default
        /// connection.
        /// </summary>
        static public bool CheckNbrExist(string nbr, string tbName, string fldName)
        {
            return CheckNbrExist(nbr, tbName, fldName, DbConnect.Connection);
        }

        static public bool CheckNbrExist(string nbr, string tbName, string fldName, SQLiteConnection conn)
        {
            string sql = "Select 1 From " + tbName + " Where " + fldName + "=@0";
            return DbConnect.Select(sql, conn, nbr).Rows.Count > 0;
        }

        /// <summary>
        /// Without a connection argument, TreeHelper.ToolTipProvider.conn is used. The main
        /// database filters on OSubjectID and any other connection on SubjectID. Child questions
        /// are excluded, with a null ChildYN counted as 0. The next number is the maximum plus one,
        /// padded to six digits: a maximum of "000041" gives "000042", and an empty maximum gives
        /// "000001".
        /// </summary>
        static public string QGetNextNbr(ObjectId sub, SQLiteConnection cn = null) {
            cn = cn ?? TreeHelper.ToolTipProvider.conn;
            string ma = cn == DbConnect.CnMain ? "OSubjectID" : "SubjectID";
            DataTable tb = DbConnect.Select("SELECT Max(QuestionNbr) FROM Question WHERE " + ma + "=@0 AND ifnull(ChildYN,0) <> 1 ", cn, sub);
            string nbr = "";
            if(tb.Rows.Count > 0)
                nbr = StringFunctions.AsString(tb.Rows[0][0]);
            int iNo = 0;
            if (nbr != "")
                iNo = StringFunctions.ParseInt(nbr, 0);
            string result;
            result = StringFunctions.AsString(iNo + 1).PadLeft(6, '0');
            return result;
        }


        /// <summary>
        /// Walks the tree depth-first, numbering question nodes through the shared counter order,
        /// which holds the next display number. Nodes that are not questions take no number, but
        /// their children are still visited.
        /// </summary>
        static private void ReOrderNode(TreeHelper.BaseNode node, ref int order)
        {
            if (node is TreeHelper.QuestionNode)
            {
                TreeHelper.QuestionNode qNode = (TreeHelper.QuestionNode)node;
                // The current number is taken here. Only child questions and qtParent nodes keep
                // it; other question types hand it back with order--.
                int orderByThisLevel = order++;
                if (qNode.QuestionType != TreeHelper.QuestionType.qtChild)
                {
                    qNode.IntOrder = orderByThisLevel * 100;
                    // A qtParent reached at number 5 gets IntOrder 500 and OrderNo "5". Its
                    // children then take 6 and 7 and get IntOrder 502 and 503.
                    if (qNode.QuestionType == TreeHelper.QuestionType.qtParent)
                    {
                        qNode.OrderNo = StringFunctions.AsString(orderByThisLevel);
                    }
                    else
                        order--;
                }
                else
                {
                    // The parent is numbered before its children because the walk is pre-order. A
                    // child whose parent is not a QuestionNode makes this line throw.
                    int parentIntOrder = (qNode.Parent as TreeHelper.QuestionNode).IntOrder;
                    // A child takes the parent's IntOrder plus its distance from the parent's
                    // number plus one. Example: a combo reached at number 5 gives 500 and takes
                    // no number itself, so its children numbered 5 and 6 get 501 and 502.
                    qNode.IntOrder = parentIntOrder + (orderByThisLevel - parentIntOrder / 100) + 1;
                    qNode.OrderNo = StringFunctions.AsString(orderByThisLevel);
                }
            }
            foreach (Node childNode in node.Nodes)
            {
                ReOrderNode((TreeHelper.BaseNode)childNode, ref order);
            }
        }
        
        /// <summary>
        /// Numbering restarts at 1 on every call. The return value is the last number handed out:
        /// three numbered questions leave order at 4 and return 3.
        /// </summary>
        static public int ReOrderQuest(PmtTree tree)
        {
            int order = 1;
            foreach (Node node in tree.Model.Nodes)
            {
                ReOrderNode((TreeHelper.BaseNode)node, ref order);
            }
            return order - 1;
        }

        /// <summary>
        /// Pre-order search comparing each node's Nbr case-insensitively. It returns the first
        /// match, or null when no node matches. Every Tag must be a BaseNode.
        /// </summary>
        static public TreeNodeAdv FindNodeFromNbr(TreeNodeAdv root, string nbr) {
            if (StringFunctions.LowerCase((root.Tag as TreeHelper.BaseNode).Nbr).Equals(StringFunctions.LowerCase(nbr))) {
                return root;
            }
            TreeNodeAdv result = null;
            foreach (TreeNodeAdv child in root.Nodes) {
                result = FindNodeFromNbr(child, nbr);
                if (result != null)
                    return result;
            }
            return result;
        }

        /// <summary>
        /// Searches each top-level node in turn, so the tree's own root is never compared.
        /// </summary>
        static public TreeNodeAdv FindNodeFromNbr(PmtTree tree, string nbr)
        {
            TreeNodeAdv result = null;
            foreach (TreeNodeAdv child in tree.Root.Nodes) {
                result = FindNodeFromNbr(child, nbr);
                if (result != null)
                    return result;
            }
            return result;
        }

        /// <summary>
        /// Any value that is not a boxed DateTime, null included, fails the cast and gives "".
        /// </summary>
        static public string DateToStr(object date) {
            DateTime d;
            try {
                d = (DateTime)date;
            }
            catch {
                return "";
            }
            return DateToStr(d);
        }

        /// <summary>
        /// Builds dd/MM/yyyy without culture rules. Day and month get a leading "0" and keep the
        /// last two characters: day 7 gives "07" → "07" and day 12 gives "012" → "12". The year is
        /// not padded.
        /// </summary>
        static public string DateToStr(DateTime date)
        {
            string day = "0" + StringFunctions.AsString(date.Day);
            day = day.Substring(day.Length - 2, 2);
            string month = "0" + StringFunctions.AsString(date.Month);
            month = month.Substring(month.Length - 2, 2);
            string year = StringFunctions.AsString(date.Year);
            return day + "/" + month + "/" + year;
        }

        /// <summary>
        /// Only the CodeTable setting "abc", in any case, converts the text through
        /// VnFontConverter.UniToAbc. Any other setting, or an exception in the conversion, returns
        /// the text unchanged.
        /// </summary>
        static public string FormatText(string text)
        {
            try
            {
                if (StringFunctions.LowerCase(PublicVars.CodeTable) == "abc")
                    return VnFontConverter.UniToAbc(text);
                else return text;
            }
            catch { return text; }
        }

        public static void ExitApp(bool asked)
        {
            Application.Exit();
        }

        /// <summary>
        /// In these helpers isHeader 1 means header, 0 footer and 2 template. The column choice in
        /// SelectHFFT treats every value other than 0 and 2 as the header.
        /// </summary>
        static public void SelectHF(int isHeader, string table, ObjectId PaperID)
        {
            SelectHFFT(isHeader, true, table, PaperID);
        }
        /// <summary>
        /// Copies the chosen description into the node. Value 1 goes to HeaderDescr, 0 to
        /// FooterDescr, and any other value to TemplateDescr.
        /// </summary>
        static public void SelectHF(int isHeader, string table, TreeHelper.EPaperNode node)
        {
            string dis = SelectHFFT(isHeader, true, table, node.Oid);
            if (isHeader == 1)
                node.HeaderDescr = dis;
            else
            {
                if (isHeader == 0)
                    node.FooterDescr = dis;
                else
                {
                    node.TemplateDescr = dis;
                }
            }
        }
        /// <summary>
        /// The table is chosen from the first selected node alone: SwapPaper for a SwapPaperNode,
        /// StdPaper otherwise. It is then applied to every selected node.
        /// </summary>
        static public void SelectHF(int isHeader, PmtTree tree)
        {
            if (tree.SelectedNode == null)
                return;
            string table = "StdPaper";
            if (tree.SelectedNodes[0].Tag is TreeHelper.SwapPaperNode)
                table = "SwapPaper";
            
            SelectHFFT(isHeader, true, table, tree);
        }

        static public void DeSelectHF(int isHeader, string table, ObjectId PaperID)
        {
            SelectHFFT(isHeader, false, table, PaperID);
        }
        static public void DeSelectHF(int isHeader, string table, TreeHelper.EPaperNode node)
        {
            SelectHFFT(isHeader, false, table, node.Oid);
            if (isHeader == 1)
                node.HeaderDescr = "";
            else
            {
                if (isHeader == 0)
                    node.FooterDescr = "";
                else
                {
                    node.TemplateDescr = "";
                }
            }
        }
        /// <summary>
        /// Uses the same table choice as SelectHF and writes null into the column of every selected
        /// paper.
        /// </summary>
        static public void DeSelectHF(int isHeader, PmtTree tree)
        {
            if (tree.SelectedNode == null)
                return;
            string table = "StdPaper";
            if (tree.SelectedNodes[0].Tag is TreeHelper.SwapPaperNode)
                table = "SwapPaper";
            SelectHFFT(isHeader, false, table, tree);
        }
        static private string SelectHFFT(int isHeader, bool isSelect, string table, ObjectId PaperID)
        {
            string column = "HeaderID";
            if (isHeader == 0)
                column = "FooterID";
            else
            {
                if (isHeader == 2)
                    column = "TemplateID";
            }
            ObjectId id = ObjectId.Empty;
            string dis = "";
            if (isSelect)
            {
                HFFTSelect f = new HFFTSelect();
                f.IsHeader = isHeader;
                if (f.ShowDialog() != DialogResult.Yes) return "";
                column += "=@1";
                id = f.HFFTID;
                dis += f.Descr;
            }
            else
                column += "=null";
            DbConnect.ExecSql("Update " + table + " Set " + column + " Where PaperID=@0", PaperID, id);
            return dis;
        }
        /// <summary>
        /// One dialog serves all selected papers. Each paper's row and its EPaperNode get the same
        /// id and description; a deselect leaves ObjectId.Empty and "" in the nodes. The tree is
        /// refreshed so the new descriptions are drawn.
        /// </summary>
        static private void SelectHFFT(int isHeader, bool isSelect, string table, PmtTree tree)
        {
            string column = "HeaderID";
            if (isHeader == 0)
                column = "FooterID";
            else
            {
                if (isHeader == 2)
                    column = "TemplateID";
            }
            ObjectId id = ObjectId.Empty;
            string dis = "";
            if (isSelect)
            {
                HFFTSelect f = new HFFTSelect();
                f.IsHeader = isHeader;
                if (f.ShowDialog() != DialogResult.Yes)
                    return;
                column += "=@1";
                id = f.HFFTID;
                dis += f.Descr;
            }
            else
                column += "=null";
            foreach (TreeNodeAdv node in tree.SelectedNodes)
            {
                DbConnect.ExecSql("Update " + table + " Set " + column + " Where PaperID=@0", (node.Tag as TreeHelper.EPaperNode).Oid, id);
                if (isHeader == 1)
                {
                    (node.Tag as TreeHelper.EPaperNode).HeaderID = id;
                    (node.Tag as TreeHelper.EPaperNode).HeaderDescr = dis;
                }
                else
                {
                    if (isHeader == 0)
                    {
                        (node.Tag as TreeHelper.EPaperNode).FooterID = id;
                        (node.Tag as TreeHelper.EPaperNode).FooterDescr = dis;
                    }
                    else
                    {
                        (node.Tag as TreeHelper.EPaperNode).TemplateID = id;
                        (node.Tag as TreeHelper.EPaperNode).TemplateDescr = dis;
                    }

                }
            }
            tree.Refresh();
        }

        /// <summary>
        /// Setting needs LockedForm to close with Yes, and clearing needs a Yes to the
        /// confirmation. Then execSql runs once per selected paper with its Oid as the first
        /// parameter.
        /// </summary>
        static private void Approved(bool isSet, String execSql, PmtTree tree)
        {
            LockedForm f = new LockedForm();
            if (isSet)
            {
                if (f.ShowDialog() != DialogResult.Yes)
                    return;
            }
            else
            {
                if (MsgBox.Show("Bỏ duyệt đề thi?", FormBase.ProductInfo.Value, MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.No)
                    return;
            }
            TreeHelper.EPaperNode node;
            foreach (TreeNodeAdv nodeAdv in tree.SelectedNodes)
            {
                node = nodeAdv.Tag as TreeHelper.EPaperNode;
                DbConnect.ExecSql(execSql, node.Oid);
            }
            tree.Refresh();
        }

        /// <summary>
        /// Runs execSql for every top-level node of the tree, not only the selected ones, and asks
        /// for no confirmation. Each Tag must be an EPaperNode.
        /// </summary>
        static private void Locked(bool isSet, String execSql, PmtTree tree)
        {
            TreeHelper.EPaperNode node;
            foreach (TreeNodeAdv nodeAdv in tree.Root.Nodes)
            {
                node = nodeAdv.Tag as TreeHelper.EPaperNode;
                DbConnect.ExecSql(execSql, node.Oid);
            }
            tree.Refresh();

        }

       


        /// <summary>
        /// After one confirmation, each selected swap paper loses its questions, its paper row, its
        /// Hoanvi and dethi rows and its Word file. Each step has its own try, so a failure in one
        /// does not stop the others. It returns false only when the user declines.
        /// </summary>
        static public bool DeleteSwap(PmtTree tree)
        {
            string s = tree.SelectedNodes.Count > 1 ? "các " : "";

            if (MsgBox.Show("Xóa " + s + "đề thi đang chọn?", FormBase.ProductInfo.Value,
                MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.No)
                return false;
            ObjectId paperID;
            foreach (TreeNodeAdv nodeAdv in tree.SelectedNodes)
            {
                paperID = (nodeAdv.Tag as TreeHelper.BaseNode).Oid;
                try
                {
                    DbConnect.ExecSql("Delete From SwapPaperQuestion Where PaperID=@0", paperID);
                }
                catch { }
                try
                {
                    DbConnect.ExecSql("Delete From SwapPaper Where PaperID=@0", paperID);
                }
                catch { }

                try
                {
                    // Rows are keyed by the current paper's Nbr and the swap paper's Nbr, so the
                    // node must be a SwapPaperNode.
                    DbConnect.ExecSql("DELETE FROM Hoanvi WHERE mamon = @0 And made = @1",
                                      PublicVars.CurPaperInfo.Nbr,
                                      (nodeAdv.Tag as TreeHelper.SwapPaperNode).Nbr);
                }
                catch { }
                try
                {
                    DbConnect.ExecSql("Delete From dethi where mamon=@0 And made=@1",
                                      PublicVars.CurPaperInfo.Nbr,
                                      (nodeAdv.Tag as TreeHelper.SwapPaperNode).Nbr);
                }
                catch { }
                // Xóa file word hoán vị
                try
                {
                    string dir = PublicVars.ExamDir;
                    // Example: with CurExam "HK1", paper "TOAN" and swap paper "101", the file is
                    // HK1_TOAN_101.doc in the exam's folder.
                    System.IO.File.Delete(dir + "\\" + PublicVars.CurExam + "_" + PublicVars.CurPaperInfo.Nbr + "_" + (nodeAdv.Tag as TreeHelper.SwapPaperNode).Nbr + ".doc");
                }
                catch { }
            }
            return true;
        }

        /// <summary>
        /// True as soon as any selected paper is referenced by a SwapPaper through StdPaperID.
        /// </summary>
        static private bool CheckStdChild(PmtTree tree)
        {
            foreach (TreeNodeAdv nodeAdv in tree.SelectedNodes)
            {
                if (DbConnect.Select("Select 1 From SwapPaper Where StdPaperID=@0", (nodeAdv.Tag as TreeHelper.BaseNode).Oid).Rows.Count > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Swap papers built from this standard paper are removed first, each with its questions
        /// before its row. Then the standard paper and the Sample rows with the same id are
        /// deleted. Nothing is caught here, so a failing statement stops the remaining deletes.
        /// </summary>
        static private void DeleteStd(ObjectId paper)
        {
            foreach (DataRow row in DbConnect.Select("Select PaperID From SwapPaper Where StdPaperID=@0", paper).Rows)
            {
                DbConnect.ExecSql("Delete From SwapPaperQuestion Where PaperID=@0", row[0]);
                DbConnect.ExecSql("Delete From SwapPaper Where PaperID=@0", row[0]);
            }
            DbConnect.ExecSql("Delete From StdPaper Where PaperID=@0", paper);
            DbConnect.ExecSql("Delete From SamplePaperQuestion Where PaperID=@0", paper);
            DbConnect.ExecSql("Delete From SamplePaperGroup Where PaperID=@0", paper);
            DbConnect.ExecSql("Delete From SamplePaper Where PaperID=@0", paper);
        }

        /// <summary>
        /// Always asks once to confirm. It asks a second time only when swap papers exist, and any
        /// answer but Yes cancels. It returns true once the deletes have run.
        /// </summary>
        static public bool DeleteStd(PmtTree tree)
        {
            string s = tree.SelectedNodes.Count > 1 ? "các " : "";

            if (MsgBox.Show("Xóa " + s + "đề thi?", FormBase.ProductInfo.Value,
                MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.No)
                return false;
            if (CheckStdChild(tree))
            {
                if (MsgBox.Show("Đề chuẩn đã dùng tạo đề hoán vị. Xóa cả tất cả đề hoán vị của nó?", FormBase.ProductInfo.Value,
                    MsgBoxButton.YesNo, MsgBoxIcon.Question) != DialogResult.Yes)
                    return false;
            }
            TreeHelper.BaseNode node;
            foreach (TreeNodeAdv nodeAdv in tree.SelectedNodes)
            {
                node = nodeAdv.Tag as TreeHelper.BaseNode;
                DeleteStd(node.Oid);
				//Xóa hoan vi đã làm tương ứng
				DbConnect.ExecSql("Delete From hoanvi where mamon=@0", (node as TreeHelper.StdPaperNode).Nbr);
				// Removes every dethi row for the paper's subject code, as the previous line does
				// for hoanvi, so each node must be a StdPaperNode.
				DbConnect.ExecSql("Delete From dethi where mamon=@0", (node as TreeHelper.StdPaperNode).Nbr);
            }
            return true;
        }

        /// <summary>
        /// True as soon as any selected sample paper is referenced by a StdPaper through
        /// SamplePaperID.
        /// </summary>
        static private bool CheckSampleChild(PmtTree tree)
        {
            foreach (TreeNodeAdv nodeAdv in tree.SelectedNodes)
            {
                if (DbConnect.Select("Select 1 From StdPaper Where SamplePaperID=@0", (nodeAdv.Tag as TreeHelper.BaseNode).Oid).Rows.Count > 0)
                    return true;
            }
            return false;
        }
        
        /// <summary>
        /// Expands the node before its children, recursing through the whole subtree.
        /// </summary>
        static public void ExpandAllNode(TreeNodeAdv node)
        {
            node.IsExpanded = true;
            foreach (TreeNodeAdv nodeAdv in node.Nodes)
            {
                ExpandAllNode(nodeAdv);
            }
        }

		/// <summary>
		/// Year-month-day with no zero padding, so month 3 and day 7 give "…-3-7".
		/// </summary>
		public static string FormatDate(DateTime d) {
			return StringFunctions.AsString(d.Year) + "-"
				+ d.Month.ToString() + "-"
				+ d.Day.ToString();

		}

		/// <summary>
		/// Defaults to a one-item list built from the current paper's Nbr and QuestCount. A group
		/// paper returns PublicVars.ListSubSubject itself, so changes a caller makes to that list
		/// change the shared one.
		/// </summary>
		public static List<SubSubject> ChildListSubject() {
			List<SubSubject> childSubject = new List<SubSubject>() { new SubSubject() {
				Nbr = PublicVars.CurPaperInfo.Nbr,
				QuestCount = PublicVars.CurPaperInfo.QuestCount } };
			if (PublicVars.CurPaperInfo.IsGroup)
				childSubject = PublicVars.ListSubSubject;
			return childSubject;
		}
	}
}
