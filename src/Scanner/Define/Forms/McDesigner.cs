/*
 * Edits a McTemplate on a paint surface that shows one McPage at a time, with rulers, scroll bars,
 * page tabs, a context menu and named actions. Mouse input goes to the current MainMouseMode.
 * Painting, zoom, scrolling and coordinate conversion go through a ViewController, which ResetView
 * rebuilds when the document is replaced. Edits land on a CommandStack for undo, and nested
 * BeginCommand/EndCommand calls group them into one CompositeCommand. UpdateView flushes pending
 * property edits, sets flags on the shared toolsArgs and invalidates the controller, whose
 * NeedInvalidate event drives InvalidatePaintBox. Saving checks page images and field overlaps,
 * copies images beside the template and writes XML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelvaRa.Common;
using SelvaRa.Scanner.Commands;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Forms;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;
using McScanner;
using PmtSoft.Windows.Forms;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using IContainerControl = SelvaRa.Scanner.Define.Objects.IContainerControl;

namespace SelvaRa.Scanner.Define.Forms
{
    /// <summary>
    /// Implements IMcMainService and IMeasureUnitService itself and hands itself out through
    /// IServiceProvider.GetService, so callers asking for either service receive this designer.
    /// </summary>
    [ToolboxBitmap(typeof(McDesigner), "ReportDesigner.bmp")]
    public class McDesigner : UserControl, IMcMainService, IServiceProvider, IMeasureUnitService
    {
        private Action aboutAction;
        private Action actualSizeAction;
        private Action copyObjectsAction;
        private Action deleteObjectsAction;
        private Action deletePageAction;
        private ActionCollection actions;
        private Action addPageAction;
        private Action newDocumentAction;
        private Action openAction;
        private ControlLocalizer cl; 
        private CommandStack commands;
        private IContainer components;
        /// <summary>
        /// The open command group. It is non-null only between an outermost BeginCommand and its
        /// matching EndCommand, and AddCommand routes commands into it while it exists.
        /// </summary>
        private CompositeCommand compositeCommnad;
        private MainPageTab designerPageTab;
        private string docFileName;
        private McTemplate document;
        private McField dragTextBox = null;
        private HelpProvider helpProvider;
        private HRuler hRuler;
        private HScrollBar hScrollBar;
        /// <summary>
        /// Nesting depth of BeginCommand calls. The open group is pushed onto the stack and dropped
        /// only when this returns to zero.
        /// </summary>
        private int inCommand;
        /// <summary>
        /// Command-stack position seen by the last UpdateView. It is compared with
        /// commands.Position so that DocumentChanged is flagged only when the stack has moved,
        /// including after undo and redo.
        /// </summary>
        private int lastPos;
        private MainMouseMode mouseMode;
        private PmtContextMenu mouseModeMenu;
        /// <summary>
        /// Maps each control name to the first control found with it. MakeNameList rebuilds it from
        /// all pages.
        /// </summary>
        private Hashtable nameList;
        /// <summary>
        /// Controls whose name was already in nameList while the map was being built.
        /// RenameBadNames gives each of them a fresh name.
        /// </summary>
        private ArrayList badNames;
        /// <summary>
        /// Set for a document that has never been written or whose page image was replaced. While
        /// it is set, IsModified reports true even if the command stack is unchanged.
        /// </summary>
        private bool newFile;
        private Splitter pageTabSplitter;
        private Action pageWidthAction;
        private Action panModeAction;
        private Action redoAction;
        private Action saveAction;
        private Action saveAsAction;
        private Action selectModeAction;
        public PaintBox paintBox;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private MenuItem copyMenuItem;
        private MenuItem panPopUpMenuItem;
        private Action pasteObjectsAction;
        private Action showGridAction;
        private Action showRulersAction;
        private Action snapToGridAction;
        private Action undoAction;
        /// <summary>
        /// Collects ChangePropertyCommand entries from ObjectPropertyChanged until the next
        /// UpdateView adds them as a single undo step.
        /// </summary>
        private CompositeCommand propsUpdate;
        private SelectionGroup selection;
        private MenuItem addMenuItem;
        private Action wholePageAction;
        private Action zoomInModeAction;
        private Action zoomOutModeAction;
        private bool showRulers;
        private int[] standardZooms;
        private IMainToolCollection tools;
        /// <summary>
        /// Flags gathered between tool refreshes. UpdateTools passes this instance to every tool
        /// and then replaces it with a fresh one.
        /// </summary>
        private MainToolArgs toolsArgs;
        private ToolTip toolTip;
        private ViewController viewController;
        private VRuler vRuler;
        private VScrollBar vScrollBar;
        private MenuItem pasteMenuItem;
        private PmtContextMenu zoomMenu;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem changeImageMenuItem;
        private MenuItem deleteMenuItem;
        /// <summary>
        /// Set only by the context menu's paste item, so that a single pasted control is placed at
        /// pasteLoc. PasteFromClipboard clears it again.
        /// </summary>
        private bool pasteMenu;
        public bool ShowContextMenu = true;
        /// <summary>
        /// Paint-box client position of the last right-click. It is converted to page coordinates
        /// when pasting from the context menu.
        /// </summary>
        private Point pasteLoc = Point.Empty;

        /// <summary>
        /// The order of calls matters. Fields are set before InitializeComponent creates the child
        /// controls, and InitDesigner then hooks events on those controls. PrepareActions needs the
        /// menus and the zoom list, and ResetView needs paintBox and the actions for its first
        /// refresh.
        /// </summary>
        public McDesigner()
        {
            showRulers = false;
            tools = new IMainToolCollection();
            mouseMode = MainMouseMode.Pan;
            selection = new SelectionGroup();
            actions = new ActionCollection();
            commands = new CommandStack();
            // Zoom percentages offered in the zoom menu. Each becomes an action named "Zoom" plus
            // the number, and ZoomEvent and UpdateActions rely on that naming.
            standardZooms = new[]
            {
                25,
                50,
                75,
                100,
                125,
                150,
                200,
                300,
                500,
            };
            propsUpdate = null;
            nameList = new Hashtable();
            badNames = new ArrayList();
            newFile = false;
            docFileName = string.Empty;
            compositeCommnad = null;
            inCommand = 0;
            toolsArgs = new MainToolArgs();
            lastPos = -1;
            InitializeComponent();
            SetStyle(ControlStyles.Selectable, true);
            InitDesigner();
            PrepareActions();
            ResetView();
            var pmg = new PmtGraphicMenu();
            // The graphic menu gets a different font only for one code table value. Both context
            // menus are then prepared with it.
            if (StringFunctions.LowerCase(PubVars.CodeTable) == "abc")
                pmg.Font = new Font("_tahoma", 8);
            pmg.Init(mouseModeMenu);
            pmg.Init(zoomMenu);
        }

        public ActionCollection Actions
        {
            get { return actions; }
        }

        [Browsable(false)]
        public virtual McPage CurrentPage
        {
            // Indexes Pages directly with PageNumber, so it relies on the controller keeping
            // PageNumber inside the page list. It is null only when there is no document.
            get
            {
                if (Document == null)
                    return null;
                return Document.Pages[PageNumber];
            }
        }

        [Browsable(false)]
        public virtual McTemplate Document
        {
            get { return document; }
            set
            {
                // Assigning the same instance does nothing. Any other value, including null,
                // rebuilds the view and clears undo history through ResetView.
                if (document != value)
                {
                    document = value;
                    ResetView();
                }
            }
        }

        internal bool GridEnabled
        {
            get
            {
                if (Document == null)
                {
                    return false;
                }
                return Document.SnapToGrid == Bool.Yes;
            }
        }

        internal bool GridShowed
        {
            get
            {
                if (Document == null)
                {
                    return false;
                }
                return Document.ShowGrid == Bool.Yes;
            }
        }

        internal float GridStep
        {
            get
            {
                if (Document == null)
                {
                    // 0.2 is used when there is no document, so arrow-key panning still has a
                    // step.
                    return 0.2f;
                }
                return Document.GridStep;
            }
        }

        [Browsable(false)]
        public bool IsModified
        {
            get
            {
                // True when the command stack reports unsaved changes or the document has never
                // been written.
                if (commands.IsModified())
                {
                    return true;
                }
                return newFile;
            }
        }

        [Browsable(false)]
        [DefaultValue(typeof (PanMouseMode), "Pan")]
        internal MainMouseMode MouseMode
        {
            get { return mouseMode; }
            set
            {
                if (mouseMode != value)
                {
                    // Stores a clone of the given mode rather than the passed instance, binds the
                    // clone to this designer and refreshes the view.
                    mouseMode = value.Clone();
                    mouseMode.Designer = this;
                    UpdateView();
                }
            }
        }

        [Browsable(false)]
        internal Hashtable NameList
        {
            get
            {
                // Each read rebuilds the map from every page before returning it.
                MakeNameList();
                return nameList;
            }
        }

        Unit IMeasureUnitService.MeasureUnit
        {
            get
            {
                // Falls back to millimetres when no document is loaded.
                if (Document != null)
                {
                    return Document.MetricUnit;
                }
                return Unit.Millimeter;
            }
        }

        McControl IMcMainService.ReportControl
        {
            get { return Selection.Main; }
        }

        [Browsable(false)]
        public int PageNumber
        {
            get { return ViewController.PageNumber; }
            // Changing the page also selects that page, which replaces any control selection, and
            // flags a selection change for the tools.
            set
            {
                if (PageNumber != value)
                {
                    ViewController.PageNumber = value;
                    Selection.SelectedObject = CurrentPage;
                    toolsArgs.SelectionChange = true;
                    UpdateView();
                }
            }
        }

        [Browsable(false)]
        public SelectionGroup Selection
        {
            get { return selection; }
        }

        [DefaultValue(true)]
        public bool ShowRulers
        {
            get { return showRulers; }
            set
            {
                if (showRulers != value)
                {
                    showRulers = value;
                    vRuler.Visible = ShowRulers;
                    hRuler.Visible = ShowRulers;
                }
            }
        }

        [Browsable(false)]
        public IMainToolCollection Tools
        {
            get { return tools; }
        }

        [Category("Behavior")]
        internal ViewController ViewController
        {
            get { return viewController; }
            set
            {
                // Null is rejected. The NeedInvalidate handler moves from the old controller to
                // the new one, so only the current controller triggers repaints of this control.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                if (value != viewController)
                {
                    if (viewController != null)
                    {
                        viewController.NeedInvalidate -= InvalidatePaintBox;
                    }
                    viewController = value;
                    if (viewController != null)
                    {
                        viewController.NeedInvalidate += InvalidatePaintBox;
                    }
                    UpdateView();
                }
            }
        }

        [Browsable(false)]
        public Zoom Zoom
        {
            get { return ViewController.Zoom; }
            set { ViewController.Zoom = value; }
        }

        private void ActualSizeEvent(object sender, EventArgs e)
        {
            ViewController.Zoom = new Zoom(1);
        }

        /// <summary>
        /// Inside a BeginCommand/EndCommand block the command joins the open group. Otherwise it
        /// becomes its own undo step.
        /// </summary>
        internal void AddCommand(Command cmd)
        {
            if (compositeCommnad == null)
            {
                commands.Add(cmd);
            }
            else
            {
                compositeCommnad.Commands.Add(cmd);
            }
        }

        /// <summary>
        /// Walks a control and, for containers, their children recursively. The first control to
        /// claim a name keeps it in nameList, and every later control with the same name goes to
        /// badNames. Example: two fields both named "field1" on separate pages leave the one met
        /// first in nameList and put the other in badNames.
        /// </summary>
        private void AddNames(McControl inContainer)
        {
            IContainerControl inContainer2 = inContainer as IContainerControl;
            if (nameList.Contains(inContainer.Name))
            {
                badNames.Add(inContainer);
            }
            else
            {
                nameList.Add(inContainer.Name, inContainer);
            }
            if (inContainer2 != null)
            {
                foreach (McControl c in inContainer2.Controls)
                {
                    if (c is IContainerControl)
                    {
                        AddNames(c);
                    }
                    else if (!nameList.Contains(c.Name))
                    {
                        nameList.Add(c.Name, c);
                    }
                    else
                    {
                        badNames.Add(c);
                    }
                }
            }
        }

        /// <summary>
        /// Names the page after its type name with the first letter lowered, numbered by
        /// GetNewName. It gets the next PageOrder, which is the page count before adding. The page
        /// is added first, and then the insertion and the page switch are recorded as one undo step
        /// holding the new and old page numbers. Nothing happens if the page reports CreateError.
        /// </summary>
        public void AddPage()
        {
            int num = PageNumber;
            var p = new McPage("");
            if (!p.CreateError)
            {
                p.Name = GetNewName(StringFunctions.LowerCase(p.GetType().Name.Substring(0, 1)) + p.GetType().Name.Substring(1));
                p.PageOrder = Document.Pages.Count;
                Document.Pages.Add(p);
                BeginCommand();
                AddCommand(new AddCommand(p, Document.Pages, Document.Pages.Count - 1));
                AddCommand(new ChangePropertyCommand(this, "PageNumber", Document.Pages.Count - 1, num));
                EndCommand();
                // Shows the new page, which through the PageNumber setter also selects it.
                PageNumber = Document.Pages.Count - 1;
            }
        }

        private void AddPageEvent(object sender, EventArgs e)
        {
            AddPage();
        }

        public void AttachDocument(string fileName, McTemplate document)
        {
            docFileName = fileName;
            Document = document;
        }

        /// <summary>
        /// Creates a group only at the outermost level and counts the depth. Every call must be
        /// matched by EndCommand, as the try/finally pairs in this class do.
        /// </summary>
        internal void BeginCommand()
        {
            if (compositeCommnad == null)
            {
                compositeCommnad = new CompositeCommand();
            }
            inCommand++;
        }

        /// <summary>
        /// Records a z-order change that has already been made as one undo step: removal from the
        /// old index and insertion at the control's current index.
        /// </summary>
        private void ChageZOrderCommand(McControl r, int oldPos)
        {
            BeginCommand();
            AddCommand(new DeleteCommand(r, (r.Parent as IContainerControl).Controls, oldPos));
            AddCommand(new AddCommand(r, (r.Parent as IContainerControl).Controls, GetReportControlPos(r)));
            EndCommand();
            UpdateView();
        }

        private void CheckDocument()
        {
            if (Document == null)
            {
                throw new InvalidOperationException("Document is null.");
            }
        }

        /// <summary>
        /// Returns true when the name is not yet used by any control, after rebuilding the name
        /// map.
        /// </summary>
        internal bool CheckExistName(string objectName)
        {
            MakeNameList();
            return !nameList.Contains(objectName);
        }

        /// <summary>
        /// On each page, pairs every McField with every other field on that page and intersects
        /// their rectangles. An intersection at least 2 units wide and more than 2 units tall
        /// counts as an overlap. The first field of each pair is collected, so both fields of an
        /// overlap appear, once per partner. Example: 10 by 10 fields at (0,0) and (5,5) intersect
        /// in 5 by 5, so both are listed.
        /// </summary>
        private List<McField> checkFieldOverlap()
        {
            List<McField> ret = new List<McField>();
            foreach (McPage p in Document.Pages)
            {
                var ff = p.Controls.OfType<McField>();
                ret.AddRange(ff.SelectMany(f1 => ff, (f1, f2) => new { f1, f2 })
                    .Select(a => new { a, rec = RectangleF.Intersect(new RectangleF((PointF)a.f1.Location, (SizeF)a.f1.Size), new RectangleF((PointF)a.f2.Location, (SizeF)a.f2.Size)) })
                    .Where(a => a.a.f1 != a.a.f2 && a.rec.Size.Width >= 2 && a.rec.Height > 2)
                    .Select(a => a.a.f1));
            }
            return ret;
        }

        /// <summary>
        /// Returns true when the caller may go on, for example to open or create another document.
        /// With nothing modified or no document it returns true at once. No returns true and Cancel
        /// returns false. Yes first checks that every page image loads as a LockBitmap and returns
        /// false on the first failure.
        /// </summary>
        public bool CheckSaveDocument()
        {
            if (!IsModified || Document == null)
            {
                return true;
            }
            var msgr = MsgBox.Show("Mẫu chưa lưu, có lưu lại?", PubVars.ProNameBrief, MsgBoxButton.YesNoCancel, MsgBoxIcon.Question);
            if (msgr == DialogResult.Yes)
            {
                foreach (McPage p in Document.Pages)
                {
                    try
                    {
                        new LockBitmap(p.ImageFile);
                    }
                    catch
                    {
                        MsgBox.Show("File ảnh bị lỗi " + p.ImageFile + "\nChọn file ảnh từ 256 màu trỏ lên!");
                        return false;
                    }
                }
                SaveDocument();
                // The save may end without writing, for example when Save As is cancelled. The
                // template then stays modified and the caller is told not to continue.
                return !IsModified;
            }
            return !(msgr == DialogResult.Cancel);
        }

        /// <summary>
        /// After localization the action texts are redone and the tools are told the selection
        /// changed, so they refresh.
        /// </summary>
        private void cl_Localize(object sender, System.EventArgs e)
        {
            LocalizeTexts();
            toolsArgs.SelectionChange = true;
            UpdateView();
        } 

        private void CopyObjectsEvent(object sender, EventArgs e)
        {
            CopyToClipboard();
        }

        /// <summary>
        /// Serializes only the main selection, wrapped in an McClipboard, to XML text on the system
        /// clipboard. PasteFromClipboard reads that same text format back. Nothing happens with an
        /// empty selection.
        /// </summary>
        private void CopyToClipboard()
        {
            if (!Selection.IsEmpty)
            {
                var clp = new McClipboard();
                foreach (McControl r in Selection.MainSelection)
                {
                    clp.Controls.Add(r);
                }
                using (var writer = new StringWriter())
                {
                    new XmlSerializationManager().Serialize(clp, writer);
                    Clipboard.SetDataObject(writer.GetStringBuilder().AsString());
                }
            }
        }

        private void DeleteObjectsEvent(object sender, EventArgs e)
        {
            DeleteSelectedObjects();
        }

        /// <summary>
        /// Throws when only one page remains. The page is removed first, and if it was the last one
        /// PageNumber steps back to the new last index. PageOrder values above the removed one drop
        /// by one to close the gap: orders 0,1,2 with 1 removed become 0,1. The page switch and the
        /// deletion at the original index are then recorded as one undo step.
        /// </summary>
        public void DeletePage()
        {
            if (Document.Pages.Count == 1)
            {
                throw new Exception("Don't delete last page in document");
            }
            int num = PageNumber;
            int pageOrder = Document.Pages[PageNumber].PageOrder;
            McPage p = Document.Pages[PageNumber];
            Document.Pages.RemoveAt(PageNumber);
            if (PageNumber > Document.Pages.Count - 1)
            {
                PageNumber = Document.Pages.Count - 1;
            }
            foreach (McPage p2 in Document.Pages)
            {
                if (p2.PageOrder > pageOrder)
                {
                    p2.PageOrder--;
                }
            }
            BeginCommand();
            AddCommand(new ChangePropertyCommand(this, "PageNumber", PageNumber, num));
            AddCommand(new DeleteCommand(p, Document.Pages, num));
            EndCommand();
            // The index may now point at the page that followed the deleted one, so that page is
            // selected explicitly.
            Selection.SelectedObject = Document.Pages[PageNumber];
            toolsArgs.SelectionChange = true;
            UpdateView();
        }

        private void DeletePageEvent(object sender, EventArgs e)
        {
            DeletePage();
        }

        /// <summary>
        /// Throws on an empty selection, and pages in the selection are skipped. Each removed
        /// control is recorded at its former index. Every remaining control on that page with a
        /// higher FieldNum moves down by one, keeping the numbers contiguous: fields 0,1,2,3 with 1
        /// removed become 0,1,2. The loop casts every page child and the removed control to
        /// McField, so pages are expected to hold only fields.
        /// </summary>
        public void DeleteSelectedObjects()
        {
            if (Selection.IsEmpty)
                throw new InvalidOperationException("Selection is empty");
            BeginCommand();
            foreach (McControl r in Selection.MainSelection)
            {
                if (!(r is McPage))
                {
                    var p = r.Parent as McPage;
                    int i = p.Controls.IndexOf(r);
                    p.Controls.RemoveAt(i);
                    foreach (McControl obj in p.Controls)
                        if ((obj as McField).FieldNum > (r as McField).FieldNum) (obj as McField).FieldNum--;

                    AddCommand(new DeleteCommand(r, p.Controls, i));
                }
            }
            EndCommand();
            Selection.SelectedObject = Document.Pages[PageNumber];
            toolsArgs.SelectionChange = true;
            toolsArgs.DocumentChanged = true;
            toolsArgs.UpdateView = true;
            UpdateView();
        }

        /// <summary>
        /// The guard avoids setting PageNumber again when UpdatePageTabs has just moved the tab
        /// index to match.
        /// </summary>
        private void designerPageTab_IndexChanged(object sender, EventArgs e)
        {
            if (PageNumber != designerPageTab.Index)
            {
                PageNumber = designerPageTab.Index;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows the document itself as the selected object.
        /// </summary>
        private void DocumentPropertiesEvent(object sender, EventArgs e)
        {
            Selection.SelectedObject = Document;
            toolsArgs.SelectionChange = true;
            UpdateView();
        }

        /// <summary>
        /// Only the outermost call ends the group. It pushes the group onto the stack when it holds
        /// at least one command, then drops it. Example: with two nested BeginCommand calls and one
        /// AddCommand, the first EndCommand pushes nothing and the second pushes one composite. An
        /// empty group is dropped without creating an undo step.
        /// </summary>
        internal void EndCommand()
        {
            inCommand--;
            if (compositeCommnad != null)
            {
                if (compositeCommnad.Commands.Count != 0)
                {
                    if (inCommand == 0)
                    {
                        commands.Add(compositeCommnad);
                    }
                }
            }
            if (inCommand == 0)
            {
                compositeCommnad = null;
            }
        }

        /// <summary>
        /// Converts a paint-box client point to screen coordinates.
        /// </summary>
        internal Point FromDesignerToScreen(Point p)
        {
            return paintBox.PointToScreen(p);
        }

        /// <summary>
        /// Lowercases the first letter. For templates it then returns the first name with a numeric
        /// suffix, counting up from 1, that no control uses: "McPage" with "mcPage1" taken gives
        /// "mcPage2". For other documents the lowered prefix comes back unchanged. An empty prefix
        /// throws in Substring.
        /// </summary>
        internal string GetNewName(string prefix)
        {
            prefix = StringFunctions.LowerCase(prefix.Substring(0, 1)) + prefix.Substring(1);
            if (Document.IsTemplate)
            {
                MakeNameList();
                for (int i = 1; i < int.MaxValue; i++)
                {
                    string str = prefix + (i).AsString();
                    if (!nameList.ContainsKey(str))
                    {
                        return str;
                    }
                }
            }
            return prefix;
        }

        /// <summary>
        /// Index of the control inside its container's list, the position the z-order commands use.
        /// </summary>
        private int GetReportControlPos(McControl control)
        {
            return (control.Parent as IContainerControl).Controls.IndexOf(control);
        }

        /// <summary>
        /// A left double-click on the horizontal ruler toggles both rulers.
        /// </summary>
        private void hRuler_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && (e.Clicks == 2))
            {
                ShowRulers = !ShowRulers;
            }
        }

        /// <summary>
        /// The controller owns the scroll position. The scroll bars only forward new values, and
        /// UpdateScrollBars refreshes them from it.
        /// </summary>
        private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            ViewController.HScrollBarPosition = e.NewValue;
        }

        /// <summary>
        /// Wires selection changes, wheel events on the whole control and page-tab clicks. The
        /// paint-box events are wired in InitializeComponent.
        /// </summary>
        private void InitDesigner()
        {
            selection.Changed += SelectionChanged;
            MouseWheel += paintBox_MouseWheel;
            designerPageTab.IndexChanged += designerPageTab_IndexChanged;
            McControl.Register();
        }

        /// <summary>
        /// Builds the layout. paintBox fills panel2 between the docked rulers and the right scroll
        /// bar, and panel3 at the bottom holds the page tabs, splitter and horizontal scroll bar.
        /// Rulers start hidden, matching showRulers, and both scroll bars stay disabled until
        /// UpdateScrollBars enables them. Only the change-image item gets its Click handler here;
        /// the add, copy, paste and delete items are wired in PrepareMouseModeMenu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.paintBox = new SelvaRa.Scanner.Define.Forms.PaintBox();
            this.vRuler = new SelvaRa.Scanner.Define.Forms.VRuler();
            this.hRuler = new SelvaRa.Scanner.Define.Forms.HRuler();
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            this.panel3 = new System.Windows.Forms.Panel();
            this.hScrollBar = new System.Windows.Forms.HScrollBar();
            this.pageTabSplitter = new System.Windows.Forms.Splitter();
            this.panel4 = new System.Windows.Forms.Panel();
            this.designerPageTab = new SelvaRa.Scanner.Define.Forms.MainPageTab();
            this.mouseModeMenu = new PmtSoft.Windows.Forms.PmtContextMenu();
            this.addMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.copyMenuItem = new System.Windows.Forms.MenuItem();
            this.pasteMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.deleteMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.changeImageMenuItem = new System.Windows.Forms.MenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.zoomMenu = new PmtSoft.Windows.Forms.PmtContextMenu();
            this.panPopUpMenuItem = new System.Windows.Forms.MenuItem();
            this.cl = new SelvaRa.Scanner.Tools.ControlLocalizer(this.components);
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.paintBox);
            this.panel2.Controls.Add(this.vRuler);
            this.panel2.Controls.Add(this.hRuler);
            this.panel2.Controls.Add(this.vScrollBar);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(512, 279);
            this.panel2.TabIndex = 1;
            // 
            // paintBox
            // 
            this.paintBox.AllowDrop = true;
            this.paintBox.BackColor = System.Drawing.SystemColors.GrayText;
            this.paintBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paintBox.Location = new System.Drawing.Point(24, 24);
            this.paintBox.Name = "paintBox";
            this.paintBox.Size = new System.Drawing.Size(467, 234);
            this.paintBox.TabIndex = 0;
            this.paintBox.DragOver += new System.Windows.Forms.DragEventHandler(this.paintBox_DragOver);
            this.paintBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.paintBox_MouseDown);
            this.paintBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.paintBox_MouseMove);
            this.paintBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.paintBox_DragDrop);
            this.paintBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.paintBox_DragEnter);
            this.paintBox.Resize += new System.EventHandler(this.paintBox_Resize);
            this.paintBox.Paint += new System.Windows.Forms.PaintEventHandler(this.paintBox_Paint);
            this.paintBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.paintBox_MouseUp);
            this.paintBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.paintBox_KeyDown);
            // 
            // vRuler
            // 
            this.vRuler.Divisions = 0;
            this.vRuler.Dock = System.Windows.Forms.DockStyle.Left;
            this.vRuler.FarMargin = 0F;
            this.vRuler.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.vRuler.Location = new System.Drawing.Point(0, 24);
            this.vRuler.Name = "vRuler";
            this.vRuler.NearMargin = 0F;
            this.vRuler.PageLenght = 0F;
            this.vRuler.SelectionEnd = 0F;
            this.vRuler.SelectionStart = 0F;
            this.vRuler.Size = new System.Drawing.Size(24, 234);
            this.vRuler.StartPage = 0F;
            this.vRuler.Step = 0F;
            this.vRuler.TabIndex = 5;
            this.vRuler.UnitSize = 0F;
            this.vRuler.Visible = false;
            // 
            // hRuler
            // 
            this.hRuler.Divisions = 0;
            this.hRuler.Dock = System.Windows.Forms.DockStyle.Top;
            this.hRuler.FarMargin = 0F;
            this.hRuler.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.hRuler.FreeSpace = 24;
            this.hRuler.Location = new System.Drawing.Point(0, 0);
            this.hRuler.Name = "hRuler";
            this.hRuler.NearMargin = 0F;
            this.hRuler.PageLenght = 0F;
            this.hRuler.SelectionEnd = 0F;
            this.hRuler.SelectionStart = 0F;
            this.hRuler.Size = new System.Drawing.Size(491, 24);
            this.hRuler.StartPage = 15F;
            this.hRuler.Step = 0F;
            this.hRuler.TabIndex = 4;
            this.hRuler.UnitSize = 0F;
            this.hRuler.Visible = false;
            this.hRuler.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hRuler_MouseDown);
            // 
            // vScrollBar
            // 
            this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar.Enabled = false;
            this.vScrollBar.LargeChange = 1;
            this.vScrollBar.Location = new System.Drawing.Point(491, 0);
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Size = new System.Drawing.Size(17, 258);
            this.vScrollBar.TabIndex = 1;
            this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.hScrollBar);
            this.panel3.Controls.Add(this.pageTabSplitter);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.designerPageTab);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 258);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(508, 17);
            this.panel3.TabIndex = 0;
            // 
            // hScrollBar
            // 
            this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hScrollBar.Enabled = false;
            this.hScrollBar.LargeChange = 1;
            this.hScrollBar.Location = new System.Drawing.Point(181, 0);
            this.hScrollBar.Name = "hScrollBar";
            this.hScrollBar.Size = new System.Drawing.Size(310, 17);
            this.hScrollBar.TabIndex = 1;
            this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
            // 
            // pageTabSplitter
            // 
            this.pageTabSplitter.Location = new System.Drawing.Point(176, 0);
            this.pageTabSplitter.MinExtra = 100;
            this.pageTabSplitter.MinSize = 85;
            this.pageTabSplitter.Name = "pageTabSplitter";
            this.pageTabSplitter.Size = new System.Drawing.Size(5, 17);
            this.pageTabSplitter.TabIndex = 2;
            this.pageTabSplitter.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(491, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(17, 17);
            this.panel4.TabIndex = 0;
            // 
            // designerPageTab
            // 
            this.designerPageTab.Dock = System.Windows.Forms.DockStyle.Left;
            this.designerPageTab.Location = new System.Drawing.Point(0, 0);
            this.designerPageTab.MinTabWidth = 50;
            this.designerPageTab.Name = "designerPageTab";
            this.designerPageTab.Size = new System.Drawing.Size(176, 17);
            this.designerPageTab.TabIndex = 3;
            this.designerPageTab.Tabs = new string[] {
        "page1"};
            // 
            // mouseModeMenu
            // 
            this.mouseModeMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.addMenuItem,
            this.menuItem1,
            this.copyMenuItem,
            this.pasteMenuItem,
            this.menuItem2,
            this.deleteMenuItem,
            this.menuItem3,
            this.changeImageMenuItem});
            // 
            // addMenuItem
            // 
            this.addMenuItem.Index = 0;
            this.addMenuItem.Text = "Thêm vùng";
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Index = 2;
            this.copyMenuItem.Text = "Chép vùng";
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Index = 3;
            this.pasteMenuItem.Text = "Dán vùng";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 4;
            this.menuItem2.Text = "-";
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Index = 5;
            this.deleteMenuItem.Text = "Xóa vùng";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 6;
            this.menuItem3.Text = "-";
            // 
            // changeImageMenuItem
            // 
            this.changeImageMenuItem.Index = 7;
            this.changeImageMenuItem.Text = "Thay đổi ảnh mẫu";
            this.changeImageMenuItem.Click += new System.EventHandler(this.changeImageMenuItem_Click);
            // 
            // panPopUpMenuItem
            // 
            this.panPopUpMenuItem.Index = -1;
            this.panPopUpMenuItem.Text = "Pan";
            // 
            // cl
            // 
            this.cl.Control = this;
            this.cl.Section = "McDesigner";
            this.cl.Localize += new System.EventHandler(this.cl_Localize);
            // 
            // McDesigner
            // 
            this.Controls.Add(this.panel2);
            this.Name = "McDesigner";
            this.Size = new System.Drawing.Size(512, 279);
            this.VisibleChanged += new System.EventHandler(this.ReportDesigner_VisibleChanged);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Accepts only McControl subclasses, then switches the designer to an AddMouseMode for
        /// that type.
        /// </summary>
        public void InsertControl(Type type)
        {
            if (!type.IsSubclassOf(typeof (McControl)))
            {
                throw new ArgumentException("Type mast be derrived from ReportControl");
            }
            MouseMode = new AddMouseMode(type);
        }

        /// <summary>
        /// Handler for the controller's NeedInvalidate event. It flags a view update for the tools
        /// before the full refresh.
        /// </summary>
        private void InvalidatePaintBox(object sender, EventArgs args)
        {
            toolsArgs.UpdateView = true;
            InvalidatePaintBox();
        }

        /// <summary>
        /// Refreshes actions, tools, scroll bars and rulers from the controller's current state,
        /// then repaints. UpdateTools consumes toolsArgs here.
        /// </summary>
        private void InvalidatePaintBox()
        {
            UpdateActions();
            UpdateTools();
            UpdateScrollBars();
            UpdateRulers();
            paintBox.Invalidate();
        }

        /// <summary>
        /// Keeps the controller's client size in step with the paint box before asking it to
        /// invalidate.
        /// </summary>
        internal void InvalidateView()
        {
            ViewController.ClientSize = paintBox.Size;
            ViewController.Invalidate();
        }

        private void LayoutPage(McPage p)
        {
        }

        /// <summary>
        /// Action texts are looked up under this section name.
        /// </summary>
        private void LocalizeTexts()
        {
            Actions.Localize("McDesigner");
        }

        /// <summary>
        /// Requires a document. Both collections are rebuilt from scratch page by page, so earlier
        /// pages win name clashes.
        /// </summary>
        private void MakeNameList()
        {
            nameList.Clear();
            badNames.Clear();
            foreach (McPage p in Document.Pages)
            {
                AddNames(p);
            }
        }

        /// <summary>
        /// Runs only if CheckSaveDocument allows it. It sets the field directly instead of the
        /// Document property and calls ResetView itself. The empty file name sends the next save to
        /// Save As, and newFile keeps the new document counted as modified. A page with CreateError
        /// leaves the current document in place.
        /// </summary>
        public void NewDocument()
        {
            if (CheckSaveDocument())
            {
                var doc = new McTemplate
                {
                    Name = "Template"
                };
                var p = new McPage("");
                if (!p.CreateError)
                {
                    p.Name = "mcPage1";
                    doc.Pages.Add(p);
                    document = doc;
                    docFileName = string.Empty;
                    newFile = true;
                    ResetView();
                }
            }
        }

        private void NewDocumentEvent(object sender, EventArgs e)
        {
            NewDocument();
        }

        /// <summary>
        /// Without a document a NullViewController is used, so the rest of the class can call
        /// ViewController without null checks.
        /// </summary>
        private ViewController NewViewController()
        {
            if (Document != null)
            {
                return new MainViewController(document);
            }
            return new NullViewController();
        }

        void IMcMainService.ObjectBindingChanged(object component, string name, string oldValue, string newValue)
        {
        }

        /// <summary>
        /// Treats the property as already changed. A Name change is first reverted, so the
        /// control's own new name does not count as taken. It is then applied only if it is a valid
        /// identifier and unused; otherwise the old name stays and nothing is recorded. Accepted
        /// changes go into propsUpdate rather than the open group, so the Begin/End pair here adds
        /// nothing to the stack, and UpdateView later records them as one step.
        /// </summary>
        void IMcMainService.ObjectPropertyChanged(object component, string name, object oldValue, object newValue)
        {
            BeginCommand();
            try
            {
                bool b = true;
                if ((component is McControl) && (name == "Name"))
                {
                    var r = component as McControl;
                    var newName = (string)newValue;
                    r.Name = (string)oldValue;
                    if (!CheckName(newName))
                    {
                        b = false;
                    }
                    else if (!CheckExistName(newName))
                    {
                        b = false;
                    }
                    else
                    {
                        r.Name = newName;
                    }
                }
                if (b)
                {
                    if (propsUpdate == null)
                    {
                        propsUpdate = new CompositeCommand();
                    }
                    propsUpdate.Commands.Add(new ChangePropertyCommand(component, name, newValue, oldValue));
                }
            }
            finally
            {
                EndCommand();
            }
        }

        private void OpenEvent(object sender, EventArgs e)
        {
            OpenTemplate();
        }

        /// <summary>
        /// Asks to save first and stops if the user cancels. The Document setter already rebuilds
        /// the view; the second ResetView runs after the file name and newFile are updated.
        /// Deserialization errors are shown and leave the current document in place.
        /// </summary>
        private void OpenTemplate()
        {
            if (!CheckSaveDocument())
            {
                return;
            }
            var dlg = new OpenSaveTemplate(true);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Document = (McTemplate)(new XmlSerializationManager().DeSerialize(dlg.FileName));
                    docFileName = dlg.FileName;
                    newFile = false;
                    ResetView();
                }
                catch (Exception ex)
                {
                    MsgBox.Show(ex.Message, PubVars.ProNameBrief, MsgBoxButton.OK, MsgBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Replaces the document without touching the file name or the newFile flag, so a later
        /// Save writes to whatever file name was already set.
        /// </summary>
        public void OpenTemplate(McTemplate doc)
        {
            Document = doc;
            ResetView();
        }

        /// <summary>
        /// Selects the page shown by the controller when the document has pages.
        /// </summary>
        private void PagePropertiesEvent(object sender, EventArgs e)
        {
            if ((Document != null) && (Document.Pages.Count > 0))
            {
                Selection.Select(Document.Pages[ViewController.PageNumber]);
            }
            UpdateView();
        }

        private void PageWidthEvent(object sender, EventArgs e)
        {
            ViewController.Zoom = new Zoom(ZoomMode.PageWidth);
        }

        /// <summary>
        /// Hands the blank field prepared in paintBox_DragEnter to an AddMouseMode and clears the
        /// reference.
        /// </summary>
        private void paintBox_DragDrop(object sender, DragEventArgs e)
        {
            McDragData data = (McDragData)e.Data.GetData(typeof(McDragData));
            Point p = PointToClient(new Point(e.X, e.Y));
            MouseMode = new AddMouseMode(dragTextBox);
            dragTextBox = null;
        }

        /// <summary>
        /// A blank McField is prepared only for McDragData payloads. Any other payload clears it,
        /// which makes DragOver refuse the drop.
        /// </summary>
        private void paintBox_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(McDragData)))
            {
                McDragData data = (McDragData)e.Data.GetData(typeof(McDragData));
                dragTextBox = new McField()
                {
                    Text = "",
                };
            }
            else
            {
                dragTextBox = null;
            }
        }

        private void paintBox_DragOver(object sender, DragEventArgs e)
        {
            if (dragTextBox != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// pZm is one screen pixel in document units: with ScaleFactor 4 and zoom 0.5, 1/4/0.5 =
        /// 0.5. In select mode with a selection, each selected control gets the key first, and Tab
        /// cycles the selection only when no control changed. Unmodified navigation keys then page,
        /// zoom, delete, or move Escape up to the parent. When nothing is being moved, the arrow
        /// keys pan by the grid step, or by one pixel with Shift.
        /// </summary>
        private void paintBox_KeyDown(object sender, KeyEventArgs e)
        {
            bool fl = false;
            float pZm = 1 / ViewController.ScaleFactor / ViewController.Zoom.Scale;
            if (MouseMode is SelectMouseMode && !Selection.IsEmpty)
            {
                foreach (McControl r in Selection.MainSelection)
                {
                    fl |= ProcessKey(r, e);
                }
                // ProcessKey returns false for any key it does not act on, so Tab reaches this
                // switch.
                if (!fl)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Tab:
                            if (e.Shift)
                            {
                                Selection.Prev();
                            }
                            else
                            {
                                Selection.Next();
                            }
                            break;
                    }
                }

            }
            if (!e.Shift && !e.Control && !e.Alt)
            {
                switch (e.KeyCode)
                {
                    case Keys.Prior:
                        ViewController.PageUp();
                        break;
                    case Keys.Next:
                        ViewController.PageDown();
                        break;
                    case Keys.Home:
                        ViewController.PageHome();
                        break;
                    case Keys.End:
                        ViewController.PageEnd();
                        break;
                    case Keys.Escape:
                        // Escape clears the selection when there is no main control, or otherwise
                        // moves the selection up to that control's parent.
                        if (Selection.Main == null)
                            Selection.Clear();
                        else
                            Selection.Select(Selection.Main.Parent as McControl);
                        break;
                    case Keys.Delete:
                        DeleteSelectedObjects();
                        break;
                    case Keys.Add:
                        ViewController.ZoomIn();
                        break;
                    case Keys.Subtract:
                        ViewController.ZoomOut();
                        break;
                }
            }

            // Arrow panning applies when the designer is not in select mode, when nothing is
            // selected, or when the page itself is selected.
            if (!(MouseMode is SelectMouseMode) || Selection.IsEmpty || Selection.Main is McPage)
            {
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Left:
                            ViewController.PanView(GridStep, 0);
                            break;
                        case Keys.Up:
                            ViewController.PanView(0, GridStep);
                            break;
                        case Keys.Right:
                            ViewController.PanView(-GridStep, 0);
                            break;
                        case Keys.Down:
                            ViewController.PanView(0, -GridStep);
                            break;
                    }
                }
                else if (e.Shift && !e.Control && !e.Alt)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Left:
                            ViewController.PanView(pZm, 0);
                            break;
                        case Keys.Up:
                            ViewController.PanView(0, pZm);
                            break;
                        case Keys.Right:
                            ViewController.PanView(-pZm, 0);
                            break;
                        case Keys.Down:
                            ViewController.PanView(0, -pZm);
                            break;
                    }
                }
            }

            // Only moves and resizes made by ProcessKey trigger a refresh here.
            if (fl)
            {
                UpdateView();
            }
        }

        /// <summary>
        /// Focuses the paint box so key events reach paintBox_KeyDown. It also remembers the point
        /// for addMenuItem_Click before the mode sees the press.
        /// </summary>
        private void DoPaintBoxClick(MouseEventArgs e)
        {
            paintBox.Focus();
            location = e.Location;
            MouseMode.MouseDown(new MouseModeArgs(e, ModifierKeys));
            RefreshCursor();
        }

        /// <summary>
        /// Last press position in paint-box client coordinates.
        /// </summary>
        private Point location = Point.Empty;
        /// <summary>
        /// The mouse mode handles the press first. A right-click on a loaded document then opens
        /// the context menu, if ShowContextMenu allows it. Over a field, copy and delete are
        /// offered, and the field becomes the selection unless it already belongs to it, so both
        /// items act on it. Elsewhere add and change-image are offered. Paste is enabled whenever
        /// the clipboard holds any data object.
        /// </summary>
        private void paintBox_MouseDown(object sender, MouseEventArgs e)
        {
            DoPaintBoxClick(e);
            if (document != null)
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (ShowContextMenu)
                    {
                        McControl r = viewController.GetObjectAt(e.Location);
                        pasteLoc = e.Location;
                        if (!(r is McField))
                        {
                            copyMenuItem.Enabled = false;
                            deleteMenuItem.Enabled = false;
                            addMenuItem.Enabled = true;
                            changeImageMenuItem.Enabled = true;
                        }
                        else
                        {
                            addMenuItem.Enabled = false;
                            copyMenuItem.Enabled = true;
                            deleteMenuItem.Enabled = true;
                            changeImageMenuItem.Enabled = false;
                            if (!selection.Selection.Contains(r))
                            {
                                selection.Clear();
                                selection.Add(r);
                            }
                        }
                        pasteMenuItem.Enabled = (Clipboard.GetDataObject() != null);
                        mouseModeMenu.Show(paintBox, e.Location);
                    }
                }

        }

        /// <summary>
        /// The cursor is read from the mode again after each event, since handling the event can
        /// change the mode's Cursor.
        /// </summary>
        private void paintBox_MouseMove(object sender, MouseEventArgs e)
        {
            MouseMode.MouseMove(new MouseModeArgs(e, ModifierKeys));
            RefreshCursor();
        }

        private void paintBox_MouseUp(object sender, MouseEventArgs e)
        {
            MouseMode.MouseUp(new MouseModeArgs(e, ModifierKeys));
            RefreshCursor();
        }

        /// <summary>
        /// Focus moves to the paint box so later keys go there as well.
        /// </summary>
        private void paintBox_MouseWheel(object sender, MouseEventArgs e)
        {
            paintBox.Focus();
            MouseMode.MouseWheel(new MouseModeArgs(e, ModifierKeys));
        }

        /// <summary>
        /// The controller draws the page first, and the mouse mode paints on top of it.
        /// </summary>
        private void paintBox_Paint(object sender, PaintEventArgs e)
        {
            ViewController.Paint(e.Graphics);
            MouseMode.Paint(e);
        }

        /// <summary>
        /// An empty size is not passed to the controller.
        /// </summary>
        private void paintBox_Resize(object sender, EventArgs e)
        {
            if (!paintBox.Size.IsEmpty)
            {
                ViewController.ClientSize = paintBox.Size;
            }
        }

        private void PanModeEvent(object sender, EventArgs e)
        {
            MouseMode = MainMouseMode.Pan;
        }

        /// <summary>
        /// Uses count as both FieldNum and Index. Only counts 0 and 1 receive full presets:
        /// FieldNames.SBD with Number 6, or FieldNames.Made with Number 3. Both get Options 10,
        /// FieldDirection.Ngang, TypeAnswer.Chuso and a caption. Every other count keeps the
        /// field's other values.
        /// </summary>
        public void SetFieldDefault(int count, McField f)
        {
            f.FieldNum = count;

            if (count == 0)
            {
                f.FieldType = FieldNames.SBD;
                f.Number = 6;
                f.Options = 10;
                f.Direction = FieldDirection.Ngang;
                f.Type = TypeAnswer.Chuso;
                f.Text = "Số báo danh";
            }
            else if (count == 1)
            {
                f.FieldType = FieldNames.Made;
                f.Number = 3;
                f.Options = 10;
                f.Direction = FieldDirection.Ngang;
                f.Type = TypeAnswer.Chuso;
                f.Text = "Mã đề";
            }

            f.Index = count;
        }

        /// <summary>
        /// Reads XML text from the clipboard and does nothing when there is none. The target is the
        /// main selection if it is a container, else its parent, else the current page. If any
        /// pasted control rejects the parent, or the parent rejects it, nothing is added. Otherwise
        /// clashing names are renamed, each control is appended and recorded inside one undo group,
        /// and the pasted set becomes the selection. Any exception shows a message.
        /// </summary>
        private void PasteFromClipboard()
        {
            string clipText = (string)Clipboard.GetDataObject()?.GetData(typeof(string));
            StringReader reader;
            if (clipText == null || clipText == string.Empty)
            {
                return;
            }
            McClipboard clp = null;
            try
            {
                reader = new StringReader(clipText);
                clp = (McClipboard)new XmlSerializationManager().DeSerialize(reader);
                IContainerControl parent = null;
                if (!Selection.IsEmpty && Selection.Main is IContainerControl)
                {
                    parent = (IContainerControl)Selection.Main;
                }
                else if (Selection.Main != null && (Selection.Main.Parent is IContainerControl))
                {
                    parent = Selection.Main.Parent as IContainerControl;
                }
                else
                {
                    parent = Document.Pages[PageNumber];
                }
                bool valid = true;
                foreach (McControl r in clp.Controls)
                {
                    if (!r.IsValidParent(parent as McControl) || !parent.IsValidChild(r))
                    {
                        valid = false;
                        break;
                    }
                }
                if (valid)
                {
                    Selection.Clear();
                    BeginCommand();
                    try
                    {
                        // The map is rebuilt first and the pasted controls are added after it, so
                        // only names that clash with the document or with earlier pasted controls
                        // get renamed.
                        MakeNameList();
                        foreach (McControl r in clp.Controls)
                        {
                            AddNames(r);
                        }
                        var sel = new McControl[clp.Controls.Count];
                        int index = 0;
                        // count totals the controls on all pages, so pasted fields continue the
                        // numbering. With 3 and 2 controls on two pages, two pasted fields get
                        // numbers 5 and 6.
                        int count = 0;
                        foreach (McPage p in document.Pages)
                        {
                            count += p.Controls.Count;
                        }
                        foreach (McControl r in clp.Controls)
                        {
                            SetFieldDefault(count++, r as McField);

                            parent.Controls.Add(r);
                            AddCommand(new AddCommand(r, parent.Controls, parent.Controls.Count - 1));
                            sel[index++] = r;
                            // Only a single control pasted from the context menu moves to the
                            // right-click point, converted from screen to page coordinates.
                            if (clp.Controls.Count == 1 && pasteMenu)
                            {
                                r.Location = viewController.ScreenToPage((Vector)pasteLoc);
                            }
                        }
                        RenameBadNames();
                        Selection.AddRange(sel);
                        clp.Controls.Clear();
                    }
                    finally
                    {
                        EndCommand();
                    }
                }
                else
                {
                    MsgBox.Show("Tập tin mẫu bị lỗi!", PubVars.ProNameBrief);
                }
            }
            catch
            {
                MsgBox.Show("Không thể dán được từ clipboard!", PubVars.ProNameBrief);
            }
            // Reset on every path, so a later keyboard paste keeps the pasted positions.
            pasteMenu = false;
            UpdateView();
        }

        private void PasteObjectsEvent(object sender, EventArgs e)
        {
            PasteFromClipboard();
        }
          
        /// <summary>
        /// Each action registers itself in Actions under its name, and UpdateActions and the zoom
        /// handlers look actions up by those names. Each zoom percentage gets an action named
        /// "Zoom" plus the number, bound to a new zoom menu item. A separator follows the zoom
        /// items.
        /// </summary>
        private void PrepareActions()
        {
            selectModeAction = new Action(Actions, "SelectMode", "&Select", "Select mode", false, SelectModeEvent, Shortcut.F2);
            panModeAction = new Action(Actions, "PanMode", "&Pan", "Pan mode", false, PanModeEvent, Shortcut.F3);
            zoomInModeAction = new Action(Actions, "ZoomInMode", "Zoom &In", "ZoomIn", false, ZoomInModeEvent, Shortcut.F4);
            zoomOutModeAction = new Action(Actions, "ZoomOutMode", "Zoom &Out", "ZoomOut", false, ZoomOutModeEvent, Shortcut.F5);
            openAction = new Action(Actions, "Open", "&Open", "Open template", false, OpenEvent, Shortcut.CtrlO);
            saveAction = new Action(Actions, "Save", "&Save", "Save template", false, SaveEvent, Shortcut.CtrlS);
            saveAsAction = new Action(Actions, "SaveAs", "S&ave As...", "Save template as...", false, SaveAsEvent);
            undoAction = new Action(Actions, "Undo", "&Undo", "Undo", false, UndoEvent, Shortcut.CtrlZ);
            redoAction = new Action(Actions, "Redo", "&Redo", "Redo", false, RedoEvent, Shortcut.CtrlShiftZ);
            newDocumentAction = new Action(Actions, "NewDocument", "&New", "New document", false, NewDocumentEvent, Shortcut.CtrlN);
            addPageAction = new Action(Actions, "AddPage", "&Add Page", "Add new page", false, AddPageEvent);
            deletePageAction = new Action(Actions, "DeletePage", "&Delete Page", "Delete current page", false, DeletePageEvent);
            deleteObjectsAction = new Action(Actions, "DeleteObjects", "&Delete Objects", "Delete selected objects", false, DeleteObjectsEvent, Shortcut.CtrlD);
            copyObjectsAction = new Action(Actions, "CopyObjects", "&Copy Objects", "Copy selected objects to clipboard", false, CopyObjectsEvent, Shortcut.CtrlC);
            pasteObjectsAction = new Action(Actions, "PasteObjects", "&Paste Objects", "Paste objects from clipboard", false, PasteObjectsEvent, Shortcut.CtrlV);
            showGridAction = new Action(Actions, "ShowGrid", "Show &Grid", "Show grid", false, ShowGridEvent);
            snapToGridAction = new Action(Actions, "SnapToGrid", "S&nap to Grid", "Snap to grid", false, SnapToGridEvent);
            showRulersAction = new Action(Actions, "ShowRulers", "Show R&ulers", "Show rulers", false, ShowRulersActionEvent);
            wholePageAction = new Action(Actions, "WholePage", "W&hole Page", "Fit to whole page", false, WholePageEvent);
            pageWidthAction = new Action(Actions, "PageWidth", "Page &Width", "Fit to page width", false, PageWidthEvent);
            actualSizeAction = new Action(Actions, "ActualSize", "&Actual Size", "Actual size", false, ActualSizeEvent);
            aboutAction = new Action(Actions, "About", "About", "About", false, ShowAboutEvent);
            foreach (int num in standardZooms)
            {
                Action a = new Action(Actions, "Zoom" + (num).AsString(), (num).AsString() + "%", (num).AsString() + "%", false, ZoomEvent);
                a.BindControl(zoomMenu.MenuItems.Add(""));
            }
            zoomMenu.MenuItems.Add("-");

            PrepareMouseModeMenu();
        }
        /// <summary>
        /// Formats the four item texts through Common.FormatText and wires their Click handlers.
        /// </summary>
        private void PrepareMouseModeMenu()
        {
            addMenuItem.Text = Common.FormatText(addMenuItem.Text);
            copyMenuItem.Text = Common.FormatText(copyMenuItem.Text);
            pasteMenuItem.Text = Common.FormatText(pasteMenuItem.Text);
            deleteMenuItem.Text = Common.FormatText(deleteMenuItem.Text);

            addMenuItem.Click += addMenuItem_Click;
            copyMenuItem.Click += copyMenuItem_Click;
            pasteMenuItem.Click += pasteMenuItem_Click;
            deleteMenuItem.Click += deleteMenuItem_Click;
        }

        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            DeleteObjectsEvent(null, null);
        }

        /// <summary>
        /// Sets pasteMenu so that a single pasted control goes to the right-click point.
        /// </summary>
        private void pasteMenuItem_Click(object sender, EventArgs e)
        {
            pasteMenu = true;
            PasteObjectsEvent(null, null);
        }

        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            CopyObjectsEvent(null, null);
        }

        /// <summary>
        /// Requires the designer's grandparent to be a MainForm. After switching the toolbox to the
        /// field tool, it replays a left press at the last press position and a release 10 pixels
        /// right and down. This is handled as if the user had dragged out a small area with the
        /// current mouse mode.
        /// </summary>
        private void addMenuItem_Click(object sender, EventArgs e)
        {
            ((MainForm)Parent.Parent).designerToolBox.SetFieldClick();
            MouseEventArgs ee = new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, location.X, location.Y,0);
            DoPaintBoxClick(ee);
            ee = new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, location.X + 10, location.Y + 10,0);
            paintBox_MouseUp(null,ee);
        }

        /// <summary>
        /// Without modifiers, an arrow moves the control by the grid step and passes the moved axis
        /// through QuantX or QuantY with that step. Ctrl moves it by one screen pixel in document
        /// units. Shift, with or without Ctrl, resizes it by one pixel. Example: with grid 0.2 and
        /// X at 1.0, Left gives 0.8 before QuantX. Other keys change nothing and return false.
        /// </summary>
        private bool ProcessKey(McControl r, KeyEventArgs e)
        {
            float pZm = 1 / ViewController.ScaleFactor / ViewController.Zoom.Scale;
            float grid = Document.GridStep;
            Vector loc = r.Location;
            Vector sz = r.Size;
            switch (e.KeyCode)
            {
                case Keys.Left:
                    if (!e.Shift)
                    {
                        if (!e.Control)
                        {
                            loc = new Vector(r.Location.X - grid, r.Location.Y).QuantX(grid);
                        }
                        else
                        {

                            loc = (Vector)new PointF(r.Location.X - pZm, r.Location.Y);
                        }
                    }
                    else
                    {
                        sz = (Vector)new PointF(r.Size.Width - pZm, r.Size.Height);
                    }
                    break;
                case Keys.Up:
                    if (!e.Shift)
                    {
                        if (!e.Control)
                        {
                            loc = new Vector(r.Location.X, r.Location.Y - grid).QuantY(grid);
                        }
                        else
                        {

                            loc = (Vector)new PointF(r.Location.X, r.Location.Y - pZm);
                        }
                    }
                    else
                    {
                        sz = (Vector)new PointF(r.Size.Width, r.Size.Height - pZm);
                    }
                    break;
                case Keys.Right:
                    if (!e.Shift)
                    {
                        if (!e.Control)
                        {
                            loc = new Vector(r.Location.X + grid, r.Location.Y).QuantX(grid);
                        }
                        else
                        {

                            loc = (Vector)new PointF(r.Location.X + pZm, r.Location.Y);
                        }
                    }
                    else
                    {
                        sz = (Vector)new PointF(r.Size.Width + pZm, r.Size.Height);
                    }
                    break;
                case Keys.Down:
                    if (!e.Shift)
                    {
                        if (!e.Control)
                        {
                            loc = new Vector(r.Location.X, r.Location.Y + grid).QuantY(grid);
                        }
                        else
                        {

                            loc = (Vector)new PointF(r.Location.X, r.Location.Y + pZm);
                        }
                    }
                    else
                    {
                        sz = (Vector)new PointF(r.Size.Width, r.Size.Height + pZm);
                    }
                    break;
            }
            // The commands are built from the old values still on the control, so they are
            // recorded before the new location and size are assigned.
            BeginCommand();
            if (loc != r.Location)
            {
                AddCommand(new ChangePropertyCommand(r, "Location", loc, r.Location));
            }
            if (sz != r.Size)
            {
                AddCommand(new ChangePropertyCommand(r, "Size", sz, r.Size));
            }
            // Read before EndCommand, which drops the group at depth zero.
            bool fl = compositeCommnad.Commands.Count > 0;
            r.Location = loc;
            r.Size = sz;
            EndCommand();
            return fl;
        }

        /// <summary>
        /// Redo can bring back or remove controls, so the selection is checked against the document
        /// before the refresh.
        /// </summary>
        public void Redo()
        {
            commands.Redo();
            ValidateSelection();
            toolsArgs.SelectionChange = true;
            UpdateView();
        }

        private void RedoEvent(object sender, EventArgs e)
        {
            Redo();
        }

        private void RefreshCursor()
        {
            paintBox.Cursor = MouseMode.Cursor;
        }

        private void ReportDesigner_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                paintBox.Focus();
            }
        }

        /// <summary>
        /// Runs whenever the document changes. It builds a controller sized to the paint box,
        /// returns to select mode and renames duplicate control names in templates. It then clears
        /// undo history and the selection, selects the document, and sets Init and DocumentChanged
        /// for the tools.
        /// </summary>
        private void ResetView()
        {
            ViewController controller = NewViewController();
            controller.ClientSize = paintBox.Size;
            ViewController = controller;
            MouseMode = MainMouseMode.Select;
            RefreshCursor();
            if (Document != null && Document.IsTemplate)
            {
                CheckNames();
            }
            commands.Clear();
            Selection.Clear();
            Selection.SelectedObject = Document;
            toolsArgs.SelectionChange = true;
            toolsArgs.Init = true;
            toolsArgs.DocumentChanged = true;
            UpdatePageTabVisible();
            UpdateView();
        }

        private void SaveAsEvent(object sender, EventArgs e)
        {
            SaveDocumentAs();
        }
        /// <summary>
        /// Every page image must load as a LockBitmap. The first failure shows a message and
        /// returns false.
        /// </summary>
        private bool checkImages()
        {
            foreach (McPage p in Document.Pages)
            {
                try
                {
                    new LockBitmap(p.ImageFile);
                }
                catch
                {
                    MsgBox.Show("File ảnh bị lỗi " + p.ImageFile + "\nChọn file ảnh từ 256 màu trở lên!");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Stops if any page image fails to load. With a file name, marks are recalculated on every
        /// page before writing. Without one it goes to Save As, which asks where to save and which
        /// marks to keep.
        /// </summary>
        public void SaveDocument()
        {
            if (!checkImages()) return;
            if (docFileName != string.Empty)
            {
                for (int i = 0; i < Document.Pages.Count; i++)
                {
                    Document.Pages[i].CalculateForMarks(null);
                }
                SaveTemplate();
                return;
            }
            SaveDocumentAs();
        }

        /// <summary>
        /// The new file name is taken from the dialog before SaveMarks runs. The template is
        /// written only when the mark dialog is accepted or not needed.
        /// </summary>
        public void SaveDocumentAs()
        {
            if (!checkImages()) return;
            var dlg = new OpenSaveTemplate(false);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                docFileName = dlg.FileName;
                if (SaveMarks())
                {
                    SaveTemplate();
                }
            }
        }

        private void SaveEvent(object sender, EventArgs e)
        {
            SaveDocument();
        }
        /// <summary>
        /// Overlapping fields are listed by their text, and saving goes on only if the user agrees.
        /// UpdateBeforeSave then copies page images and renumbers fields, and it can stop the save.
        /// A successful write marks the command stack as saved and clears newFile, so IsModified
        /// becomes false. The controller's image is cleared and the view repainted whether or not
        /// writing succeeded.
        /// </summary>
        private void SaveTemplate()
        {
            var ffs = checkFieldOverlap();
            if (ffs.Count > 0)
            {
                var s = string.Join("\n", ffs.Select(r => r.Text).ToArray());
                if (MsgBox.Show("Có vùng bị choàng:\n" + s + "\nVẫn tiếp tục lưu?", PubVars.ProNameBrief, MsgBoxButton.YesNo, MsgBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            if (!UpdateBeforeSave())
            {
                return;
            }
            try
            {
                var serializator = new XmlSerializationManager();
                serializator.Serialize(document, docFileName);
                commands.Save();
                newFile = false;
                UpdateView();
                MsgBox.Show("Tập Tin Mẫu Đã Lưu!", PubVars.ProNameBrief);
            }
            catch (Exception exception)
            {
                MsgBox.Show(exception.Message, PubVars.ProNameBrief);
            }
            viewController.image = null;
            viewController.Paint(CreateGraphics());
            Refresh();
        }

        /// <summary>
        /// Keeps the shown page in line with the selection. An empty selection selects the
        /// document, and a selected page becomes the current page. A control on another page
        /// switches pages and then restores the control as main, because the PageNumber setter
        /// replaces the selection with the page.
        /// </summary>
        private void SelectionChanged(object sender, EventArgs e)
        {
            toolsArgs.SelectionChange = true;
            if (Selection.IsEmpty)
            {
                Selection.SelectedObject = Document;
            }
            else if (Selection.SelectedObject is McPage)
            {
                if (CurrentPage != Selection.SelectedObject)
                {
                    PageNumber = Document.Pages.IndexOf((McPage)Selection.SelectedObject);
                }
            }
            else if (Selection.Main.Page != CurrentPage)
            {
                var control = Selection.Main;
                PageNumber = Document.Pages.IndexOf(Selection.Main.Page);
                Selection.Main = control;
            }
            UpdateView();
        }

        private void SelectModeEvent(object sender, EventArgs e)
        {
            MouseMode = MainMouseMode.Select;
        }

        /// <summary>
        /// Builds the name from the type name with a lowercased first letter and the first free
        /// numeric suffix. The name is registered at once, so the next rename in the same pass
        /// skips it. Example: with "mcField1" to "mcField3" taken, two renamed fields get
        /// "mcField4" and "mcField5".
        /// </summary>
        private void SetNewName(McControl r)
        {
            int i;
            string prefix = r.GetType().Name;
            prefix = StringFunctions.LowerCase(prefix.Substring(0, 1)) + prefix.Substring(1);
            for (i = 1; i < int.MaxValue; i++)
            {
                string str = prefix + (i).AsString();
                if (!nameList.ContainsKey(str))
                {
                    break;
                }
            }
            r.Name = prefix + (i).AsString();
            nameList.Add(r.Name, r);
        }

        /// <summary>
        /// Forwards the text to every registered tool.
        /// </summary>
        internal void SetStatusText(string text)
        {
            foreach (IMainTool tool in Tools)
            {
                tool.SetStatusText(text);
            }
        }

        private void ShowAboutEvent(object sender, EventArgs e)
        {
            var dlg = new About();
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Toggles first, then records the change with the new value, and its opposite as the old
        /// value. Without an open group the command is a separate undo step.
        /// </summary>
        private void ShowGridEvent(object sender, EventArgs e)
        {
            if (Document != null)
            {
                Document.ShowGrid = Document.ShowGrid == Bool.No ? Bool.Yes : Bool.No;
                AddCommand(new ChangePropertyCommand(Document, "ShowGrid", Document.ShowGrid, Document.ShowGrid == Bool.No ? Bool.Yes : Bool.No));
                UpdateView();
            }
        }

        /// <summary>
        /// Only a MainViewController has object-bounds drawing to toggle.
        /// </summary>
        private void ShowObjectBoundsEvent(object sender, EventArgs e)
        {
            if (ViewController is MainViewController)
            {
                ((MainViewController)ViewController).ShowObjectBounds = !((MainViewController)ViewController).ShowObjectBounds;
            }
        }

        private void ShowRulersActionEvent(object sender, EventArgs e)
        {
            ShowRulers = !ShowRulers;
        }

        public void ShowZoomMenu(Control owner, Point location)
        {
            zoomMenu.Show(owner, location);
        }

        /// <summary>
        /// Uses the same toggle-then-record pattern as ShowGridEvent, for snapping.
        /// </summary>
        private void SnapToGridEvent(object sender, EventArgs e)
        {
            Document.SnapToGrid = Document.SnapToGrid == Bool.No ? Bool.Yes : Bool.No;
            AddCommand(new ChangePropertyCommand(Document, "SnapToGrid", Document.SnapToGrid, Document.SnapToGrid == Bool.No ? Bool.Yes : Bool.No));
            UpdateView();
        }

        /// <summary>
        /// Both supported service types are implemented by the designer itself, and any other type
        /// yields null.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == typeof(IMcMainService))
            {
                return this;
            }
            if (serviceType == typeof(IMeasureUnitService))
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Undo can remove controls that are selected, so the selection is validated before the
        /// refresh.
        /// </summary>
        public void Undo()
        {
            commands.Undo();
            ValidateSelection();
            toolsArgs.SelectionChange = true;
            UpdateView();
        }

        private void UndoEvent(object sender, EventArgs e)
        {
            Undo();
        }

        /// <summary>
        /// Recomputes enabled and checked states from the document, selection, zoom and mouse mode.
        /// With no document e is false, and because &amp;&amp; stops early, Document.Pages and
        /// Document.ShowGrid are never read. Save stays enabled while the document is modified or
        /// has never been saved. Copy and delete are off when the main selection is the current
        /// page.
        /// </summary>
        private void UpdateActions()
        {
            bool e = Document != null;
            selectModeAction.Enabled = e;
            panModeAction.Enabled = e;
            zoomInModeAction.Enabled = e;
            zoomOutModeAction.Enabled = e;
            undoAction.Enabled = commands.CanUndo() && e;
            redoAction.Enabled = commands.CanRedo() && e;
            saveAction.Enabled = e && (IsModified || docFileName == string.Empty);
            saveAsAction.Enabled = e;
            addPageAction.Enabled = e;
            deletePageAction.Enabled = e && (Document.Pages.Count > 1);
            deleteObjectsAction.Enabled = e && Selection.Selection.Count > 0 && Selection.Main != Document.Pages[PageNumber];
            copyObjectsAction.Enabled = e && Selection.Selection.Count > 0 && Selection.Main != Document.Pages[PageNumber];
            pasteObjectsAction.Enabled = e && Clipboard.GetDataObject()?.GetDataPresent(typeof(string)) == true;
            showGridAction.Enabled = e;
            snapToGridAction.Enabled = e;
            var singleSelected = Selection.IsSingle && e;
            IContainerControl container = null;
            if (singleSelected)
            {
                container = Selection.Single.Parent as IContainerControl;
            }
            showRulersAction.Enabled = e;
            wholePageAction.Enabled = e;
            pageWidthAction.Enabled = e;
            actualSizeAction.Enabled = e;
            foreach (int i in standardZooms)
            {
                Actions["Zoom" + (i).AsString()].Enabled = e;
                // A zoom item is checked only on an exact match in scale mode, for example Zoom150
                // when Scale is 1.5.
                Actions["Zoom" + (i).AsString()].Checked = e && Zoom.Scale == (float)i / 100 && Zoom.Mode == ZoomMode.Scale;
            }
            wholePageAction.Checked = e && ViewController.Zoom.Mode == ZoomMode.WholePage;
            pageWidthAction.Checked = e && ViewController.Zoom.Mode == ZoomMode.PageWidth;
            actualSizeAction.Checked = e && ViewController.Zoom.Scale == 1 && ViewController.Zoom.Mode == ZoomMode.Scale;
            showRulersAction.Checked = e && ShowRulers;
            // An exact type test, unlike the is tests below, so subclasses of SelectMouseMode
            // leave Select unchecked.
            selectModeAction.Checked = MouseMode.GetType() == typeof(SelectMouseMode) && e;
            panModeAction.Checked = MouseMode is PanMouseMode && e;
            zoomInModeAction.Checked = MouseMode is ZoomInMouseMode && e;
            zoomOutModeAction.Checked = MouseMode is ZoomOutMouseMode && e;
            showGridAction.Checked = e && Document.ShowGrid == Bool.Yes;
            snapToGridAction.Checked = e && Document.SnapToGrid == Bool.Yes;
        }

        /// <summary>
        /// Tab labels use PageOrder plus one rather than the list index, so after deletions they
        /// follow the renumbered PageOrder.
        /// </summary>
        private void UpdatePageTabs()
        {
            if (Document != null)
            {
                string[] tabs = new string[Document.Pages.Count];
                for (int i = 0; i < Document.Pages.Count; i++)
                {
                    tabs[i] = "Trang " + (Document.Pages[i].PageOrder + 1).AsString();
                }
                designerPageTab.Tabs = tabs;
                designerPageTab.Index = PageNumber;
            }
            else
            {
                designerPageTab.Tabs = new string[0];
                designerPageTab.Index = 0;
            }
        }

        /// <summary>
        /// The page tabs and their splitter are shown only for template documents.
        /// </summary>
        private void UpdatePageTabVisible()
        {
            if (Document != null && Document.IsTemplate)
            {
                pageTabSplitter.Visible = true;
                designerPageTab.Visible = true;
            }
            else
            {
                pageTabSplitter.Visible = false;
                designerPageTab.Visible = false;
            }
        }

        /// <summary>
        /// Runs only while the horizontal ruler is enabled and visible and a current page exists.
        /// Page start and length come from the page bounds on screen. Margins are converted to
        /// screen positions and measured from the page's left and top edges.
        /// </summary>
        private void UpdateRulers()
        {
            if (hRuler.Enabled && hRuler.Visible && CurrentPage != null)
            {
                hRuler.BeginUpdate();
                vRuler.BeginUpdate();
                try
                {
                    VectorRect rectF;
                    this.hRuler.StartPage = (rectF = this.ViewController.ObjectBounds2Screen(this.CurrentPage)).Left;
                    this.hRuler.PageLenght = rectF.Width;
                    Vector vector = ViewController.PointToScreen(new Vector(CurrentPage.Margins.Left, CurrentPage.Margins.Top));
                    Vector vector2 = ViewController.PointToScreen(new Vector(CurrentPage.Margins.Right, CurrentPage.Margins.Bottom));
                    hRuler.NearMargin = vector.X - rectF.X;
                    hRuler.FarMargin = vector2.X - rectF.X;
                    hRuler.Divisions = 2;
                    // unitSize is screen pixels per measure unit. The step keeps labelled ticks about
                    // 20 pixels apart, with a minimum of 1. Example: 4 px per unit gives
                    // round(20/4) = 5 units.
                    float unitSize = Document.MetricUnit.K * ViewController.ScaleFactor * Zoom.Scale;
                    float step = Math.Max((float)Math.Round((double)(20f / unitSize)), 1f);
                    hRuler.UnitSize = unitSize;
                    hRuler.Step = step;
                    vRuler.StartPage = rectF.Top;
                    vRuler.PageLenght = rectF.Height;
                    vRuler.NearMargin = vector.Y - rectF.Y;
                    vRuler.FarMargin = vector2.Y - rectF.Y;
                    vRuler.Divisions = 2;
                    vRuler.UnitSize = unitSize;
                    vRuler.Step = step;
                }
                finally
                {
                    hRuler.EndUpdate();
                    vRuler.EndUpdate();
                }
            }
        }

        /// <summary>
        /// A WinForms scroll bar can only reach Maximum - LargeChange + 1, so Maximum is set to the
        /// controller's maximum plus the large step minus one. Example: a maximum of 500 and a
        /// large step of 100 give Maximum 599, letting Value reach 500. Small steps are at least 1,
        /// and vertical values are kept at 0 or above.
        /// </summary>
        private void UpdateScrollBars()
        {
            hScrollBar.Enabled = ViewController.HScrollBarActive;
            if (hScrollBar.Enabled)
            {
                hScrollBar.Maximum = (int)Math.Round((double)(ViewController.HScrollBarMaximum + ViewController.HScrollBarLarge - 1));
                hScrollBar.LargeChange = (int)Math.Round((double)ViewController.HScrollBarLarge);
                hScrollBar.SmallChange = (int)Math.Round((double)Math.Max(ViewController.HScrollBarSmall, (float)1));
                hScrollBar.Value = (int)Math.Round((double)ViewController.HScrollBarPosition);
            }
            hScrollBar.Invalidate();
            vScrollBar.Enabled = ViewController.VScrollBarActive;
            if (vScrollBar.Enabled)
            {
                vScrollBar.Maximum = (int)Math.Max(Math.Round((double)(ViewController.VScrollBarMaximum + ViewController.VScrollBarLarge - 1)), 0);
                vScrollBar.LargeChange = (int)Math.Round((double)ViewController.VScrollBarLarge);
                vScrollBar.SmallChange = (int)Math.Round((double)Math.Max(ViewController.VScrollBarSmall, (float)1));
                vScrollBar.Value = (int)Math.Max(Math.Round((double)ViewController.VScrollBarPosition), 0);
            }
            vScrollBar.Invalidate();
        }

        /// <summary>
        /// Every tool sees the same flags, then a fresh MainToolArgs starts, so each flag is
        /// delivered once.
        /// </summary>
        public void UpdateTools()
        {
            foreach (IMainTool tool in Tools)
            {
                tool.UpdateTool(toolsArgs);
            }
            toolsArgs = new MainToolArgs();
        }

        /// <summary>
        /// Pending property edits are flushed through AddCommand, so they form one step or join an
        /// open group. DocumentChanged is flagged when the command-stack position differs from the
        /// last one seen, which covers new edits, undo and redo.
        /// </summary>
        internal void UpdateView()
        {
            if (propsUpdate != null)
            {
                if (propsUpdate.Commands.Count > 0)
                {
                    AddCommand(propsUpdate);
                }
                propsUpdate = null;
            }
            UpdatePageTabs();
            toolsArgs.UpdateActions = true;
            toolsArgs.UpdateView = true;
            if (lastPos != commands.Position)
            {
                lastPos = commands.Position;
                toolsArgs.DocumentChanged = true;
            }
            InvalidateView();
        }

        /// <summary>
        /// Replaces the pending flags with the given ones before the normal update.
        /// </summary>
        internal void UpdateView(MainToolArgs args)
        {
            toolsArgs = args;
            UpdateView();
        }

        /// <summary>
        /// For templates, the whole selection is cleared if any selected control is no longer in
        /// the name map. For other documents it is always cleared.
        /// </summary>
        private void ValidateSelection()
        {
            if (Document.IsTemplate)
            {
                MakeNameList();
                foreach (McControl r in Selection.Selection)
                {
                    if (!NameList.ContainsValue(r))
                    {
                        Selection.Clear();
                        break;
                    }
                }
            }
            else
            {
                Selection.Clear();
            }
        }

        private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            ViewController.VScrollBarPosition = e.NewValue;
        }

        public void WholePageEvent(object sender, EventArgs e)
        {
            ViewController.Zoom = new Zoom(ZoomMode.WholePage);
        }

        /// <summary>
        /// The zoom comes from the action name: "Zoom150" without its first four characters is
        /// "150", giving scale 1.5.
        /// </summary>
        private void ZoomEvent(object sender, EventArgs e)
        {
            float scale = (int.Parse((sender as Action).Name.Substring(4))) / 100F;
            ViewController.Zoom = new Zoom(scale);
        }

        private void ZoomInModeEvent(object sender, EventArgs e)
        {
            MouseMode = MainMouseMode.ZoomIn;
        }

        private void ZoomOutModeEvent(object sender, EventArgs e)
        {
            MouseMode = MainMouseMode.ZoomOut;
        }

        /// <summary>
        /// Accepts non-blank names made only of letters, digits and underscores that start with a
        /// letter or an underscore. "_a1" and "b2" pass; "1a" and "a-b" fail.
        /// </summary>
        internal bool CheckName(string objectName)
        {
            bool f = !string.IsNullOrWhiteSpace(objectName);
            if (f)
                foreach (char ch in objectName.ToCharArray())
                {
                    f &= char.IsLetterOrDigit(ch) || (ch == '_');
                }
            if (!f) return false;
            return f && ((objectName.Substring(0, 1) == "_") || char.IsLetter(objectName, 0));
        }

        /// <summary>
        /// Rebuilds the name map and renames every control that repeats a name already taken.
        /// </summary>
        private void CheckNames()
        {
            MakeNameList();
            if (badNames.Count > 0)
            {
                RenameBadNames();
            }
        }

        /// <summary>
        /// Relies on nameList and badNames having just been filled by MakeNameList or AddNames.
        /// </summary>
        private void RenameBadNames()
        {
            if (badNames.Count > 0)
            {
                foreach (McControl r in badNames)
                {
                    SetNewName(r);
                }
            }
        }
        /// <summary>
        /// Looks for three marks in the page image through Helper.IdentifyMark and fills the combo
        /// box. It adds a left option if the first mark is found, a right option if the second is
        /// found, and a three-mark option when all three are found. Tag is 0, or 1 when the first
        /// mark is missing, and SaveMarks adds it to selections above index 0. The combo box is
        /// disabled when no mark is found.
        /// </summary>
        void CheckMarks(int page, ref System.Windows.Forms.ComboBox cbo)
        {
            LockBitmap b = new LockBitmap(Document.Pages[page].ImageFile);
            var marks = new Point[] { Helper.IdentifyMark(b, 1), Helper.IdentifyMark(b, 2), Helper.IdentifyMark(b, 3) };
            cbo.Tag = 0;
            if (!marks[0].Equals(Point.Empty))
                cbo.Items.Add("Lưu dấu nhận dạng bên trái");
            else
                cbo.Tag = 1;
            if (!marks[1].Equals(Point.Empty))
                cbo.Items.Add("Lưu dấu nhận dạng bên phải");
            var marks_count = marks.Sum(x => !x.Equals(Point.Empty) ? 1 : 0);
            if (marks_count >= 3) { cbo.Items.Add("Lưu ba dấu nhận dạng"); }
            cbo.Enabled = marks_count > 0;
        }
        /// <summary>
        /// Fills one combo box per page from that page's marks. When no page has any mark, no
        /// dialog is shown and it returns true. Otherwise, on OK each page with an enabled combo
        /// box gets MarkType set to its SelectedIndex plus Tag for indexes above 0 and is
        /// recalculated. Any other dialog result returns false.
        /// </summary>
        private bool SaveMarks()
        {
            var f = new ConfirmSaveMark();
            bool fl = false;
            for (int i = 0; i < Document.Pages.Count; i++)
            {
                CheckMarks(i, ref f.ListCombo[i]);
                fl |= f.ListCombo[i].Enabled;
            }
            if (fl)
                if (f.ShowDialog() == DialogResult.OK)
                {
                    for (int i = 0; i < Document.Pages.Count; i++)
                        if (f.ListCombo[i].Enabled)
                        {
                            Document.Pages[i].MarkType = f.ListCombo[i].SelectedIndex + (f.ListCombo[i].SelectedIndex > 0 ? (int)f.ListCombo[i].Tag : 0);
                            Document.Pages[i].CalculateForMarks(null);

                        }
                }
                else
                    return false;
            return true;
        }
        /// <summary>
        /// Flattens the rows, sorts the values in ascending order and averages the lowest fraction
        /// of them, with percent capped at 1. Example: values 0.2, 0.9, 0.5 and 0.1 with percent
        /// 0.5 keep two values, 0.1 and 0.2, giving 0.15. On an exception the sum becomes 1.
        /// </summary>
        float StandardDark(float[][] std, float percent, bool isnum = false)
        {
            int sizeX = isnum ? 10 : std.Length;
            int total = sizeX * (std[0].Length);
            float[] arr = new float[total];
            float sum = 0;
            try
            {
                percent = percent > 1 ? 1 : percent;
                total = (int)Math.Round(total * percent);
                int ind = 0;
                for (int j = 0; j < std.Length; j++)
                    for (int i = 0; i < std[j].Length; i++)
                    {
                        arr[ind] = std[j][i];
                        ind++;
                    }
                Array.Sort(arr);
                for (int j = 0; j < total; j++) sum += arr[j];
            }
            catch
            {
                sum = 1;
            }
            return sum / total;
        }
        /// <summary>
        /// Reads the CellPercent setting, using 100 when it cannot be read, turns it into a
        /// fraction and applies it to the counts Helper.CountDark returns for the field.
        /// </summary>
        float StandardDark(LockBitmap b, McField f)
        {
            var sq = Helper.CountDark(b, f, 0f);
            float percent = 100;
            try
            {
                percent = Common.ReadFloatSetting("CellPercent");
            }
            catch { }
            percent /= 100;
            return StandardDark(sq, percent, f.FieldType == FieldNames.TraloiSo);
        }
        /// <summary>
        /// For each page, copies the image beside the template under the template path plus "."
        /// plus the page index plus the image's extension, and stores only the file-name part.
        /// Template forms\exam.tpl and page 0 image scan.jpg give forms\exam.tpl.0.jpg, stored as
        /// exam.tpl.0.jpg. Copy failures are ignored. Controls are then sorted with
        /// Common.SortOnPage and renumbered from 0 in that order, with StdDark reset to 1.
        /// </summary>
        private bool UpdateBeforeSave()
        {
            var fileName = docFileName;
            var t = Document;
            string s;
            string name;
            for (int z = 0; z < t.Pages.Count; z++)
            {
                var fieldZ = t.Pages[z].ImageFile;
                s = t.Pages[z].ImageFile;
                name = fileName + "." + z.AsString();
                name += s.Substring(s.LastIndexOf("."));
                t.Pages[z].ImageFile = name.Substring(name.LastIndexOf("\\") + 1);
                try
                {
                    File.Copy(s, name, true);
                }
                catch
                {
                }

                LockBitmap b = new LockBitmap(t.Pages[z].ImageFile);

                var page = t.Pages[z];
                Common.SortOnPage(ref page);//sort control for scan

                int i = 0;
                foreach (McControl _fld in page.Controls)
                {
                    McField fld = _fld as McField;
                    fld.FieldNum = i++;
                    fld.StdDark = 1;
                }
            }
            // Succeeds only when no error code is pending in PubVars.ErrCode. The code is reset
            // either way, so one recorded error blocks only this save.
            bool onlyOK = PubVars.ErrCode == ErrorCode.None; PubVars.ErrCode = ErrorCode.None; return onlyOK;
        }

        /// <summary>
        /// The new image must load and match the current page bitmap's vertical resolution.
        /// Accepting it resets the page's MarkType and clears the file name, so the next save goes
        /// to Save As. It also marks the document modified through newFile and rebuilds the view,
        /// which clears undo history.
        /// </summary>
        private void changeImageMenuItem_Click(object sender, EventArgs e)
        {
            McPage p = CurrentPage;
            OpenFileDialog f = new OpenFileDialog
            {
                Title = "Mở Tập Tin Ảnh Mẫu",
                Filter = "Image File|*.jpg;*.bmp;*.gif;*.tif;*.jpeg;*.png",
            };
            if (f.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Bitmap ff = null;
                try
                {
                    ff = new Bitmap(f.FileName);
                }
                catch { }
                if (ff == null)
                {
                    MsgBox.Show("Không thể mở được file ảnh này!");
                    return;
                }
                else if (ff.VerticalResolution != p.GetBitmap().VerticalResolution)
                {
                    MsgBox.Show("File ảnh này khác độ phân giải!");
                    return;
                }
                docFileName = string.Empty;
                newFile = true;
                p.MarkType = 0;
                p.ImageFile = f.FileName;
                ResetView();
            }
        }
    }
}
