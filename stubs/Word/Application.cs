// Stand-in for Microsoft.Office.Interop.Word (not available here): the application, its documents, selection and dialogs. See README.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// The application. When made Visible it shows its active document in a window of its own,
    /// unless the document's control was put in another one (as WordControl does).
    /// </summary>
    public class Application
    {
        Form window;
        bool visible;
        Document active;

        public Application()
        {
            Documents = new Documents(this);
            Dialogs = new Dialogs(this);
        }

        public Documents Documents { get; }
        public Dialogs Dialogs { get; }
        /// <summary>
        /// Always 16.0 here; Word reports the version that is installed.
        /// </summary>
        public string Version => "16.0";

        public Document ActiveDocument
        {
            get => active ?? throw new InvalidOperationException("No document is open");
            internal set
            {
                active = value;
                if (visible) Show();
            }
        }

        internal Document Active => active;
        public Selection Selection => ActiveDocument.Selection;
        public Window ActiveWindow => ActiveDocument.ActiveWindow;

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                if (value) Show();
                else window?.Hide();
            }
        }

        void Show()
        {
            var box = active?.Box;
            if (box == null || box.IsDisposed || box.Parent != null && box.Parent != window) return;
            if (window == null || window.IsDisposed)
            {
                window = new Form { Width = 900, Height = 700, StartPosition = FormStartPosition.CenterScreen };
                window.FormClosed += (s, e) => { window = null; Quit(); };
            }
            window.Text = active.Name;
            window.Controls.Clear();
            box.Dock = DockStyle.Fill;
            window.Controls.Add(box);
            window.Show();
            window.Activate();
        }

        public void Activate()
        {
            if (window != null && !window.IsDisposed) window.Activate();
        }

        public float CentimetersToPoints(float Centimeters) => Centimeters * 72f / 2.54f;
        public float PointsToInches(float Points) => Points / 72f;

        /// <summary>
        /// SaveChanges, OriginalFormat and RouteDocument are ignored and every document is closed;
        /// Word uses SaveChanges to decide whether open documents are saved or the user is asked.
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) => Quit();

        void Quit()
        {
            object missing = Type.Missing;
            foreach (var doc in new List<Document>(Documents.List))
                doc.Close(ref missing, ref missing, ref missing);
            active = null;
            var w = window;
            window = null;
            w?.Dispose();
        }
    }

    public class Documents
    {
        readonly Application app;
        internal readonly List<Document> List = new List<Document>();
        internal Documents(Application app) { this.app = app; }

        internal void Remove(Document doc)
        {
            List.Remove(doc);
            if (app.Active == doc) app.ActiveDocument = List.Count > 0 ? List[List.Count - 1] : null;
        }

        /// <summary>Opens an RTF (or plain text) file; a missing file gives an empty document with that name.</summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert,
            ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding,
            ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog,
            ref object XMLTransform)
            => Open(Convert.ToString(FileName));

        /// <summary>
        /// Like Open, this uses only FileName; ReadOnly, Format and the other arguments, which Word
        /// honours, are ignored.
        /// </summary>
        public Document OpenOld(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert,
            ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format)
            => Open(Convert.ToString(FileName));

        Document Open(string file)
        {
            var doc = new Document(app, file);
            List.Add(doc);
            app.ActiveDocument = doc;
            return doc;
        }
    }

    /// <summary>The selection of a document: the selection of its box.</summary>
    public class Selection
    {
        readonly Document doc;
        Find find;
        internal Selection(Document doc) { this.doc = doc; }

        internal Document Document => doc;
        internal void NewSearch() => find?.Forget();

        public int Start => doc.Ui(b => b.SelectionStart);
        internal int End => doc.Ui(Document.SelectionEnd);
        public Range Range => new Range(doc, Start, End);

        public Find Find => find ?? (find = new Find(null, this));
        public Fields Fields => doc.Fields;
        public InformationValues Information => new InformationValues(this);

        /// <summary>Replaces the selection with the clipboard's RTF (or text), then sits after it.</summary>
        public void Paste()
        {
            int s = Start, e = End;
            string rtf = doc.Ui(b => Try(() => Clipboard.GetData(DataFormats.Rtf) as string));
            string txt = rtf == null ? doc.Ui(b => Try(() => Clipboard.GetText())) : null;
            if (rtf == null && string.IsNullOrEmpty(txt)) rtf = Document.Copied;
            int n = doc.Replace(s, e, rtf ?? txt ?? "", rtf != null);
            doc.Select(s + n, s + n);
        }

        static string Try(Func<string> f)
        {
            try { return f(); }
            catch (Exception) { return null; }
        }

        /// <summary>Selection.Information[...]: only wdWithInTable is known.</summary>
        public class InformationValues
        {
            readonly Selection selection;
            internal InformationValues(Selection selection) { this.selection = selection; }
            /// <summary>
            /// Every other WdInformation value gives false here, where Word returns that item's own
            /// value, such as a page number.
            /// </summary>
            public bool this[WdInformation Type] => Type == WdInformation.wdWithInTable && selection.doc.InTable(selection.Start);
        }
    }

    /// <summary>The window of a document: its RichTextBox.</summary>
    public class Window
    {
        readonly Document doc;
        internal Window(Document doc) { this.doc = doc; }

        /// <summary>The handle of the control that shows the document.</summary>
        public int Hwnd => doc.Ui(b => (int)b.Handle.ToInt64());

        public void Activate()
        {
            doc.Activate();
            doc.Ui(b => { if (b.Visible) b.Focus(); });
        }

        /// <summary>Screen position and size of a range's first line.</summary>
        public void GetPoint(out int ScreenPixelsLeft, out int ScreenPixelsTop, out int ScreenPixelsWidth,
            out int ScreenPixelsHeight, object obj)
        {
            var range = (Range)obj;
            var r = doc.Ui(b =>
            {
                if (!b.Visible) throw new InvalidOperationException("The document is not shown");
                Point p = b.GetPositionFromCharIndex(range.Start), q = b.GetPositionFromCharIndex(range.End);
                int h = doc.FontAt(range.Start).Height;
                int w = q.Y == p.Y && range.End < b.TextLength ? q.X - p.X : b.ClientSize.Width - p.X;
                return new Rectangle(b.PointToScreen(p), new Size(w, h));
            });
            ScreenPixelsLeft = r.X;
            ScreenPixelsTop = r.Y;
            ScreenPixelsWidth = r.Width;
            ScreenPixelsHeight = r.Height;
        }
    }

    public class Dialogs
    {
        readonly Application app;
        internal Dialogs(Application app) { this.app = app; }
        public Dialog this[WdWordDialog Index] => new Dialog(app, Index);
    }

    /// <summary>The built-in dialogs the program opens, done with the WinForms ones. Show returns -1 for OK, 0 otherwise.</summary>
    public class Dialog
    {
        readonly Application app;
        readonly WdWordDialog kind;
        internal Dialog(Application app, WdWordDialog kind)
        {
            this.app = app;
            this.kind = kind;
        }

        /// <summary>
        /// TimeOut is ignored; in Word it closes the dialog after that time.
        /// </summary>
        public int Show(ref object TimeOut)
        {
            var doc = app.ActiveDocument;
            return doc.Ui(b => Show(doc, b)) ? -1 : 0;
        }

        bool Show(Document doc, RichTextBox box)
        {
            IWin32Window owner = box.FindForm();
            switch (kind)
            {
                case WdWordDialog.wdDialogFileSaveAs:
                    using (var dlg = new SaveFileDialog { Filter = "Word (*.doc)|*.doc|RTF (*.rtf)|*.rtf", FileName = doc.Name })
                    {
                        if (dlg.ShowDialog(owner) != DialogResult.OK) return false;
                        doc.SaveAs2(dlg.FileName);
                        return true;
                    }
                // Word's dialog sets a style's font; here the chosen font goes to the selected
                // text, or to the typing at the caret when nothing is selected.
                case WdWordDialog.wdDialogFormatDefineStyleFont:
                    using (var dlg = new FontDialog { Font = doc.FontAt(box.SelectionStart) })
                    {
                        if (dlg.ShowDialog(owner) != DialogResult.OK) return false;
                        int end = Document.SelectionEnd(box);
                        if (end > box.SelectionStart) doc.ChangeFont(box.SelectionStart, end, f => dlg.Font);
                        else box.SelectionFont = dlg.Font;
                        return true;
                    }
                case WdWordDialog.wdDialogFileDocumentLayout:
                    using (var dlg = new PageSetupDialog { PageSettings = Settings(doc.PageSetup) })
                    {
                        if (dlg.ShowDialog(owner) != DialogResult.OK) return false;
                        var ps = dlg.PageSettings;
                        const float pt = 72f / 100f;   // hundredths of an inch to points
                        doc.PageSetup.PageWidth = ps.PaperSize.Width * pt;
                        doc.PageSetup.PageHeight = ps.PaperSize.Height * pt;
                        doc.PageSetup.LeftMargin = ps.Margins.Left * pt;
                        doc.PageSetup.RightMargin = ps.Margins.Right * pt;
                        doc.PageSetup.TopMargin = ps.Margins.Top * pt;
                        doc.PageSetup.BottomMargin = ps.Margins.Bottom * pt;
                        return true;
                    }
                case WdWordDialog.wdDialogFilePrint:
                    using (var pd = new PrintDocument { DefaultPageSettings = Settings(doc.PageSetup), DocumentName = doc.Name })
                    using (var dlg = new PrintDialog { Document = pd })
                    {
                        if (dlg.ShowDialog(owner) != DialogResult.OK) return false;
                        // Only the plain text is printed, in the box's one font, page after page
                        // within the margins; Word prints the formatted document.
                        string text = box.Text;
                        int done = 0;
                        pd.PrintPage += (s, e) =>
                        {
                            e.Graphics.MeasureString(text.Substring(done), box.Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out int chars, out _);
                            e.Graphics.DrawString(text.Substring(done, chars), box.Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
                            done += Math.Max(1, chars);
                            e.HasMorePages = done < text.Length;
                        };
                        pd.Print();
                        return true;
                    }
                // Any other dialog shows nothing and reports Cancel, whereas Word opens it.
                default:
                    return false;
            }
        }

        static PageSettings Settings(PageSetup p)
        {
            const float hi = 100f / 72f;   // points to hundredths of an inch
            return new PageSettings
            {
                PaperSize = new PaperSize("Custom", (int)(p.PageWidth * hi), (int)(p.PageHeight * hi)),
                Margins = new Margins((int)(p.LeftMargin * hi), (int)(p.RightMargin * hi), (int)(p.TopMargin * hi), (int)(p.BottomMargin * hi)),
            };
        }
    }
}
