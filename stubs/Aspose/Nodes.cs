// Stand-in for Aspose.Words (not available here): a plain document tree read from and written to RTF. See README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Words.Saving;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    public enum NodeType { Any, Document, Section, Body, Paragraph, Run, Table, Row, Cell, FieldStart, Shape }

    public abstract class Node
    {
        private DocumentBase document;

        protected Node(DocumentBase doc) { document = doc; }

        public DocumentBase Document => document ?? this as DocumentBase;
        public abstract NodeType NodeType { get; }
        public CompositeNode ParentNode { get; internal set; }
        public Node NextSibling => Sibling(1);
        public Range Range => new Range(this);

        /// <summary>Text of the node: runs as they are, "\r" after each paragraph, "\a" after each cell and row.</summary>
        public virtual string GetText() => "";

        public void Remove() => ParentNode?.RemoveChild(this);

        public Node Clone(bool isCloneChildren) => CloneTo(Document, isCloneChildren);

        internal Node CloneTo(DocumentBase doc, bool deep)
        {
            var n = (Node)MemberwiseClone();
            n.document = doc;
            n.ParentNode = null;
            n.CopyParts();
            if (n is CompositeNode c)
            {
                var src = c.Children;
                c.Children = new List<Node>();
                if (deep)
                    foreach (var child in src)
                        c.AppendChild(child.CloneTo(doc, true));
            }
            return n;
        }

        /// <summary>Gives a clone its own copies of the formatting objects.</summary>
        internal virtual void CopyParts() { }

        private Node Sibling(int step)
        {
            if (ParentNode == null) return null;
            int i = ParentNode.Children.IndexOf(this) + step;
            return i >= 0 && i < ParentNode.Children.Count ? ParentNode.Children[i] : null;
        }
    }

    public abstract class CompositeNode : Node
    {
        internal List<Node> Children = new List<Node>();

        protected CompositeNode(DocumentBase doc) : base(doc) { }

        public NodeCollection ChildNodes => new NodeCollection(this, NodeType.Any, false);
        public NodeCollection GetChildNodes(NodeType nodeType, bool isDeep) => new NodeCollection(this, nodeType, isDeep);
        public Node FirstChild => Children.Count > 0 ? Children[0] : null;
        public Node LastChild => Children.Count > 0 ? Children[Children.Count - 1] : null;
        public int Count => Children.Count;
        public bool HasChildNodes => Children.Count > 0;

        public override string GetText() => string.Concat(Children.Select(c => c.GetText()));

        public Node AppendChild(Node newChild) => InsertAt(Children.Count, newChild);

        /// <summary>Inserts before refChild, or at the end when refChild is null.</summary>
        public Node InsertBefore(Node newChild, Node refChild) => InsertAt(refChild == null ? Children.Count : IndexOfChild(refChild), newChild);

        /// <summary>Inserts after refChild, or at the start when refChild is null.</summary>
        public Node InsertAfter(Node newChild, Node refChild) => InsertAt(refChild == null ? 0 : IndexOfChild(refChild) + 1, newChild);

        public Node RemoveChild(Node oldChild)
        {
            if (oldChild.ParentNode != this) throw new ArgumentException("The node is not a child of this node.");
            Children.Remove(oldChild);
            oldChild.ParentNode = null;
            return oldChild;
        }

        /// <summary>Which kinds of node may be children of this one.</summary>
        internal abstract bool CanHold(Node child);

        private int IndexOfChild(Node refChild)
        {
            int i = Children.IndexOf(refChild);
            if (i < 0) throw new ArgumentException("The reference node is not a child of this node.");
            return i;
        }

        private Node InsertAt(int index, Node child)
        {
            if (child == null) throw new ArgumentNullException(nameof(child));
            if (child.Document != Document)
                throw new ArgumentException("The newChild was created from a different document than the one that created this node; import it first.");
            if (!CanHold(child))
                throw new ArgumentException($"Cannot insert a node of type {child.NodeType} into a node of type {NodeType}.");
            for (Node p = this; p != null; p = p.ParentNode)
                if (p == child) throw new ArgumentException("The node to insert is an ancestor of this node.");
            if (child.ParentNode != null)
            {
                if (child.ParentNode == this && Children.IndexOf(child) < index) index--;
                child.Remove();
            }
            Children.Insert(index, child);
            child.ParentNode = this;
            return child;
        }
    }

    /// <summary>A live view of child nodes of one type (direct children or all descendants).</summary>
    public class NodeCollection : IEnumerable<Node>
    {
        private readonly CompositeNode container;
        private readonly NodeType type;
        private readonly bool deep;

        internal NodeCollection(CompositeNode container, NodeType type, bool deep)
        {
            this.container = container;
            this.type = type;
            this.deep = deep;
        }

        internal List<Node> Items()
        {
            var list = new List<Node>();
            Collect(container, list);
            return list;
        }

        private void Collect(CompositeNode c, List<Node> list)
        {
            foreach (var n in c.Children)
            {
                if (type == NodeType.Any || n.NodeType == type) list.Add(n);
                if (deep && n is CompositeNode cc) Collect(cc, list);
            }
        }

        public int Count => Items().Count;

        /// <summary>A negative index counts from the end (-1 is the last node).</summary>
        public Node this[int index]
        {
            get
            {
                var items = Items();
                return items[index < 0 ? items.Count + index : index];
            }
        }

        public void Add(Node node) => container.AppendChild(node);
        public void Clear() { foreach (var n in Items()) n.Remove(); }

        /// <summary>Walks a snapshot, so nodes may be removed or moved while enumerating.</summary>
        public IEnumerator<Node> GetEnumerator() => Items().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SectionCollection : NodeCollection
    {
        internal SectionCollection(CompositeNode c) : base(c, NodeType.Section, false) { }
        public new Section this[int index] => (Section)base[index];
    }

    public class ParagraphCollection : NodeCollection
    {
        internal ParagraphCollection(CompositeNode c) : base(c, NodeType.Paragraph, false) { }
        public new Paragraph this[int index] => (Paragraph)base[index];
    }

    public enum ImportFormatMode { UseDestinationStyles, KeepSourceFormatting, KeepDifferentStyles }

    /// <summary>
    /// ImportNode here ignores its importFormatMode argument and only clones the nodes, while
    /// Aspose.Words also brings over or maps the styles and lists the imported nodes use.
    /// </summary>
    public abstract class DocumentBase : CompositeNode
    {
        protected DocumentBase() : base(null) { }

        /// <summary>Copies a node (with its children when asked) from another document into this one; the copy has no parent yet.</summary>
        public Node ImportNode(Node srcNode, bool isImportChildren, ImportFormatMode importFormatMode)
            => srcNode.CloneTo(this, isImportChildren);
    }

    public class Document : DocumentBase
    {
        /// <summary>A blank document: one section whose body holds one empty paragraph.</summary>
        public Document()
        {
            var s = new Section(this);
            AppendChild(s);
            s.AppendChild(new Body(this));
            s.Body.AppendChild(new Paragraph(this));
        }

        public Document(string fileName) : this(File.ReadAllBytes(fileName), LoadFormat.Auto) { }
        public Document(Stream stream) : this(stream, null) { }
        public Document(Stream stream, LoadOptions loadOptions) : this(ReadAll(stream), loadOptions?.LoadFormat ?? LoadFormat.Auto) { }

        /// <summary>
        /// The format argument is ignored. Data is read only as RTF, or as plain text when no zero
        /// byte appears in its first 8192 bytes; anything else throws. Aspose.Words also loads DOC,
        /// DOCX and other formats and honours LoadOptions.LoadFormat.
        /// </summary>
        private Document(byte[] data, LoadFormat format)
        {
            if (RtfReader.IsRtf(data))
                new RtfReader(this, data).Read();
            else if (Array.IndexOf(data, (byte)0, 0, Math.Min(data.Length, 8192)) < 0)
                ReadPlainText(data);
            else
                throw new NotSupportedException("This stand-in reads only RTF (and plain text) documents.");
        }

        private static byte[] ReadAll(Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            return ms.ToArray();
        }

        private void ReadPlainText(byte[] data)
        {
            string text;
            using (var r = new StreamReader(new MemoryStream(data), Encoding.UTF8, true)) text = r.ReadToEnd();
            var s = new Section(this);
            AppendChild(s);
            s.AppendChild(new Body(this));
            foreach (var line in text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n'))
                s.Body.AppendParagraph(line.TrimEnd('\r'));
        }

        public override NodeType NodeType => NodeType.Document;
        public SectionCollection Sections => new SectionCollection(this);
        public Section FirstSection => (Section)Children.FirstOrDefault(c => c is Section);
        public Section LastSection => (Section)Children.LastOrDefault(c => c is Section);
        internal override bool CanHold(Node child) => child is Section;

        /// <summary>Merges neighbouring runs of a paragraph that have the same formatting; returns how many were merged.</summary>
        public int JoinRunsWithSameFormatting()
        {
            int joined = 0;
            foreach (Paragraph p in GetChildNodes(NodeType.Paragraph, true))
            {
                Run prev = null;
                foreach (var n in p.Children.ToList())
                {
                    if (n is Run r && prev != null && prev.Font.SameAs(r.Font))
                    {
                        prev.Text += r.Text;
                        r.Remove();
                        joined++;
                    }
                    else
                        prev = n as Run;
                }
            }
            return joined;
        }

        /// <summary>Html gives HTML; every other format is written as RTF (the program's Word stand-in reads RTF).</summary>
        public void Save(Stream stream, SaveFormat saveFormat)
        {
            // SaveFormat.WordML still yields RTF here, whereas Aspose.Words writes the format that
            // is asked for.
            if (saveFormat == SaveFormat.Html) Save(stream, new HtmlSaveOptions());
            else new RtfWriter(this).Write(stream);
        }

        /// <summary>
        /// Any SaveOptions other than HtmlSaveOptions give RTF here, whatever format they name,
        /// unlike Aspose.Words.
        /// </summary>
        public void Save(Stream stream, SaveOptions saveOptions)
        {
            if (saveOptions is HtmlSaveOptions html) new HtmlWriter(this, html).Write(stream);
            else new RtfWriter(this).Write(stream);
        }
    }

    public class Section : CompositeNode
    {
        public Section(DocumentBase doc) : base(doc) { }
        public override NodeType NodeType => NodeType.Section;
        public Body Body => (Body)Children.FirstOrDefault(c => c is Body);
        public PageSetup PageSetup { get; private set; } = new PageSetup();
        internal override bool CanHold(Node child) => child is Body;
        internal override void CopyParts() => PageSetup = PageSetup.Copy();
    }

    /// <summary>A container of paragraphs and tables (a section body, or a table cell).</summary>
    public abstract class Story : CompositeNode
    {
        protected Story(DocumentBase doc) : base(doc) { }
        public ParagraphCollection Paragraphs => new ParagraphCollection(this);
        public Paragraph FirstParagraph => (Paragraph)Children.FirstOrDefault(c => c is Paragraph);
        public Paragraph LastParagraph => (Paragraph)Children.LastOrDefault(c => c is Paragraph);
        internal override bool CanHold(Node child) => child is Paragraph || child is Table;

        public Paragraph AppendParagraph(string text)
        {
            var p = new Paragraph(Document);
            if (!string.IsNullOrEmpty(text)) p.AppendChild(new Run(Document, text));
            AppendChild(p);
            return p;
        }
    }

    public class Body : Story
    {
        public Body(DocumentBase doc) : base(doc) { }
        public override NodeType NodeType => NodeType.Body;
    }

    public class Paragraph : CompositeNode
    {
        public Paragraph(DocumentBase doc) : base(doc) { }
        public override NodeType NodeType => NodeType.Paragraph;
        public ParagraphFormat ParagraphFormat { get; private set; } = new ParagraphFormat();
        public ListFormat ListFormat { get; private set; } = new ListFormat();
        public override string GetText() => base.GetText() + "\r";
        internal override bool CanHold(Node child) => child is Run || child is FieldStart || child is Drawing.Shape;

        internal override void CopyParts()
        {
            ParagraphFormat = ParagraphFormat.Copy();
            ListFormat = new ListFormat { Label = ListFormat.Label };
        }

        /// <summary>Appends a field at the end of the paragraph and returns it (a hyperlink for FieldHyperlink).</summary>
        public Fields.Field AppendField(Fields.FieldType fieldType, bool updateField)
        {
            // updateField is ignored, and the new field starts with an empty result and, for a
            // hyperlink, a null address. Aspose.Words inserts the field code and result and
            // updates the field when asked.
            var f = fieldType == Fields.FieldType.FieldHyperlink ? new Fields.FieldHyperlink() : new Fields.Field();
            AppendChild(new FieldStart(Document, f));
            return f;
        }
    }

    public class Run : Node
    {
        private string text = "";

        public Run(DocumentBase doc) : base(doc) { }
        public Run(DocumentBase doc, string text) : base(doc) { Text = text; }
        public override NodeType NodeType => NodeType.Run;
        public string Text { get => text; set => text = value ?? ""; }
        public Font Font { get; private set; } = new Font();
        public override string GetText() => text;
        internal override void CopyParts() => Font = Font.Copy();
    }

    /// <summary>The place of a field in a paragraph; it carries the field itself.</summary>
    public class FieldStart : Node
    {
        internal Fields.Field Field;

        internal FieldStart(DocumentBase doc, Fields.Field field) : base(doc) { Field = field; }
        public override NodeType NodeType => NodeType.FieldStart;
        public Fields.Field GetField() => Field;
        /// <summary>
        /// Here the text is the field's result. In Aspose.Words a FieldStart's text is only the
        /// field start character, and the code and result sit in the runs that follow it.
        /// </summary>
        public override string GetText() => Field.Result ?? "";
        internal override void CopyParts() => Field = Field.Copy();
    }
}
