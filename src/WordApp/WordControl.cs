using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

namespace SelvaRa.WordApp
{
    /// <summary>
    /// Shows a document in a form. Navigate and LoadDocument open a working copy of a file (a
    /// bare template name is looked for in Templates\ beside the program); AfterRunWord is raised
    /// once the document is ready, after the control is shown.
    /// </summary>
    public class WordControl : UserControl
    {
        const string BlankRtf = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Times New Roman;}}\f0\fs24 }";
        Control view;

        public WordControl()
        {
            BackColor = Color.White;
        }

        public WordControl(IContainer container) : this()
        {
            container?.Add(this);
        }

        public event EventHandler AfterRunWord;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Microsoft.Office.Interop.Word.Application oWordApp { get; private set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Document oWordDoc { get; private set; }

        /// <summary>The working copy: the document is saved there.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TemplateFileName { get; private set; }

        /// <summary>Opens a copy of a template name, a path, or a blank document for "".</summary>
        public void Navigate(string file)
        {
            LoadDocument(FindTemplate(file));
        }

        static string FindTemplate(string file)
        {
            if (string.IsNullOrEmpty(file) || File.Exists(file)) return file;
            foreach (string dir in new[] { PublicVars.CurDir, Program.ExeDir })
            {
                string path = Path.Combine(dir ?? "", "Templates", file);
                if (File.Exists(path)) return path;
            }
            Trace.WriteLine("WordControl: template not found, blank document used: " + file);
            return "";
        }

        /// <summary>Opens a copy of the file (a blank document when there is none).</summary>
        public void LoadDocument(string file)
        {
            CloseDocument();
            TemplateFileName = Path.Combine(Path.GetTempPath(), "SelvaRa_" + Guid.NewGuid().ToString("N") + ".doc");
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
                File.Copy(file, TemplateFileName, true);
            else
                File.WriteAllText(TemplateFileName, BlankRtf);
            if (oWordApp == null)
                oWordApp = new Microsoft.Office.Interop.Word.Application();
            object name = TemplateFileName, m = Type.Missing;
            oWordDoc = oWordApp.Documents.Open(ref name, ref m, ref m, ref m, ref m, ref m, ref m, ref m,
                ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m);
            view = FromHandle(new IntPtr(oWordDoc.ActiveWindow.Hwnd));
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
            if (IsHandleCreated)
                BeginInvoke(new Action(RaiseAfterRun));
            else
                HandleCreated += RaiseWhenShown;
        }

        void RaiseWhenShown(object sender, EventArgs e)
        {
            HandleCreated -= RaiseWhenShown;
            BeginInvoke(new Action(RaiseAfterRun));
        }

        void RaiseAfterRun()
        {
            if (oWordDoc != null) AfterRunWord?.Invoke(this, EventArgs.Empty);
        }

        void CloseDocument()
        {
            if (oWordDoc == null) return;
            Controls.Remove(view);
            object no = false, m = Type.Missing;
            oWordDoc.Close(ref no, ref m, ref m);
            oWordDoc = null;
            try { File.Delete(TemplateFileName); }
            catch (IOException) { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) CloseDocument();
            base.Dispose(disposing);
        }
    }
}
