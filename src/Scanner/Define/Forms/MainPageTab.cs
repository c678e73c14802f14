/*
 * Draws a strip of trapezoid page tabs on an inner panel and measures the tab widths on each
 * paint. A left-docked scroll bar appears when the tabs are wider than the panel, and the active
 * tab is scrolled into view after Index, Tabs or the size changes. A tab is chosen only when both
 * the mouse press and the release land on tabs. IndexChanged is raised only for such clicks, not
 * when Index is set in code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SelvaRa.Common;

namespace SelvaRa.Scanner.Define.Forms
{
	internal class MainPageTab : UserControl
	{
		private System.ComponentModel.Container components;
		private int startPageIndex;
		private bool mousePressed;
		
		private Panel tabPanel;
		private HScrollBar hScrollBar;
		private int index;
		private string[] tabs;
		private int[] tabsWidth;
		private int minTabWidth;
		/// <summary>
		/// Set by Index, Tabs and resize. It is cleared once the next paint has scrolled the active
		/// tab into view, so later paints do not undo manual scrolling.
		/// </summary>
		private bool ensureVisible;
		
		public event EventHandler IndexChanged;

		public MainPageTab()
		{
			components = null;
			tabs = new string[]{};
			index = 0;
			minTabWidth = 50;
			ensureVisible = false;
			mousePressed = false;
			startPageIndex = -1;

			InitializeComponent();
			
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.Selectable, true);
		}

		[System.ComponentModel.DefaultValue(0)]
		public int Index
		{
			get { return index; }
			set
			{
				if (index != value)
				{
					// An empty tab list still accepts 0; any other value outside 0 to TabCount - 1
					// throws.
					if ((value >= 0) & ((value < TabCount)|(TabCount==0)))
					{
						index = value;
						ensureVisible = true;
						tabPanel.Invalidate();
					}
					else
						throw new IndexOutOfRangeException("Tab index must be from 0 to " + StringFunctions.AsString(Tabs.Length - 1));
				}
			}
		}

		[System.ComponentModel.DefaultValue(32)]
		public int MinTabWidth
		{
			get { return minTabWidth; }
			set
			{
				if (minTabWidth != value)
				{
					minTabWidth = value;
					tabPanel.Invalidate();
				}
			}
		}

		public int TabCount
		{
			get { return Tabs.Length; }
		}

		public string[] Tabs
		{
			get { return tabs; }
			set
			{
				if (tabs != value)
				{
					tabs = value;
					// When the new list is shorter, the active index is clamped to its last tab;
					// an empty list leaves the index as it was.
					if ((TabCount > 0) && (index >= TabCount))
						index = TabCount - 1;
					ensureVisible = true;
					tabPanel.Invalidate();
				}
			}
		}

		private void CalculateTabWidht(Graphics g)
		{
			tabsWidth = new int[Tabs.Length];
			for (int i = 0; i < TabCount; i++)
			{
				// The underscores pad the measured text on both sides, and short captions are
				// widened to MinTabWidth.
				int currentWidth = (int)g.MeasureString("_" + Tabs[i] + "_", Font).Width;
				if (currentWidth < MinTabWidth)
					currentWidth = MinTabWidth;
				tabsWidth[i] = currentWidth;
			}
		}

		private void DesignerPageTab_MouseDown(object sender, MouseEventArgs e)
		{
			mousePressed = true;
			startPageIndex = GetPageIndex(e.X);
		}

		private void DesignerPageTab_Paint(object sender, PaintEventArgs e)
		{
			DrawTabs(e.Graphics);
		}

		private void designerPageTabResize(object sender, System.EventArgs e)
		{
			ensureVisible = true;
			tabPanel.Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void DrawTab(Graphics g, int ind, Color tabColor)
		{
			Pen borderPen = Pens.Black;
			// Worked example: MinTabWidth 50 gives a slant of 5, and a 60-wide tab at x1 0 gives
			// x2 62. The points then run (0,0), (5,H-1), (57,H-1), (62,0).
			int steep = Math.Max(1, MinTabWidth / 10);
			int x1 = GetStartX() + WidthOnTab(ind);
			int x2 = x1 + tabsWidth[ind] + steep / 2;
			Point[] points = new Point[]{
				new Point(x1, 0),
				new Point(x1 + steep, Height - 1),
				new Point(x2 - steep, Height - 1),
				new Point(x2, 0)};
			using (Brush tabBrush = new SolidBrush(tabColor))
			{
				g.FillPolygon(tabBrush, points);
			}
			g.DrawLines(borderPen, points);
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				g.DrawString(Tabs[ind], Font, Brushes.Black, new Rectangle(x1, 1, x2 - x1, Height - 2), format);
			}
		}

		private void DrawTabs(Graphics g)
		{
			if (TabCount > 0)
			{
				CalculateTabWidht(g);
				UpdateScrollBar();
				EnsureActiveTabVisible();
				// Tabs are drawn from last to first, so each one overlaps the tab to its right.
				// The active tab is drawn again at the end in red, so it sits on top.
				for (int i = TabCount - 1; i >= 0; i--)
					DrawTab(g, i, BackColor);
				DrawTab(g, Index, Color.Red);
			}
		}

		private void EnsureActiveTabVisible()
		{
			if (!ensureVisible)
				return;

			int steep = Math.Max(1, MinTabWidth / 10);
			int x1 = WidthOnTab(Index);
			int x2 = x1 + tabsWidth[Index] + steep / 2;
			if (x2 + GetStartX() > tabPanel.Width)
			{
				if (Index == TabCount - 1)
					hScrollBar.Value = hScrollBar.Maximum - hScrollBar.LargeChange + 1;
				else
					hScrollBar.Value = x2 - tabPanel.Width + steep / 2;
			}
			
			if (x1 + GetStartX() < 0)
				hScrollBar.Value = WidthOnTab(Index);

			ensureVisible = false;
		}

		private int GetPageIndex(int x)
		{
			int startX = GetStartX();
			for (int i = 0; i < Tabs.Length; i++)
			{
				// Bounds are strict, so a click exactly on a tab border hits no tab. The widths
				// come from the last paint.
				if ((x > startX) && (x < startX + tabsWidth[i]))
					return i;
				else
					startX += tabsWidth[i];
			}
			return -1;
		}

		private int GetStartX()
		{
			int startX = 0;
			if (!hScrollBar.Visible)
				return startX;
			return -hScrollBar.Value;
		}

		private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			tabPanel.Invalidate();
		}

		private void InitializeComponent()
		{
			this.tabPanel = new Panel();
			this.hScrollBar = new HScrollBar();
			this.SuspendLayout();
			
			// tabPanel
			this.tabPanel.AutoScroll = true;
			this.tabPanel.Dock = DockStyle.Fill;
			this.tabPanel.Location = new Point(32, 0);
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.Size = new Size(104, 24);
			this.tabPanel.TabIndex = 0;
			this.tabPanel.MouseUp += new MouseEventHandler(tabPanel_MouseUp);
			this.tabPanel.Paint += new PaintEventHandler(DesignerPageTab_Paint);
			this.tabPanel.MouseEnter += new EventHandler(tabPanel_MouseLeave);
			this.tabPanel.MouseMove += new MouseEventHandler(tabPanel_MouseMove);
			this.tabPanel.MouseLeave += new EventHandler(tabPanel_MouseLeave);
			this.tabPanel.MouseDown += new MouseEventHandler(DesignerPageTab_MouseDown);

			// hScrollBar
			this.hScrollBar.Dock = DockStyle.Left;
			this.hScrollBar.Enabled = false;
			this.hScrollBar.LargeChange = 1;
			this.hScrollBar.Location = new Point(0, 0);
			this.hScrollBar.Name = "hScrollBar";
			this.hScrollBar.Size = new Size(32, 24);
			this.hScrollBar.TabIndex = 1;
			
			this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(hScrollBar_Scroll);
			
			// DesignerPageTab
			this.Controls.Add(this.tabPanel);
			this.Controls.Add(this.hScrollBar);
			this.Name = "DesignerPageTab";
			this.Size = new Size(136, 24);
			this.Resize += new EventHandler(designerPageTabResize);
			this.ResumeLayout(false);
		}

		private void tabPanel_MouseLeave(object sender, EventArgs e)
		{
		}

		private void tabPanel_MouseMove(object sender, MouseEventArgs e)
		{
		}

		private void tabPanel_MouseUp(object sender, MouseEventArgs e)
		{
			if (mousePressed)
			{
				if ((Enabled) && (e.Button == MouseButtons.Left))
				{
					int ind = GetPageIndex(e.X);
					if ((startPageIndex != -1) && (ind != -1))
					{
						Index = ind;
						if (IndexChanged != null)
							IndexChanged(this, System.EventArgs.Empty);
					}
				}
				startPageIndex = -1;
				mousePressed = false;
			}
		}

		private void UpdateScrollBar()
		{
			if (WidthOnTab(TabCount) > tabPanel.Width)
			{
				hScrollBar.Visible = true;
				hScrollBar.Enabled = true;
				// Overflow plus one slant width, with i / TabCount / 2 added for Maximum. For
				// example, a total of 300, a panel of 200, MinTabWidth 50 and 5 tabs give i 105,
				// Maximum 115, and LargeChange and SmallChange 11.
				int i = (WidthOnTab(TabCount) + Math.Max(1, MinTabWidth / 10) - tabPanel.Width);
				hScrollBar.Maximum = i + i / TabCount / 2;
				hScrollBar.LargeChange = Math.Max(1, hScrollBar.Maximum / TabCount / 2);
				hScrollBar.SmallChange = hScrollBar.Maximum / TabCount / 2;
			}
			else
				hScrollBar.Visible = false;
		}

		private int WidthOnTab(int ind)
		{
			int result = 0;
			for (int j = 0; j < ind; j++)
				result += tabsWidth[j];
			return result;
		}
	}
}
