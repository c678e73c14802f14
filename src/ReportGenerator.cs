// The program's report wrapper (its source is not in the first commit; written anew from its callers in
// Report.cs and Marker/ResultPrinter.cs): one template file with its data sources, on top of the reporting
// library's report manager and file slot.
using System.IO;
using System.Windows.Forms;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.Serialization;
using PerpetuumSoft.Reporting.View;

namespace SelvaRa
{
    public class ReportGenerator : FileReportSlot
    {
        private readonly ReportManager manager = new ReportManager();

        public ReportGenerator()
        {
            manager.Reports.Add(this);
        }

        public ObjectPointerCollection DataSources => manager.DataSources;

        /// <summary>Loads the template at path; a missing file gives an empty template.</summary>
        public void LoadTemplate(string path)
        {
            FilePath = path;
            ReportName = Path.GetFileNameWithoutExtension(path);
            Template = TemplateSerializer.Load(path);
        }

        /// <summary>
        /// Opens the template editor; on OK saves the template to file when that is a full path, else to the
        /// file it was loaded from (callers pass either the path or just the template's name).
        /// </summary>
        public void DesignTemplate(string file = "")
        {
            if (Template == null)
                Template = TemplateSerializer.Load(FilePath);
            string path = Path.IsPathRooted(file ?? "") ? file : FilePath;
            using (var f = new DesignerForm(Template))
            {
                if (f.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(path))
                    TemplateSerializer.Save(Template, path);
            }
        }
    }
}
