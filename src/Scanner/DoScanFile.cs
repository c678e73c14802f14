/*
 * A Windows form that recognises the answer key from scanned image files. The user picks one image
 * and a template file, and sets the darkness and difference ratios. The scan button checks the
 * inputs and loads the template into one PageParams per page and an empty result table. DoScan
 * then finds the sibling images that make up the whole sheet, runs a PrepareExec over each page,
 * and shows the collected values in the grid. Saving gathers the answer fields into Dapan and
 * closes the form.
 */
using SelvaRa.Common;
using SelvaRa.Scanner.Define.Forms;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools;
using PmtSoft.Windows.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelvaRa.Scanner
{
    public class DoScanFile : Form, IMainTool
    {
        private IContainer components;

        public DesignerToolBox designerToolBox;

        private Splitter errrorListSplitter;


        private Panel panel1;

        private ArrayList reportControls;

        private McDesigner reportDesigner;

        private Panel toolWindowPanel;

        private Splitter toolWindowSplitter;


        private SplitContainer spliter;

        private MenuStrip menuStrip1;

        private ToolStripMenuItem thoátToolStripMenuItem;


        public PmtTextBox txtFStandard;

        private Label label4;

        private Label label1;

        public PmtTextBox txtTemplate;

        public PmtTextBox txtSDir;

        private PmtButton btnStdBrowse;

        private PmtButton btnSBrowse;

        private Label label8;

        private Label label11;

        private NumericUpDown RatioDark;

        private Label label3;

        private Button button1;

        private Label label10;

        private NumericUpDown RatioDiff;

        private Label label9;

        private Label label6;

        private Label label5;

        private DataGridViewTextBoxColumn STT;

        private DataGridViewTextBoxColumn Field;

        private DataGridViewTextBoxColumn Val;

        private ContextMenuStrip contextMenuStrip1;

        private ToolStripMenuItem xToolStripMenuItem;

        private Button bnSave;

        /// <summary>
        /// One PageParams per template page, built by LoadInfo; index i pairs with the sheet's i-th
        /// image in DoScan.
        /// </summary>
        private PageParams[] defs;

        private DataGridView grdResult;

        /// <summary>
        /// Result table from the template; its columns from index 5 onward become the grid rows.
        /// </summary>
        private DataTable result;

        /// <summary>
        /// Backing table of grdResult, with STT, Field and Val columns matching the grid's
        /// DataPropertyNames.
        /// </summary>
        private DataTable grdSource;

        private string[] ListFile;

        private string ImageExt;

        /// <summary>
        /// Per-page scanners from the last DoScan, read later by the matrix viewer.
        /// </summary>
        private PrepareExec[] pre;

        /// <summary>
        /// Set only by bnSave_Click; stays unchanged if the form closes without a save.
        /// </summary>
        public DapAnMau Dapan;

        public DoScanFile()
        {
            reportControls = new ArrayList();
            InitializeComponent();
        }

        public McDesigner Designer
        {
            get
            {
                return reportDesigner;
            }
        }

        /// <summary>
        /// Shows or hides the side panel together with its splitter.
        /// </summary>
        public bool ShowToolWindow
        {
            get
            {
                return toolWindowPanel.Visible;
            }
            set
            {
                toolWindowPanel.Visible = value;
                toolWindowSplitter.Visible = value;
            }
        }

        void IMainTool.SetStatusText(string text)
        {
        }

        private void Designer_Load(object sender, EventArgs e)
        {
            Text = Common.FormatText(Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the layout. RatioDark runs from 5 to 200 with a default of 25, and RatioDiff from
        /// 100 to 200 with a default of 125, both in steps of 5. The hidden txtFStandard holds the
        /// full template path, while the read-only txtTemplate shows just its file name.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DoScanFile));
            errrorListSplitter = new Splitter();
            panel1 = new Panel();
            reportDesigner = new McDesigner();
            toolWindowSplitter = new Splitter();
            designerToolBox = new DesignerToolBox();
            toolWindowPanel = new Panel();
            spliter = new SplitContainer();
            bnSave = new Button();
            label6 = new Label();
            label5 = new Label();
            button1 = new Button();
            label10 = new Label();
            RatioDiff = new NumericUpDown();
            label9 = new Label();
            label11 = new Label();
            RatioDark = new NumericUpDown();
            label3 = new Label();
            label8 = new Label();
            btnStdBrowse = new PmtButton();
            btnSBrowse = new PmtButton();
            txtTemplate = new PmtTextBox();
            txtSDir = new PmtTextBox();
            txtFStandard = new PmtTextBox();
            label4 = new Label();
            label1 = new Label();
            grdResult = new DataGridView();
            STT = new DataGridViewTextBoxColumn();
            Field = new DataGridViewTextBoxColumn();
            Val = new DataGridViewTextBoxColumn();
            menuStrip1 = new MenuStrip();
            thoátToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStrip1 = new ContextMenuStrip(components);
            xToolStripMenuItem = new ToolStripMenuItem();
            panel1.SuspendLayout();
            toolWindowPanel.SuspendLayout();
            spliter.Panel1.SuspendLayout();
            spliter.Panel2.SuspendLayout();
            spliter.SuspendLayout();
            ((ISupportInitialize)RatioDiff).BeginInit();
            ((ISupportInitialize)RatioDark).BeginInit();
            ((ISupportInitialize)grdResult).BeginInit();
            menuStrip1.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            errrorListSplitter.Dock = DockStyle.Bottom;
            errrorListSplitter.Location = new Point(0, 561);
            errrorListSplitter.MinExtra = 100;
            errrorListSplitter.MinSize = 100;
            errrorListSplitter.Name = "errrorListSplitter";
            errrorListSplitter.Size = new Size(784, 3);
            errrorListSplitter.TabIndex = 9;
            errrorListSplitter.TabStop = false;
            errrorListSplitter.Visible = false;
            panel1.Controls.Add(reportDesigner);
            panel1.Controls.Add(toolWindowSplitter);
            panel1.Controls.Add(designerToolBox);
            panel1.Controls.Add(toolWindowPanel);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 24);
            panel1.Name = "panel1";
            panel1.Size = new Size(784, 537);
            panel1.TabIndex = 11;
            reportDesigner.Dock = DockStyle.Fill;
            reportDesigner.Document = null;
            reportDesigner.Location = new Point(24, 0);
            reportDesigner.Name = "reportDesigner";
            reportDesigner.PageNumber = 0;
            reportDesigner.ShowRulers = false;
            reportDesigner.Size = new Size(429, 537);
            reportDesigner.TabIndex = 13;
            toolWindowSplitter.Dock = DockStyle.Right;
            toolWindowSplitter.Location = new Point(453, 0);
            toolWindowSplitter.MinSize = 100;
            toolWindowSplitter.Name = "toolWindowSplitter";
            toolWindowSplitter.Size = new Size(3, 537);
            toolWindowSplitter.TabIndex = 14;
            toolWindowSplitter.TabStop = false;
            designerToolBox.Designer = reportDesigner;
            designerToolBox.Dock = DockStyle.Left;
            designerToolBox.Enabled = false;
            designerToolBox.Location = new Point(0, 0);
            designerToolBox.Name = "designerToolBox";
            designerToolBox.Size = new Size(24, 537);
            designerToolBox.TabIndex = 11;
            toolWindowPanel.Controls.Add(spliter);
            toolWindowPanel.Dock = DockStyle.Right;
            toolWindowPanel.Location = new Point(456, 0);
            toolWindowPanel.MinimumSize = new Size(300, 500);
            toolWindowPanel.Name = "toolWindowPanel";
            toolWindowPanel.Padding = new Padding(2);
            toolWindowPanel.Size = new Size(328, 537);
            toolWindowPanel.TabIndex = 12;
            spliter.Dock = DockStyle.Fill;
            spliter.FixedPanel = FixedPanel.Panel1;
            spliter.Location = new Point(2, 2);
            spliter.Name = "spliter";
            spliter.Orientation = Orientation.Horizontal;
            spliter.Panel1.Controls.Add(bnSave);
            spliter.Panel1.Controls.Add(label6);
            spliter.Panel1.Controls.Add(label5);
            spliter.Panel1.Controls.Add(button1);
            spliter.Panel1.Controls.Add(label10);
            spliter.Panel1.Controls.Add(RatioDiff);
            spliter.Panel1.Controls.Add(label9);
            spliter.Panel1.Controls.Add(label11);
            spliter.Panel1.Controls.Add(RatioDark);
            spliter.Panel1.Controls.Add(label3);
            spliter.Panel1.Controls.Add(label8);
            spliter.Panel1.Controls.Add(btnStdBrowse);
            spliter.Panel1.Controls.Add(btnSBrowse);
            spliter.Panel1.Controls.Add(txtTemplate);
            spliter.Panel1.Controls.Add(txtSDir);
            spliter.Panel1.Controls.Add(txtFStandard);
            spliter.Panel1.Controls.Add(label4);
            spliter.Panel1.Controls.Add(label1);
            spliter.Panel2.Controls.Add(grdResult);
            spliter.Panel2.Padding = new Padding(0, 0, 0, 20);
            spliter.Size = new Size(324, 533);
            spliter.SplitterDistance = 269;
            spliter.TabIndex = 0;
            bnSave.ForeColor = Color.MediumBlue;
            bnSave.Location = new Point(226, 226);
            bnSave.Name = "bnSave";
            bnSave.Size = new Size(88, 23);
            bnSave.TabIndex = 134;
            bnSave.Text = "Lưu kết quả";
            bnSave.UseVisualStyleBackColor = true;
            bnSave.Click += (bnSave_Click);
            label6.Font = new Font("Tahoma", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label6.ForeColor = Color.MediumBlue;
            label6.Location = new Point(3, 16);
            label6.Name = "label6";
            label6.Size = new Size(315, 23);
            label6.TabIndex = 133;
            label6.Text = "Nhận Dạng Đáp Án";
            label5.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label5.ForeColor = Color.MediumBlue;
            label5.Location = new Point(3, 246);
            label5.Name = "label5";
            label5.Size = new Size(200, 23);
            label5.TabIndex = 132;
            label5.Text = "Kết quả nhận dạng";
            button1.ForeColor = Color.MediumBlue;
            button1.Location = new Point(226, 197);
            button1.Name = "button1";
            button1.Size = new Size(88, 23);
            button1.TabIndex = 130;
            button1.Text = "Quét/Quét lại";
            button1.UseVisualStyleBackColor = true;
            button1.Click += (button1_Click);
            label10.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label10.ForeColor = Color.MediumBlue;
            label10.Location = new Point(172, 200);
            label10.Name = "label10";
            label10.Size = new Size(32, 23);
            label10.TabIndex = 129;
            label10.Text = "%";
            RatioDiff.ForeColor = Color.MediumBlue;
            RatioDiff.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            RatioDiff.Location = new Point(124, 200);
            RatioDiff.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            RatioDiff.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            RatioDiff.Name = "RatioDiff";
            RatioDiff.Size = new Size(48, 20);
            RatioDiff.TabIndex = 128;
            RatioDiff.TextAlign = HorizontalAlignment.Center;
            RatioDiff.Value = new decimal(new int[] {
            125,
            0,
            0,
            0});
            label9.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label9.ForeColor = Color.MediumBlue;
            label9.Location = new Point(20, 200);
            label9.Name = "label9";
            label9.Size = new Size(120, 23);
            label9.TabIndex = 127;
            label9.Text = "- Độ phân biệt";
            label11.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label11.ForeColor = Color.MediumBlue;
            label11.Location = new Point(171, 164);
            label11.Name = "label11";
            label11.Size = new Size(32, 23);
            label11.TabIndex = 126;
            label11.Text = "%";
            RatioDark.ForeColor = Color.MediumBlue;
            RatioDark.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            RatioDark.Location = new Point(123, 164);
            RatioDark.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            RatioDark.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            RatioDark.Name = "RatioDark";
            RatioDark.Size = new Size(48, 20);
            RatioDark.TabIndex = 125;
            RatioDark.TextAlign = HorizontalAlignment.Center;
            RatioDark.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            label3.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.ForeColor = Color.MediumBlue;
            label3.Location = new Point(19, 164);
            label3.Name = "label3";
            label3.Size = new Size(120, 23);
            label3.TabIndex = 124;
            label3.Text = "- Độ tương phản";
            label8.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label8.ForeColor = Color.MediumBlue;
            label8.Location = new Point(3, 135);
            label8.Name = "label8";
            label8.Size = new Size(144, 23);
            label8.TabIndex = 123;
            label8.Text = "Dấu hiệu chọn đáp án";
            btnStdBrowse.BackColor = Color.Transparent;
            btnStdBrowse.Font = new Font("Tahoma", 9f);
            btnStdBrowse.ForeColor = Color.MediumBlue;
            btnStdBrowse.Location = new Point(286, 95);
            btnStdBrowse.Name = "btnStdBrowse";
            btnStdBrowse.Size = new Size(32, 23);
            btnStdBrowse.TabIndex = 122;
            btnStdBrowse.Text = "...";
            btnStdBrowse.UseVisualStyleBackColor = false;
            btnStdBrowse.Click += (btnStdBrowse_Click);
            btnSBrowse.BackColor = Color.Transparent;
            btnSBrowse.Font = new Font("Tahoma", 9f);
            btnSBrowse.ForeColor = Color.MediumBlue;
            btnSBrowse.Location = new Point(286, 51);
            btnSBrowse.Name = "btnSBrowse";
            btnSBrowse.Size = new Size(32, 23);
            btnSBrowse.TabIndex = 120;
            btnSBrowse.Text = "...";
            btnSBrowse.UseVisualStyleBackColor = false;
            btnSBrowse.Click += (btnSBrowse_Click);
            txtTemplate.BorderStyle = BorderStyle.FixedSingle;
            txtTemplate.Font = new Font("Tahoma", 9f);
            txtTemplate.ForeColor = Color.MediumBlue;
            txtTemplate.Location = new Point(91, 95);
            txtTemplate.Name = "txtTemplate";
            txtTemplate.ReadOnly = true;
            txtTemplate.Size = new Size(193, 22);
            txtTemplate.TabIndex = 119;
            txtTemplate.Text = "(Nhấn nút ...(bên cạnh) để chọn tập tin mẫu)";
            txtTemplate.WaterMarkColor = Color.Gray;
            txtTemplate.WaterMarkText = "";
            txtSDir.BorderStyle = BorderStyle.FixedSingle;
            txtSDir.Font = new Font("Tahoma", 9f);
            txtSDir.ForeColor = Color.MediumBlue;
            txtSDir.Location = new Point(91, 51);
            txtSDir.Name = "txtSDir";
            txtSDir.Size = new Size(193, 22);
            txtSDir.TabIndex = 117;
            txtSDir.WaterMarkColor = Color.Gray;
            txtSDir.WaterMarkText = "";
            txtFStandard.Font = new Font("Tahoma", 9f);
            txtFStandard.ForeColor = Color.MediumBlue;
            txtFStandard.Location = new Point(91, 97);
            txtFStandard.Name = "txtFStandard";
            txtFStandard.Size = new Size(24, 22);
            txtFStandard.TabIndex = 113;
            txtFStandard.Visible = false;
            txtFStandard.WaterMarkColor = Color.Gray;
            txtFStandard.WaterMarkText = "";
            label4.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.ForeColor = Color.MediumBlue;
            label4.Location = new Point(3, 99);
            label4.Name = "label4";
            label4.Size = new Size(120, 23);
            label4.TabIndex = 115;
            label4.Text = "File định nghĩa";
            label1.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.MediumBlue;
            label1.Location = new Point(3, 57);
            label1.Name = "label1";
            label1.Size = new Size(87, 23);
            label1.TabIndex = 114;
            label1.Text = "File ảnh";
            grdResult.AllowUserToAddRows = false;
            grdResult.AllowUserToDeleteRows = false;
            grdResult.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdResult.Columns.AddRange(new DataGridViewColumn[] {
            STT,
            Field,
            Val});
            grdResult.Dock = DockStyle.Fill;
            grdResult.Location = new Point(0, 0);
            grdResult.Name = "grdResult";
            grdResult.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grdResult.Size = new Size(324, 240);
            grdResult.TabIndex = 0;
            grdResult.CellDoubleClick += (grdResult_CellDoubleClick);
            STT.DataPropertyName = "STT";
            STT.HeaderText = "STT";
            STT.Name = "STT";
            STT.Width = 40;
            Field.DataPropertyName = "Field";
            Field.HeaderText = "Vùng";
            Field.Name = "Field";
            Val.DataPropertyName = "Val";
            Val.HeaderText = "Kết quả";
            Val.Name = "Val";
            Val.Width = 200;
            menuStrip1.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            menuStrip1.Items.AddRange(new ToolStripItem[] {
            thoátToolStripMenuItem});
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(784, 24);
            menuStrip1.TabIndex = 12;
            menuStrip1.Text = "menuStrip1";
            thoátToolStripMenuItem.Name = "thoátToolStripMenuItem";
            thoátToolStripMenuItem.Size = new Size(52, 20);
            thoátToolStripMenuItem.Text = "Thoát";
            thoátToolStripMenuItem.Click += (thoátToolStripMenuItem_Click);
            contextMenuStrip1.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            xToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(188, 26);
            xToolStripMenuItem.Name = "xToolStripMenuItem";
            xToolStripMenuItem.Size = new Size(187, 22);
            xToolStripMenuItem.Text = "Xem ma trận độ đen";
            xToolStripMenuItem.Click += (xToolStripMenuItem_Click);
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(784, 564);
            Controls.Add(panel1);
            Controls.Add(errrorListSplitter);
            Controls.Add(menuStrip1);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            MainMenuStrip = menuStrip1;
            MinimumSize = new Size(400, 300);
            Name = "DoScanFile";
            ShowInTaskbar = false;
            Text = "Nhận Dạng Đáp Án Từ File Ảnh";
            WindowState = FormWindowState.Maximized;
            FormClosed += new FormClosedEventHandler(DoScanFile_FormClosed);
            Load += new EventHandler(DoScanFile_Load);
            KeyDown += new KeyEventHandler(DoScanFile_KeyDown);
            panel1.ResumeLayout(false);
            toolWindowPanel.ResumeLayout(false);
            spliter.Panel1.ResumeLayout(false);
            spliter.Panel1.PerformLayout();
            spliter.Panel2.ResumeLayout(false);
            spliter.ResumeLayout(false);
            ((ISupportInitialize)RatioDiff).EndInit();
            ((ISupportInitialize)RatioDark).EndInit();
            ((ISupportInitialize)grdResult).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private void toolWindow_Click(object sender, EventArgs e)
        {
            ShowToolWindow = !ShowToolWindow;
        }

        /// <summary>
        /// Refreshes the side panel only when the argument marks initialisation.
        /// </summary>
        public virtual void UpdateTool(MainToolArgs arg)
        {
            if (arg.Init)
            {
                UpdateToolWindowVisible();
            }
        }

        /// <summary>
        /// The side panel is usable only while the designer holds a document.
        /// </summary>
        private void UpdateToolWindowVisible()
        {
            if (Designer.Document != null)
            {
                toolWindowPanel.Enabled = true;
            }
            else
            {
                toolWindowPanel.Enabled = false;
            }
        }

        /// <summary>
        /// Returns false after warning the user when the template can't be read or has more than 10
        /// pages. Any deserialisation exception is caught and treated as a null template.
        /// </summary>
        private bool LoadInfo()
        {
            McTemplate docDef = null;
            try
            {
                XmlSerializationManager manager = new XmlSerializationManager();
                docDef = (McTemplate)manager.DeSerialize(txtFStandard.Text);
            }
            catch 
            {
                docDef = null;
            }
            if (docDef == null || docDef.Pages.Count > 10)
            {
                MsgBox.Show("Mẫu có lỗi!!", PubVars.ProNameBrief);
                return false;
            }
            Designer.Document = docDef;
            // The designer's current page shows the image the user selected.
            Designer.CurrentPage.ImageFile = txtSDir.Text;
            ScannerUtils utils = new ScannerUtils(docDef);
            defs = new PageParams[docDef.Pages.Count];
            // Stored for DoScan, which compares each image's DPI against it.
            PubVars.Resolution = utils.GetResolution();
            for (int i = 0; i < docDef.Pages.Count; i++)
            {
                defs[i] = new PageParams(docDef, i);
            }
            result = utils.CreateTableResult();
            ImageExt = docDef.ImageExt;
            return true;
        }

        /// <summary>
        /// Looks only under CurrentDir\Data\Templates and returns null if the file is missing;
        /// deserialisation errors are not caught here.
        /// </summary>
        public static McTemplate LoadTemplate(string name)
        {

            string filePath = PubVars.CurrentDir + @"\Data\Templates";
            filePath = System.IO.Path.Combine(filePath, name);
            if (System.IO.File.Exists(filePath))
            {
                XmlSerializationManager manager = new XmlSerializationManager();
                return (McTemplate)manager.DeSerialize(filePath);
            }
            return null;
        }

        private void DoScanFile_Load(object sender, EventArgs e)
        {
            // Program.Debugging stays true while this form is open; DoScanFile_FormClosed resets
            // it.
            Program.Debugging = true;
            Text = Common.FormatText(Text);
            grdSource = new DataTable();
            grdSource.Columns.Add("STT", typeof(int));
            grdSource.Columns.Add("Field", typeof(string));
            grdSource.Columns.Add("Val", typeof(string));
            grdSource.DefaultView.AllowEdit = false;
            grdSource.DefaultView.AllowDelete = false;
            grdResult.DataSource = grdSource;
            // The last template path chosen, saved by btnStdBrowse_Click. It is cleared if the
            // file no longer exists, so a scan then reports a missing definition.
            txtFStandard.Text = Common.ReadSetting("Template");
            if (System.IO.File.Exists(txtFStandard.Text))
            {
                // The file name is the text after the last backslash; with no backslash,
                // LastIndexOf gives -1, so the whole text is kept.
                txtTemplate.Text = txtFStandard.Text.Substring(txtFStandard.Text.LastIndexOf("\\") + 1);
            }
            else
            {
                txtFStandard.Text = "";
            }
            // The context menu that opens the matrix viewer is attached only in debug mode.
            if (Program.Debug == "1")
            {
                grdResult.ContextMenuStrip = contextMenuStrip1;
            }
            Designer.paintBox.Enabled = false;
        }

        private void btnSBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Image File|*.jpg;*.bmp;*.gif;*.tif;*.jpeg;*.png";
            if (txtSDir.Text != "")
            {
                // Opens the dialog at the previously chosen image.
                dlg.FileName = txtSDir.Text;
            }
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                txtSDir.Text = dlg.FileName;
            }
        }

        private void btnStdBrowse_Click(object sender, EventArgs e)
        {
            OpenSaveTemplate dlg = new OpenSaveTemplate(true);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtFStandard.Text = dlg.FileName;
                txtTemplate.Text = txtFStandard.Text.Substring(txtFStandard.Text.LastIndexOf("\\") + 1);
                // Persists the path so DoScanFile_Load can restore it next time.
                Common.WriteSetting("Template", txtFStandard.Text);
            }
        }

        /// <summary>
        /// Checks run in order: the image exists, the template exists, then the template ends in
        /// .tpl (compared in lower case). Only then are the ratios stored and the scan run.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (!System.IO.File.Exists(txtSDir.Text))
            {
                MsgBox.Show("Không tìm thấy file!", PubVars.ProNameBrief);
                txtSDir.Focus();
            }
            else if (!System.IO.File.Exists(txtFStandard.Text))
            {
                MsgBox.Show("File định nghĩa không có!", PubVars.ProNameBrief);
                txtFStandard.Focus();
            }
            else
            {
                string s = txtFStandard.Text;
                if (SelvaRa.Common.StringFunctions.LowerCase(s.Substring(s.Length - 4)) != ".tpl")
                {
                    MsgBox.Show("File định nghĩa phải là file .tpl!", PubVars.ProNameBrief);
                    txtFStandard.Focus();
                }
                else
                {
                    // Percent values become fractions: the defaults 25 and 125 give 0.25 and 1.25.
                    PubVars.RatioDark = (float)RatioDark.Value / 100F;
                    PubVars.RatioDiff = (float)RatioDiff.Value / 100F;
                    if (LoadInfo())
                    {
                        DoScan();
                    }
                }
            }
        }

        /// <summary>
        /// Reads every page of the sheet that contains the selected image. The template's page
        /// count sets how many images make up one sheet, taken in sorted file-name order from the
        /// same folder.
        /// </summary>
        private void DoScan()
        {
            int k;
            DataRow newRow;
            int i;
            grdSource.Rows.Clear();
            // The ".txt" suffix doesn't change the folder; fi is used only for its Directory.
            System.IO.FileInfo fi = new System.IO.FileInfo(txtSDir.Text + ".txt");
            pre = new PrepareExec[defs.Length];
            ListFile = new string[defs.Length];
            // Only files with the template's image extension count, so a selected file with
            // another extension is not found.
            string[] files = System.IO.Directory.GetFiles(fi.Directory.FullName, "*" + ImageExt);
            Array.Sort(files);
            // IndexOf needs an exact string match, so the selected path must match the form that
            // GetFiles returns.
            int sIndex = Array.IndexOf(files, txtSDir.Text);
            if (sIndex == -1)
            {
                MsgBox.Show("Error!");
                return;
            }
            // Rounds down to the first page of the sheet. With 2 pages and the selected file at
            // index 5, sIndex becomes 4, so files 4 and 5 are read.
            while (sIndex % defs.Length != 0)
            {
                sIndex--;
            }
            // If the folder ends part-way through a sheet, the scan stops here.
            if (sIndex + defs.Length > files.Length)
            {
                MsgBox.Show("Error!");
                return;
            }
            for (k = sIndex; k < sIndex + defs.Length; k++)
            {
                ListFile[k - sIndex] = files[k];
            }
            newRow = null;
            PubVars.ErrCode = ErrorCode.None;
            // A single row is shared by every page, so each page's ScanResult adds its fields to
            // the same record.
            newRow = result.NewRow();
            for (i = 0; i < defs.Length; i++)
            {
                McScanner.LockBitmap bmp = new McScanner.LockBitmap(files[sIndex + i]);
                // The image must have equal horizontal and vertical DPI, both equal to the
                // template's resolution; the user may still go on.
                if (bmp.VerticalResolution != bmp.HorizontalResolution || bmp.VerticalResolution != PubVars.Resolution)
                {
                    if (MsgBox.Show("File: " + files[sIndex + i] + " sai độ phân giải. Tiếp tục?", PubVars.ProNameBrief,
                    MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.No)
                    {
                        // Stopping here leaves the grid showing the values from the pages already
                        // scanned.
                        return;
                    }
                }
                // PrepareExec reports a missing mark through PubVars.ErrCode. That value was reset
                // before the loop and is reset again after each page, so one page's status doesn't
                // carry over to the next.
                pre[i] = new PrepareExec(bmp, defs[i]);
                if (PubVars.ErrCode == ErrorCode.MarkNotFound)
                {
                    if (MsgBox.Show("File: " + files[sIndex + i] + " không thấy dấu nhận dạng.\nChấm không dùng dấu nhận dạng?",
                    PubVars.ProNameBrief, MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                pre[i].ScanResult(newRow, true);
                // Columns 0 to 4 of the result table are skipped. Column 5 shows as row number 1,
                // because STT is r - 4. The grid is cleared on each page, so only the last pass,
                // holding every page's values, remains.
                grdSource.Rows.Clear();
                for (int r = 5; r < result.Columns.Count; r++)
                {
                    DataRow dr = grdSource.NewRow();
                    dr["STT"] = r - 4;
                    dr["Field"] = result.Columns[r].Caption;
                    dr["Val"] = newRow[r];
                    grdSource.Rows.Add(dr);
                }
                GC.Collect();
                PubVars.ErrCode = ErrorCode.None;
            }
        }

        /// <summary>
        /// Works only in debug mode. Each page's matrices, standard darkness values and field names
        /// are listed in page order, and the entry at the clicked grid row is selected.
        /// </summary>
        private void grdResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Program.Debug != "1")
            {
                return;
            }
            ViewMatrix m = new ViewMatrix();
            m.RelMatrix = new ArrayList();
            m.StdDark = new ArrayList();
            for (int k = 0; k < pre.Length; k++)
            {
                for (int r = 0; r < pre[k].ViewMatrix.Count; r++)
                {
                    m.RelMatrix.Add(pre[k].ViewMatrix[r]);
                    m.StdDark.Add(pre[k].Params.ListFields[r].StdDark);
                    m.cboField.Items.Add(pre[k].Params.ListFields[r].Text);
                }
            }
            m.cboField.SelectedIndex = grdResult.CurrentCell.RowIndex;
            m.ShowDialog(this);
        }

        private void xToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes no arguments; the handler relies only on the grid's current cell.
            grdResult_CellDoubleClick(null, null);
        }

        private void thoátToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DoScanFile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }
        }

        private void bnSave_Click(object sender, EventArgs e)
        {
            // With three or fewer grid rows nothing is stored and the form just closes.
            if (grdResult.Rows.Count > 3)
            {
                List<McField> dapan = new List<McField>();
                McField made = null;
                foreach (PageParams item in defs)
                {
                    // Answer fields from all pages are gathered, and the first exam-code field
                    // found in page order is kept.
                    dapan.AddRange(item.ListFields.OfType<McField>().Where(r => r.FieldType == FieldNames.Traloi1));
                    if (made == null)
                    {
                        made = item.ListFields.OfType<McField>().FirstOrDefault(r => r.FieldType == FieldNames.Made);
                    }
                }
                // Sorting by FieldNum puts answers in field-number order rather than page order.
                dapan = dapan.OrderBy(r=>r.FieldNum).ToList();
                // made becomes null when no code field exists or it has no value.
                Dapan = new DapAnMau { made = made?.Value?.AsString(), traloi = "" };
                foreach (var item in dapan)
                {
                    // A field with a null value was not recognised: each of its questions counts
                    // as blank ('\'), so later answers keep their positions.
                    Dapan.traloi += item.Value?.ToString() ?? "".PadLeft(item.Number, '\\');
                }
            }
            Close();
        }

        private void DoScanFile_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the debugging state set in DoScanFile_Load, whichever way the form closes.
            Program.Debugging = false;
        }
    }

}
