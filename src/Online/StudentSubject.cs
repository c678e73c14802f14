/*
 * Lets a user view, import and delete student-to-subject registrations. On load, LoadTree fills
 * the tree with subjects read through cnn, and LoadStudent builds one table of all registrations,
 * adding each student's name, birthday and class from the Student table on DbConnect.CnMain.
 * Clicking a subject node sets curSubject and filters that shared table, so the grid shows only
 * that subject's students. The import buttons read a file through ExternalData.ReadData and insert
 * rows for students found in Student. They write the codes that fail to Temp\log.txt, then reload
 * the table and keep the current filter. cnn must be assigned before the form is shown, because
 * Load queries it at once.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using DraraRio;
using DraraRio.Data;
using System.Web;
using System.IO;
using LiteDB;
using SelvaRa.Common;
using SelvaRa.Properties;
using System.Data.SQLite;
using System.Text;
using System.Diagnostics;

namespace SelvaRa.Online
{
	public class StudentSubject : SelvaRa.FormBase
    {
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the Subject and StudentSubject tables; student details come from DbConnect.CnMain
        /// instead.
        /// </summary>
        public SQLiteConnection cnn;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StudentSubject));
			System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle99 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle100 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle101 = new System.Windows.Forms.DataGridViewCellStyle();
			this.splitParent = new System.Windows.Forms.SplitContainer();
			this.splitChild = new System.Windows.Forms.SplitContainer();
			this.tvMain = new System.Windows.Forms.TreeView();
			this.grdMain = new PmtSoft.Windows.Forms.PmtDataGridView(this.components);
			this.cboSubject = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Answers = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colGuidAnswer = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bnImportSub = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnExit = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnSubjectDel = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.bnImportAll = new PmtSoft.Windows.Forms.PmtMenuButton();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.lblTitle.SuspendLayout();
			this.splitParent.Panel1.SuspendLayout();
			this.splitParent.Panel2.SuspendLayout();
			this.splitParent.SuspendLayout();
			this.splitChild.Panel1.SuspendLayout();
			this.splitChild.Panel2.SuspendLayout();
			this.splitChild.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			this.SuspendLayout();
			// 
			// LineLabel
			// 
			this.LineLabel.Location = new System.Drawing.Point(-1, 678);
			this.LineLabel.Visible = false;
			// 
			// shadow
			// 
			this.shadow.ForeColor = System.Drawing.Color.Blue;
			this.shadow.Size = new System.Drawing.Size(911, 20);
			this.shadow.Text = "Danh Sách Sinh Viên Theo Môn";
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
			this.bnOK1.Location = new System.Drawing.Point(232, 678);
			this.bnOK1.Visible = false;
			// 
			// bnExit1
			// 
			this.bnExit1.FlatAppearance.BorderSize = 0;
			this.bnExit1.Location = new System.Drawing.Point(315, 678);
			this.bnExit1.Visible = false;
			// 
			// panelHeader
			// 
			this.panelHeader.Size = new System.Drawing.Size(921, 20);
			// 
			// stInfo
			// 
			this.stInfo.Location = new System.Drawing.Point(0, 31);
			this.stInfo.Size = new System.Drawing.Size(921, 0);
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(911, 20);
			this.lblTitle.Text = "Danh Sách Sinh Viên Theo Môn";
			// 
			// splitParent
			// 
			this.splitParent.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitParent.Location = new System.Drawing.Point(0, 31);
			this.splitParent.Name = "splitParent";
			this.splitParent.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitParent.Panel1
			// 
			this.splitParent.Panel1.Controls.Add(this.splitChild);
			// 
			// splitParent.Panel2
			// 
			this.splitParent.Panel2.Controls.Add(this.bnImportSub);
			this.splitParent.Panel2.Controls.Add(this.bnExit);
			this.splitParent.Panel2.Controls.Add(this.bnSubjectDel);
			this.splitParent.Panel2.Controls.Add(this.bnImportAll);
			this.splitParent.Size = new System.Drawing.Size(921, 541);
			this.splitParent.SplitterDistance = 471;
			this.splitParent.TabIndex = 75;
			// 
			// splitChild
			// 
			this.splitChild.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitChild.IsSplitterFixed = true;
			this.splitChild.Location = new System.Drawing.Point(0, 0);
			this.splitChild.Name = "splitChild";
			// 
			// splitChild.Panel1
			// 
			this.splitChild.Panel1.Controls.Add(this.tvMain);
			this.splitChild.Panel1.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
			this.splitChild.Panel1MinSize = 200;
			// 
			// splitChild.Panel2
			// 
			this.splitChild.Panel2.Controls.Add(this.grdMain);
			this.splitChild.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
			this.splitChild.Size = new System.Drawing.Size(921, 471);
			this.splitChild.SplitterDistance = 356;
			this.splitChild.SplitterWidth = 8;
			this.splitChild.TabIndex = 0;
			this.splitChild.TabStop = false;
			// 
			// tvMain
			// 
			this.tvMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvMain.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tvMain.FullRowSelect = true;
			this.tvMain.HideSelection = false;
			this.tvMain.HotTracking = true;
			this.tvMain.ItemHeight = 20;
			this.tvMain.Location = new System.Drawing.Point(15, 0);
			this.tvMain.Name = "tvMain";
			this.tvMain.ShowNodeToolTips = true;
			this.tvMain.ShowRootLines = false;
			this.tvMain.Size = new System.Drawing.Size(341, 471);
			this.tvMain.TabIndex = 76;
			this.tvMain.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMain_NodeMouseClick);
			// 
			// grdMain
			// 
			this.grdMain.AllowUserToAddRows = false;
			this.grdMain.AllowUserToDeleteRows = false;
			DataGridViewCellStyle99.BackColor = System.Drawing.Color.Gainsboro;
			this.grdMain.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle99;
			DataGridViewCellStyle100.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			DataGridViewCellStyle100.BackColor = System.Drawing.SystemColors.Control;
			DataGridViewCellStyle100.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			DataGridViewCellStyle100.ForeColor = System.Drawing.Color.Navy;
			DataGridViewCellStyle100.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			DataGridViewCellStyle100.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			DataGridViewCellStyle100.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.grdMain.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle100;
			this.grdMain.ColumnHeadersHeight = 30;
			this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grdMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cboSubject,
            this.Answers,
            this.Column1,
            this.colGuidAnswer});
			this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdMain.Location = new System.Drawing.Point(0, 0);
			this.grdMain.Name = "grdMain";
			this.grdMain.RowHeadersWidth = 20;
			this.grdMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdMain.Size = new System.Drawing.Size(542, 471);
			this.grdMain.TabIndex = 0;
			this.grdMain.OnPmtGridDeleteRow += new PmtSoft.Windows.Forms.PmtDataGridView.DeleteRowHandler(this.grdMain_OnPmtGridDeleteRow);
			this.grdMain.SelectionChanged += new System.EventHandler(this.grdMain_SelectionChanged);
			// 
			// cboSubject
			// 
			this.cboSubject.DataPropertyName = "StudentCode";
			DataGridViewCellStyle101.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			DataGridViewCellStyle101.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			DataGridViewCellStyle101.ForeColor = System.Drawing.Color.Navy;
			this.cboSubject.DefaultCellStyle = DataGridViewCellStyle101;
			this.cboSubject.HeaderText = "Số báo danh";
			this.cboSubject.Name = "cboSubject";
			this.cboSubject.ReadOnly = true;
			// 
			// Answers
			// 
			this.Answers.DataPropertyName = "Name";
			this.Answers.HeaderText = "Họ và tên";
			this.Answers.Name = "Answers";
			this.Answers.ReadOnly = true;
			this.Answers.Width = 200;
			// 
			// Column1
			// 
			this.Column1.DataPropertyName = "Birth";
			this.Column1.HeaderText = "Ngày sinh";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			// 
			// colGuidAnswer
			// 
			this.colGuidAnswer.DataPropertyName = "Class";
			this.colGuidAnswer.HeaderText = "Mã lớp";
			this.colGuidAnswer.Name = "colGuidAnswer";
			this.colGuidAnswer.ReadOnly = true;
			// 
			// bnImportSub
			// 
			this.bnImportSub.Arrow = ((PmtSoft.Windows.Forms.PmtMenuButton.e_arrow)(0));
			this.bnImportSub.BackColor = System.Drawing.Color.Transparent;
			this.bnImportSub.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnImportSub.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnImportSub.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnImportSub.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnImportSub.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnImportSub.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnImportSub.FadingSpeed = 35;
			this.bnImportSub.FlatAppearance.BorderSize = 0;
			this.bnImportSub.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnImportSub.Font = new System.Drawing.Font("Tahoma", 9F);
			this.bnImportSub.ForeColor = System.Drawing.Color.Navy;
			this.bnImportSub.GroupPos = ((PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos)(0));
			this.bnImportSub.Image = global::SelvaRa.Properties.Resources.dongy2;
			this.bnImportSub.ImageLocation = ((PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation)(4));
			this.bnImportSub.ImageOffset = 0;
			this.bnImportSub.IsPressed = false;
			this.bnImportSub.KeepPress = false;
			this.bnImportSub.Location = new System.Drawing.Point(18, 13);
			this.bnImportSub.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnImportSub.MenuPos = new System.Drawing.Point(0, 0);
			this.bnImportSub.Name = "bnImportSub";
			this.bnImportSub.Radius = 4;
			this.bnImportSub.ShowBase = ((PmtSoft.Windows.Forms.PmtMenuButton.e_showbase)(1));
			this.bnImportSub.Size = new System.Drawing.Size(125, 26);
			this.bnImportSub.SplitButton = ((PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton)(0));
			this.bnImportSub.SplitDistance = 0;
			this.bnImportSub.TabIndex = 84;
			this.bnImportSub.Text = "Import theo môn";
			this.bnImportSub.Title = "";
			this.bnImportSub.UseVisualStyleBackColor = true;
			this.bnImportSub.Click += new System.EventHandler(this.bnImportSub_Click);
			// 
			// bnExit
			// 
			this.bnExit.Arrow = ((PmtSoft.Windows.Forms.PmtMenuButton.e_arrow)(0));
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
			this.bnExit.Font = new System.Drawing.Font("Tahoma", 9F);
			this.bnExit.ForeColor = System.Drawing.Color.Navy;
			this.bnExit.GroupPos = ((PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos)(0));
			this.bnExit.Image = global::SelvaRa.Properties.Resources.dongy2;
			this.bnExit.ImageLocation = ((PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation)(4));
			this.bnExit.ImageOffset = 0;
			this.bnExit.IsPressed = false;
			this.bnExit.KeepPress = false;
			this.bnExit.Location = new System.Drawing.Point(814, 13);
			this.bnExit.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnExit.MenuPos = new System.Drawing.Point(0, 0);
			this.bnExit.Name = "bnExit";
			this.bnExit.Radius = 4;
			this.bnExit.ShowBase = ((PmtSoft.Windows.Forms.PmtMenuButton.e_showbase)(1));
			this.bnExit.Size = new System.Drawing.Size(92, 26);
			this.bnExit.SplitButton = ((PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton)(0));
			this.bnExit.SplitDistance = 0;
			this.bnExit.TabIndex = 83;
			this.bnExit.Text = "Trở về";
			this.bnExit.Title = "";
			this.bnExit.UseVisualStyleBackColor = true;
			this.bnExit.Click += new System.EventHandler(this.bnExit_Click);
			// 
			// bnSubjectDel
			// 
			this.bnSubjectDel.Arrow = ((PmtSoft.Windows.Forms.PmtMenuButton.e_arrow)(0));
			this.bnSubjectDel.BackColor = System.Drawing.Color.Transparent;
			this.bnSubjectDel.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnSubjectDel.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnSubjectDel.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnSubjectDel.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnSubjectDel.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnSubjectDel.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnSubjectDel.FadingSpeed = 35;
			this.bnSubjectDel.FlatAppearance.BorderSize = 0;
			this.bnSubjectDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnSubjectDel.Font = new System.Drawing.Font("Tahoma", 9F);
			this.bnSubjectDel.ForeColor = System.Drawing.Color.Navy;
			this.bnSubjectDel.GroupPos = ((PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos)(0));
			this.bnSubjectDel.Image = global::SelvaRa.Properties.Resources.dongy2;
			this.bnSubjectDel.ImageLocation = ((PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation)(4));
			this.bnSubjectDel.ImageOffset = 0;
			this.bnSubjectDel.IsPressed = false;
			this.bnSubjectDel.KeepPress = false;
			this.bnSubjectDel.Location = new System.Drawing.Point(364, 13);
			this.bnSubjectDel.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnSubjectDel.MenuPos = new System.Drawing.Point(0, 0);
			this.bnSubjectDel.Name = "bnSubjectDel";
			this.bnSubjectDel.Radius = 4;
			this.bnSubjectDel.ShowBase = ((PmtSoft.Windows.Forms.PmtMenuButton.e_showbase)(1));
			this.bnSubjectDel.Size = new System.Drawing.Size(116, 26);
			this.bnSubjectDel.SplitButton = ((PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton)(0));
			this.bnSubjectDel.SplitDistance = 0;
			this.bnSubjectDel.TabIndex = 81;
			this.bnSubjectDel.Text = "Xóa";
			this.bnSubjectDel.Title = "";
			this.bnSubjectDel.UseVisualStyleBackColor = true;
			this.bnSubjectDel.Click += new System.EventHandler(this.bnSubjectDel_Click);
			// 
			// bnImportAll
			// 
			this.bnImportAll.Arrow = ((PmtSoft.Windows.Forms.PmtMenuButton.e_arrow)(0));
			this.bnImportAll.BackColor = System.Drawing.Color.Transparent;
			this.bnImportAll.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this.bnImportAll.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this.bnImportAll.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this.bnImportAll.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this.bnImportAll.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.bnImportAll.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.bnImportAll.FadingSpeed = 35;
			this.bnImportAll.FlatAppearance.BorderSize = 0;
			this.bnImportAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnImportAll.Font = new System.Drawing.Font("Tahoma", 9F);
			this.bnImportAll.ForeColor = System.Drawing.Color.Navy;
			this.bnImportAll.GroupPos = ((PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos)(0));
			this.bnImportAll.Image = global::SelvaRa.Properties.Resources.dongy2;
			this.bnImportAll.ImageLocation = ((PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation)(4));
			this.bnImportAll.ImageOffset = 0;
			this.bnImportAll.IsPressed = false;
			this.bnImportAll.KeepPress = false;
			this.bnImportAll.Location = new System.Drawing.Point(486, 13);
			this.bnImportAll.MaxImageSize = new System.Drawing.Point(0, 0);
			this.bnImportAll.MenuPos = new System.Drawing.Point(0, 0);
			this.bnImportAll.Name = "bnImportAll";
			this.bnImportAll.Radius = 4;
			this.bnImportAll.ShowBase = ((PmtSoft.Windows.Forms.PmtMenuButton.e_showbase)(1));
			this.bnImportAll.Size = new System.Drawing.Size(111, 26);
			this.bnImportAll.SplitButton = ((PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton)(0));
			this.bnImportAll.SplitDistance = 0;
			this.bnImportAll.TabIndex = 77;
			this.bnImportAll.Text = "Import tất cả";
			this.bnImportAll.Title = "";
			this.bnImportAll.UseVisualStyleBackColor = true;
			this.bnImportAll.Click += new System.EventHandler(this.bnImportAll_Click);
			// 
			// StudentSubject
			// 
			this.AllowSizing = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(921, 572);
			this.Controls.Add(this.splitParent);
			this.Name = "StudentSubject";
			this.ShowInTaskbar = true;
			this.Text = "FormPrepare";
			this.Load += new System.EventHandler(this.FormPrepare_Load);
			this.Resize += new System.EventHandler(this.FormPrepare_Resize);
			this.Controls.SetChildIndex(this.splitParent, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.Controls.SetChildIndex(this.LineLabel, 0);
			this.Controls.SetChildIndex(this.bnOK1, 0);
			this.Controls.SetChildIndex(this.bnExit1, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.lblTitle.ResumeLayout(false);
			this.splitParent.Panel1.ResumeLayout(false);
			this.splitParent.Panel2.ResumeLayout(false);
			this.splitParent.ResumeLayout(false);
			this.splitChild.Panel1.ResumeLayout(false);
			this.splitChild.Panel2.ResumeLayout(false);
			this.splitChild.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Replaced wholesale by LoadStudent, so every caller reassigns grdMain.DataSource and its
		/// row filter after a reload.
		/// </summary>
		System.Data.DataTable Source = new System.Data.DataTable(); 

		/// <summary>
		/// Subject whose rows the grid shows; ObjectId.Empty while the root node is chosen. The
		/// delete handler uses it as the SubjectID to delete under.
		/// </summary>
		private LiteDB.ObjectId curSubject = ObjectId.Empty;
		protected PmtSoft.Windows.Forms.PmtMenuButton bnImportAll;
		private System.Windows.Forms.SplitContainer splitParent;
		private System.Windows.Forms.SplitContainer splitChild;
		private System.Windows.Forms.TreeView tvMain;
		private PmtSoft.Windows.Forms.PmtDataGridView grdMain;
		protected PmtSoft.Windows.Forms.PmtMenuButton bnSubjectDel;
		protected PmtSoft.Windows.Forms.PmtMenuButton bnExit;
		protected PmtSoft.Windows.Forms.PmtMenuButton bnImportSub;
		private System.Windows.Forms.DataGridViewTextBoxColumn cboSubject;
		private System.Windows.Forms.DataGridViewTextBoxColumn Answers;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn colGuidAnswer; 
		public StudentSubject()
        {
            InitializeComponent();
        }

        private void LoadStudent()
        {
			// Only subjects whose Double2 is 1 count, with NULL treated as 0, matching the subject
			// filter in LoadTree.
			System.Data.DataTable tbData = DbConnect.Select("Select a.* From StudentSubject a, Subject b Where a.SubjectID=b.SubjectID And case when double2 is null then 0 else double2 end=1 Order By StudentCode", cnn);
			tbData.Columns.Add("Name");
			tbData.Columns.Add("Birth");
			tbData.Columns.Add("Class");
			System.Data.DataTable tbStd = DbConnect.Select("Select * From Student", DbConnect.CnMain);
			ArrayList arrDel = new ArrayList();
			foreach (System.Data.DataRow dr in tbData.Rows)
			{
				// Looks the student up in the in-memory copy of Student rather than querying once
				// per row.
				System.Data.DataRow[] drList = tbStd.Select("StudentCode='" + StringFunctions.AsString(dr["StudentCode"]) + "'");
				if (drList.Length > 0)
                {
					dr["Name"] = StringFunctions.AsString(drList[0]["StudentName"]);
					dr["Class"] = StringFunctions.AsString(drList[0]["ClassName"]);
					dr["Birth"] = StringFunctions.AsString(drList[0]["Birthday"]);
                }
                else
                {
					// Registrations with no matching Student row are dropped. They are collected
					// first because removing rows from tbData.Rows inside the foreach would break
					// the enumeration.
					arrDel.Add(dr);
				}
			}
			foreach (object o in arrDel)
			{
				tbData.Rows.Remove(o as System.Data.DataRow);
			}
			Source = tbData;
		}

		private void FormPrepare_Load(object sender, System.EventArgs e)
        {
			LoadTree();
			// Nodes[0] is the root added by LoadTree, so it exists even when no subject qualifies.
			tvMain.SelectedNode = tvMain.Nodes[0];
			// Keeps the grid to the four designer columns bound to StudentCode, Name, Birth and
			// Class.
			grdMain.AutoGenerateColumns = false;
			LoadStudent();
			Source.DefaultView.AllowEdit = false;
			grdMain.DataSource = Source;
			tvMain.SelectedNode = tvMain.Nodes[0];
			// Hides every row until a subject node is clicked; the import button stays disabled
			// for the same reason.
			Source.DefaultView.RowFilter = "1=0";
			bnImportSub.Enabled = false;
		}

        private void LoadTree()
        {
			tvMain.Nodes.Clear();
			TreeNode parent = tvMain.Nodes.Add("Danh Sách Môn Thi");
			parent.ForeColor = Color.Navy;
			System.Data.DataTable ds = DbConnect.Select("Select * From Subject Where case when Double2 is null then 0 else Double2 end=1",cnn);
			TreeNode child;
            foreach (DataRow dr in ds.Rows)
            {
				child = new TreeNode();
				child.NodeFont = new Font("COURIER NEW", 11);
				// The tree pads the subject code to 10 characters in a monospaced font so
				// descriptions line up. For example, "MT01" becomes "MT01" plus six spaces, then
				// the description. Longer codes are not cut. The root gets no Tag, which
				// tvMain_NodeMouseClick uses to tell it apart.
				child.Name = StringFunctions.AsString(dr["SubjectStudentCode"]);
				child.Text = child.Name.PadRight(10, ' ') + StringFunctions.AsString(dr["Descr"]);
				child.Tag = dr["SubjectID"];
				parent.Nodes.Add(child);
            }
			tvMain.Refresh();
			parent.Expand();
		}

		private void FormPrepare_Resize(object sender, System.EventArgs e)
        {

        }

        private void bnSaveResult_Click(object sender, System.EventArgs e)
        {
           
        }

        private void grdMain_SelectionChanged(object sender, System.EventArgs e)
        {
			bnSubjectDel.Enabled = grdMain.SelectedRows.Count > 0;
		}

        /// <summary>
        /// The cboSubject column is bound to StudentCode, so the cell value is the student code.
        /// </summary>
        private void grdMain_OnPmtGridDeleteRow(DataGridViewRowEventArgs row)
        {
			// Deletes the registration under the subject the grid is filtered to.
			DbConnect.ExecSql("Delete From StudentSubject Where StudentCode=@0 And SubjectID=@1",cnn, row.Row.Cells[cboSubject.Name].Value, curSubject);
		}

        private void bnExit_Click(object sender, System.EventArgs e)
        {
			Close();
		}

        private void bnImportSub_Click(object sender, System.EventArgs e)
        {
			MsgBox.Show("Chọn file theo cấu trúc: masv");
			string f = Vars.OpenFile();
			int k = 0;
			if (f != "")
			{
				// The file needs a masv column. Each code must exist in Student before it is
				// inserted under the subject held in the selected node's Tag.
				System.Data.DataTable tb = DraraRio.Data.ExternalData.ReadData(f, "", "YES");
				if (tb.Columns.Count < 1)
				{
					MsgBox.Show("File không đúng cấu trúc");
					return;
				}
				StringBuilder sb = new StringBuilder();
				foreach (DataRow dr in tb.Rows)
				{
					if (DbConnect.Select("Select StudentCode From Student Where StudentCode='" + StringFunctions.AsString(dr["masv"]).Replace("'", "''") + "'", DbConnect.CnMain).Rows.Count > 0)
					{
						try
						{
							// An insert that affects no row, or that throws, logs the code instead
							// of stopping the import; k counts only successful inserts.
							if (DbConnect.ExecSql("Insert Into StudentSubject(SubjectID,StudentCode) Values(@0,@1)", cnn, new ObjectId(StringFunctions.AsString(tvMain.SelectedNode.Tag)), dr["masv"]) == 0)
								sb.AppendLine(StringFunctions.AsString(dr["masv"]));
							else k++;
						}
						catch { sb.AppendLine(StringFunctions.AsString(dr["masv"])); }
					}
					else sb.AppendLine(StringFunctions.AsString(dr["masv"]) + ": masv khong co trong danh sach sinh vien!");
				}
				string ss = StringFunctions.AsString(sb);
				if (!string.IsNullOrEmpty(ss))
				{
					// The log is overwritten on each import with a timestamp line and the failed
					// codes, then opened with Process.Start.
					StreamWriter wr = new StreamWriter(PublicVars.CurDir + "\\Temp\\log.txt", false);
					wr.WriteLine(StringFunctions.AsString(DateTime.Now) + "\tCac masv khong import duoc (do trung hoac ko hop le)!");
					wr.Write(ss);
					wr.Close(); 
					Process.Start(PublicVars.CurDir + "\\Temp\\log.txt");
				}
				if (k > 0)
				{
					MsgBox.Show("Import thêm " + StringFunctions.AsString(k) + " sinh viên");
					// LoadStudent makes a new table whose view has no filter, so the current
					// subject's filter is saved and reapplied.
					string rf = Source.DefaultView.RowFilter;
					LoadStudent();
					Source.DefaultView.RowFilter = rf;
					grdMain.DataSource = Source;
					grdMain.Refresh();
				}
			}
		}

        private void bnImportAll_Click(object sender, System.EventArgs e)
        {
			MsgBox.Show("Chọn file theo cấu trúc: mamon, masv");
			string f = Vars.OpenFile();
			int k = 0;
			if (f != "")
			{
				System.Data.DataTable tb = DraraRio.Data.ExternalData.ReadData(f, "", "YES");
				// The file needs mamon and masv columns.
				if (tb.Columns.Count < 2)
				{
					MsgBox.Show("File không đúng cấu trúc");
					return;
				}
				StringBuilder sb = new StringBuilder();
				foreach (DataRow dr in tb.Rows)
				{
					if (DbConnect.Select("Select 1 From Student Where StudentCode='" + StringFunctions.AsString(dr["masv"]).Replace("'", "''") + "'", DbConnect.CnMain).Rows.Count > 0)
					{
						try
						{
							// Inserts one row for each subject whose SubjectStudentCode equals
							// mamon, so an unknown mamon affects no row and logs the code. Rows
							// inserted for a subject whose Double2 is not 1 are not shown, because
							// LoadStudent filters them out.
							if (DbConnect.ExecSql("Insert Into StudentSubject(SubjectID,StudentCode) Select SubjectID, '" + StringFunctions.AsString(dr["masv"]).Replace("'", "''") + "' as StudentCode From Subject Where SubjectStudentCode=?", cnn, dr["mamon"]) == 0)
								sb.AppendLine(StringFunctions.AsString(dr["masv"]));
							else k++;
						}
						catch { sb.AppendLine(StringFunctions.AsString(dr["masv"])); }
					}
					else sb.AppendLine(StringFunctions.AsString(dr["masv"]) + ": masv khong co trong danh sach sinh vien!");
				}
				string ss = StringFunctions.AsString(sb);
				if (!string.IsNullOrEmpty(ss))
				{
					StreamWriter wr = new StreamWriter(PublicVars.CurDir + "\\Temp\\log.txt", false);
					wr.WriteLine(StringFunctions.AsString(DateTime.Now) + "\tCac masv khong import duoc (do trung hoac ko hop le)!");
					wr.Write(ss);
					wr.Close(); 
					Process.Start(PublicVars.CurDir + "\\Temp\\log.txt");
				}
				if (k > 0)
				{
					MsgBox.Show("Import thêm " + StringFunctions.AsString(k) + " sinh viên");
					string rf = Source.DefaultView.RowFilter;
					LoadStudent();
					Source.DefaultView.RowFilter = rf;
					grdMain.DataSource = Source;
					grdMain.Refresh();
				}
			} 
		}

        private void bnSubjectDel_Click(object sender, System.EventArgs e)
        {
            if (MsgBox.Show("Xóa sinh viên đang chọn?",MsgBoxButton.YesNo,MsgBoxIcon.Question) == DialogResult.Yes)
            {
				// The database side is handled by grdMain_OnPmtGridDeleteRow, which is wired to
				// the grid's OnPmtGridDeleteRow event.
				grdMain.DeleteSelected();
			} 

		}

        private void tvMain_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
			// The root node has no Tag. Clicking it clears the selection, hides all rows and
			// disables per-subject import.
			if (e.Node.Tag == null)
			{
				curSubject = ObjectId.Empty;
				Source.DefaultView.RowFilter = "1=0";
				grdMain.DataSource = Source;
				grdMain.Refresh();
				bnImportSub.Enabled = false;
				return;
			}
			// Clicking the subject already shown skips refiltering. Otherwise the filter compares
			// the SubjectID column with curSubject's string form.
			if (!curSubject.Equals(e.Node.Tag))
			{
				curSubject = PubFuncs.GetID(e.Node.Tag);
				Source.DefaultView.RowFilter = string.Format("SubjectID='{0}'", curSubject);
				grdMain.DataSource = Source;
				grdMain.Refresh();
				bnImportSub.Enabled = true;
			}
			
		}
    }
}
