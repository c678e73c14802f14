// Stand-in for the private tree-with-columns library (not available here): node controls that show a node's property in a column. See README.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Aga.Controls.Tree.NodeControls
{
    /// <summary>Draws one value of a node inside the column numbered Column.</summary>
    public abstract class NodeControl : Component
    {
        public PmtTree Parent { get; internal set; }
        public int Column { get; set; }
        public IToolTipProvider ToolTipProvider { get; set; }

        internal abstract int MeasureWidth(TreeNodeAdv node, Font font);
        internal abstract void Draw(Graphics g, TreeNodeAdv node, Rectangle r, Font font, Color fore);
    }

    /// <summary>Binds to the node's property (or field) named DataPropertyName, by reflection.</summary>
    public abstract class BindableControl : NodeControl
    {
        public string DataPropertyName { get; set; }
        public virtual bool EditEnabled { get; set; }

        private MemberInfo Member(object data)
        {
            if (data == null || string.IsNullOrEmpty(DataPropertyName)) return null;
            var t = data.GetType();
            return (MemberInfo)t.GetProperty(DataPropertyName, BindingFlags.Public | BindingFlags.Instance)
                ?? t.GetField(DataPropertyName, BindingFlags.Public | BindingFlags.Instance);
        }

        private static Type MemberType(MemberInfo m) => m is PropertyInfo p ? p.PropertyType : ((FieldInfo)m).FieldType;

        public object GetValue(TreeNodeAdv node)
        {
            var data = node?.Tag;
            var m = Member(data);
            try
            {
                if (m is PropertyInfo p) return p.CanRead ? p.GetValue(data, null) : null;
                if (m is FieldInfo f) return f.GetValue(data);
            }
            catch (TargetInvocationException) { }
            return null;
        }

        /// <summary>Writes value converted to the member's type; returns false if it cannot.</summary>
        public bool SetValue(TreeNodeAdv node, object value)
        {
            var data = node?.Tag;
            var m = Member(data);
            if (m == null || (m is PropertyInfo pi && !pi.CanWrite)) return false;
            try
            {
                var v = Convert(value, MemberType(m));
                if (m is PropertyInfo p) p.SetValue(data, v, null); else ((FieldInfo)m).SetValue(data, v);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is NotSupportedException
                || e is ArgumentException || e is OverflowException || e is TargetInvocationException)
            {
                return false;
            }
            Parent?.Invalidate();
            return true;
        }

        private static object Convert(object value, Type type)
        {
            var u = Nullable.GetUnderlyingType(type);
            if (value == null || (value is string e && e.Length == 0 && (u != null || !type.IsValueType) && type != typeof(string)))
                return null;
            var t = u ?? type;
            if (t.IsInstanceOfType(value)) return value;
            if (t == typeof(string)) return value.ToString();
            if (value is string s) return TypeDescriptor.GetConverter(t).ConvertFromString(s);
            return System.Convert.ChangeType(value, t);
        }
    }

    /// <summary>A control that shows its value as text.</summary>
    public abstract class BaseTextControl : BindableControl
    {
        public HorizontalAlignment TextAlign { get; set; }
        public Font Font { get; set; }
        /// <summary>Raised before the editor opens; Cancel keeps it closed.</summary>
        public event CancelEventHandler EditorShowing;

        public virtual string GetLabel(TreeNodeAdv node) => GetValue(node)?.ToString() ?? "";

        internal override int MeasureWidth(TreeNodeAdv node, Font font)
            => TextRenderer.MeasureText(GetLabel(node), Font ?? font).Width + 6;

        internal override void Draw(Graphics g, TreeNodeAdv node, Rectangle r, Font font, Color fore)
        {
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis
                | TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsClipping
                | (TextAlign == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter
                : TextAlign == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left);
            TextRenderer.DrawText(g, GetLabel(node), Font ?? font, Rectangle.Inflate(r, -2, 0), fore, flags);
        }

        internal bool RaiseEditorShowing()
        {
            var e = new CancelEventArgs();
            EditorShowing?.Invoke(this, e);
            return !e.Cancel;
        }

        /// <summary>Makes the editing control, or null when there is nothing to edit.</summary>
        internal abstract Control CreateEditor(TreeNodeAdv node, Action<bool> done);
        internal abstract object EditorValue(Control editor);
    }

    public class NodeTextBox : BaseTextControl
    {
        /// <summary>Designer property; editing uses a plain TextBox.</summary>
        public TextBox MaskedTexBox { get; set; }

        internal override Control CreateEditor(TreeNodeAdv node, Action<bool> done)
        {
            var tb = new TextBox { Text = GetLabel(node), TextAlign = TextAlign, BorderStyle = BorderStyle.FixedSingle };
            if (Font != null) tb.Font = Font;
            tb.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) { e.SuppressKeyPress = true; done(e.KeyCode == Keys.Enter); }
            };
            tb.Leave += (s, e) => done(true);
            return tb;
        }

        internal override object EditorValue(Control editor) => editor.Text;
    }

    public class NodeComboBox : BaseTextControl
    {
        /// <summary>The values offered by the editor.</summary>
        public object[] DropDownItems { get; set; }

        internal override Control CreateEditor(TreeNodeAdv node, Action<bool> done)
        {
            if (DropDownItems == null || DropDownItems.Length == 0) return null;
            var cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            if (Font != null) cb.Font = Font;
            cb.Items.AddRange(DropDownItems);
            var label = GetLabel(node);
            for (int i = 0; i < cb.Items.Count; i++)
                if (string.Equals(cb.Items[i]?.ToString(), label, StringComparison.OrdinalIgnoreCase)) cb.SelectedIndex = i;
            cb.SelectionChangeCommitted += (s, e) => done(true);
            cb.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) { e.SuppressKeyPress = true; done(e.KeyCode == Keys.Enter); }
            };
            cb.Leave += (s, e) => done(true);
            return cb;
        }

        internal override object EditorValue(Control editor) => ((ComboBox)editor).SelectedItem;
    }

    /// <summary>Shows a bool, bool? or CheckState value; a click toggles it when EditEnabled.</summary>
    public class NodeCheckBox : BindableControl
    {
        public NodeCheckBox() { EditEnabled = true; }

        public event EventHandler<TreePathEventArgs> CheckStateChanged;

        public CheckState GetCheckState(TreeNodeAdv node)
        {
            var v = GetValue(node);
            if (v is CheckState cs) return cs;
            return v is bool b && b ? CheckState.Checked : CheckState.Unchecked;
        }

        internal void Toggle(TreeNodeAdv node)
        {
            var v = GetValue(node);
            bool on = GetCheckState(node) != CheckState.Checked;
            if (SetValue(node, v is CheckState ? (object)(on ? CheckState.Checked : CheckState.Unchecked) : on))
                CheckStateChanged?.Invoke(this, new TreePathEventArgs(node.Tree?.GetPath(node)));
        }

        internal override int MeasureWidth(TreeNodeAdv node, Font font) => 18;

        internal override void Draw(Graphics g, TreeNodeAdv node, Rectangle r, Font font, Color fore)
        {
            var state = GetCheckState(node);
            var box = new Rectangle(r.Left + Math.Max(1, (r.Width - 13) / 2), r.Top + (r.Height - 13) / 2, 13, 13);
            ControlPaint.DrawCheckBox(g, box, ButtonState.Flat
                | (state == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal)
                | (EditEnabled ? 0 : ButtonState.Inactive));
        }
    }
}
