// Stand-in for PerpetuumSoft.Reporting.DOM (not available here): a report template as pages, bands and text
// boxes; a named control that a container is asked for and does not hold is made on demand. See README.
using System;
using System.Collections.Generic;
using PerpetuumSoft.Framework.Drawing;

namespace PerpetuumSoft.Reporting.DOM
{
    public abstract class ReportControl
    {
        public string Name { get; set; } = "";
        public bool Visible { get; set; } = true;
        public Vector Location { get; set; }
        public Vector Size { get; set; }
        public ContainerControl Parent { get; internal set; }
    }

    public class TextBox : ReportControl
    {
        public string Text { get; set; } = "";
    }

    public abstract class ContainerControl : ReportControl
    {
        public List<ReportControl> Controls { get; } = new List<ReportControl>();

        public void Add(ReportControl c)
        {
            c.Parent = this;
            Controls.Add(c);
        }

        /// <summary>
        /// The control with this name anywhere below this one. When there is none, one is made here: a
        /// GroupHeader or GroupFooter when the name starts so (groupHeader1), else a TextBox.
        /// </summary>
        public ReportControl ControlByName(string name)
        {
            ReportControl c = Find(name);
            if (c != null)
                return c;
            if (name.StartsWith("groupHeader", StringComparison.OrdinalIgnoreCase))
                c = new GroupHeader();
            else if (name.StartsWith("groupFooter", StringComparison.OrdinalIgnoreCase))
                c = new GroupFooter();
            else
                c = new TextBox();
            c.Name = name;
            Add(c);
            return c;
        }

        private ReportControl Find(string name)
        {
            foreach (ReportControl c in Controls)
            {
                if (string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                    return c;
                ReportControl inner = (c as ContainerControl)?.Find(name);
                if (inner != null)
                    return inner;
            }
            return null;
        }
    }

    public class Page : ContainerControl { }

    public class GroupHeader : ContainerControl { }

    /// <summary>Its text boxes print after the data.</summary>
    public class GroupFooter : ContainerControl { }

    public class Document
    {
        public Document()
        {
            Pages.Add(new Page { Name = "page1" });
        }

        public string Name { get; set; } = "";
        public List<Page> Pages { get; } = new List<Page>();
    }
}
