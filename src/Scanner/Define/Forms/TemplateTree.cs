/*
 * Shows the designer's document as a tree: a root node for the template, one node per page, and
 * under each page its McField controls ordered by Index, with each node's Tag holding its object.
 * UpdateTool rebuilds the tree on init or a document change and selects the node of the designer's
 * selected object. Picking a node sets that selection in the designer.
 */
using System.Linq;
using System.Windows.Forms;
using SelvaRa.Scanner.Define.Objects;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>
	/// The template as a tree: pages, and under each page its fields in index order. Picking a
	/// node selects that object in the designer, and the designer's selection is followed.
	/// </summary>
	public class TemplateTree : MainToolControl
	{
		private readonly Label caption = new Label { Dock = DockStyle.Top, Height = 18 };
		private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
		/// <summary>
		/// Set while UpdateTool changes the tree, so the AfterSelect it causes is not sent back to
		/// the designer.
		/// </summary>
		private bool updating;

		public TemplateTree()
		{
			Controls.Add(tree);
			Controls.Add(caption);
			tree.AfterSelect += (s, e) =>
			{
				if (updating || Designer == null) return;
				Designer.Selection.SelectedObject = e.Node.Tag;
			};
		}

		public string Caption
		{
			get { return caption.Text; }
			set { caption.Text = value; }
		}

		public override void UpdateTool(MainToolArgs args)
		{
			if (Designer == null) return;
			updating = true;
			try
			{
				if (args.Init || args.DocumentChanged)
					Rebuild(Designer.Document);
				// Find gives null for an object with no node, such as a control that is not a
				// field, and the tree selection is then cleared.
				if (args.Init || args.DocumentChanged || args.SelectionChange)
					tree.SelectedNode = Find(tree.Nodes, Designer.Selection.SelectedObject);
			}
			finally
			{
				updating = false;
			}
		}

		private void Rebuild(McTemplate doc)
		{
			tree.BeginUpdate();
			tree.Nodes.Clear();
			if (doc != null)
			{
				TreeNode root = tree.Nodes.Add(doc.Name);
				root.Tag = doc;
				foreach (McPage p in doc.Pages)
				{
					TreeNode pn = root.Nodes.Add(p.Name);
					pn.Tag = p;
					// Only McField controls are listed; each shows its name and text.
					foreach (McField f in p.Controls.OfType<McField>().OrderBy(f => f.Index))
						pn.Nodes.Add(new TreeNode(f.Name + " - " + f.Text) { Tag = f });
				}
				root.ExpandAll();
			}
			tree.EndUpdate();
		}

		private static TreeNode Find(TreeNodeCollection nodes, object o)
		{
			foreach (TreeNode n in nodes)
			{
				// Tags are compared by reference, searching depth-first from the root.
				if (n.Tag == o) return n;
				TreeNode c = Find(n.Nodes, o);
				if (c != null) return c;
			}
			return null;
		}
	}
}
