namespace SelvaRa.Marker
{
    partial class TaskList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridViewTextBoxColumn mautin;
        private System.Windows.Forms.DataGridViewTextBoxColumn TT;
        private System.Windows.Forms.DataGridViewTextBoxColumn cLocham;
        private System.Windows.Forms.DataGridViewTextBoxColumn tenfile;
        private System.Windows.Forms.DataGridViewTextBoxColumn slblk;
        private System.Windows.Forms.DataGridViewTextBoxColumn sldbl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ESBD;
        private System.Windows.Forms.DataGridViewTextBoxColumn Emade;
        private System.Windows.Forms.DataGridViewTextBoxColumn Etrung;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn SBD;
        private System.Windows.Forms.DataGridViewTextBoxColumn made;
        private System.Windows.Forms.DataGridViewTextBoxColumn traloi;
        private System.Windows.Forms.SplitContainer split1;
        private System.Windows.Forms.SplitContainer split2;
        private PmtSoft.Windows.Forms.PmtDataGridView grid;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.Label lblExam;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private PmtSoft.Windows.Forms.PmtMenuButton bnSubInfo;
        private System.Windows.Forms.ContextMenuStrip popupSubject;
        private System.Windows.Forms.ToolStripMenuItem mnuSubEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuSwapEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuCodeEdit;
        private System.Windows.Forms.ContextMenuStrip popupMain;
        private System.Windows.Forms.ToolStripMenuItem mnuAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private PmtSoft.Windows.Forms.PmtMenuButton bnDelete;
        private PmtSoft.Windows.Forms.PmtMenuButton bnEdit;
        private PmtSoft.Windows.Forms.PmtMenuButton bnNew;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuViewImage;
        private PmtSoft.Windows.Forms.PmtMenuButton bnImport;
        private PmtSoft.Windows.Forms.PmtMenuButton bnImportParam;
        private PmtSoft.Windows.Forms.PmtMenuButton bnLogicFilter;
        private PmtSoft.Windows.Forms.PmtMenuButton bnExit;
        private PmtSoft.Windows.Forms.PmtComboBox cboLo;
        private PmtSoft.Windows.Forms.PmtLabel lblLo;
        private PmtSoft.Windows.Forms.PmtMenuButton bnCustom;
        protected PmtSoft.Windows.Forms.PmtMenuButton bnViewImage;
        private PmtSoft.Windows.Forms.PmtMenuButton bnUndo;
        private PmtSoft.Windows.Forms.PmtMenuButton bnReport;
        private PmtSoft.Windows.Forms.PmtLabel lblSumTask;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskList));
			this.split1 = new System.Windows.Forms.SplitContainer();
			this.split2 = new System.Windows.Forms.SplitContainer();
			this.bnImportParam = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnImport = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnSubInfo = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.popupSubject = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuSubEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSwapEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuCodeEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.lblSubject = new System.Windows.Forms.Label();
			this.lblExam = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.grid = new PmtSoft.Windows.Forms.PmtDataGridView(this.components);
			this.popupMain = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuViewImage = new System.Windows.Forms.ToolStripMenuItem();
			this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
			this.bnReport = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnUndo = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnViewImage = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnCustom = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.cboLo = new PmtSoft.Windows.Forms.PmtComboBox();
			this.lblLo = new PmtSoft.Windows.Forms.PmtLabel();
			this.bnExit = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnLogicFilter = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnDelete = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnEdit = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnNew = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.lblSumTask = new PmtSoft.Windows.Forms.PmtLabel();
			this.mautin = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TT = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cLocham = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tenfile = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.slblk = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sldbl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ESBD = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Emade = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Etrung = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SBD = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.made = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.traloi = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.lblTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.split1)).BeginInit();
			this.split1.Panel2.SuspendLayout();
			this.split1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.split2)).BeginInit();
			this.split2.Panel1.SuspendLayout();
			this.split2.Panel2.SuspendLayout();
			this.split2.SuspendLayout();
			this.popupSubject.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.popupMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// gLine1
			// 
			this.gLine1.Size = new System.Drawing.Size(812, 2);
			// 
			// LineLabel
			// 
			this.LineLabel.Location = new System.Drawing.Point(-1, 574);
			this.LineLabel.Visible = false;
			// 
			// shadow
			// 
			this.shadow.ForeColor = System.Drawing.Color.Blue;
			this.shadow.Size = new System.Drawing.Size(796, 20);
			this.shadow.Text = "Xử Lý Bài Thi";
			// 
			// images
			// 
			this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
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
			// 
			// bnOK1
			// 
			this.bnOK1.FlatAppearance.BorderSize = 0;
			this.bnOK1.Location = new System.Drawing.Point(343, 574);
			this.bnOK1.Visible = false;
			// 
			// bnExit1
			// 
			this.bnExit1.FlatAppearance.BorderSize = 0;
			this.bnExit1.Location = new System.Drawing.Point(406, 577);
			this.bnExit1.Visible = false;
			// 
			// panelHeader
			// 
			this.panelHeader.Size = new System.Drawing.Size(794, 20);
			// 
			// stInfo
			// 
			this.stInfo.Location = new System.Drawing.Point(0, 568);
			this.stInfo.Size = new System.Drawing.Size(794, 0);
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 674;
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(796, 20);
			this.lblTitle.Text = "Xử Lý Bài Thi";
			// 
			// split1
			// 
			this.split1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.split1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.split1.IsSplitterFixed = true;
			this.split1.Location = new System.Drawing.Point(0, 0);
			this.split1.Name = "split1";
			this.split1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// split1.Panel2
			// 
			this.split1.Panel2.Controls.Add(this.split2);
			this.split1.Panel2.Padding = new System.Windows.Forms.Padding(10, 5, 10, 10);
			this.split1.Size = new System.Drawing.Size(794, 568);
			this.split1.SplitterDistance = 26;
			this.split1.TabIndex = 70;
			// 
			// split2
			// 
			this.split2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.split2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.split2.Location = new System.Drawing.Point(10, 5);
			this.split2.Name = "split2";
			this.split2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// split2.Panel1
			// 
			this.split2.Panel1.Controls.Add(this.bnImportParam);
			this.split2.Panel1.Controls.Add(this.bnImport);
			this.split2.Panel1.Controls.Add(this.bnSubInfo);
			this.split2.Panel1.Controls.Add(this.lblSubject);
			this.split2.Panel1.Controls.Add(this.lblExam);
			this.split2.Panel1.Controls.Add(this.label2);
			this.split2.Panel1.Controls.Add(this.label1);
			this.split2.Panel1.Controls.Add(this.grid);
			this.split2.Panel1.Padding = new System.Windows.Forms.Padding(8, 40, 0, 0);
			// 
			// split2.Panel2
			// 
			this.split2.Panel2.Controls.Add(this.pmtLabel1);
			this.split2.Panel2.Controls.Add(this.bnReport);
			this.split2.Panel2.Controls.Add(this.bnUndo);
			this.split2.Panel2.Controls.Add(this.bnViewImage);
			this.split2.Panel2.Controls.Add(this.bnCustom);
			this.split2.Panel2.Controls.Add(this.cboLo);
			this.split2.Panel2.Controls.Add(this.lblLo);
			this.split2.Panel2.Controls.Add(this.bnExit);
			this.split2.Panel2.Controls.Add(this.bnLogicFilter);
			this.split2.Panel2.Controls.Add(this.bnDelete);
			this.split2.Panel2.Controls.Add(this.bnEdit);
			this.split2.Panel2.Controls.Add(this.bnNew);
			this.split2.Panel2.Controls.Add(this.lblSumTask);
			this.split2.Size = new System.Drawing.Size(774, 523);
			this.split2.SplitterDistance = 456;
			this.split2.TabIndex = 0;
			// 
			// bnImportParam
			// 
			this.bnImportParam.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Right;
			this.bnImportParam.BackColor = System.Drawing.Color.Transparent;
			this.bnImportParam.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnImportParam.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnImportParam.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnImportParam.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnImportParam.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnImportParam.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnImportParam.FadingSpeed = 35;
			this.bnImportParam.FlatAppearance.BorderSize = 0;
			this.bnImportParam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnImportParam.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Tengah;
			this.bnImportParam.Image = global::SelvaRa.Properties.Resources.ts_import;
			this.bnImportParam.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Kanan;
			this.bnImportParam.ImageOffset = 0;
			this.bnImportParam.IsPressed = false;
			this.bnImportParam.KeepPress = false;
			this.bnImportParam.Location = new System.Drawing.Point(335, 285);
			this.bnImportParam.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnImportParam.MenuPos = new System.Drawing.Point(0, 0);
			this.bnImportParam.Name = "bnImportParam";
			this.bnImportParam.Radius = 4;
			this.bnImportParam.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.dengan;
			this.bnImportParam.Size = new System.Drawing.Size(115, 26);
			this.bnImportParam.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.kiri;
			this.bnImportParam.SplitDistance = 0;
			this.bnImportParam.TabIndex = 38;
			this.bnImportParam.Text = "Thông số import";
			this.bnImportParam.Title = "";
			this.bnImportParam.UseVisualStyleBackColor = true;
			this.bnImportParam.Click += new System.EventHandler(this.bnImportParam_Click);
			// 
			// bnImport
			// 
			this.bnImport.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Right;
			this.bnImport.BackColor = System.Drawing.Color.Transparent;
			this.bnImport.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnImport.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnImport.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnImport.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnImport.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnImport.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnImport.FadingSpeed = 35;
			this.bnImport.FlatAppearance.BorderSize = 0;
			this.bnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnImport.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Tengah;
			this.bnImport.Image = global::SelvaRa.Properties.Resources.import;
			this.bnImport.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Kanan;
			this.bnImport.ImageOffset = 0;
			this.bnImport.IsPressed = false;
			this.bnImport.KeepPress = false;
			this.bnImport.Location = new System.Drawing.Point(456, 285);
			this.bnImport.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnImport.MenuPos = new System.Drawing.Point(0, 0);
			this.bnImport.Name = "bnImport";
			this.bnImport.Radius = 4;
			this.bnImport.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.dengan;
			this.bnImport.Size = new System.Drawing.Size(117, 26);
			this.bnImport.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.kiri;
			this.bnImport.SplitDistance = 0;
			this.bnImport.TabIndex = 39;
			this.bnImport.Text = "Import file";
			this.bnImport.Title = "";
			this.bnImport.UseVisualStyleBackColor = true;
			this.bnImport.Click += new System.EventHandler(this.bnImport_Click);
			// 
			// bnSubInfo
			// 
			this.bnSubInfo.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Turun;
			this.bnSubInfo.BackColor = System.Drawing.Color.Transparent;
			this.bnSubInfo.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnSubInfo.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnSubInfo.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnSubInfo.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnSubInfo.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnSubInfo.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnSubInfo.ContextMenuStrip = this.popupSubject;
			this.bnSubInfo.FadingSpeed = 35;
			this.bnSubInfo.FlatAppearance.BorderSize = 0;
			this.bnSubInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnSubInfo.ForeColor = System.Drawing.Color.Navy;
			this.bnSubInfo.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Tengah;
			this.bnSubInfo.Image = global::SelvaRa.Properties.Resources.gtk_paste;
			this.bnSubInfo.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Kanan;
			this.bnSubInfo.ImageOffset = 0;
			this.bnSubInfo.IsPressed = false;
			this.bnSubInfo.KeepPress = false;
			this.bnSubInfo.Location = new System.Drawing.Point(620, 4);
			this.bnSubInfo.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnSubInfo.MenuPos = new System.Drawing.Point(0, 0);
			this.bnSubInfo.Name = "bnSubInfo";
			this.bnSubInfo.Radius = 4;
			this.bnSubInfo.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.dengan;
			this.bnSubInfo.Size = new System.Drawing.Size(131, 26);
			this.bnSubInfo.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.kiri;
			this.bnSubInfo.SplitDistance = 16;
			this.bnSubInfo.TabIndex = 9;
			this.bnSubInfo.Text = "Thông tin môn thi";
			this.bnSubInfo.Title = "";
			this.bnSubInfo.UseVisualStyleBackColor = true;
			this.bnSubInfo.Click += new System.EventHandler(this.bnSubInfo_Click);
			// 
			// popupSubject
			// 
			this.popupSubject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.popupSubject.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.popupSubject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSubEdit,
            this.toolStripSeparator1,
            this.mnuSwapEdit,
            this.toolStripSeparator4,
            this.mnuCodeEdit});
			this.popupSubject.Name = "popupSubject";
			this.popupSubject.Size = new System.Drawing.Size(159, 94);
			// 
			// mnuSubEdit
			// 
			this.mnuSubEdit.Image = global::SelvaRa.Properties.Resources.mon_thi;
			this.mnuSubEdit.Name = "mnuSubEdit";
			this.mnuSubEdit.Size = new System.Drawing.Size(158, 26);
			this.mnuSubEdit.Text = "Môn thi";
			this.mnuSubEdit.Click += new System.EventHandler(this.mnuSubEdit_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(155, 6);
			// 
			// mnuSwapEdit
			// 
			this.mnuSwapEdit.Image = global::SelvaRa.Properties.Resources.ma_de;
			this.mnuSwapEdit.Name = "mnuSwapEdit";
			this.mnuSwapEdit.Size = new System.Drawing.Size(158, 26);
			this.mnuSwapEdit.Text = "Mã đề thi";
			this.mnuSwapEdit.Click += new System.EventHandler(this.mnuSwapEdit_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(155, 6);
			// 
			// mnuCodeEdit
			// 
			this.mnuCodeEdit.Image = global::SelvaRa.Properties.Resources.SBD;
			this.mnuCodeEdit.Name = "mnuCodeEdit";
			this.mnuCodeEdit.Size = new System.Drawing.Size(158, 26);
			this.mnuCodeEdit.Text = "Số báo danh";
			this.mnuCodeEdit.Click += new System.EventHandler(this.mnuCodeEdit_Click);
			// 
			// lblSubject
			// 
			this.lblSubject.BackColor = System.Drawing.Color.White;
			this.lblSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSubject.Location = new System.Drawing.Point(316, 7);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(298, 21);
			this.lblSubject.TabIndex = 4;
			this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblExam
			// 
			this.lblExam.BackColor = System.Drawing.Color.White;
			this.lblExam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblExam.Location = new System.Drawing.Point(44, 7);
			this.lblExam.Name = "lblExam";
			this.lblExam.Size = new System.Drawing.Size(215, 21);
			this.lblExam.TabIndex = 3;
			this.lblExam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(268, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(49, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Môn thi";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(5, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Kỳ thi";
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.grid.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Navy;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.grid.ColumnHeadersHeight = 30;
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mautin,
            this.TT,
            this.cLocham,
            this.tenfile,
            this.slblk,
            this.sldbl,
            this.ESBD,
            this.Emade,
            this.Etrung,
            this.Column1,
            this.Column2,
            this.Column3,
            this.SBD,
            this.made,
            this.traloi});
			this.grid.ContextMenuStrip = this.popupMain;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Courier New", 9F);
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Navy;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.grid.DefaultCellStyle = dataGridViewCellStyle3;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(8, 40);
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.grid.RowHeadersWidth = 10;
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grid.Size = new System.Drawing.Size(766, 416);
			this.grid.TabIndex = 0;
			this.grid.OnPmtGridDeleteRow += new PmtSoft.Windows.Forms.PmtDataGridView.DeleteRowHandler(this.grid_OnPmtGridDeleteRow);
			this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
			this.grid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.grid_UserDeletingRow);
			this.grid.Paint += new System.Windows.Forms.PaintEventHandler(this.grid_Paint);
			this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TaskList_KeyDown);
			// 
			// popupMain
			// 
			this.popupMain.Font = new System.Drawing.Font("Tahoma", 8F);
			this.popupMain.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.popupMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAdd,
            this.toolStripSeparator2,
            this.mnuDelete,
            this.toolStripSeparator3,
            this.mnuEdit,
            this.toolStripMenuItem1,
            this.mnuViewImage});
			this.popupMain.Name = "contextMenu";
			this.popupMain.Size = new System.Drawing.Size(135, 126);
			// 
			// mnuAdd
			// 
			this.mnuAdd.Image = global::SelvaRa.Properties.Resources.add;
			this.mnuAdd.Name = "mnuAdd";
			this.mnuAdd.Size = new System.Drawing.Size(134, 26);
			this.mnuAdd.Text = "Thêm";
			this.mnuAdd.Click += new System.EventHandler(this.bnNew_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(131, 6);
			// 
			// mnuDelete
			// 
			this.mnuDelete.Image = global::SelvaRa.Properties.Resources.DELETE;
			this.mnuDelete.Name = "mnuDelete";
			this.mnuDelete.Size = new System.Drawing.Size(134, 26);
			this.mnuDelete.Text = "Xóa";
			this.mnuDelete.Click += new System.EventHandler(this.bnDelete_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(131, 6);
			// 
			// mnuEdit
			// 
			this.mnuEdit.Image = global::SelvaRa.Properties.Resources.kedit;
			this.mnuEdit.Name = "mnuEdit";
			this.mnuEdit.Size = new System.Drawing.Size(134, 26);
			this.mnuEdit.Text = "Sửa";
			this.mnuEdit.Click += new System.EventHandler(this.bnEdit_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(131, 6);
			// 
			// mnuViewImage
			// 
			this.mnuViewImage.Image = global::SelvaRa.Properties.Resources.Xem_hinh;
			this.mnuViewImage.Name = "mnuViewImage";
			this.mnuViewImage.Size = new System.Drawing.Size(134, 26);
			this.mnuViewImage.Text = "Xem ảnh";
			this.mnuViewImage.Click += new System.EventHandler(this.bnViewImage_Click);
			// 
			// pmtLabel1
			// 
			this.pmtLabel1.AutoSize = true;
			this.pmtLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel1.Location = new System.Drawing.Point(5, 9);
			this.pmtLabel1.Name = "pmtLabel1";
			this.pmtLabel1.Size = new System.Drawing.Size(102, 17);
			this.pmtLabel1.TabIndex = 122;
			this.pmtLabel1.Text = "Tổng số bài thi";
			// 
			// bnReport
			// 
			this.bnReport.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Right;
			this.bnReport.BackColor = System.Drawing.Color.Transparent;
			this.bnReport.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnReport.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnReport.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnReport.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnReport.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnReport.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnReport.FadingSpeed = 35;
			this.bnReport.FlatAppearance.BorderSize = 0;
			this.bnReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnReport.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Tengah;
			this.bnReport.Image = global::SelvaRa.Properties.Resources.printer;
			this.bnReport.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Kanan;
			this.bnReport.ImageOffset = 0;
			this.bnReport.IsPressed = false;
			this.bnReport.KeepPress = false;
			this.bnReport.Location = new System.Drawing.Point(459, 37);
			this.bnReport.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnReport.MenuPos = new System.Drawing.Point(0, 0);
			this.bnReport.Name = "bnReport";
			this.bnReport.Radius = 4;
			this.bnReport.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.dengan;
			this.bnReport.Size = new System.Drawing.Size(117, 26);
			this.bnReport.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.kiri;
			this.bnReport.SplitDistance = 0;
			this.bnReport.TabIndex = 121;
			this.bnReport.Text = "In biên bản";
			this.bnReport.Title = "";
			this.bnReport.UseVisualStyleBackColor = true;
			this.bnReport.Click += new System.EventHandler(this.bnReport_Click);
			// 
			// bnUndo
			// 
			this.bnUndo.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Right;
			this.bnUndo.BackColor = System.Drawing.Color.Transparent;
			this.bnUndo.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnUndo.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnUndo.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnUndo.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnUndo.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnUndo.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnUndo.FadingSpeed = 35;
			this.bnUndo.FlatAppearance.BorderSize = 0;
			this.bnUndo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnUndo.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Tengah;
			this.bnUndo.Image = global::SelvaRa.Properties.Resources.undo;
			this.bnUndo.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Kanan;
			this.bnUndo.ImageOffset = 0;
			this.bnUndo.IsPressed = false;
			this.bnUndo.KeepPress = false;
			this.bnUndo.Location = new System.Drawing.Point(338, 37);
			this.bnUndo.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnUndo.MenuPos = new System.Drawing.Point(0, 0);
			this.bnUndo.Name = "bnUndo";
			this.bnUndo.Radius = 4;
			this.bnUndo.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.dengan;
			this.bnUndo.Size = new System.Drawing.Size(115, 26);
			this.bnUndo.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.kiri;
			this.bnUndo.SplitDistance = 0;
			this.bnUndo.TabIndex = 120;
			this.bnUndo.Text = "Xóa thay đổi";
			this.bnUndo.Title = "";
			this.bnUndo.UseVisualStyleBackColor = true;
			this.bnUndo.Click += new System.EventHandler(this.bnUndo_Click);
			// 
			// bnViewImage
			// 
			this.bnViewImage.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Right;
			this.bnViewImage.BackColor = System.Drawing.Color.Transparent;
			this.bnViewImage.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnViewImage.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnViewImage.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnViewImage.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnViewImage.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnViewImage.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnViewImage.FadingSpeed = 35;
			this.bnViewImage.FlatAppearance.BorderSize = 0;
			this.bnViewImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnViewImage.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Tengah;
			this.bnViewImage.Image = global::SelvaRa.Properties.Resources.Xem_hinh;
			this.bnViewImage.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Kanan;
			this.bnViewImage.ImageOffset = 0;
			this.bnViewImage.IsPressed = false;
			this.bnViewImage.KeepPress = false;
			this.bnViewImage.Location = new System.Drawing.Point(229, 37);
			this.bnViewImage.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnViewImage.MenuPos = new System.Drawing.Point(0, 0);
			this.bnViewImage.Name = "bnViewImage";
			this.bnViewImage.Radius = 4;
			this.bnViewImage.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.dengan;
			this.bnViewImage.Size = new System.Drawing.Size(103, 26);
			this.bnViewImage.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.kiri;
			this.bnViewImage.SplitDistance = 0;
			this.bnViewImage.TabIndex = 119;
			this.bnViewImage.Text = "Xem ảnh";
			this.bnViewImage.Title = "";
			this.bnViewImage.UseVisualStyleBackColor = true;
			this.bnViewImage.Click += new System.EventHandler(this.bnViewImage_Click);
			// 
			// bnCustom
			// 
			this.bnCustom.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Right;
			this.bnCustom.BackColor = System.Drawing.Color.Transparent;
			this.bnCustom.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnCustom.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnCustom.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnCustom.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnCustom.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnCustom.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnCustom.FadingSpeed = 35;
			this.bnCustom.FlatAppearance.BorderSize = 0;
			this.bnCustom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnCustom.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Tengah;
			this.bnCustom.Image = global::SelvaRa.Properties.Resources.ts_loc;
			this.bnCustom.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Kanan;
			this.bnCustom.ImageOffset = 0;
			this.bnCustom.IsPressed = false;
			this.bnCustom.KeepPress = false;
			this.bnCustom.Location = new System.Drawing.Point(11, 37);
			this.bnCustom.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnCustom.MenuPos = new System.Drawing.Point(0, 0);
			this.bnCustom.Name = "bnCustom";
			this.bnCustom.Radius = 4;
			this.bnCustom.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.dengan;
			this.bnCustom.Size = new System.Drawing.Size(103, 26);
			this.bnCustom.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.kiri;
			this.bnCustom.SplitDistance = 0;
			this.bnCustom.TabIndex = 117;
			this.bnCustom.Text = "Tham số lọc";
			this.bnCustom.Title = "";
			this.bnCustom.UseVisualStyleBackColor = true;
			this.bnCustom.Click += new System.EventHandler(this.bnCustom_Click);
			// 
			// cboLo
			// 
			this.cboLo.Font = new System.Drawing.Font("Tahoma", 8F);
			this.cboLo.ForeColor = System.Drawing.Color.Navy;
			this.cboLo.FormattingEnabled = true;
			this.cboLo.LimitToList = true;
			this.cboLo.Location = new System.Drawing.Point(213, 6);
			this.cboLo.Name = "cboLo";
			this.cboLo.Size = new System.Drawing.Size(110, 24);
			this.cboLo.TabIndex = 116;
			this.cboLo.SelectedIndexChanged += new System.EventHandler(this.cboLo_SelectedIndexChanged);
			// 
			// lblLo
			// 
			this.lblLo.AutoSize = true;
			this.lblLo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLo.FontShadow = System.Drawing.Color.Transparent;
			this.lblLo.ForeColor = System.Drawing.Color.Navy;
			this.lblLo.Location = new System.Drawing.Point(159, 9);
			this.lblLo.Name = "lblLo";
			this.lblLo.Size = new System.Drawing.Size(62, 17);
			this.lblLo.TabIndex = 115;
			this.lblLo.Text = "Lô chấm";
			// 
			// bnExit
			// 
			this.bnExit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Right;
			this.bnExit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.bnExit.BackColor = System.Drawing.Color.Transparent;
			this.bnExit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnExit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnExit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnExit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnExit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnExit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnExit.FadingSpeed = 35;
			this.bnExit.FlatAppearance.BorderSize = 0;
			this.bnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnExit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Tengah;
			this.bnExit.Image = global::SelvaRa.Properties.Resources.back;
			this.bnExit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Kanan;
			this.bnExit.ImageOffset = 0;
			this.bnExit.IsPressed = false;
			this.bnExit.KeepPress = false;
			this.bnExit.Location = new System.Drawing.Point(687, 31);
			this.bnExit.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnExit.MenuPos = new System.Drawing.Point(0, 0);
			this.bnExit.Name = "bnExit";
			this.bnExit.Radius = 4;
			this.bnExit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.dengan;
			this.bnExit.Size = new System.Drawing.Size(76, 26);
			this.bnExit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.kiri;
			this.bnExit.SplitDistance = 0;
			this.bnExit.TabIndex = 41;
			this.bnExit.Text = "Trở về";
			this.bnExit.Title = "";
			this.bnExit.UseVisualStyleBackColor = true;
			this.bnExit.Click += new System.EventHandler(this.bnExit_Click);
			// 
			// bnLogicFilter
			// 
			this.bnLogicFilter.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Right;
			this.bnLogicFilter.BackColor = System.Drawing.Color.Transparent;
			this.bnLogicFilter.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnLogicFilter.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnLogicFilter.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnLogicFilter.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnLogicFilter.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnLogicFilter.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnLogicFilter.FadingSpeed = 35;
			this.bnLogicFilter.FlatAppearance.BorderSize = 0;
			this.bnLogicFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnLogicFilter.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Tengah;
			this.bnLogicFilter.Image = global::SelvaRa.Properties.Resources.Loc;
			this.bnLogicFilter.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Kanan;
			this.bnLogicFilter.ImageOffset = 0;
			this.bnLogicFilter.IsPressed = false;
			this.bnLogicFilter.KeepPress = false;
			this.bnLogicFilter.Location = new System.Drawing.Point(120, 37);
			this.bnLogicFilter.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnLogicFilter.MenuPos = new System.Drawing.Point(0, 0);
			this.bnLogicFilter.Name = "bnLogicFilter";
			this.bnLogicFilter.Radius = 4;
			this.bnLogicFilter.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.dengan;
			this.bnLogicFilter.Size = new System.Drawing.Size(103, 26);
			this.bnLogicFilter.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.kiri;
			this.bnLogicFilter.SplitDistance = 0;
			this.bnLogicFilter.TabIndex = 40;
			this.bnLogicFilter.Text = "Lọc";
			this.bnLogicFilter.Title = "";
			this.bnLogicFilter.UseVisualStyleBackColor = true;
			this.bnLogicFilter.Click += new System.EventHandler(this.bnLogicFilter_Click);
			// 
			// bnDelete
			// 
			this.bnDelete.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Right;
			this.bnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.bnDelete.BackColor = System.Drawing.Color.Transparent;
			this.bnDelete.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnDelete.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnDelete.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnDelete.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnDelete.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnDelete.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnDelete.FadingSpeed = 35;
			this.bnDelete.FlatAppearance.BorderSize = 0;
			this.bnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnDelete.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Tengah;
			this.bnDelete.Image = global::SelvaRa.Properties.Resources.DELETE;
			this.bnDelete.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Kanan;
			this.bnDelete.ImageOffset = 0;
			this.bnDelete.IsPressed = false;
			this.bnDelete.KeepPress = false;
			this.bnDelete.Location = new System.Drawing.Point(687, 1);
			this.bnDelete.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnDelete.MenuPos = new System.Drawing.Point(0, 0);
			this.bnDelete.Name = "bnDelete";
			this.bnDelete.Radius = 4;
			this.bnDelete.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.dengan;
			this.bnDelete.Size = new System.Drawing.Size(76, 26);
			this.bnDelete.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.kiri;
			this.bnDelete.SplitDistance = 0;
			this.bnDelete.TabIndex = 37;
			this.bnDelete.Text = "Xóa";
			this.bnDelete.Title = "";
			this.bnDelete.UseVisualStyleBackColor = true;
			this.bnDelete.Click += new System.EventHandler(this.bnDelete_Click);
			// 
			// bnEdit
			// 
			this.bnEdit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Right;
			this.bnEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.bnEdit.BackColor = System.Drawing.Color.Transparent;
			this.bnEdit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnEdit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnEdit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnEdit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnEdit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnEdit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnEdit.FadingSpeed = 35;
			this.bnEdit.FlatAppearance.BorderSize = 0;
			this.bnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnEdit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Tengah;
			this.bnEdit.Image = global::SelvaRa.Properties.Resources.kedit;
			this.bnEdit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Kanan;
			this.bnEdit.ImageOffset = 0;
			this.bnEdit.IsPressed = false;
			this.bnEdit.KeepPress = false;
			this.bnEdit.Location = new System.Drawing.Point(605, 2);
			this.bnEdit.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnEdit.MenuPos = new System.Drawing.Point(0, 0);
			this.bnEdit.Name = "bnEdit";
			this.bnEdit.Radius = 4;
			this.bnEdit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.dengan;
			this.bnEdit.Size = new System.Drawing.Size(76, 26);
			this.bnEdit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.kiri;
			this.bnEdit.SplitDistance = 0;
			this.bnEdit.TabIndex = 36;
			this.bnEdit.Text = "Sửa";
			this.bnEdit.Title = "";
			this.bnEdit.UseVisualStyleBackColor = true;
			this.bnEdit.Click += new System.EventHandler(this.bnEdit_Click);
			// 
			// bnNew
			// 
			this.bnNew.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Right;
			this.bnNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.bnNew.BackColor = System.Drawing.Color.Transparent;
			this.bnNew.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnNew.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnNew.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnNew.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnNew.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnNew.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnNew.FadingSpeed = 35;
			this.bnNew.FlatAppearance.BorderSize = 0;
			this.bnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnNew.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Tengah;
			this.bnNew.Image = global::SelvaRa.Properties.Resources.add;
			this.bnNew.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Kanan;
			this.bnNew.ImageOffset = 0;
			this.bnNew.IsPressed = false;
			this.bnNew.KeepPress = false;
			this.bnNew.Location = new System.Drawing.Point(523, 2);
			this.bnNew.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnNew.MenuPos = new System.Drawing.Point(0, 0);
			this.bnNew.Name = "bnNew";
			this.bnNew.Radius = 4;
			this.bnNew.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.dengan;
			this.bnNew.Size = new System.Drawing.Size(76, 26);
			this.bnNew.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.kiri;
			this.bnNew.SplitDistance = 0;
			this.bnNew.TabIndex = 35;
			this.bnNew.Text = "Thêm";
			this.bnNew.Title = "";
			this.bnNew.UseVisualStyleBackColor = true;
			this.bnNew.Click += new System.EventHandler(this.bnNew_Click);
			// 
			// lblSumTask
			// 
			this.lblSumTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSumTask.FontShadow = System.Drawing.Color.Transparent;
			this.lblSumTask.ForeColor = System.Drawing.Color.Navy;
			this.lblSumTask.Location = new System.Drawing.Point(90, 9);
			this.lblSumTask.Name = "lblSumTask";
			this.lblSumTask.Size = new System.Drawing.Size(63, 22);
			this.lblSumTask.TabIndex = 123;
			// 
			// mautin
			// 
			this.mautin.DataPropertyName = "mautin";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.mautin.DefaultCellStyle = dataGridViewCellStyle5;
			this.mautin.HeaderText = "STT";
			this.mautin.MinimumWidth = 6;
			this.mautin.Name = "mautin";
			this.mautin.ReadOnly = true;
			this.mautin.ToolTipText = "Số mẫu tin";
			this.mautin.Width = 40;
			// 
			// TT
			// 
			this.TT.DataPropertyName = "trangthai";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.TT.DefaultCellStyle = dataGridViewCellStyle6;
			this.TT.HeaderText = "Sửa";
			this.TT.MinimumWidth = 6;
			this.TT.Name = "TT";
			this.TT.ReadOnly = true;
			this.TT.Width = 40;
			// 
			// cLocham
			// 
			this.cLocham.DataPropertyName = "locham";
			this.cLocham.HeaderText = "Lô";
			this.cLocham.MinimumWidth = 2;
			this.cLocham.Name = "cLocham";
			this.cLocham.ReadOnly = true;
			this.cLocham.Width = 50;
			// 
			// tenfile
			// 
			this.tenfile.DataPropertyName = "tenfile";
			this.tenfile.HeaderText = "Tên File";
			this.tenfile.MinimumWidth = 6;
			this.tenfile.Name = "tenfile";
			this.tenfile.ReadOnly = true;
			this.tenfile.Width = 90;
			// 
			// slblk
			// 
			this.slblk.DataPropertyName = "slblk";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.slblk.DefaultCellStyle = dataGridViewCellStyle7;
			this.slblk.HeaderText = "Blk";
			this.slblk.MinimumWidth = 6;
			this.slblk.Name = "slblk";
			this.slblk.ReadOnly = true;
			this.slblk.ToolTipText = "Số câu không trả lời";
			this.slblk.Width = 30;
			// 
			// sldbl
			// 
			this.sldbl.DataPropertyName = "sldbl";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.sldbl.DefaultCellStyle = dataGridViewCellStyle8;
			this.sldbl.HeaderText = "Dbl";
			this.sldbl.MinimumWidth = 6;
			this.sldbl.Name = "sldbl";
			this.sldbl.ReadOnly = true;
			this.sldbl.ToolTipText = "Số câu có nhiều chọn lựa";
			this.sldbl.Width = 30;
			// 
			// ESBD
			// 
			this.ESBD.DataPropertyName = "loisbd";
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.ESBD.DefaultCellStyle = dataGridViewCellStyle9;
			this.ESBD.HeaderText = "Lỗi SBD";
			this.ESBD.MinimumWidth = 6;
			this.ESBD.Name = "ESBD";
			this.ESBD.ReadOnly = true;
			this.ESBD.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.ESBD.Width = 50;
			// 
			// Emade
			// 
			this.Emade.DataPropertyName = "loide";
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Emade.DefaultCellStyle = dataGridViewCellStyle10;
			this.Emade.HeaderText = "Lỗi đề";
			this.Emade.MinimumWidth = 6;
			this.Emade.Name = "Emade";
			this.Emade.ReadOnly = true;
			this.Emade.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Emade.Width = 45;
			// 
			// Etrung
			// 
			this.Etrung.DataPropertyName = "loitrung";
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Etrung.DefaultCellStyle = dataGridViewCellStyle11;
			this.Etrung.HeaderText = "Lỗi trùng";
			this.Etrung.MinimumWidth = 6;
			this.Etrung.Name = "Etrung";
			this.Etrung.ReadOnly = true;
			this.Etrung.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Etrung.Width = 55;
			// 
			// Column1
			// 
			this.Column1.DataPropertyName = "hoten";
			this.Column1.HeaderText = "Họ và tên";
			this.Column1.MinimumWidth = 6;
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.Width = 160;
			// 
			// Column2
			// 
			this.Column2.DataPropertyName = "ngaysinh";
			this.Column2.HeaderText = "Ngày sinh";
			this.Column2.MinimumWidth = 6;
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.Width = 60;
			// 
			// Column3
			// 
			this.Column3.DataPropertyName = "malop";
			this.Column3.HeaderText = "Lớp";
			this.Column3.MinimumWidth = 6;
			this.Column3.Name = "Column3";
			this.Column3.ReadOnly = true;
			this.Column3.Width = 50;
			// 
			// SBD
			// 
			this.SBD.DataPropertyName = "sbd";
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.SBD.DefaultCellStyle = dataGridViewCellStyle12;
			this.SBD.HeaderText = "SBD";
			this.SBD.MinimumWidth = 6;
			this.SBD.Name = "SBD";
			this.SBD.ReadOnly = true;
			this.SBD.ToolTipText = "Số báo danh";
			this.SBD.Width = 60;
			// 
			// made
			// 
			this.made.DataPropertyName = "made";
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.made.DefaultCellStyle = dataGridViewCellStyle13;
			this.made.HeaderText = "Mã đề";
			this.made.MinimumWidth = 6;
			this.made.Name = "made";
			this.made.ReadOnly = true;
			this.made.Width = 50;
			// 
			// traloi
			// 
			this.traloi.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.traloi.DataPropertyName = "traloi";
			dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.traloi.DefaultCellStyle = dataGridViewCellStyle14;
			this.traloi.HeaderText = "Trả lời";
			this.traloi.MinimumWidth = 6;
			this.traloi.Name = "traloi";
			this.traloi.ReadOnly = true;
			// 
			// TaskList
			// 
			this.ClientSize = new System.Drawing.Size(794, 568);
			this.Controls.Add(this.split1);
			this.Name = "TaskList";
			this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TaskList_FormClosed);
			this.Load += new System.EventHandler(this.TaskList_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TaskList_KeyDown);
			this.Resize += new System.EventHandler(this.TaskList_Resize);
			this.Controls.SetChildIndex(this.gLine1, 0);
			this.Controls.SetChildIndex(this.split1, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.Controls.SetChildIndex(this.LineLabel, 0);
			this.Controls.SetChildIndex(this.bnOK1, 0);
			this.Controls.SetChildIndex(this.bnExit1, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.lblTitle.ResumeLayout(false);
			this.split1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.split1)).EndInit();
			this.split1.ResumeLayout(false);
			this.split2.Panel1.ResumeLayout(false);
			this.split2.Panel1.PerformLayout();
			this.split2.Panel2.ResumeLayout(false);
			this.split2.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.split2)).EndInit();
			this.split2.ResumeLayout(false);
			this.popupSubject.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.popupMain.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion
    }
}
