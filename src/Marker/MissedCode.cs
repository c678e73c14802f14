/*
 * A dialog that edits the candidate-number ranges (sbdmin to sbdmax) stored in table ttlo with
 * thieu=1 for the current paper. Load binds the grid to those rows. The user adds rows from the
 * context menu, deletes selected rows, or pastes tab-separated pairs, and cell and row validation
 * run as they type. Save runs Check on every row against the bounds given to the constructor, then
 * replaces the paper's thieu rows with the table's remaining rows. Exit offers to save when the
 * bound DataTable has pending changes.
 */
using Aga.Controls.Tree.NodeControls;
using SelvaRa.Common;
using SelvaRa.Properties;
using PmtSoft.Data;
using PmtSoft.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelvaRa.Marker
{
  public class MissedCode : FormBase
  {
    /// <summary>
    /// Inclusive bounds that Check applies to both sbdmin and sbdmax when saving. CheckRow does not
    /// use them.
    /// </summary>
    private int max;
    private int min;
    private IContainer components = (IContainer) null;
    private SplitContainer splitContainer1;
    private NodeTextBox nodeTextBox1;
    private NodeTextBox nodeTextBox2;
    private NodeTextBox nodeTextBox3;
    private NodeTextBox nodeTextBox4;
    private PmtDataGridView grid;
    private DataGridViewTextBoxColumn mautin;
    private DataGridViewTextBoxColumn made;
    private DataGridViewTextBoxColumn Column1;
    protected PmtMenuButton bnExit;
    protected PmtMenuButton bnOK;
    private PmtMenuButton bnImport;
    private ContextMenuStrip popupMain;
    private ToolStripMenuItem mnuAdd;
    private ToolStripSeparator toolStripMenuItem1;
    private ToolStripMenuItem mnuDel;
    private ToolStripSeparator toolStripMenuItem2;
    private ToolStripMenuItem mnuPaste;

    public MissedCode(int max, int min)
    {
      this.InitializeComponent();
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.max = max;
      this.min = min;
    }

    private void bnExit_Click(object sender, EventArgs e)
    {
      // GetChanges returns null when nothing was edited, added or deleted. The cast relies on Load
      // having bound a DataTable. Choosing Yes hands off to bnOK_Click, which closes the form only
      // if Check passes. Cancel keeps the form open, and No falls through to close without saving.
      DataTable changes = ((DataTable) this.grid.DataSource).GetChanges();
      if (changes != null && changes.Rows.Count > 0)
      {
        DialogResult dialogResult = MsgBox.Show("Dữ liệu đã thay đổi, có lưu không?", MsgBoxButton.YesNoCancel);
        if (dialogResult == DialogResult.Yes)
        {
          this.bnOK_Click(null, null);
          return;
        }
        if (dialogResult == DialogResult.Cancel)
          return;
      }
      this.Close();
    }

    private void MissedCode_Load(object sender, EventArgs e)
    {
      // The DesignMode guard keeps the designer from querying the database. With
      // AutoGenerateColumns off, only the designer columns bound to sbdmin and sbdmax show data.
      if (!this.DesignMode)
      {
        this.grid.AutoGenerateColumns = false;
        this.grid.DataSource = DbConnect.Select("Select sbdmin,sbdmax From ttlo Where mamon=@0 And thieu=1 Order By sbdmax", PublicVars.CurPaperInfo.Nbr);
      }
      // KeyPreview routes key presses to the form's OnKeyDown even while the grid has focus.
      this.KeyPreview = true;
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);
      if (!e.Control || e.KeyData != Keys.V)
        return;
      this.PasteClipboard();
    }

    /// <summary>
    /// Stops at the first bad row, shows a message and moves focus to the offending cell. For
    /// example, with min=1 and max=500, the row (10, 600) fails the second range test and focus
    /// goes to the max cell. The row (50, 40) fails the last test.
    /// </summary>
    private bool Check()
    {
      int minValue = 0;
      int maxValue = 0;
      foreach (DataGridViewRow row in this.grid.Rows)
      {
        object minCell = row.Cells[0].Value;
        object maxCell = row.Cells[1].Value;
        try
        {
          minValue = StringFunctions.ParseInt(minCell, 0);
        }
        catch
        {
          MsgBox.Show("Số báo danh min phải nhập kiểu số!", FormBase.ProductInfo.Value);
          this.grid.CurrentCell = row.Cells[0];
          return false;
        }
        try
        {
          maxValue = StringFunctions.ParseInt(maxCell, 0);
        }
        catch
        {
          MsgBox.Show("Số báo danh max phải nhập kiểu số!", FormBase.ProductInfo.Value);
          this.grid.CurrentCell = row.Cells[1];
          return false;
        }
        if (minValue < this.min || minValue > this.max)
        {
          MsgBox.Show(string.Format("Số báo danh phải trong khoảng ({0},{1}).", this.min, this.max), FormBase.ProductInfo.Value);
          this.grid.CurrentCell = row.Cells[0];
          return false;
        }
        if (maxValue < this.min || maxValue > this.max)
        {
          MsgBox.Show(string.Format("Số báo danh phải trong khoảng ({0},{1}).", this.min, this.max), FormBase.ProductInfo.Value);
          this.grid.CurrentCell = row.Cells[1];
          return false;
        }
        if (maxValue < minValue)
        {
          MsgBox.Show("Phải nhập số báo danh max lớn hơn!", FormBase.ProductInfo.Value);
          this.grid.CurrentCell = row.Cells[1];
          return false;
        }
      }
      return true;
    }

    private void bnOK_Click(object sender, EventArgs e)
    {
      if (!this.Check())
        return;
      DataTable dataSource = (DataTable) this.grid.DataSource;
      // Existing rows are removed first and every surviving row is reinserted. Rows marked Deleted
      // are skipped because reading their fields would throw. Setting DialogResult to Yes tells
      // the caller the data was saved.
      DbConnect.ExecSql("delete from ttlo where mamon=@0 And ifnull(thieu,0)=1", PublicVars.CurPaperInfo.Nbr);
      foreach (DataRow row in dataSource.Rows)
        if (row.RowState != DataRowState.Deleted)
          DbConnect.ExecSql("insert into ttlo(mamon,sbdmin,sbdmax,thieu) values(@0,@1,@2,@3)", PublicVars.CurPaperInfo.Nbr, row["sbdmin"], row["sbdmax"], 1);
      this.DialogResult = DialogResult.Yes;
      this.Close();
    }

    private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
      // Only the two number columns are checked; the third column is read-only. Cancelling keeps
      // the caret in the cell until it parses as a number.
      if (this.grid.DataSource == null || e.ColumnIndex > 1)
        return;
      try
      {
        Convert.ToSingle(e.FormattedValue);
      }
      catch
      {
        MsgBox.Show("Phải nhập số!", FormBase.ProductInfo.Value);
        e.Cancel = true;
      }
    }

    private void bnImport_Click(object sender, EventArgs e)
    {
    }

    private void grid_SelectionChanged(object sender, EventArgs e)
    {
      // Delete works on whole selected rows, so it is enabled only when at least one full row is
      // selected.
      this.mnuDel.Enabled = this.grid.SelectedRows.Count > 0;
    }

    private void mnuAdd_Click(object sender, EventArgs e)
    {
      // The current row must pass CheckRow before a blank row is appended to the table. Focus then
      // moves to the first cell of the last grid row.
      if (this.grid.CurrentCell != null && !this.CheckRow(this.grid.Rows[this.grid.CurrentCell.RowIndex]))
        return;
      DataTable dataSource = (DataTable) this.grid.DataSource;
      DataRow row = dataSource.NewRow();
      dataSource.Rows.Add(row);
      this.grid.CurrentCell = (DataGridViewCell) this.grid[0, this.grid.RowCount - 1];
    }

    private void mnuDel_Click(object sender, EventArgs e)
    {
      this.grid.DeleteSelected();
    }

    /// <summary>
    /// Checks only that both cells parse and that max is at least min. Range bounds are applied
    /// later by Check at save time.
    /// </summary>
    private bool CheckRow(DataGridViewRow dr)
    {
      object minCell = dr.Cells[0].Value;
      object maxCell = dr.Cells[1].Value;
      int minValue = 0;
      int maxValue = 0;
      try
      {
        minValue = StringFunctions.ParseInt(minCell, 0);
      }
      catch
      {
        MsgBox.Show("Số báo danh max phải nhập kiểu số!", FormBase.ProductInfo.Value);
        this.grid.CurrentCell = dr.Cells[0];
        return false;
      }
      try
      {
        maxValue = StringFunctions.ParseInt(maxCell, 0);
      }
      catch
      {
        MsgBox.Show("Số báo danh max phải nhập kiểu số!", FormBase.ProductInfo.Value);
        this.grid.CurrentCell = dr.Cells[1];
        return false;
      }
      if (maxValue >= minValue)
        return true;
      MsgBox.Show("Phải nhập số báo danh max lớn hơn!", FormBase.ProductInfo.Value);
      this.grid.CurrentCell = dr.Cells[1];
      return false;
    }

    private void grid_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
    {
      // Cancelling keeps the user on the row until it is valid.
      e.Cancel = !this.CheckRow(this.grid.Rows[e.RowIndex]);
    }

    private void popupMain_Opening(object sender, CancelEventArgs e)
    {
      try
      {
        DataGridViewCell currentCell = this.grid.CurrentCell;
        // Commits any in-progress edit before the menu opens, so Add, Delete and Paste act on the
        // typed value. The current cell is restored afterward, and errors are ignored so the menu
        // still opens.
        this.grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        this.grid.CurrentCell = currentCell;
      }
      catch
      {
      }
    }

    private void mnuPaste_Click(object sender, EventArgs e)
    {
      this.PasteClipboard();
    }

    public void PasteClipboard()
    {
      try
      {
        // Each CRLF-separated line must hold exactly two tab-separated fields, with a first value
        // above 0 and a second value not below the first. Other lines are skipped silently. For
        // example, "5\t20" adds (5, 20), while "20\t5" and "5\t20\t1" add nothing. Values go into
        // the table by position: sbdmin, then sbdmax.
        string text = Clipboard.GetText();
        if (StringFunctions.IsEmptyString(text))
          return;
        DataTable tb = this.grid.DataSource as DataTable;
        ((IEnumerable<string>) text.Split(new string[1]
        {
          "\r\n"
        }, StringSplitOptions.RemoveEmptyEntries)).ToList<string>().ForEach((Action<string>) (x =>
        {
          string[] parts = x.Split('\t');
          if (parts.Length != 2 || StringFunctions.ParseInt(parts[0], 0) <= 0 || StringFunctions.ParseInt(parts[1], 0) < StringFunctions.ParseInt(parts[0], 0))
            return;
          tb.Rows.Add(StringFunctions.ParseInt(parts[0], 0), StringFunctions.ParseInt(parts[1], 0));
        }));
      }
      catch (FormatException)
      {
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout for the form. Because AllowUserToAddRows is off, new rows come only from the
    /// Add menu or a paste. The grid's validation and selection events are wired here, and the
    /// third column is a read-only filler that stretches to fill the width.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (MissedCode));
      DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
      this.splitContainer1 = new SplitContainer();
      this.grid = new PmtDataGridView(this.components);
      this.mautin = new DataGridViewTextBoxColumn();
      this.made = new DataGridViewTextBoxColumn();
      this.Column1 = new DataGridViewTextBoxColumn();
      this.popupMain = new ContextMenuStrip(this.components);
      this.mnuAdd = new ToolStripMenuItem();
      this.toolStripMenuItem1 = new ToolStripSeparator();
      this.mnuDel = new ToolStripMenuItem();
      this.bnExit = new PmtMenuButton();
      this.bnOK = new PmtMenuButton();
      this.bnImport = new PmtMenuButton();
      this.nodeTextBox2 = new NodeTextBox();
      this.nodeTextBox1 = new NodeTextBox();
      this.nodeTextBox3 = new NodeTextBox();
      this.nodeTextBox4 = new NodeTextBox();
      this.toolStripMenuItem2 = new ToolStripSeparator();
      this.mnuPaste = new ToolStripMenuItem();
      this.panelHeader.SuspendLayout();
      this.statusBarPanel1.BeginInit();
      this.statusBarPanel2.BeginInit();
      this.lblTitle.SuspendLayout();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      ((ISupportInitialize) this.grid).BeginInit();
      this.popupMain.SuspendLayout();
      this.SuspendLayout();
      this.gLine1.Size = new Size(581, 2);
      this.shadow.ForeColor = Color.Blue;
      this.shadow.Size = new Size(565, 20);
      this.shadow.Text = "Danh Sách Các Khoảng Số Báo Danh Không Liên Tục";
      this.images.ImageStream = (ImageListStreamer) componentResourceManager.GetObject("images.ImageStream");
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
      this.images.Images.SetKeyName(33, "check.bmp");
      this.bnOK1.FlatAppearance.BorderSize = 0;
      this.bnOK1.Visible = false;
      this.bnExit1.FlatAppearance.BorderSize = 0;
      this.bnExit1.Visible = false;
      this.panelHeader.Size = new Size(565, 20);
      this.stInfo.Location = new Point(0, 23);
      this.stInfo.Size = new Size(565, 0);
      this.statusBarPanel2.Width = 445;
      this.lblTitle.Size = new Size(565, 20);
      this.lblTitle.Text = "Danh Sách Các Khoảng Số Báo Danh Không Liên Tục";
      this.splitContainer1.Dock = DockStyle.Bottom;
      this.splitContainer1.IsSplitterFixed = true;
      this.splitContainer1.Location = new Point(0, 23);
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Orientation = Orientation.Horizontal;
      this.splitContainer1.Panel1.Controls.Add((Control) this.grid);
      this.splitContainer1.Panel1.Padding = new Padding(20, 20, 20, 0);
      this.splitContainer1.Panel2.Controls.Add((Control) this.bnExit);
      this.splitContainer1.Panel2.Controls.Add((Control) this.bnOK);
      this.splitContainer1.Panel2.Controls.Add((Control) this.bnImport);
      this.splitContainer1.Size = new Size(565, 412);
      this.splitContainer1.SplitterDistance = 362;
      this.splitContainer1.TabIndex = 2;
      this.grid.AllowUserToAddRows = false;
      dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
      this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
      this.grid.BackgroundColor = SystemColors.ButtonHighlight;
      dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = SystemColors.Control;
      dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      dataGridViewCellStyle2.ForeColor = Color.Navy;
      dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
      this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
      this.grid.ColumnHeadersHeight = 30;
      this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.grid.Columns.AddRange((DataGridViewColumn) this.mautin, (DataGridViewColumn) this.made, (DataGridViewColumn) this.Column1);
      this.grid.ContextMenuStrip = this.popupMain;
      dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = SystemColors.Window;
      dataGridViewCellStyle3.Font = new Font("Courier New", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
      dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
      this.grid.DefaultCellStyle = dataGridViewCellStyle3;
      this.grid.Dock = DockStyle.Fill;
      this.grid.Location = new Point(20, 20);
      this.grid.Name = "grid";
      this.grid.RowHeadersWidth = 20;
      this.grid.Size = new Size(525, 342);
      this.grid.TabIndex = 1;
      this.grid.CellValidating += new DataGridViewCellValidatingEventHandler(this.grid_CellValidating);
      this.grid.RowValidating += new DataGridViewCellCancelEventHandler(this.grid_RowValidating);
      this.grid.SelectionChanged += new EventHandler(this.grid_SelectionChanged);
      this.mautin.DataPropertyName = "sbdmin";
      this.mautin.HeaderText = "Sbd Min";
      this.mautin.Name = "mautin";
      this.made.DataPropertyName = "sbdmax";
      this.made.HeaderText = "Sbd Max";
      this.made.Name = "made";
      this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.Column1.HeaderText = "";
      this.Column1.Name = "Column1";
      this.Column1.ReadOnly = true;
      this.popupMain.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.popupMain.Items.AddRange(new ToolStripItem[5]
      {
        (ToolStripItem) this.mnuAdd,
        (ToolStripItem) this.toolStripMenuItem1,
        (ToolStripItem) this.mnuDel,
        (ToolStripItem) this.toolStripMenuItem2,
        (ToolStripItem) this.mnuPaste
      });
      this.popupMain.Name = "popupMain";
      this.popupMain.Size = new Size(181, 104);
      this.popupMain.Opening += new CancelEventHandler(this.popupMain_Opening);
      this.mnuAdd.Name = "mnuAdd";
      this.mnuAdd.Size = new Size(180, 22);
      this.mnuAdd.Text = "Thêm";
      this.mnuAdd.Click += new EventHandler(this.mnuAdd_Click);
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new Size(177, 6);
      this.mnuDel.Name = "mnuDel";
      this.mnuDel.Size = new Size(180, 22);
      this.mnuDel.Text = "Xóa";
      this.mnuDel.Click += new EventHandler(this.mnuDel_Click);
      this.bnExit.Arrow = PmtMenuButton.e_arrow.None;
      this.bnExit.BackColor = Color.Transparent;
      this.bnExit.ColorBase = Color.FromArgb(186, 209, 240);
      this.bnExit.ColorBaseStroke = Color.FromArgb(152, 187, 213);
      this.bnExit.ColorOn = Color.FromArgb(byte.MaxValue, 214, 78);
      this.bnExit.ColorOnStroke = Color.FromArgb(196, 177, 118);
      this.bnExit.ColorPress = Color.FromArgb(byte.MaxValue, 128, 0);
      this.bnExit.ColorPressStroke = Color.FromArgb(128, 64, 0);
      this.bnExit.FadingSpeed = 35;
      this.bnExit.FlatAppearance.BorderSize = 0;
      this.bnExit.FlatStyle = FlatStyle.Flat;
      this.bnExit.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.bnExit.ForeColor = Color.Navy;
      this.bnExit.GroupPos = (PmtMenuButton.e_groupPos) 0;
      this.bnExit.Image = (Image) Resources.back;
      this.bnExit.ImageLocation = (PmtMenuButton.e_imagelocation) 2;
      this.bnExit.ImageOffset = 0;
      this.bnExit.IsPressed = false;
      this.bnExit.KeepPress = false;
      this.bnExit.Location = new Point(473, 10);
      this.bnExit.MaxImageSize = new Point(0, 0);
      this.bnExit.MenuPos = new Point(0, 0);
      this.bnExit.Name = "bnExit";
      this.bnExit.Radius = 4;
      this.bnExit.ShowBase = (PmtMenuButton.e_showbase) 1;
      this.bnExit.Size = new Size(72, 26);
      this.bnExit.SplitButton = (PmtMenuButton.e_splitbutton) 0;
      this.bnExit.SplitDistance = 0;
      this.bnExit.TabIndex = 131;
      this.bnExit.Text = "Trở về";
      this.bnExit.Title = "";
      this.bnExit.UseVisualStyleBackColor = true;
      this.bnExit.Click += new EventHandler(this.bnExit_Click);
      this.bnOK.Arrow = PmtMenuButton.e_arrow.None;
      this.bnOK.BackColor = Color.Transparent;
      this.bnOK.ColorBase = Color.FromArgb(186, 209, 240);
      this.bnOK.ColorBaseStroke = Color.FromArgb(152, 187, 213);
      this.bnOK.ColorOn = Color.FromArgb(byte.MaxValue, 214, 78);
      this.bnOK.ColorOnStroke = Color.FromArgb(196, 177, 118);
      this.bnOK.ColorPress = Color.FromArgb(byte.MaxValue, 128, 0);
      this.bnOK.ColorPressStroke = Color.FromArgb(128, 64, 0);
      this.bnOK.FadingSpeed = 35;
      this.bnOK.FlatAppearance.BorderSize = 0;
      this.bnOK.FlatStyle = FlatStyle.Flat;
      this.bnOK.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.bnOK.ForeColor = Color.Navy;
      this.bnOK.GroupPos = (PmtMenuButton.e_groupPos) 0;
      this.bnOK.ImageIndex = 1;
      this.bnOK.ImageList = this.images;
      this.bnOK.ImageLocation = (PmtMenuButton.e_imagelocation) 2;
      this.bnOK.ImageOffset = 0;
      this.bnOK.IsPressed = false;
      this.bnOK.KeepPress = false;
      this.bnOK.Location = new Point(395, 10);
      this.bnOK.MaxImageSize = new Point(0, 0);
      this.bnOK.MenuPos = new Point(0, 0);
      this.bnOK.Name = "bnOK";
      this.bnOK.Radius = 4;
      this.bnOK.ShowBase = (PmtMenuButton.e_showbase) 1;
      this.bnOK.Size = new Size(72, 26);
      this.bnOK.SplitButton = (PmtMenuButton.e_splitbutton) 0;
      this.bnOK.SplitDistance = 0;
      this.bnOK.TabIndex = 130;
      this.bnOK.Text = "Lưu";
      this.bnOK.Title = "";
      this.bnOK.UseVisualStyleBackColor = true;
      this.bnOK.Click += new EventHandler(this.bnOK_Click);
      this.bnImport.Arrow = PmtMenuButton.e_arrow.None;
      this.bnImport.BackColor = Color.Transparent;
      this.bnImport.ColorBase = Color.FromArgb(186, 209, 240);
      this.bnImport.ColorBaseStroke = Color.FromArgb(152, 187, 213);
      this.bnImport.ColorOn = Color.FromArgb(byte.MaxValue, 214, 78);
      this.bnImport.ColorOnStroke = Color.FromArgb(196, 177, 118);
      this.bnImport.ColorPress = Color.FromArgb(byte.MaxValue, 128, 0);
      this.bnImport.ColorPressStroke = Color.FromArgb(128, 64, 0);
      this.bnImport.FadingSpeed = 35;
      this.bnImport.FlatAppearance.BorderSize = 0;
      this.bnImport.FlatStyle = FlatStyle.Flat;
      this.bnImport.GroupPos = (PmtMenuButton.e_groupPos) 0;
      this.bnImport.Image = (Image) Resources.add;
      this.bnImport.ImageLocation = (PmtMenuButton.e_imagelocation) 4;
      this.bnImport.ImageOffset = 0;
      this.bnImport.IsPressed = false;
      this.bnImport.KeepPress = false;
      this.bnImport.Location = new Point(18, 10);
      this.bnImport.MaxImageSize = new Point(0, 0);
      this.bnImport.MenuPos = new Point(0, 0);
      this.bnImport.Name = "bnImport";
      this.bnImport.Radius = 4;
      this.bnImport.ShowBase = (PmtMenuButton.e_showbase) 1;
      this.bnImport.Size = new Size(79, 26);
      this.bnImport.SplitButton = (PmtMenuButton.e_splitbutton) 0;
      this.bnImport.SplitDistance = 0;
      this.bnImport.TabIndex = 129;
      this.bnImport.Text = "Import";
      this.bnImport.Title = "";
      this.bnImport.UseVisualStyleBackColor = true;
      this.bnImport.Visible = false;
      this.bnImport.Click += new EventHandler(this.bnImport_Click);
      this.nodeTextBox2.DataPropertyName = "Nbr";
      this.nodeTextBox2.MaskedTexBox = (TextBox) null;
      this.nodeTextBox1.Column = 1;
      this.nodeTextBox1.DataPropertyName = "Descr";
      this.nodeTextBox1.MaskedTexBox = (TextBox) null;
      this.nodeTextBox3.Column = 2;
      this.nodeTextBox3.DataPropertyName = "NoOfQuestion";
      this.nodeTextBox3.MaskedTexBox = (TextBox) null;
      this.nodeTextBox3.TextAlign = HorizontalAlignment.Right;
      this.nodeTextBox4.Column = 3;
      this.nodeTextBox4.DataPropertyName = "NoOfSwap";
      this.nodeTextBox4.MaskedTexBox = (TextBox) null;
      this.nodeTextBox4.TextAlign = HorizontalAlignment.Right;
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new Size(177, 6);
      this.mnuPaste.Name = "mnuPaste";
      this.mnuPaste.Size = new Size(180, 22);
      this.mnuPaste.Text = "Dán";
      this.mnuPaste.Click += new EventHandler(this.mnuPaste_Click);
      this.AllowSizing = false;
      this.ClientSize = new Size(565, 435);
      this.Controls.Add((Control) this.splitContainer1);
      this.Name = "MissedCode";
      this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
      this.Load += new EventHandler(this.MissedCode_Load);
      this.Controls.SetChildIndex((Control) this.gLine1, 0);
      this.Controls.SetChildIndex((Control) this.LineLabel, 0);
      this.Controls.SetChildIndex((Control) this.bnOK1, 0);
      this.Controls.SetChildIndex((Control) this.bnExit1, 0);
      this.Controls.SetChildIndex((Control) this.splitContainer1, 0);
      this.Controls.SetChildIndex((Control) this.panelHeader, 0);
      this.Controls.SetChildIndex((Control) this.stInfo, 0);
      this.panelHeader.ResumeLayout(false);
      this.statusBarPanel1.EndInit();
      this.statusBarPanel2.EndInit();
      this.lblTitle.ResumeLayout(false);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      ((ISupportInitialize) this.grid).EndInit();
      this.popupMain.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
