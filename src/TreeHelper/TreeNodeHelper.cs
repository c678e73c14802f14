/*
 * Supplies tree tooltips and adds top-level group and subject nodes. ToolTipProvider reads a
 * question's or group's stored content and converts it to RTF text. Its static conn is also the
 * connection QuestionHelper queries through, so reassigning it redirects both. TreeNodeHelper adds
 * group and subject nodes to the tree model, and PaperToolTipProvider builds a subject tooltip
 * from five text columns.
 */
namespace SelvaRa.TreeHelper
{
    using Aga.Controls.Tree;
    using SelvaRa.Common;
    using SelvaRa.WordApp;
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    public class ToolTipProvider : IToolTipProvider
    {
        /// <summary>
        /// Shared default connection, taken from DbConnect.Connection when the type is initialized
        /// and writable by any caller.
        /// </summary>
        public static SQLiteConnection conn = DbConnect.Connection;

        public string GetToolTip(TreeNodeAdv node)
        {
            return this.GetToolTip(node, null);
        }

        public string GetToolTip(TreeNodeAdv node, SQLiteConnection cnn)
        {
            // A connection held in the node's own Tag wins, then cnn, then the shared conn.
            SQLiteConnection connection = cnn ?? conn;
            if ((node.Tag as BaseNode).Tag != null)
            {
                connection = (node.Tag as BaseNode).Tag as SQLiteConnection;
            }
            object content = null;
            RichTextBox box = new RichTextBox();
            try
            {
                if (!((node.Tag is QuestionNode) || (node.Tag is GroupNode)))
                {
                    return null;
                }
                if (node.Tag is QuestionNode)
                {
                    // A question with no stored content falls back to the node's Text as UTF-8
                    // bytes.
                    content = DbConnect.ReadImage("Select Content From Question Where QuestionID=@0", "Content", connection, new object[] { (node.Tag as QuestionNode).Oid });
                    if (content == null)
                    {
                        content = Encoding.UTF8.GetBytes((node.Tag as QuestionNode).Text);
                    }
                }
                else
                {
                    // Group content is read through the overload without a connection argument, so
                    // the connection chosen above does not apply. @0 binds PaperID and @1 the
                    // group number.
                    content = DbConnect.ReadImage("Select Content From SamplePaperGroup Where GroupNo=@1 And PaperID=@0", "Content", new object[] { (node.Tag as GroupNode).PaperID, (node.Tag as BaseNode).Id });
                }
                // Null, empty or DBNull content means no tooltip at all.
                if (string.IsNullOrEmpty(StringFunctions.AsString(content)) || (content == DBNull.Value))
                {
                    return null;
                }
                byte[] buffer = content as byte[];
                // Non-empty bytes are converted by WordExtensions.ToRtf as txt input and decoded
                // as UTF-8. Content of any other type ends with an empty string.
                if ((buffer != null) && (buffer.Length != 0))
                {
                    return Encoding.UTF8.GetString(WordExtensions.ToRtf(buffer, "txt"));
                }
            }
            finally
            {
                box.Dispose();
            }
            return "";
        }
    }

    public class TreeNodeHelper
    {
        public static GroupNode AddGroup(PmtTree tree, DataRow grpRow)
        {
            GroupNode node = new GroupNode {
                Id = StringFunctions.AsString(grpRow["GroupNo"])
            };
            // The label is the fixed prefix plus GroupNo and also serves as Nbr. A missing or bad
            // PaperID is ignored.
            node.Descr = "Nhóm " + StringFunctions.AsString(node.Id);
            node.Nbr = node.Descr;
            try
            {
                node.PaperID = PubFuncs.GetID(grpRow["PaperID"]);
            }
            catch
            {
            }
            tree.Model.Nodes.Add(node);
            return node;
        }

        public static SubjectNode AddSubject(PmtTree tree, DataRow subRow)
        {
            SubjectNode node = new SubjectNode {
                Id = StringFunctions.AsString(subRow["SubjectID"]),
                Descr = StringFunctions.AsString(subRow["Descr"])
            };
            node.Nbr = node.Descr;
            tree.Model.Nodes.Add(node);
            return node;
        }
    }

    public class PaperToolTipProvider : IToolTipProvider
    {
        /// <summary>
        /// Always queries DbConnect.Connection, not ToolTipProvider.conn. Columns text1 to text5
        /// are joined with newlines. No matching row gives an empty string, and an error partway
        /// returns the lines gathered so far.
        /// </summary>
        public string GetToolTip(TreeNodeAdv node)
        {
            SQLiteConnection connection = SelvaRa.DbConnect.Connection;
            string str = "";
            try
            {
                DataTable table = SelvaRa.DbConnect.Select("Select * From Subject Where SubjectID=@0", connection, new object[] { (node.Tag as BaseNode).Oid });
                if (table.Rows.Count > 0)
                {
                    str = str + StringFunctions.AsString(table.Rows[0]["text1"]) + "\n";
                    str = str + StringFunctions.AsString(table.Rows[0]["text2"]) + "\n";
                    str = str + StringFunctions.AsString(table.Rows[0]["text3"]) + "\n";
                    str = str + StringFunctions.AsString(table.Rows[0]["text4"]) + "\n";
                    str = str + StringFunctions.AsString(table.Rows[0]["text5"]);
                }
            }
            catch
            {
            }
            return str;
        }
    }
}
