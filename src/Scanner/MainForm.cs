/*
 * Hosts the template designer window: one McDesigner surface in the centre, with a toolbox on the
 * left and a right-hand tool window whose tabs hold a property grid and a document tree, plus a
 * toolbar on top and a status bar below, all pointed at that same designer. InitActions binds the
 * designer's named actions to the File, paging and hidden edit menu items, and registers the form
 * as a designer tool so that UpdateTool is called back. The recognition menu opens Progress,
 * PaperScan or DoScanFile dialogs; both Progress runs first check that the current paper's image
 * folder holds files. Closing the window and pressing Escape both go through a save check before
 * the document is dropped or the form closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Aga.Controls.Tree;
using System.IO;
using SelvaRa.Scanner.Define.Objects;
using System.Data.Common;
using System.Collections.Generic;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;
using PerpetuumSoft.Reporting.Serialization;
using PerpetuumSoft.Reporting.Data;
using PerpetuumSoft.Reporting.Export;
using PerpetuumSoft.Reporting.Engine;
using PerpetuumSoft.Reporting.Export.Pdf;
using PerpetuumSoft.Reporting.Dom;
using PerpetuumSoft.Reporting.Model.Engine;
using SelvaRa.Scanner.Define.Forms;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Reporting;
using System.Text;

namespace SelvaRa.Scanner
{
	/// <summary>
	/// Главное окно дизайнера.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form, IMainTool
	{
		private System.Windows.Forms.MenuItem addPageMenuItem;
		public SelvaRa.Scanner.Tools.ControlLocalizer cl;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem deletePageMenuItem;
		private SelvaRa.Scanner.Define.Forms.TemplateTree designerDocumentTree1;
		private SelvaRa.Scanner.Define.Forms.MainStatusBar designerStatusBar;
		private SelvaRa.Scanner.Define.Forms.MainToolBar designerToolBarControl1;
		public SelvaRa.Scanner.Define.Forms.DesignerToolBox designerToolBox;
		private System.Windows.Forms.TabPage documentTreeTabPage;
		private System.Windows.Forms.Splitter errrorListSplitter;
		private System.Windows.Forms.MenuItem exitMenuItem;
		private System.Windows.Forms.MenuItem fileMenuItem;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem newMenuItem;
		private SelvaRa.Scanner.Define.Forms.MainPropertyGrid objectsPropertyGrid;
		private System.Windows.Forms.MenuItem openMenuItem;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TabPage propertiesTabPage;
		/// <summary>
		/// Holds Types looked up by a menu item's Index in insertReportControl, so its entries must
		/// line up with the positions of the items that use that handler.
		/// </summary>
		private ArrayList reportControls;
		/// <summary>
		/// This single designer instance is handed to the toolbox, property grid, document tree,
		/// status bar and toolbar in InitializeComponent, so all of them act on the same document.
		/// </summary>
		private SelvaRa.Scanner.Define.Forms.McDesigner reportDesigner;
		private System.Windows.Forms.MenuItem mnuPaging;
		private System.Windows.Forms.MenuItem saveMenuItem;
		private System.Windows.Forms.Panel toolWindowPanel;
		private System.Windows.Forms.Splitter toolWindowSplitter;
		private System.Windows.Forms.TabControl toolWindowTabControl;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnuScanner;
		private System.Windows.Forms.MenuItem mnuDoScan;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuUndo;
		private System.Windows.Forms.MenuItem mnuRedo;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem mnuCopy;
		private System.Windows.Forms.MenuItem mnuPaste;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem mnuScanFromPaper;
		private System.Windows.Forms.MenuItem mnuOneMark;
		private System.Windows.Forms.MenuItem saveAsMenuItem;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public MainForm()
		{
			// Created before InitializeComponent, so the list exists before any control or handler
			// is set up.
			this.reportControls = new ArrayList();

			InitializeComponent();

			// Must run after InitializeComponent, because it reads reportDesigner and the menu
			// items created there; run earlier, Designer would be null and the guard in
			// InitActions would skip every binding.
			InitActions();
		}

		#region Basic

		/// <summary>
		/// Получить ссылку на дизайнер формы.
		/// </summary>
		public McDesigner Designer
		{
			get
			{
				return this.reportDesigner;
			}
		}

		/// <summary>
		/// Показать или скрыть панель инструментов.
		/// </summary>
		public bool ShowToolWindow
		{
			get
			{
				return this.toolWindowPanel.Visible;
			}
			set
			{
				this.toolWindowPanel.Visible = value;
				// The splitter is hidden together with the panel, so a docked splitter is not left
				// at the edge with nothing beside it to resize.
				this.toolWindowSplitter.Visible = value;
			}
		}
		#endregion

		#region Localization

		/// <summary>
		/// Raised by the localizer cl, which InitializeComponent binds to this form under the
		/// section "MainForm"; each call passes a key and the control's current text.
		/// </summary>
		private void cl_Localize(object sender, System.EventArgs e)
		{
			this.exitMenuItem.Text = this.cl.GetString("ExitDesigner", this.exitMenuItem.Text, true);
			this.fileMenuItem.Text = this.cl.GetString("fileMenuItem", this.fileMenuItem.Text, true);
			this.mnuPaging.Text = this.cl.GetString("reportMenuItem", this.mnuPaging.Text, true);
			this.propertiesTabPage.Text = this.cl.GetString("Properties", this.propertiesTabPage.Text);
			this.documentTreeTabPage.Text = this.cl.GetString("DocumentTree", this.documentTreeTabPage.Text);
		}
		#endregion

		#region Event Handlers

		private void Designer_Load(object sender, System.EventArgs e)
		{
		}

		private void DesignerForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A false result from CheckSaveDocument cancels the close and keeps the window open; a
			// true result lets it proceed.
			e.Cancel = !this.Designer.CheckSaveDocument();
		}

		private void DesignerForm_DocumentProperties_Execute(object sender, EventArgs e)
		{
			this.toolWindowTabControl.SelectedTab = this.propertiesTabPage;
		}

		/// <summary>
		/// Показать или скрыть панель инструментов.
		/// </summary>
		private void toolWindow_Click(object sender, System.EventArgs e)
		{
			this.ShowToolWindow = !this.ShowToolWindow;
		}

		/// <summary>
		/// Вставить выбранный элемент.
		/// </summary>
		private void insertReportControl(object sender, EventArgs e)
		{
			// The clicked item's Index, which is its position within its parent menu, selects the
			// Type; an index past the end of reportControls throws.
			this.Designer.InsertControl((Type)this.reportControls[(sender as MenuItem).Index]);
		}

		/// <summary>
		/// Обновить доступность панели инструментов.
		/// </summary>
		public virtual void UpdateTool(MainToolArgs arg)
		{
			// Only initialization notifications refresh the tool window; every other argument is
			// ignored.
			if(arg.Init)
			{
				UpdateToolWindowVisible();
			}
		}
		#endregion

		/// <summary>
		/// Status text sent through IMainTool is discarded.
		/// </summary>
		void IMainTool.SetStatusText(string text)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// In panel1 the controls with higher indexes are docked first, so the right-hand tool
		/// window and the left toolbox take their edges, the splitter sits next to the tool window,
		/// and the Fill designer takes the rest. Adding these controls in a different order moves
		/// the splitter. The edit menu and the error list splitter start hidden. KeyDown is wired
		/// to MainForm_KeyUp.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.fileMenuItem = new System.Windows.Forms.MenuItem();
			this.newMenuItem = new System.Windows.Forms.MenuItem();
			this.openMenuItem = new System.Windows.Forms.MenuItem();
			this.saveMenuItem = new System.Windows.Forms.MenuItem();
			this.saveAsMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.exitMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuPaging = new System.Windows.Forms.MenuItem();
			this.addPageMenuItem = new System.Windows.Forms.MenuItem();
			this.deletePageMenuItem = new System.Windows.Forms.MenuItem();
			this.mnuScanner = new System.Windows.Forms.MenuItem();
			this.mnuScanFromPaper = new System.Windows.Forms.MenuItem();
			this.mnuDoScan = new System.Windows.Forms.MenuItem();
			this.mnuOneMark = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuUndo = new System.Windows.Forms.MenuItem();
			this.mnuRedo = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuCopy = new System.Windows.Forms.MenuItem();
			this.mnuPaste = new System.Windows.Forms.MenuItem();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.errrorListSplitter = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.toolWindowSplitter = new System.Windows.Forms.Splitter();
			this.toolWindowPanel = new System.Windows.Forms.Panel();
			this.toolWindowTabControl = new System.Windows.Forms.TabControl();
			this.propertiesTabPage = new System.Windows.Forms.TabPage();
			this.documentTreeTabPage = new System.Windows.Forms.TabPage();
			this.reportDesigner = new SelvaRa.Scanner.Define.Forms.McDesigner();
			this.designerToolBox = new SelvaRa.Scanner.Define.Forms.DesignerToolBox();
			this.objectsPropertyGrid = new SelvaRa.Scanner.Define.Forms.MainPropertyGrid();
			this.designerDocumentTree1 = new SelvaRa.Scanner.Define.Forms.TemplateTree();
			this.designerStatusBar = new SelvaRa.Scanner.Define.Forms.MainStatusBar();
			this.designerToolBarControl1 = new SelvaRa.Scanner.Define.Forms.MainToolBar();
			this.cl = new SelvaRa.Scanner.Tools.ControlLocalizer(this.components);
			this.panel1.SuspendLayout();
			this.toolWindowPanel.SuspendLayout();
			this.toolWindowTabControl.SuspendLayout();
			this.propertiesTabPage.SuspendLayout();
			this.documentTreeTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.fileMenuItem,
				this.mnuPaging,
				this.mnuScanner,
				this.menuItem1});
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.Index = 0;
			this.fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.newMenuItem,
				this.openMenuItem,
				this.saveMenuItem,
				this.saveAsMenuItem,
				this.menuItem2,
				this.exitMenuItem,
				this.menuItem4});
			this.fileMenuItem.Text = "Định Nghĩa";
			// 
			// newMenuItem
			// 
			this.newMenuItem.Index = 0;
			this.newMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.newMenuItem.Text = "Tạo Mẫu";
			// 
			// openMenuItem
			// 
			this.openMenuItem.Index = 1;
			this.openMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.openMenuItem.Text = "Mở Mẫu";
			// 
			// saveMenuItem
			// 
			this.saveMenuItem.Index = 2;
			this.saveMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.saveMenuItem.Text = "Lưu Mẫu";
			// 
			// saveAsMenuItem
			// 
			this.saveAsMenuItem.Index = 3;
			this.saveAsMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			this.saveAsMenuItem.Text = "Lưu Tên Khác...";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			this.menuItem2.Text = "-";
			// 
			// exitMenuItem
			// 
			this.exitMenuItem.Index = 5;
			this.exitMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
			this.exitMenuItem.Text = "Thoát";
			this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 6;
			this.menuItem4.Shortcut = System.Windows.Forms.Shortcut.CtrlF1;
			this.menuItem4.Text = "Nhận dạng thử một bài";
			this.menuItem4.Click += new System.EventHandler(this.mnuAnalyse_Click);
			// 
			// mnuPaging
			// 
			this.mnuPaging.Index = 1;
			this.mnuPaging.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.addPageMenuItem,
				this.deletePageMenuItem});
			this.mnuPaging.Text = "Phân Trang";
			// 
			// addPageMenuItem
			// 
			this.addPageMenuItem.Index = 0;
			this.addPageMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.addPageMenuItem.Text = "Thêm Trang";
			// 
			// deletePageMenuItem
			// 
			this.deletePageMenuItem.Index = 1;
			this.deletePageMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
			this.deletePageMenuItem.Text = "Xóa Trang";
			// 
			// mnuScanner
			// 
			this.mnuScanner.Index = 2;
			this.mnuScanner.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuScanFromPaper,
				this.mnuDoScan,
				this.mnuOneMark});
			this.mnuScanner.Text = "Nhận Dạng";
			// 
			// mnuScanFromPaper
			// 
			this.mnuScanFromPaper.Index = 0;
			this.mnuScanFromPaper.Shortcut = System.Windows.Forms.Shortcut.F9;
			this.mnuScanFromPaper.Text = "Quét bài thi từ máy scan";
			this.mnuScanFromPaper.Click += new System.EventHandler(this.mnuScanFromPaper_Click);
			// 
			// mnuDoScan
			// 
			this.mnuDoScan.Index = 1;
			this.mnuDoScan.Shortcut = System.Windows.Forms.Shortcut.F10;
			this.mnuDoScan.Text = "Quét nhận dạng";
			this.mnuDoScan.Click += new System.EventHandler(this.mnuDoScan_Click);
			// 
			// mnuOneMark
			// 
			this.mnuOneMark.Index = 2;
			this.mnuOneMark.Shortcut = System.Windows.Forms.Shortcut.F11;
			this.mnuOneMark.Text = "Nhận dạng thử 10 bài đầu";
			this.mnuOneMark.Click += new System.EventHandler(this.mnuOneMark_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 3;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuUndo,
				this.mnuRedo,
				this.menuItem6,
				this.mnuCopy,
				this.mnuPaste,
				this.mnuDelete});
			this.menuItem1.Text = "Tiện Ích";
			this.menuItem1.Visible = false;
			// 
			// mnuUndo
			// 
			this.mnuUndo.Index = 0;
			this.mnuUndo.Text = "Phục Hồi";
			// 
			// mnuRedo
			// 
			this.mnuRedo.Index = 1;
			this.mnuRedo.Text = "Xóa Phục Hồi";
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 2;
			this.menuItem6.Text = "-";
			// 
			// mnuCopy
			// 
			this.mnuCopy.Index = 3;
			this.mnuCopy.Text = "Chép Vùng Vào Bộ Đệm";
			// 
			// mnuPaste
			// 
			this.mnuPaste.Index = 4;
			this.mnuPaste.Text = "Dán Vùng Từ Bộ Đệm";
			// 
			// mnuDelete
			// 
			this.mnuDelete.Index = 5;
			this.mnuDelete.Text = "Xóa Vùng Đang Chọn";
			// 
			// errrorListSplitter
			// 
			this.errrorListSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.errrorListSplitter.Location = new System.Drawing.Point(0, 466);
			this.errrorListSplitter.MinExtra = 100;
			this.errrorListSplitter.MinSize = 100;
			this.errrorListSplitter.Name = "errrorListSplitter";
			this.errrorListSplitter.Size = new System.Drawing.Size(784, 4);
			this.errrorListSplitter.TabIndex = 9;
			this.errrorListSplitter.TabStop = false;
			this.errrorListSplitter.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.reportDesigner);
			this.panel1.Controls.Add(this.toolWindowSplitter);
			this.panel1.Controls.Add(this.designerToolBox);
			this.panel1.Controls.Add(this.toolWindowPanel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 26);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(784, 440);
			this.panel1.TabIndex = 11;
			// 
			// toolWindowSplitter
			// 
			this.toolWindowSplitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.toolWindowSplitter.Location = new System.Drawing.Point(314, 0);
			this.toolWindowSplitter.MinSize = 100;
			this.toolWindowSplitter.Name = "toolWindowSplitter";
			this.toolWindowSplitter.Size = new System.Drawing.Size(6, 440);
			this.toolWindowSplitter.TabIndex = 14;
			this.toolWindowSplitter.TabStop = false;
			// 
			// toolWindowPanel
			// 
			this.toolWindowPanel.Controls.Add(this.toolWindowTabControl);
			this.toolWindowPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.toolWindowPanel.Location = new System.Drawing.Point(320, 0);
			this.toolWindowPanel.Name = "toolWindowPanel";
			this.toolWindowPanel.Padding = new System.Windows.Forms.Padding(2);
			this.toolWindowPanel.Size = new System.Drawing.Size(464, 440);
			this.toolWindowPanel.TabIndex = 12;
			// 
			// toolWindowTabControl
			// 
			this.toolWindowTabControl.Controls.Add(this.propertiesTabPage);
			this.toolWindowTabControl.Controls.Add(this.documentTreeTabPage);
			this.toolWindowTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolWindowTabControl.ItemSize = new System.Drawing.Size(58, 18);
			this.toolWindowTabControl.Location = new System.Drawing.Point(2, 2);
			this.toolWindowTabControl.Name = "toolWindowTabControl";
			this.toolWindowTabControl.SelectedIndex = 0;
			this.toolWindowTabControl.Size = new System.Drawing.Size(460, 436);
			this.toolWindowTabControl.TabIndex = 7;
			// 
			// propertiesTabPage
			// 
			this.propertiesTabPage.Controls.Add(this.objectsPropertyGrid);
			this.propertiesTabPage.Location = new System.Drawing.Point(4, 22);
			this.propertiesTabPage.Name = "propertiesTabPage";
			this.propertiesTabPage.Size = new System.Drawing.Size(452, 410);
			this.propertiesTabPage.TabIndex = 0;
			this.propertiesTabPage.Text = "Properties";
			this.propertiesTabPage.UseVisualStyleBackColor = true;
			// 
			// documentTreeTabPage
			// 
			this.documentTreeTabPage.Controls.Add(this.designerDocumentTree1);
			this.documentTreeTabPage.Location = new System.Drawing.Point(4, 22);
			this.documentTreeTabPage.Name = "documentTreeTabPage";
			this.documentTreeTabPage.Size = new System.Drawing.Size(452, 410);
			this.documentTreeTabPage.TabIndex = 3;
			this.documentTreeTabPage.Text = "Document Tree";
			this.documentTreeTabPage.UseVisualStyleBackColor = true;
			this.documentTreeTabPage.Visible = false;
			// 
			// reportDesigner
			// 
			this.reportDesigner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportDesigner.Document = null;
			this.reportDesigner.Location = new System.Drawing.Point(24, 0);
			this.reportDesigner.Name = "reportDesigner";
			this.reportDesigner.PageNumber = 0;
			this.reportDesigner.ShowRulers = false;
			this.reportDesigner.Size = new System.Drawing.Size(290, 440);
			this.reportDesigner.TabIndex = 13;
			// 
			// designerToolBox
			// 
			this.designerToolBox.Designer = this.reportDesigner;
			this.designerToolBox.Dock = System.Windows.Forms.DockStyle.Left;
			this.designerToolBox.Location = new System.Drawing.Point(0, 0);
			this.designerToolBox.Name = "designerToolBox";
			this.designerToolBox.Size = new System.Drawing.Size(24, 440);
			this.designerToolBox.TabIndex = 11;
			// 
			// objectsPropertyGrid
			// 
			this.objectsPropertyGrid.Designer = this.reportDesigner;
			this.objectsPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.objectsPropertyGrid.Location = new System.Drawing.Point(0, 0);
			this.objectsPropertyGrid.Name = "objectsPropertyGrid";
			this.objectsPropertyGrid.Padding = new System.Windows.Forms.Padding(2);
			this.objectsPropertyGrid.Size = new System.Drawing.Size(452, 410);
			this.objectsPropertyGrid.TabIndex = 4;
			// 
			// designerDocumentTree1
			// 
			this.designerDocumentTree1.Caption = "Cây Cấu Trúc Mẫu";
			this.designerDocumentTree1.Designer = this.reportDesigner;
			this.designerDocumentTree1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.designerDocumentTree1.Location = new System.Drawing.Point(0, 0);
			this.designerDocumentTree1.Name = "designerDocumentTree1";
			this.designerDocumentTree1.Size = new System.Drawing.Size(452, 410);
			this.designerDocumentTree1.TabIndex = 6;
			// 
			// designerStatusBar
			// 
			this.designerStatusBar.Designer = this.reportDesigner;
			this.designerStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.designerStatusBar.Location = new System.Drawing.Point(0, 470);
			this.designerStatusBar.Name = "designerStatusBar";
			this.designerStatusBar.Size = new System.Drawing.Size(784, 45);
			this.designerStatusBar.TabIndex = 2;
			// 
			// designerToolBarControl1
			// 
			this.designerToolBarControl1.Designer = this.reportDesigner;
			this.designerToolBarControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.designerToolBarControl1.Location = new System.Drawing.Point(0, 0);
			this.designerToolBarControl1.Name = "designerToolBarControl1";
			this.designerToolBarControl1.Size = new System.Drawing.Size(784, 26);
			this.designerToolBarControl1.TabIndex = 3;
			// 
			// cl
			// 
			this.cl.Control = this;
			this.cl.Section = "MainForm";
			this.cl.Localize += new System.EventHandler(this.cl_Localize);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(10, 24);
			this.ClientSize = new System.Drawing.Size(784, 515);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.errrorListSplitter);
			this.Controls.Add(this.designerStatusBar);
			this.Controls.Add(this.designerToolBarControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(800, 554);
			this.Name = "MainForm";
			this.ShowInTaskbar = false;
			this.Text = "Nhận Dạng Bài Thi";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DesignerForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
			this.panel1.ResumeLayout(false);
			this.toolWindowPanel.ResumeLayout(false);
			this.toolWindowTabControl.ResumeLayout(false);
			this.propertiesTabPage.ResumeLayout(false);
			this.documentTreeTabPage.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// With no document, the whole tool window is disabled. For a document that is not a
		/// template, the document tree tab is removed; this method only removes the tab and never
		/// adds it back.
		/// </summary>
		private void UpdateToolWindowVisible()
		{
			if (this.Designer.Document != null)
			{
				this.toolWindowPanel.Enabled = true;
				if (!this.Designer.Document.IsTemplate)
				{
					this.toolWindowTabControl.TabPages.Remove(this.documentTreeTabPage);
				}
			}
			else
			{
				this.toolWindowPanel.Enabled = false;
			}
		}

		private void exitMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void PrepareActions()
		{
		}

		#region Actions
		/// <summary>
		/// Adding the form to Tools lets the designer call UpdateTool. Each BindControl links a
		/// menu item to the designer action stored under that key.
		/// </summary>
		private void InitActions()
		{
			if (this.Designer != null)
			{
				this.Designer.Tools.Add(this);

				this.Designer.Actions["NewDocument"].BindControl(this.newMenuItem);
				this.Designer.Actions["Open"].BindControl(this.openMenuItem);
				this.Designer.Actions["Save"].BindControl(this.saveMenuItem);
				this.Designer.Actions["SaveAs"].BindControl(this.saveAsMenuItem);
				this.Designer.Actions["AddPage"].BindControl(this.addPageMenuItem);
				this.Designer.Actions["DeletePage"].BindControl(this.deletePageMenuItem);
				this.Designer.Actions["NewDocument"].Execute +=new EventHandler(this.Designer_Load);
				this.Designer.Actions["Save"].Execute +=new EventHandler(this.Designer_Load);
				this.Designer.Actions["Open"].Execute +=new EventHandler(this.Designer_Load);
				this.Designer.Actions["CopyObjects"].BindControl(this.mnuCopy);
				this.Designer.Actions["PasteObjects"].BindControl(this.mnuPaste);
				this.Designer.Actions["Undo"].BindControl(this.mnuUndo);
				this.Designer.Actions["Redo"].BindControl(this.mnuRedo);
				this.Designer.Actions["DeleteObjects"].BindControl(this.mnuDelete);

				this.Designer.Load +=new EventHandler(this.Designer_Load);

			}
		}
		#endregion

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Runs first in Load, before the title and menu texts are formatted.
			Config.RandString();
			// The title is built from the current exam description and the current paper
			// description, then passed through FormatText, as are the two recognition menu texts
			// below.
			this.Text = PubFuncs.FormatText("Nhận Dạng Bài Thi (Kỳ Thi: " + PublicVars.CurExamDescr + " - Môn Thi: " + PublicVars.CurPaperInfo.Descr + ")");
			this.mnuScanner.Text = PubFuncs.FormatText(this.mnuScanner.Text);
			this.mnuDoScan.Text = PubFuncs.FormatText(this.mnuDoScan.Text);

			PmtGraphicMenu graphicMenu = new PmtGraphicMenu();
			// The code table is lower-cased before the comparison, so the match ignores case; only
			// on a match does the menu get its own font.
			if (StringFunctions.LowerCase(PubVars.CodeTable) == "abc")
			{
				graphicMenu.Font = new System.Drawing.Font("_tahoma", 8f);
			}
			// A toolbar instance is created here only to lend its image list to the graphic menu.
			MainToolBar toolBar = new MainToolBar();
			graphicMenu.Init(this.mainMenu, toolBar.images);
			graphicMenu.AddIcon(this.newMenuItem, 10);
			graphicMenu.AddIcon(this.openMenuItem, 9);
			graphicMenu.AddIcon(this.saveMenuItem, 12);
			graphicMenu.AddIcon(this.addPageMenuItem, 23);
			graphicMenu.AddIcon(this.deletePageMenuItem, 27);

			// If the templates folder under CurDir is missing, it is created; any failure is
			// swallowed so loading still finishes.
			if (!Directory.Exists(PublicVars.CurDir + @"\Data\Templates"))
			{
				try
				{
					Directory.CreateDirectory(PublicVars.CurDir + @"\Data\Templates");
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Shows a fresh Progress dialog again and again for as long as the last one closed with
		/// Continued set.
		/// </summary>
		private void DoScanning(object s, EventArgs e)
		{
			Progress form;
			do
			{
				form = new Progress();
				form.ShowDialog();
			}
			while(form.Continued);
		}

		/// <summary>
		/// Only a file confirmed with OK is passed to Progress; cancelling does nothing.
		/// </summary>
		private void DoViewing(object s, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Text File|*.txt";
			if(dialog.ShowDialog() == DialogResult.OK)
			{
				Progress form = new Progress(dialog.FileName);
				form.ShowDialog();
			}
		}

		/// <summary>
		/// Wired to KeyDown, and KeyPreview is set, so the form sees Escape before the focused
		/// control does. With a modified document, Yes saves, No discards and Cancel returns while
		/// keeping the document; after Yes or No the document is cleared. With no document open,
		/// Escape closes the form, which runs the Closing check again.
		/// </summary>
		private void MainForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyData == Keys.Escape)
			{
				if(this.Designer.Document != null)
				{
					if(this.Designer.IsModified)
					{
						DialogResult res = MsgBox.Show("Mẫu chưa lưu, có lưu lại?", PubVars.ProNameBrief, MsgBoxButton.YesNoCancel, MsgBoxIcon.Question);
						if(res == DialogResult.Yes)
						{
							this.Designer.SaveDocument();
						}
						else if(res == DialogResult.Cancel)
						{
							//do nothing
							return;
						}
					}
					this.Designer.Document = null;
				}
				else
				{
					this.Close();
				}
			}
		}

		private void showRulersMenuItem_Click(object sender, System.EventArgs e)
		{

		}

		private void mnuAnalyse_Click(object sender, System.EventArgs e)
		{
			// The using block disposes the dialog once it closes.
			using (DoScanFile form = new DoScanFile())
				form.ShowDialog(this);
		}

		private void mnuDoScan_Click(object sender, System.EventArgs e)
		{
			//Check that exam image files exist.
			string paperDir = PublicVars.ExamDir + @"\" + PublicVars.CurPaperInfo.Nbr;
			// The folder is the exam directory plus the current paper number. Checking Exists
			// first avoids the DirectoryNotFoundException that GetFiles throws for a missing
			// folder.
			string[] files = Directory.Exists(paperDir) ? Directory.GetFiles(paperDir, "*.*", SearchOption.AllDirectories) : new string[0];
			// Any file at any depth counts, whatever its type; a paper folder not made yet holds none.
			if (files.Length == 0)
			{
				MsgBox.Show("Chưa có file ảnh bài thi trong thư mục:\n" + paperDir, FormBase.ProductInfo.Value);
				return;
			}
			//Start scanning...
			Progress scanForm = new Progress();
			// Shown modally, with this form as owner.
			scanForm.ShowDialog(this);
		}


		private void mnuScanFromPaper_Click(object sender, System.EventArgs e)
		{
			PaperScan frmPaperScan = new PaperScan();
			// Shown modally without an owner.
			frmPaperScan.ShowDialog();
		}

		/// <summary>
		/// Uses the same image folder check as mnuDoScan_Click, but sets IsTest on Progress before
		/// showing it.
		/// </summary>
		private void mnuOneMark_Click(object sender, System.EventArgs e)
		{
			//Check that exam image files exist.
			string paperDir = PublicVars.ExamDir + @"\" + PublicVars.CurPaperInfo.Nbr;
			string[] files = Directory.Exists(paperDir) ? Directory.GetFiles(paperDir, "*.*", SearchOption.AllDirectories) : new string[0];
			if (files.Length == 0)
			{
				MsgBox.Show("Chưa có file ảnh bài thi trong thư mục:\n" + paperDir, FormBase.ProductInfo.Value);
				return;
			}
			//Start scanning...
			Progress scanForm = new Progress();
			//Test run options
			scanForm.IsTest = true;

			scanForm.ShowDialog(this);
		}
	}
}
