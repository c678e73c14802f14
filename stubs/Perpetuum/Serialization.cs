// Stand-in for PerpetuumSoft.Reporting.Serialization (not available here): reads and writes a template file. The
// file is plain XML, e.g. <Document><Page Name="page1"><GroupHeader Name="groupHeader1"><TextBox Name="title"
// Text="KẾT QUẢ THI" /></GroupHeader></Page></Document>; a missing file gives an empty template. See README.
using System;
using System.IO;
using System.Linq;
using System.Xml;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.Serialization
{
    public static class TemplateSerializer
    {
        public static Document Load(string path)
        {
            var doc = new Document { Name = Path.GetFileNameWithoutExtension(path ?? "") };
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return doc;
            var xml = new XmlDocument();
            try
            {
                xml.Load(path);
            }
            catch (XmlException e)
            {
                throw new InvalidDataException("Mẫu báo cáo không đọc được: " + path + " (" + e.Message + ")", e);
            }
            doc.Pages.Clear();
            foreach (XmlElement e in xml.DocumentElement.ChildNodes.OfType<XmlElement>())
                if (e.Name == "Page")
                    doc.Pages.Add((Page)Read(e));
            if (doc.Pages.Count == 0)
                doc.Pages.Add(new Page { Name = "page1" });
            return doc;
        }

        private static ReportControl Read(XmlElement e)
        {
            ReportControl c;
            switch (e.Name)
            {
                case "Page": c = new Page(); break;
                case "GroupHeader": c = new GroupHeader(); break;
                case "GroupFooter": c = new GroupFooter(); break;
                // Any element other than Page, GroupHeader and GroupFooter is read as a TextBox,
                // so other control kinds in a template lose their type and every attribute but
                // Name, Visible and Text.
                default: c = new TextBox { Text = e.GetAttribute("Text") }; break;
            }
            c.Name = e.GetAttribute("Name");
            c.Visible = e.GetAttribute("Visible") != "false";
            if (c is ContainerControl cc)
                foreach (XmlElement child in e.ChildNodes.OfType<XmlElement>())
                    cc.Add(Read(child));
            return c;
        }

        public static void Save(Document doc, string path)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            var xml = new XmlDocument();
            XmlElement root = xml.CreateElement("Document");
            xml.AppendChild(root);
            foreach (Page p in doc.Pages)
                root.AppendChild(Write(xml, p));
            using (var w = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
                xml.Save(w);
        }

        private static XmlElement Write(XmlDocument xml, ReportControl c)
        {
            XmlElement e = xml.CreateElement(c.GetType().Name);
            e.SetAttribute("Name", c.Name);
            if (!c.Visible)
                e.SetAttribute("Visible", "false");
            if (c is TextBox tb)
                e.SetAttribute("Text", tb.Text);
            if (c is ContainerControl cc)
                foreach (ReportControl child in cc.Controls)
                    e.AppendChild(Write(xml, child));
            return e;
        }
    }
}
