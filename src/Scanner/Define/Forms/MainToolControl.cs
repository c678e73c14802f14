/*
 * Provides the designer's docked tool controls: a status bar, a main toolbar and a toolbox for
 * adding fields, all built on one UserControl base class. The base class links each tool to an
 * McDesigner through its Designer property. It registers the tool in the designer's Tools list and
 * binds named designer actions to the tool's buttons through the BindControls override. Each tool
 * receives state changes through UpdateTool as a MainToolArgs of flags such as Init and
 * UpdateView, and the status bar and toolbox refresh their display only when those flags are set.
 * Both toolbar-hosting controls resize themselves to follow their inner toolbar.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Design;
using SelvaRa.Common;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Define.Objects;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>
	/// Shows the designer document's page position, zoom percentage and measuring unit in status
	/// panels; clicking the zoom panel opens the designer's zoom menu.
	/// </summary>
	[ToolboxBitmap(typeof(MainStatusBar)), ToolboxItem(true)]
	public class MainStatusBar: MainToolControl
	{
		private System.Windows.Forms.StatusBarPanel pagesStatusPanel;
		private System.Windows.Forms.StatusBarPanel textStatusPanel;
		private System.Windows.Forms.StatusBarPanel unitStatusPanel;
		private System.Windows.Forms.StatusBarPanel zoomStatusPanel;
		private System.Windows.Forms.StatusBar statusBar;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Supplies localized strings from the "DesignerStatusBar" section, falling back to the
		/// default text passed to GetString.
		/// </summary>
		private SelvaRa.Scanner.Tools.ControlLocalizer cl;

		public MainStatusBar()
		{
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Hides the sizing grip while the parent form is maximized; with no parent form the grip
		/// is left unchanged.
		/// </summary>
		private void DesignerStatusBar_Resize(object sender, System.EventArgs e)
		{
			Form form = ParentForm;
			if (form != null)
				statusBar.SizingGrip = (form.WindowState != FormWindowState.Maximized);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void Init()
		{
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.pagesStatusPanel = new System.Windows.Forms.StatusBarPanel();
			this.zoomStatusPanel = new System.Windows.Forms.StatusBarPanel();
			this.textStatusPanel = new System.Windows.Forms.StatusBarPanel();
			this.unitStatusPanel = new System.Windows.Forms.StatusBarPanel();
			this.cl = new SelvaRa.Scanner.Tools.ControlLocalizer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pagesStatusPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.zoomStatusPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textStatusPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.unitStatusPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusBar.Location = new System.Drawing.Point(0, 0);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						this.pagesStatusPanel,
																						this.zoomStatusPanel,
																						this.textStatusPanel,
																						this.unitStatusPanel});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(392, 24);
			this.statusBar.TabIndex = 0;
			this.statusBar.PanelClick += new System.Windows.Forms.StatusBarPanelClickEventHandler(this.statusBar_PanelClick);
			// 
			// pagesStatusPanel
			// 
			this.pagesStatusPanel.MinWidth = 100;
			// 
			// textStatusPanel
			// 
			this.textStatusPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.textStatusPanel.Width = 66;
			// 
			// unitStatusPanel
			// 
			this.unitStatusPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.unitStatusPanel.MinWidth = 110;
			this.unitStatusPanel.Width = 110;
			// 
			// cl
			// 
			this.cl.Control = this;
			this.cl.Section = "DesignerStatusBar";
			// 
			// DesignerStatusBar
			// 
			this.Controls.Add(this.statusBar);
			this.Name = "DesignerStatusBar";
			this.Size = new System.Drawing.Size(392, 24);
			this.Resize += new System.EventHandler(this.DesignerStatusBar_Resize);
			((System.ComponentModel.ISupportInitialize)(this.pagesStatusPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.zoomStatusPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textStatusPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.unitStatusPanel)).EndInit();
			this.ResumeLayout(false);
		}

		public override void SetStatusText(string text)
		{
		}

		/// <summary>
		/// Only the zoom panel reacts, and only with an open document; the menu is placed at the
		/// mouse position converted to this control's coordinates.
		/// </summary>
		private void statusBar_PanelClick(object sender,System.Windows.Forms.StatusBarPanelClickEventArgs e)
		{
			if ((Designer != null) && (Designer.Document != null))
			{
				// Zoom
				if ((e.StatusBarPanel != pagesStatusPanel) && (e.StatusBarPanel == zoomStatusPanel))
					Designer.ShowZoomMenu(this,PointToClient(System.Windows.Forms.Control.MousePosition));
			}
		}

		/// <summary>
		/// Panels are refreshed only when UpdateView is set and a document is open, so other flags
		/// leave the text as it was. With no designer or no document, the three panels are cleared
		/// whatever the flags are. The text panel is never written here.
		/// </summary>
		public override void UpdateTool(MainToolArgs args)
		{
			if ((Designer != null) && (Designer.Document != null))
			{
				// View is updated
				if (args.UpdateView)
				{
					// PageNumber is zero-based, so it is shown plus one: PageNumber 0 with 3 pages
					// fills the pattern with 1 and 3.
					pagesStatusPanel.Text = String.Format(cl.GetString("PageNumPattern","Trang {0} / {1}"),
						StringFunctions.AsString(Designer.PageNumber+1),
						StringFunctions.AsString(Designer.Document.Pages.Count));

					// Scale is a fraction, so a scale of 0.75 is multiplied by 100 and rounded to
					// show 75.
					zoomStatusPanel.Text = String.Format(cl.GetString("ZoomPattern","Hiển thị: {0}%"),
						StringFunctions.AsString(Math.Round(Designer.Zoom.Scale * 100f)));
					// The unit's own text serves both as the localization key and as its fallback.
					unitStatusPanel.Text = "Đơn vị: "+ cl.GetString(StringFunctions.AsString(Designer.Document.MetricUnit),
						StringFunctions.AsString(Designer.Document.MetricUnit));
				}
			}
			else
			{
				// With no document open, all three panels are blanked.
				pagesStatusPanel.Text = "";
				zoomStatusPanel.Text = "";
				unitStatusPanel.Text = "";
			}
		}
	}

	/// <summary>
	/// Flags passed to UpdateTool telling each tool what changed; every flag starts false, so
	/// callers set only the ones that apply.
	/// </summary>
	public class MainToolArgs
	{
		private bool documentChanged;
		private bool init;
		private bool selectionChange;
		private bool updateActions;
		private bool updateErrorList;
		private bool updateScrolls;
		private bool updateView;

		public MainToolArgs()
		{
			updateErrorList = false;
			documentChanged = false;
			selectionChange = false;
			updateView = false;
			updateActions = false;
			updateScrolls = false;
			init = false;
		}

		//
		// Properties
		//
		public bool DocumentChanged
		{
			get { return documentChanged; }
			set { documentChanged = value; }
		}
		public bool Init
		{
			get { return init; }
			set { init = value; }
		}
		public bool SelectionChange
		{
			get { return selectionChange; }
			set { selectionChange = value; }
		}
		public bool UpdateActions
		{
			get { return updateActions; }
			set { updateActions = value; }
		}
		public bool UpdateErrorList
		{
			get { return updateErrorList; }
			set { updateErrorList = value; }
		}
		public bool UpdateScrolls
		{
			get { return updateScrolls; }
			set { updateScrolls = value; }
		}
		public bool UpdateView
		{
			get { return updateView; }
			set { updateView = value; }
		}
	}

	/// <summary>
	/// Toolbar of document, clipboard, undo, view-mode, zoom, grid and page buttons, whose behavior
	/// comes from designer actions bound to them by name.
	/// </summary>
	[ToolboxBitmap(typeof(MainToolBar)), ToolboxItem(true)]
	public class MainToolBar: MainToolControl
	{
		private System.Windows.Forms.ToolBarButton selectModeButton;
		private System.Windows.Forms.ToolBarButton panModeButton;
		private System.Windows.Forms.ToolBarButton zoomInButton;
		private System.Windows.Forms.ToolBarButton zoomOutButton;
		private System.Windows.Forms.ToolBarButton sepButton1;
		private System.Windows.Forms.ToolBarButton sepButton2;
		private System.Windows.Forms.ToolBarButton wholePageButton;
		private System.Windows.Forms.ToolBarButton pageWidthButton;
		private System.Windows.Forms.ToolBarButton showGridButton;
		private System.Windows.Forms.ToolBarButton sep6Button;
		private System.Windows.Forms.ToolBarButton sep8Button;
		private System.Windows.Forms.ToolBarButton copyObjectsButton;
		private System.Windows.Forms.ToolBarButton pasteObjectsButton;
		private System.Windows.Forms.ToolBarButton addPageButton;
		private System.Windows.Forms.ToolBarButton deletePageButton;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ToolBarButton openDocumentButton;
		private System.Windows.Forms.ToolBarButton saveDocumentButton;
		private System.Windows.Forms.ToolBarButton newDocumentButton;
		private System.Windows.Forms.ToolBarButton redoButton;
		private System.Windows.Forms.ToolBarButton undoButton;
		public ImageList images;
		private System.Windows.Forms.ToolBarButton actualSizeButton;
		private System.Windows.Forms.ToolBarButton snapGridButton;
		private System.Windows.Forms.ToolBarButton deleteObjectButton;
		private System.Windows.Forms.ToolBarButton showRulersButton;
		private System.Windows.Forms.ToolBarButton sepButton3;
		private System.Windows.Forms.ToolBarButton sepButton4;
		private System.ComponentModel.IContainer components;

		public MainToolBar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Called by the base class each time a designer is assigned; each name must match an entry
		/// in the designer's Actions, and separators are left unbound.
		/// </summary>
		protected override void BindControls()
		{
			BindControl("SelectMode",selectModeButton);
			BindControl("PanMode",panModeButton);
			BindControl("ZoomInMode",zoomInButton);
			BindControl("ZoomOutMode",zoomOutButton);
			BindControl("Open",openDocumentButton);
			BindControl("Save",saveDocumentButton);
			BindControl("Undo",undoButton);
			BindControl("Redo",redoButton);
			BindControl("NewDocument",newDocumentButton);
			BindControl("AddPage",addPageButton);
			BindControl("DeletePage",deletePageButton);
			BindControl("DeleteObjects",deleteObjectButton);
			BindControl("CopyObjects",copyObjectsButton);
			BindControl("PasteObjects",pasteObjectsButton);
			BindControl("ShowGrid",showGridButton);
			BindControl("SnapToGrid",snapGridButton);
			BindControl("PageWidth",pageWidthButton);
			BindControl("WholePage",wholePageButton);
			BindControl("ActualSize",actualSizeButton);
			BindControl("ShowRulers",showRulersButton);
		}
	
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
				// Clearing Designer here unbinds all actions before the base class disposes; the
				// base Dispose then finds Designer already null and does nothing more with it.
				Designer = null;
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainToolBar));
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.newDocumentButton = new System.Windows.Forms.ToolBarButton();
			this.openDocumentButton = new System.Windows.Forms.ToolBarButton();
			this.saveDocumentButton = new System.Windows.Forms.ToolBarButton();
			this.sepButton1 = new System.Windows.Forms.ToolBarButton();
			this.copyObjectsButton = new System.Windows.Forms.ToolBarButton();
			this.pasteObjectsButton = new System.Windows.Forms.ToolBarButton();
			this.deleteObjectButton = new System.Windows.Forms.ToolBarButton();
			this.sepButton2 = new System.Windows.Forms.ToolBarButton();
			this.undoButton = new System.Windows.Forms.ToolBarButton();
			this.redoButton = new System.Windows.Forms.ToolBarButton();
			this.sep8Button = new System.Windows.Forms.ToolBarButton();
			this.selectModeButton = new System.Windows.Forms.ToolBarButton();
			this.panModeButton = new System.Windows.Forms.ToolBarButton();
			this.zoomInButton = new System.Windows.Forms.ToolBarButton();
			this.zoomOutButton = new System.Windows.Forms.ToolBarButton();
			this.sep6Button = new System.Windows.Forms.ToolBarButton();
			this.pageWidthButton = new System.Windows.Forms.ToolBarButton();
			this.wholePageButton = new System.Windows.Forms.ToolBarButton();
			this.actualSizeButton = new System.Windows.Forms.ToolBarButton();
			this.sepButton3 = new System.Windows.Forms.ToolBarButton();
			this.showGridButton = new System.Windows.Forms.ToolBarButton();
			this.snapGridButton = new System.Windows.Forms.ToolBarButton();
			this.showRulersButton = new System.Windows.Forms.ToolBarButton();
			this.sepButton4 = new System.Windows.Forms.ToolBarButton();
			this.addPageButton = new System.Windows.Forms.ToolBarButton();
			this.deletePageButton = new System.Windows.Forms.ToolBarButton();
			this.images = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// toolBar
			// 
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.newDocumentButton,
																					   this.openDocumentButton,
																					   this.saveDocumentButton,
																					   this.sepButton1,
																					   this.copyObjectsButton,
																					   this.pasteObjectsButton,
																					   this.deleteObjectButton,
																					   this.sepButton2,
																					   this.undoButton,
																					   this.redoButton,
																					   this.sep8Button,
																					   this.selectModeButton,
																					   this.panModeButton,
																					   this.zoomInButton,
																					   this.zoomOutButton,
																					   this.sep6Button,
																					   this.pageWidthButton,
																					   this.wholePageButton,
																					   this.actualSizeButton,
																					   this.sepButton3,
																					   this.showGridButton,
																					   this.snapGridButton,
																					   this.showRulersButton,
																					   this.sepButton4,
																					   this.addPageButton,
																					   this.deletePageButton});
			this.toolBar.ButtonSize = new System.Drawing.Size(26, 24);
			this.toolBar.Divider = false;
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.images;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(392, 70);
			this.toolBar.TabIndex = 12;
			this.toolBar.SizeChanged += new System.EventHandler(this.toolBar_SizeChanged);
			// 
			// newDocumentButton
			// 
			this.newDocumentButton.ImageIndex = 10;
			this.newDocumentButton.Name = "newDocumentButton";
			this.newDocumentButton.Tag = "";
			this.newDocumentButton.ToolTipText = "New Report Template";
			// 
			// openDocumentButton
			// 
			this.openDocumentButton.ImageIndex = 9;
			this.openDocumentButton.Name = "openDocumentButton";
			this.openDocumentButton.Tag = "";
			this.openDocumentButton.ToolTipText = "Open Report Template";
			// 
			// saveDocumentButton
			// 
			this.saveDocumentButton.ImageIndex = 12;
			this.saveDocumentButton.Name = "saveDocumentButton";
			this.saveDocumentButton.Tag = "";
			this.saveDocumentButton.ToolTipText = "Save Report Template";
			// 
			// sepButton1
			// 
			this.sepButton1.Name = "sepButton1";
			this.sepButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// copyObjectsButton
			// 
			this.copyObjectsButton.ImageIndex = 25;
			this.copyObjectsButton.Name = "copyObjectsButton";
			this.copyObjectsButton.Tag = "";
			this.copyObjectsButton.ToolTipText = "Copy selected objects to clipboard";
			// 
			// pasteObjectsButton
			// 
			this.pasteObjectsButton.ImageIndex = 11;
			this.pasteObjectsButton.Name = "pasteObjectsButton";
			this.pasteObjectsButton.Tag = "";
			this.pasteObjectsButton.ToolTipText = "Paste objects from clipbord";
			// 
			// deleteObjectButton
			// 
			this.deleteObjectButton.ImageIndex = 1;
			this.deleteObjectButton.Name = "deleteObjectButton";
			// 
			// sepButton2
			// 
			this.sepButton2.Name = "sepButton2";
			this.sepButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// undoButton
			// 
			this.undoButton.ImageIndex = 2;
			this.undoButton.Name = "undoButton";
			// 
			// redoButton
			// 
			this.redoButton.ImageIndex = 3;
			this.redoButton.Name = "redoButton";
			// 
			// sep8Button
			// 
			this.sep8Button.Name = "sep8Button";
			this.sep8Button.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// selectModeButton
			// 
			this.selectModeButton.ImageIndex = 31;
			this.selectModeButton.Name = "selectModeButton";
			this.selectModeButton.Tag = "Select";
			this.selectModeButton.ToolTipText = "Select Mode";
			// 
			// panModeButton
			// 
			this.panModeButton.ImageIndex = 21;
			this.panModeButton.Name = "panModeButton";
			this.panModeButton.Tag = "Pan";
			this.panModeButton.ToolTipText = "Pan Mode";
			// 
			// zoomInButton
			// 
			this.zoomInButton.ImageIndex = 15;
			this.zoomInButton.Name = "zoomInButton";
			// 
			// zoomOutButton
			// 
			this.zoomOutButton.ImageIndex = 16;
			this.zoomOutButton.Name = "zoomOutButton";
			// 
			// sep6Button
			// 
			this.sep6Button.Name = "sep6Button";
			this.sep6Button.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// pageWidthButton
			// 
			this.pageWidthButton.ImageIndex = 19;
			this.pageWidthButton.Name = "pageWidthButton";
			// 
			// wholePageButton
			// 
			this.wholePageButton.ImageIndex = 20;
			this.wholePageButton.Name = "wholePageButton";
			// 
			// actualSizeButton
			// 
			this.actualSizeButton.ImageIndex = 22;
			this.actualSizeButton.Name = "actualSizeButton";
			// 
			// sepButton3
			// 
			this.sepButton3.Name = "sepButton3";
			this.sepButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// showGridButton
			// 
			this.showGridButton.ImageIndex = 29;
			this.showGridButton.Name = "showGridButton";
			this.showGridButton.Tag = "ShowGrid";
			this.showGridButton.ToolTipText = "Show Grid";
			// 
			// snapGridButton
			// 
			this.snapGridButton.ImageIndex = 32;
			this.snapGridButton.Name = "snapGridButton";
			this.snapGridButton.Tag = "SnapGrid";
			this.snapGridButton.ToolTipText = "Snap to Grid";
			// 
			// showRulersButton
			// 
			this.showRulersButton.ImageIndex = 33;
			this.showRulersButton.Name = "showRulersButton";
			// 
			// sepButton4
			// 
			this.sepButton4.Name = "sepButton4";
			this.sepButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.sepButton4.Visible = false;
			// 
			// addPageButton
			// 
			this.addPageButton.ImageIndex = 23;
			this.addPageButton.Name = "addPageButton";
			this.addPageButton.Tag = "AddPage";
			this.addPageButton.ToolTipText = "Add new Page";
			// 
			// deletePageButton
			// 
			this.deletePageButton.ImageIndex = 27;
			this.deletePageButton.Name = "deletePageButton";
			this.deletePageButton.Tag = "DeletePage";
			this.deletePageButton.ToolTipText = "Delete current page";
			// 
			// images
			// 
			this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
			this.images.TransparentColor = System.Drawing.Color.Magenta;
			this.images.Images.SetKeyName(0, "");
			this.images.Images.SetKeyName(1, "");
			this.images.Images.SetKeyName(2, "");
			this.images.Images.SetKeyName(3, "");
			this.images.Images.SetKeyName(4, "");
			this.images.Images.SetKeyName(5, "");
			this.images.Images.SetKeyName(6, "");
			this.images.Images.SetKeyName(7, "");
			this.images.Images.SetKeyName(8, "");
			this.images.Images.SetKeyName(9, "");
			this.images.Images.SetKeyName(10, "");
			this.images.Images.SetKeyName(11, "");
			this.images.Images.SetKeyName(12, "");
			this.images.Images.SetKeyName(13, "");
			this.images.Images.SetKeyName(14, "");
			this.images.Images.SetKeyName(15, "");
			this.images.Images.SetKeyName(16, "");
			this.images.Images.SetKeyName(17, "");
			this.images.Images.SetKeyName(18, "");
			this.images.Images.SetKeyName(19, "");
			this.images.Images.SetKeyName(20, "");
			this.images.Images.SetKeyName(21, "");
			this.images.Images.SetKeyName(22, "");
			this.images.Images.SetKeyName(23, "");
			this.images.Images.SetKeyName(24, "");
			this.images.Images.SetKeyName(25, "");
			this.images.Images.SetKeyName(26, "");
			this.images.Images.SetKeyName(27, "");
			this.images.Images.SetKeyName(28, "");
			this.images.Images.SetKeyName(29, "");
			this.images.Images.SetKeyName(30, "");
			this.images.Images.SetKeyName(31, "");
			this.images.Images.SetKeyName(32, "");
			this.images.Images.SetKeyName(33, "");
			this.images.Images.SetKeyName(34, "");
			// 
			// MainToolBar
			// 
			this.Controls.Add(this.toolBar);
			this.Name = "MainToolBar";
			this.Size = new System.Drawing.Size(392, 80);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Copying the toolbar's size keeps this control exactly as large as the toolbar, including
		/// when the toolbar's height changes.
		/// </summary>
		private void toolBar_SizeChanged(object sender, System.EventArgs e)
		{
			Size = toolBar.Size;
		}
	}

	/// <summary>
	/// Toolbox whose toggle button switches the designer into adding a field; its buttons are
	/// rebuilt when the open document's IsTemplate value changes.
	/// </summary>
	[ToolboxBitmap(typeof(DesignerToolBox)), ToolboxItem(true)]
	public class DesignerToolBox: MainToolControl
	{
		private System.Windows.Forms.ToolBar objectsToolBar;
		private System.Windows.Forms.ImageList controlsImageList;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Type being added in the current add mode, or null when no button should appear pushed.
		/// </summary>
		private System.Type controlType;
		/// <summary>
		/// Whether the field button is offered; tracks the last IsTemplate value seen and starts
		/// true.
		/// </summary>
		private bool sectionIncluded;

		public DesignerToolBox()
		{
			controlType = null;
			sectionIncluded = true;
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Mirrors this control's docking onto the inner toolbar so the toolbar follows the side it
		/// is docked to.
		/// </summary>
		private void DesignerToolBox_DockChanged(object sender, System.EventArgs e)
		{
			objectsToolBar.Dock = Dock;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
	
		private void Init()
		{
			InitControlList();
		}

		/// <summary>
		/// Rebuilds the buttons from McControl.ControlTypes but makes one only for McField. When
		/// sectionIncluded is false, the loop stops at McField, so the toolbar ends up empty.
		/// </summary>
		private void InitControlList()
		{
			objectsToolBar.DropDownArrows = false;
			objectsToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;

			Type t;
			int index;
			object[] atts;
			Image img;
			ToolBarButton button;
			int count = 0;

			objectsToolBar.Buttons.Clear();

			// Loop through the control type list
			foreach(Object o in McControl.ControlTypes)
			{
				t = (Type)o;

				if (t == typeof(McField))
				{
					if (!sectionIncluded)
						break;

					// Image index 0 is used when the type has no ToolboxBitmap attribute or its
					// image is null.
					index = 0;
					atts = t.GetCustomAttributes(typeof(ToolboxBitmapAttribute), true);
					if (atts.Length != 0)
					{
						img = ((ToolboxBitmapAttribute)atts[0]).GetImage(t);

						// Add image to image list
						if (img != null)
							index = controlsImageList.Images.Add(img,Color.Fuchsia);
					}

					// A little trick to make the toolbar to show separators again
					if ((objectsToolBar.Buttons.Count == 0))
					{

						// Each of the four placeholders is disabled and tagged with the int 0,
						// which UpdateView uses to tell it apart from real buttons, which are
						// tagged with a Type.
						for (int j=0;j<4;j++)
						{
							objectsToolBar.Buttons.Add("");
							objectsToolBar.Buttons[j].Enabled = false;
							objectsToolBar.Buttons[j].Tag = 0;
						}
					}

					// Add control to toolbar
					button = new ToolBarButton();
					button.Style = ToolBarButtonStyle.ToggleButton;
					button.ImageIndex = index;
					button.Tag = t;
					button.ToolTipText = LocalizationManager.GetString("Controls",t.Name,
						"Định Nghĩa Vùng Cần Lấy Dữ Liệu (Field)");

					// Add button to toolbar
					objectsToolBar.Buttons.Add(button);

					count++;
				}
			}

			UpdateView();
		}


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.controlsImageList = new System.Windows.Forms.ImageList(this.components);
			this.objectsToolBar = new System.Windows.Forms.ToolBar();
			this.SuspendLayout();
			// 
			// controlsImageList
			// 
			this.controlsImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.controlsImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.controlsImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// objectsToolBar
			// 
			this.objectsToolBar.Divider = false;
			this.objectsToolBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.objectsToolBar.DropDownArrows = true;
			this.objectsToolBar.ImageList = this.controlsImageList;
			this.objectsToolBar.Location = new System.Drawing.Point(0, 0);
			this.objectsToolBar.Name = "objectsToolBar";
			this.objectsToolBar.ShowToolTips = true;
			this.objectsToolBar.Size = new System.Drawing.Size(39, 104);
			this.objectsToolBar.TabIndex = 0;
			this.objectsToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.objectsToolBar_ButtonClick);
			this.objectsToolBar.Resize += new System.EventHandler(this.objectsToolBar_Resize);
			// 
			// DesignerToolBox
			// 
			this.Controls.Add(this.objectsToolBar);
			this.Name = "DesignerToolBox";
			this.Size = new System.Drawing.Size(40, 104);
			this.DockChanged += new System.EventHandler(this.DesignerToolBox_DockChanged);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Any button click, whichever button it is, starts adding an McField: the designer's mouse
		/// mode is replaced and the designer is asked to update its view.
		/// </summary>
		private void objectsToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			controlType = typeof(McField);
			Designer.MouseMode = new AddMouseMode(controlType);
			Designer.UpdateView();
		}

		/// <summary>
		/// Lets outside code trigger the same behavior as a click; the handler ignores which button
		/// is passed, but Buttons[0] must exist or the indexer throws.
		/// </summary>
		public void SetFieldClick()
		{
			ToolBarButtonClickEventArgs e;
			e = new ToolBarButtonClickEventArgs(objectsToolBar.Buttons[0]);
			objectsToolBar_ButtonClick(this,e);
		}

		private void objectsToolBar_Resize(object sender, System.EventArgs e)
		{
			Size = objectsToolBar.Size;
		}

		/// <summary>
		/// Rebuilds only when the document's IsTemplate differs from the last value seen, so
		/// repeated Init updates for the same kind of document change nothing; with no document
		/// open, nothing happens.
		/// </summary>
		private void TestUpdateControlList()
		{
			if (Designer.Document != null)
				if (sectionIncluded != Designer.Document.IsTemplate)
				{
					sectionIncluded = Designer.Document.IsTemplate;
					InitControlList();
				}
		}
		
		public override void UpdateTool(MainToolArgs args)
		{
			if (args.Init)
				TestUpdateControlList();

			if (args.UpdateView)
				UpdateView();
		}

		/// <summary>
		/// Real buttons are enabled only while a document is open, and placeholders keep their
		/// disabled state. Pushed states are refreshed only while buttons are enabled.
		/// </summary>
		private void UpdateView()
		{
			bool pushed;
			bool enabled = ((Designer != null) && (Designer.Document != null));

			foreach(ToolBarButton b in objectsToolBar.Buttons) 
			{
				if(b.Tag.GetType()!=typeof(int))
				{
					b.Enabled = enabled;
				}
			}

			if (enabled)
			{
				// Any mode other than AddMouseMode, for example pan, clears controlType so the
				// field button pops back up.
				if (Designer.MouseMode.GetType() != typeof(AddMouseMode))
					controlType = null;

				foreach(ToolBarButton button in objectsToolBar.Buttons) 
				{
					if(button.Tag.GetType()!=typeof(int))
					{
						// Pushed is written only when it differs from the state wanted here.
						pushed = (controlType == (Type)button.Tag);
						if (button.Pushed != pushed)
							button.Pushed = pushed;
					}
				}
			}
		}
	}

	/// <summary>
	/// Base class for the tools: it keeps the designer link and a list of action-name and control
	/// pairs so each binding can be undone later. Subclasses supply BindControls, UnbindControls,
	/// UpdateTool and SetStatusText.
	/// </summary>
	[ToolboxItem(false)]
	public class MainToolControl: System.Windows.Forms.UserControl,IMainTool
	{
		private System.Collections.ArrayList controls;
		private System.ComponentModel.Container components;
		private McDesigner designer;

		public MainToolControl()
		{
			components = null;
			controls = new System.Collections.ArrayList();
			InitializeComponent();
		}

		//
		// Properties
		//
		[DefaultValue(null)]
		public virtual McDesigner Designer
		{
			get { return designer; }
			set
			{
				// Assigning the current designer again does nothing. Unbinding runs while designer
				// still holds the old value, because InternalUnbindControls reads Designer;
				// binding runs only after the new value is stored and added to Tools.
				if (value != designer)
				{
					if (designer != null)
						designer.Tools.Remove(this);

					if (designer != null)
						InternalUnbindControls();

					designer = value;

					if (designer != null)
						designer.Tools.Add(this);

					if (designer != null)
						InternalBindControls();
				}
			}
		}

		/// <summary>
		/// Ignored when no designer is set; otherwise records the pair for later unbinding and
		/// attaches the control to the named action.
		/// </summary>
		protected void BindControl(string actionName,object control)
		{
			if (Designer != null)
			{
				object[] binding = new object[2];
				binding[0] = actionName;
				binding[1] = control;
				controls.Add(binding);
				Designer.Actions[actionName].BindControl(control);
			}
		}

		protected virtual void BindControls()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				Designer = null;
			}
			base.Dispose(disposing);
		}
	
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Clears the recorded pairs first so the list holds only the bindings made for the current
		/// designer, then lets the subclass bind.
		/// </summary>
		protected void InternalBindControls()
		{
			controls.Clear();
			BindControls();
		}

		/// <summary>
		/// Detaches each recorded control from its action on the current designer, then calls the
		/// subclass hook; with no designer nothing is done.
		/// </summary>
		protected void InternalUnbindControls()
		{
			if (Designer != null)
			{
				string actionName;
				foreach(Object[] binding in controls)
				{
					actionName = (string)binding[0];
					Designer.Actions[actionName].UnbindControl(binding[1]);
					controls.Remove(0);
				}

				UnbindControls();
			}
		}

		public virtual void SetStatusText(string text)
		{
		}

		protected virtual void UnbindControls()
		{
		}

		public virtual void UpdateTool(MainToolArgs args)
		{
		}
	}
}
