// Stand-in for PerpetuumSoft.Reporting.Components (not available here): the report manager with its named data
// sources, and report slots that load a template and prepare it. See README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Engine;
using PerpetuumSoft.Reporting.Model.Engine;
using PerpetuumSoft.Reporting.Serialization;

namespace PerpetuumSoft.Reporting.Components
{
    /// <summary>Data sources by name, in the order added; adding a name again replaces its source.</summary>
    public class ObjectPointerCollection : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();

        public ObjectPointerCollection() { }

        public ObjectPointerCollection(string[] names, object[] values)
        {
            for (int i = 0; i < names.Length; i++)
                Add(names[i], values[i]);
        }

        public int Count => items.Count;

        public object this[string name]
        {
            get
            {
                int i = IndexOf(name);
                return i < 0 ? null : items[i].Value;
            }
        }

        public void Add(string name, object value)
        {
            int i = IndexOf(name);
            var item = new KeyValuePair<string, object>(name, value);
            if (i < 0)
                items.Add(item);
            else
                items[i] = item;
        }

        public void Clear() => items.Clear();

        private int IndexOf(string name) =>
            items.FindIndex(x => string.Equals(x.Key, name, StringComparison.OrdinalIgnoreCase));

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ReportManager : Component
    {
        public ReportManager()
        {
            Reports = new ReportSlotCollection(this);
        }

        public ReportManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public ObjectPointerCollection DataSources { get; set; } = new ObjectPointerCollection();
        public ReportSlotCollection Reports { get; }
    }

    public class ReportSlotCollection : Collection<ReportSlot>
    {
        private readonly ReportManager owner;

        internal ReportSlotCollection(ReportManager owner)
        {
            this.owner = owner;
        }

        public void AddRange(ReportSlot[] slots)
        {
            foreach (ReportSlot s in slots)
                Add(s);
        }

        protected override void InsertItem(int index, ReportSlot item)
        {
            item.Manager = owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>One report: its template, filled from its manager's data sources by Prepare.</summary>
    public abstract class ReportSlot : Component
    {
        protected ReportSlot() { }

        protected ReportSlot(IContainer container)
        {
            container?.Add(this);
        }

        public string ReportName { get; set; } = "";
        public object StyleSheet { get; set; }
        public ReportManager Manager { get; internal set; }
        public Document Template { get; set; }

        /// <summary>The result of the last Prepare, or null.</summary>
        public PreparedReport PreparedReport { get; private set; }

        public void Prepare()
        {
            if (Template == null)
                Template = ReadTemplate();
            PreparedReport = ReportEngine.Prepare(Template, Manager?.DataSources ?? new ObjectPointerCollection());
        }

        protected abstract Document ReadTemplate();
    }

    public class FileReportSlot : ReportSlot
    {
        public FileReportSlot() { }

        public FileReportSlot(IContainer container) : base(container) { }

        public string FilePath { get; set; } = "";

        protected override Document ReadTemplate() => TemplateSerializer.Load(FilePath);
    }
}
