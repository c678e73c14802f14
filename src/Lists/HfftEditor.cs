/*
 * Edits one stored header or footer document kept in the Hfft table, using a Word control hosted
 * in the form. The caller sets HfftID, IsHeader and Descr before showing the form. Load treats an
 * empty HfftID as a new record and assigns a fresh one. When Word is ready, AfterRunWord pulls the
 * stored content into the document. Saving writes the document back with an update or an insert,
 * then closes with DialogResult.Yes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Aga.Controls.Tree;
using SelvaRa.Question;
using Microsoft.Office.Interop.Word;
using SelvaRa;
using SelvaRa.Common;
using SelvaRa.TreeHelper;
using SelvaRa.WordApp;
using LiteDB;
using PmtSoft.Windows.Forms;
using SelvaRa;


namespace SelvaRa.Lists
{
    public class HfftEditor : FormBase
    {
        /// <summary>
        /// Shown after the title prefix in lblTitle; it is not written to the database.
        /// </summary>
        public string Descr;
        /// <summary>
        /// Picks the title prefix and, on insert, the HeaderYN value of 1 or 0.
        /// </summary>
        public bool IsHeader;
        /// <summary>
        /// Set once in Load: true when the form opened with an existing HfftID, which makes saving
        /// an update instead of an insert.
        /// </summary>
        private bool edited;

        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private WordControl oWeb;
        private PmtLabel pmtLabel1;
        private PmtTextBox txtTen;
        protected PmtMenuButton bnExit;
        protected PmtMenuButton bnOK;
        protected PmtMenuButton bnImport;
        protected PmtMenuButton bnAddField;

        /// <summary>
        /// ObjectId.Empty means a new record. Load replaces it before Word loads content or the
        /// user saves.
        /// </summary>
        public ObjectId HfftID = ObjectId.Empty;

        public HfftEditor()
        {
            InitializeComponent();
        }

        private void HfftEditor_Resize(object sender, EventArgs e)
        {
            // Keeps 80 pixels above the bottom-docked split container for the header and name row;
            // a 480-pixel form gives a 400-pixel container.
            splitContainer1.Height = Height - 80;
        }

        private void bnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void RunCmdDefault()
        {
            // The name is only required for a new record; an update keeps the old name when it is
            // left blank.
            if (!edited && txtTen.Text.Trim() == "")
            {
                MsgBox.Show("Chưa nhập tên!");
                txtTen.Focus();
                return;
            }

            // Empty content blocks both insert and update.
            if (oWeb.oWordDoc.Content.Text.Trim() == "")
            {
                MsgBox.Show("Chưa nhập nội dung!");
                return;
            }

            var ss = oWeb.oWordDoc.Content.ToClipboard();

            // Parameters are @0 content, @1 id and @2 name. A blank name turns into null through
            // nullif, so ifnull keeps the stored Descr.
            if (edited)
                DbConnect.ExecSql("Update Hfft Set Content=@0, Descr=ifnull(nullif(@2,''),Descr) Where HfftID=@1", DbConnect.CnMain, ss, HfftID, txtTen.Text.Trim());
            else
                DbConnect.ExecSql("Insert Into Hfft(HfftID,Descr,Content,HeaderYN) Values(@0,@2,@1," + (IsHeader ? 1 : 0) + ")", DbConnect.CnMain, HfftID, ss, txtTen.Text);

            // Yes tells the caller a save happened; the Exit button closes without setting it.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }

        private void oWeb_AfterRunWord(object sender, EventArgs e)
        {
            // A new id has no row yet, so the document stays as the navigated template.
            var dt = DbConnect.Select("Select * From Hfft Where HfftID=@0", DbConnect.CnMain, HfftID);

            if (dt.Rows.Count > 0)
            {
                oWeb.oWordDoc.Content.ToWord( dt.Rows[0]["Content"]);
            }
        }

        private void HfftEditor_Load(object sender, EventArgs e)
        {
            // Must run before HfftID is replaced below, or every record would count as new.
            edited = HfftID != ObjectId.Empty;

            if (!edited)
                HfftID = PubFuncs.CreateID();
            else
            {
                txtTen.Text = DbConnect.ReadField("Hfft", "HfftId", HfftID, "Descr", DbConnect.CnMain).AsString();
            }

            if (IsHeader)
                lblTitle.Text = "Xem/Sửa Phần Đầu: " + Descr;
            else
                lblTitle.Text = "Xem/Sửa Phần Cuối: " + Descr;

            if (!DesignMode)
                oWeb.Navigate("NewQuestion.doc");

            // The default header and footer keep their names, since a blank or unchanged name
            // leaves Descr as it is on update.
            if (HfftID == PublicVars.DefaultHeader || HfftID == PublicVars.DefaultFooter)
            {
                txtTen.Enabled = false;
            }
        }

        private void bnAddField_Click(object sender, EventArgs e)
        {
            HfftFieldSelect dlg = new HfftFieldSelect();

            if (dlg.ShowDialog(this) == DialogResult.Yes)
            {
                Node nn;
                Selection objSel = oWeb.oWordApp.Selection;

                object objFieldType = WdFieldType.wdFieldEmpty;

                // This starts as NUMPAGES, so {SOTRANG} inserts a page count. A {TRANG} node sets it
                // to PAGE, and each {SOTRANG} node sets it back to NUMPAGES.
                object objField = "NUMPAGES  ";
                object objPreserveFormatting = true;

                // Placeholder ids are appended as plain text. Only {TRANG} and {SOTRANG} become
                // live Word fields, PAGE and NUMPAGES, added at the selection.
                foreach (TreeNodeAdv nd in dlg.tvMain.SelectedNodes)
                {
                    nn = nd.Tag as Node;

                    if (nn.Id != "{TRANG}" && nn.Id != "{SOTRANG}")
                    {
                        objSel.Range.Text = objSel.Range.Text + (nd.Tag as BaseNode).Id;
                    }
                    else
                    {
                        if (nn.Id == "{TRANG}")
                        {
                            objField = "PAGE ";
                            objSel.Fields.Add(objSel.Range, ref objFieldType, ref objField, ref objPreserveFormatting);
                        }else
                        {
                            objField = "NUMPAGES  ";
                            objSel.Fields.Add(objSel.Range, ref objFieldType, ref objField,
                                ref objPreserveFormatting);
                        }
                    }
                }
            }
        }

        private void bnImport_Click(object sender, EventArgs e)
        {
            QEditor.OpenWord(oWeb.oWordDoc, "");
        }

        /// <summary>
        /// Overridden with an empty body.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {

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
        /// Designer layout. oWeb fills the top panel and the buttons sit in the fixed bottom panel.
        /// AfterRunWord, Load and Resize are wired to their handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HfftEditor));
            this.splitContainer1 = new SplitContainer();
            this.oWeb = new WordControl(this.components);
            this.bnExit = new PmtMenuButton();
            this.bnOK = new PmtMenuButton();
            this.bnImport = new PmtMenuButton();
            this.bnAddField = new PmtMenuButton();
            this.pmtLabel1 = new PmtLabel();
            this.txtTen = new PmtTextBox();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // shadow
            // 
            this.shadow.ForeColor = Color.Blue;
            this.shadow.Text = "Định Nghĩa Tiêu Đề Nhóm";
            // 
            // images
            // 
            this.images.ImageStream = ((ImageListStreamer)(resources.GetObject("images.ImageStream")));
            for (int i = 0; i <= 32; i++)
                this.images.Images.SetKeyName(i, "");
            // 
            // bnOK1
            // 
            this.bnOK1.FlatAppearance.BorderSize = 0;
            this.bnOK1.Visible = false;
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Visible = false;
            // 
            // stInfo
            // 
            this.stInfo.Location = new Point(0, 57);
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "Định Nghĩa Tiêu Đề Nhóm";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = BorderStyle.Fixed3D;
            this.splitContainer1.Dock = DockStyle.Bottom;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 57);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.oWeb);
            this.splitContainer1.Panel2.Controls.Add(this.bnExit);
            this.splitContainer1.Panel2.Controls.Add(this.bnOK);
            this.splitContainer1.Panel2.Controls.Add(this.bnImport);
            this.splitContainer1.Panel2.Controls.Add(this.bnAddField);
            this.splitContainer1.Size = new Size(515, 343);
            this.splitContainer1.SplitterDistance = 275;
            this.splitContainer1.TabIndex = 2;
            // 
            // oWeb
            // 
            this.oWeb.Dock = DockStyle.Fill;
            this.oWeb.Location = new Point(0, 0);
            this.oWeb.Name = "oWeb";
            this.oWeb.Size = new Size(511, 271);
            this.oWeb.TabIndex = 0;
            this.oWeb.AfterRunWord += new EventHandler(this.oWeb_AfterRunWord);
            // 
            // bnExit
            // 
            this.bnExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bnExit.Arrow = PmtMenuButton.e_arrow.None;
            this.bnExit.BackColor = Color.Transparent;
            this.bnExit.ColorBase = Color.FromArgb(186, 209, 240);
            this.bnExit.ColorBaseStroke = Color.FromArgb(152, 187, 213);
            this.bnExit.ColorOn = Color.FromArgb(255, 214, 78);
            this.bnExit.ColorOnStroke = Color.FromArgb(196, 177, 118);
            this.bnExit.ColorPress = Color.FromArgb(255, 128, 0);
            this.bnExit.ColorPressStroke = Color.FromArgb(128, 64, 0);
            this.bnExit.FadingSpeed = 35;
            this.bnExit.FlatAppearance.BorderSize = 0;
            this.bnExit.FlatStyle = FlatStyle.Flat;
            this.bnExit.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bnExit.ForeColor = Color.Navy;
            this.bnExit.GroupPos = PmtMenuButton.e_groupPos.None;
            this.bnExit.Image = Properties.Resources.back;
            this.bnExit.ImageLocation = PmtMenuButton.e_imagelocation.Left;
            this.bnExit.ImageOffset = 0;
            this.bnExit.IsPressed = false;
            this.bnExit.KeepPress = false;
            this.bnExit.Location = new Point(431, 17);
            this.bnExit.MaxImageSize = new Point(0, 0);
            this.bnExit.MenuPos = new Point(0, 0);
            this.bnExit.Name = "bnExit";
            this.bnExit.Radius = 4;
            this.bnExit.ShowBase = PmtMenuButton.e_showbase.No;
            this.bnExit.Size = new Size(68, 26);
            this.bnExit.SplitButton = PmtMenuButton.e_splitbutton.No;
            this.bnExit.SplitDistance = 0;
            this.bnExit.TabIndex = 78;
            this.bnExit.Text = "Thoát";
            this.bnExit.Title = "";
            this.bnExit.UseVisualStyleBackColor = true;
            this.bnExit.Click += new EventHandler(this.bnExit_Click);
            // 
            // bnOK
            // 
            this.bnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bnOK.Arrow = PmtMenuButton.e_arrow.None;
            this.bnOK.BackColor = Color.Transparent;
            this.bnOK.ColorBase = Color.FromArgb(186, 209, 240);
            this.bnOK.ColorBaseStroke = Color.FromArgb(152, 187, 213);
            this.bnOK.ColorOn = Color.FromArgb(255, 214, 78);
            this.bnOK.ColorOnStroke = Color.FromArgb(196, 177, 118);
            this.bnOK.ColorPress = Color.FromArgb(255, 128, 0);
            this.bnOK.ColorPressStroke = Color.FromArgb(128, 64, 0);
            this.bnOK.FadingSpeed = 35;
            this.bnOK.FlatAppearance.BorderSize = 0;
            this.bnOK.FlatStyle = FlatStyle.Flat;
            this.bnOK.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bnOK.ForeColor = Color.Navy;
            this.bnOK.GroupPos = PmtMenuButton.e_groupPos.None;
            this.bnOK.ImageIndex = 12;
            this.bnOK.ImageList = this.images;
            this.bnOK.ImageLocation = PmtMenuButton.e_imagelocation.Left;
            this.bnOK.ImageOffset = 0;
            this.bnOK.IsPressed = false;
            this.bnOK.KeepPress = false;
            this.bnOK.Location = new Point(363, 17);
            this.bnOK.MaxImageSize = new Point(0, 0);
            this.bnOK.MenuPos = new Point(0, 0);
            this.bnOK.Name = "bnOK";
            this.bnOK.Radius = 4;
            this.bnOK.ShowBase = PmtMenuButton.e_showbase.No;
            this.bnOK.Size = new Size(68, 26);
            this.bnOK.SplitButton = PmtMenuButton.e_splitbutton.No;
            this.bnOK.SplitDistance = 0;
            this.bnOK.TabIndex = 77;
            this.bnOK.Text = "Lưu";
            this.bnOK.Title = "";
            this.bnOK.UseVisualStyleBackColor = true;
            this.bnOK.Click += new EventHandler(this.bnOK_Click);
            // 
            // bnImport
            // 
            this.bnImport.Arrow = PmtMenuButton.e_arrow.None;
            this.bnImport.BackColor = Color.Transparent;
            this.bnImport.ColorBase = Color.FromArgb(186, 209, 240);
            this.bnImport.ColorBaseStroke = Color.FromArgb(152, 187, 213);
            this.bnImport.ColorOn = Color.FromArgb(255, 214, 78);
            this.bnImport.ColorOnStroke = Color.FromArgb(196, 177, 118);
            this.bnImport.ColorPress = Color.FromArgb(255, 128, 0);
            this.bnImport.ColorPressStroke = Color.FromArgb(128, 64, 0);
            this.bnImport.FadingSpeed = 35;
            this.bnImport.FlatAppearance.BorderSize = 0;
            this.bnImport.FlatStyle = FlatStyle.Flat;
            this.bnImport.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bnImport.ForeColor = Color.Navy;
            this.bnImport.GroupPos = PmtMenuButton.e_groupPos.None;
            this.bnImport.ImageIndex = 9;
            this.bnImport.ImageList = this.images;
            this.bnImport.ImageLocation = PmtMenuButton.e_imagelocation.Left;
            this.bnImport.ImageOffset = 0;
            this.bnImport.IsPressed = false;
            this.bnImport.KeepPress = false;
            this.bnImport.Location = new Point(120, 17);
            this.bnImport.MaxImageSize = new Point(0, 0);
            this.bnImport.MenuPos = new Point(0, 0);
            this.bnImport.Name = "bnImport";
            this.bnImport.Radius = 4;
            this.bnImport.ShowBase = PmtMenuButton.e_showbase.No;
            this.bnImport.Size = new Size(98, 26);
            this.bnImport.SplitButton = PmtMenuButton.e_splitbutton.No;
            this.bnImport.SplitDistance = 0;
            this.bnImport.TabIndex = 76;
            this.bnImport.Text = "Import";
            this.bnImport.Title = "";
            this.bnImport.UseVisualStyleBackColor = true;
            this.bnImport.Click += new EventHandler(this.bnImport_Click);
            // 
            // bnAddField
            // 
            this.bnAddField.Arrow = PmtMenuButton.e_arrow.None;
            this.bnAddField.BackColor = Color.Transparent;
            this.bnAddField.ColorBase = Color.FromArgb(186, 209, 240);
            this.bnAddField.ColorBaseStroke = Color.FromArgb(152, 187, 213);
            this.bnAddField.ColorOn = Color.FromArgb(255, 214, 78);
            this.bnAddField.ColorOnStroke = Color.FromArgb(196, 177, 118);
            this.bnAddField.ColorPress = Color.FromArgb(255, 128, 0);
            this.bnAddField.ColorPressStroke = Color.FromArgb(128, 64, 0);
            this.bnAddField.FadingSpeed = 35;
            this.bnAddField.FlatAppearance.BorderSize = 0;
            this.bnAddField.FlatStyle = FlatStyle.Flat;
            this.bnAddField.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bnAddField.ForeColor = Color.Navy;
            this.bnAddField.GroupPos = PmtMenuButton.e_groupPos.None;
            this.bnAddField.ImageIndex = 5;
            this.bnAddField.ImageList = this.images;
            this.bnAddField.ImageLocation = PmtMenuButton.e_imagelocation.Left;
            this.bnAddField.ImageOffset = 0;
            this.bnAddField.IsPressed = false;
            this.bnAddField.KeepPress = false;
            this.bnAddField.Location = new Point(16, 17);
            this.bnAddField.MaxImageSize = new Point(0, 0);
            this.bnAddField.MenuPos = new Point(0, 0);
            this.bnAddField.Name = "bnAddField";
            this.bnAddField.Radius = 4;
            this.bnAddField.ShowBase = PmtMenuButton.e_showbase.No;
            this.bnAddField.Size = new Size(98, 26);
            this.bnAddField.SplitButton = PmtMenuButton.e_splitbutton.No;
            this.bnAddField.SplitDistance = 0;
            this.bnAddField.TabIndex = 75;
            this.bnAddField.Text = "Chèn Field";
            this.bnAddField.Title = "";
            this.bnAddField.UseVisualStyleBackColor = true;
            this.bnAddField.Click += new EventHandler(this.bnAddField_Click);
            // 
            // pmtLabel1
            // 
            this.pmtLabel1.AutoSize = true;
            this.pmtLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel1.FontShadow = Color.Transparent;
            this.pmtLabel1.ForeColor = Color.Navy;
            this.pmtLabel1.Location = new Point(12, 31);
            this.pmtLabel1.Name = "pmtLabel1";
            this.pmtLabel1.Size = new Size(29, 13);
            this.pmtLabel1.TabIndex = 3;
            this.pmtLabel1.Text = "Tên";
            // 
            // txtTen
            // 
            this.txtTen.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtTen.ForeColor = Color.Navy;
            this.txtTen.Location = new Point(55, 28);
            this.txtTen.MaxLength = 50;
            this.txtTen.Name = "txtTen";
            this.txtTen.Size = new Size(299, 20);
            this.txtTen.TabIndex = 4;
            this.txtTen.WaterMarkColor = Color.Gray;
            this.txtTen.WaterMarkText = "";
            // 
            // HfftEditor
            // 
            this.ClientSize = new Size(515, 400);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pmtLabel1);
            this.Controls.Add(this.txtTen);
            this.Name = "HfftEditor";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.HfftEditor_Load);
            this.Resize += new EventHandler(this.HfftEditor_Resize);
            this.Controls.SetChildIndex(this.gLine1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.txtTen, 0);
            this.Controls.SetChildIndex(this.pmtLabel1, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
