// Stand-in for the private tree-with-columns library (not available here): the data model (Node, TreeModel, TreePath). See README.
using System;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using LiteDB;

namespace Aga.Controls.Tree
{
    /// <summary>A data node. Top-level nodes of a model have Parent == null.</summary>
    public class Node
    {
        private static readonly Regex Hex24 = new Regex("^[0-9a-fA-F]{24}$");
        private readonly NodeCollection _nodes;
        private string _text;
        internal Node _owner;       // the collection owner, the model's root for top-level nodes
        internal TreeModel _model;  // set only on a model's root

        public Node() { _nodes = new NodeCollection(this); }
        public Node(string text) : this() { _text = text; }

        public Collection<Node> Nodes => _nodes;
        public Node Parent => _owner != null && _owner._model == null ? _owner : null;
        public int Index => _owner == null ? -1 : _owner._nodes.IndexOf(this);
        public bool IsLeaf => _nodes.Count == 0;
        public object Tag { get; set; }
        public virtual string Text { get => _text; set { _text = value; NotifyModel(); } }

        /// <summary>The record id as text (24-hex ObjectId text for database records).</summary>
        public virtual string Id { get; set; }

        /// <summary>Id as an ObjectId; ObjectId.Empty when Id is not 24-hex text (e.g. a group number).</summary>
        public virtual ObjectId Oid => Id != null && Hex24.IsMatch(Id) ? new ObjectId(Id) : ObjectId.Empty;

        /// <summary>Tells the trees showing this node that its values changed (repaint).</summary>
        protected void NotifyModel() => FindModel()?.Raise(TreeModel.Kind.Changed, _owner, Index, this);

        internal TreeModel FindModel()
        {
            var n = this;
            while (n._owner != null) n = n._owner;
            return n._model;
        }

        public override string ToString() => _text ?? Id ?? base.ToString();

        private sealed class NodeCollection : Collection<Node>
        {
            private readonly Node _owner;
            public NodeCollection(Node owner) { _owner = owner; }

            protected override void InsertItem(int index, Node item)
            {
                if (item == null) throw new ArgumentNullException(nameof(item));
                if (item._owner != null)
                {   // a node lives in one place: adding it elsewhere moves it
                    var old = item._owner._nodes;
                    int oldIndex = old.IndexOf(item);
                    old.RemoveAt(oldIndex);
                    if (old == this && oldIndex < index) index--;
                }
                index = Math.Max(0, Math.Min(index, Count));
                base.InsertItem(index, item);
                item._owner = _owner;
                _owner.FindModel()?.Raise(TreeModel.Kind.Inserted, _owner, index, item);
            }

            protected override void RemoveItem(int index)
            {
                var item = this[index];
                base.RemoveItem(index);
                item._owner = null;
                _owner.FindModel()?.Raise(TreeModel.Kind.Removed, _owner, index, item);
            }

            protected override void SetItem(int index, Node item)
            {
                RemoveItem(index);
                InsertItem(index, item);
            }

            protected override void ClearItems()
            {
                foreach (var n in this) n._owner = null;
                base.ClearItems();
                _owner.FindModel()?.Raise(TreeModel.Kind.Structure, _owner, -1, null);
            }
        }
    }

    public class TreeModelEventArgs : EventArgs
    {
        public TreeModelEventArgs(Node parent, int index, Node node) { Parent = parent; Index = index; Node = node; }
        /// <summary>The owner of the changed collection (the model's Root for top-level nodes).</summary>
        public Node Parent { get; }
        public int Index { get; }
        public Node Node { get; }
    }

    /// <summary>A model of Nodes under a hidden Root; Nodes are the top-level nodes.</summary>
    public class TreeModel
    {
        internal enum Kind { Changed, Inserted, Removed, Structure }

        public TreeModel() { Root = new Node { _model = this }; }

        public Node Root { get; }
        public Collection<Node> Nodes => Root.Nodes;

        public event EventHandler<TreeModelEventArgs> NodesChanged;
        public event EventHandler<TreeModelEventArgs> NodesInserted;
        public event EventHandler<TreeModelEventArgs> NodesRemoved;
        public event EventHandler<TreeModelEventArgs> StructureChanged;

        internal void Raise(Kind kind, Node parent, int index, Node node)
        {
            var h = kind == Kind.Changed ? NodesChanged : kind == Kind.Inserted ? NodesInserted
                : kind == Kind.Removed ? NodesRemoved : StructureChanged;
            h?.Invoke(this, new TreeModelEventArgs(parent, index, node));
        }
    }

    /// <summary>The data nodes from the top down to one node.</summary>
    public class TreePath
    {
        public static readonly TreePath Empty = new TreePath(new object[0]);
        public TreePath(object[] path) { FullPath = path ?? new object[0]; }
        public object[] FullPath { get; }
        public object LastNode => FullPath.Length > 0 ? FullPath[FullPath.Length - 1] : null;
        public bool IsEmpty() => FullPath.Length == 0;
    }

    public class TreePathEventArgs : EventArgs
    {
        public TreePathEventArgs(TreePath path) { Path = path ?? TreePath.Empty; }
        public TreePath Path { get; }
    }
}
