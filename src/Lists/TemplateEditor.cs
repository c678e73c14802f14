/*
 * A Windows form that edits one row of the SQLite PrintTemplate table: a description plus the
 * bytes of a Word file. On load, the adapter fills the whole table. The form then either keeps the
 * caller's TemplateID or adds a new row with a fresh ID, and a binding source filtered to that ID
 * ties the description box to the row. Saving checks the inputs, copies the chosen file's bytes
 * into Content and writes the changes back through the adapter. Viewing writes the stored bytes to
 * a temporary file and opens it in Word.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Security.Cryptography ;
using PmtSoft.Windows.Forms;
using SelvaRa;
using System.Data.SQLite;
using System.Windows.Forms;
using SelvaRa.Common;
using System.Drawing.Printing ;
using System.IO ;
using LiteDB;
using Microsoft.Office.Interop.Word;

namespace SelvaRa.Lists 
{
    public class TemplateEditor : FormBase
    {
        /// <summary>
        /// The caller sets this before the form loads to edit an existing row; if it is left at
        /// ObjectId.Empty, load creates a new row and replaces it with a fresh ID.
        /// </summary>
        public ObjectId TemplateID =  ObjectId.Empty;
        /// <summary>
        /// True when an existing template was opened; it enables the view button and lets the save
        /// go ahead without a new file.
        /// </summary>
        private bool edited = false;
        private System.ComponentModel.IContainer components;
        private PmtLabel pmtLabel2;
        private PmtTextBox txtDescr;
        private PmtTextBox txtFile;
        private SQLiteCommand sqlSelectCommand1;
        private SQLiteCommand sqlInsertCommand1;
        private SQLiteCommand sqlUpdateCommand1;
        private SQLiteCommand sqlDeleteCommand1;
        private SQLiteDataAdapter SQLiteDataAdapter;
        private System.Windows.Forms.BindingSource bindData;
        private DataTable tbTemplate = new DataTable();
        private PmtLabel pmtLabel10;
        private System.Windows.Forms.Button bnBrowse;
        protected PmtMenuButton bnView;
        private String oldNbr = "";

		public TemplateEditor()
		{
			InitializeComponent();
		}

		private void TempEditor_Load(object sender, EventArgs e)
		{
            sqlSelectCommand1.Connection = DbConnect.CnMain;
            sqlInsertCommand1.Connection = DbConnect.CnMain;
            sqlUpdateCommand1.Connection = DbConnect.CnMain;

            // Fill loads every PrintTemplate row, and the filter set below narrows the binding to
            // one row.
            SQLiteDataAdapter.Fill(tbTemplate);
            edited = (TemplateID != ObjectId.Empty);
            // Replaces the designer-created binding source with one over the freshly filled table.
            bindData = new BindingSource(tbTemplate, tbTemplate.TableName);
            this.bnView.Enabled = edited;
            if (TemplateID == ObjectId.Empty)
            {
                TemplateID = PubFuncs.CreateID();
                DataRow dr = tbTemplate.NewRow();
                dr["TemplateID"] = TemplateID;
                // A new row gets zero spacing and indents, while its other columns stay unset.
                dr["ParQSpaceBefore"] = 0;
                dr["ParMQSpaceBefore"] = 0;
                dr["ParQLeftIndent"] = 0;
                dr["ParMQLeftIndent"] = 0;
                tbTemplate.Rows.Add(dr);
            }
            // Because of this filter, bindData.Current is the single row with this ID in both the
            // save and the view handlers.
            bindData.Filter = "TemplateID='" + TemplateID + "'";
            // OnValidation pushes the text into the row only when the box validates;
            // bindData.EndEdit in the save commits any edit still pending.
            txtDescr.DataBindings.Add("Text", bindData, "Descr", true, DataSourceUpdateMode.OnValidation);
            oldNbr = txtDescr.Text;

            // The default template's name is locked, but its file can still be replaced.
            if(TemplateID==PublicVars.DefaultTemplate)
            {
                this.txtDescr.Enabled = false;
            }
		}

		protected override void RunCmdDefault()
		{
            // Checks run in order: the name must not be blank, a given file must pass the checks
            // below, and with no file only an existing template may save. Each failure shows a
            // message, focuses the field and returns without saving.
            if (this.txtDescr.Text.Trim()=="")
            {
                MsgBox.Show("Tên file mẫu không được để trống!");
                this.txtDescr.Focus();
                return;
            }
            if (this.txtFile.Text.Trim() != "")
            {
                // Only ".doc" passes after lowercasing, so "Form.DOC" is accepted and "Form.docx"
                // is not.
                if (File.Exists(this.txtFile.Text.Trim()) && StringFunctions.LowerCase(new FileInfo(this.txtFile.Text.Trim()).Extension) == ".doc")
                {
                    try
                    {
                        // Any read failure, such as the file still being open elsewhere, lands in
                        // the catch, which leaves the row unchanged.
                        byte[] bytContent = File.ReadAllBytes(this.txtFile.Text.Trim());
                        ((DataRowView)bindData.Current)["Content"] = bytContent;
                    }
                    catch
                    {
                        MsgBox.Show("Không mở được file. Đóng file lại trước.", ProductInfo.Value);
                        return;
                    }
                }
                else
                {
                    MsgBox.Show("File template phải là file word!");
                    this.txtFile.Focus();
                    return;
                }
            }
            else if (!edited)
            {
                MsgBox.Show("Chưa chọn file template");
                this.txtFile.Focus();
                return;
            }
            bindData.EndEdit();
            // Update inserts a new row or updates a changed one, matched on its original
            // TemplateID; DialogResult Yes tells the caller a save took place.
            SQLiteDataAdapter.Update(tbTemplate);
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
		}

		private void bnOK_Click(object sender, EventArgs e)
		{
            RunCmdDefault();
		}

		private void bnExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

        private void bnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();            
            // The pattern *.doc* matches both .doc and .docx names.
            dlg.Filter = "MS Word(*.doc, *.docx)|*.doc*";
            dlg.InitialDirectory = PublicVars.CurDir + "\\Templates";
            dlg.Title = "Nạp Trang Mẫu";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtFile.Text = dlg.FileName;
            }
        }

        private void bnView_Click(object sender, EventArgs e)
        {
            MsgBox.Show("Chức năng này chỉ được xem, không thể lưu lại được.\nNếu cần sửa đổi, lưu thành file khác rồi load file đó trong định nghĩa template.");
            DataRowView drv = (DataRowView)bindData.Current;
            if (drv != null)
            {
                Object YRead = "";
                try 
                {
                    // If Content is null or the file cannot be written, the empty catch leaves
                    // YRead as an empty string, and Word is started anyway.
                    byte[] bytContent = drv.Row.Field<byte[]>("Content");
                    // Every view overwrites the same Temp\tmp.doc, because FileMode.Create
                    // truncates it.
                    using (FileStream fsW = new FileStream(PublicVars.CurDir + "\\Temp\\tmp.doc", FileMode.Create))
                    {
                        fsW.Write(bytContent, 0, bytContent.Length);
                        YRead = fsW.Name;
                        fsW.Close();
                    }
                }
                catch { }
                // Word is started visible and the document stays open for the user; this code
                // never closes or releases it.
                Microsoft.Office.Interop.Word.Application WordProgram = new Microsoft.Office.Interop.Word.Application();
                WordProgram.Visible = true;
                Microsoft.Office.Interop.Word.Application first = WordProgram;
                object obj = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument;
                object Missing = System.Type.Missing;
                try
                {
                    // Missing fills the optional COM parameters; if Open throws, OpenOld is tried
                    // on the same path.
                    first.Documents.Open(ref YRead, ref Missing, ref Missing, ref Missing, ref Missing, ref Missing, ref Missing, ref Missing, ref Missing, ref obj, ref Missing, ref Missing, ref Missing, ref Missing, ref Missing, ref Missing);
                }
                catch
                {
                    first.Documents.OpenOld(ref YRead, ref Missing, ref Missing, ref Missing, ref Missing, ref Missing, ref Missing, ref Missing, ref Missing, ref obj);
                }
            }            
        }
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not during finalization.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateEditor));
            this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txtDescr = new PmtSoft.Windows.Forms.PmtTextBox();
            this.txtFile = new PmtSoft.Windows.Forms.PmtTextBox();
            this.sqlSelectCommand1 = new System.Data.SQLite.SQLiteCommand();
            this.sqlInsertCommand1 = new System.Data.SQLite.SQLiteCommand();
            this.sqlUpdateCommand1 = new System.Data.SQLite.SQLiteCommand();
            this.sqlDeleteCommand1 = new System.Data.SQLite.SQLiteCommand();
            this.SQLiteDataAdapter = new System.Data.SQLite.SQLiteDataAdapter();
            this.bindData = new System.Windows.Forms.BindingSource(this.components);
            this.pmtLabel10 = new PmtSoft.Windows.Forms.PmtLabel();
            this.bnBrowse = new System.Windows.Forms.Button();
            this.bnView = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindData)).BeginInit();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-8, 230);
            // 
            // shadow
            // 
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(434, 20);
            this.shadow.Text = "Trang Định Nghĩa Từ Tệp";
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
            // 
            // bnOK1
            // 
            this.bnOK1.FlatAppearance.BorderSize = 0;
            this.bnOK1.Location = new System.Drawing.Point(282, 258);
            this.bnOK1.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new System.Drawing.Point(360, 258);
            this.bnExit1.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(444, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 307);
            this.stInfo.Size = new System.Drawing.Size(444, 0);
            this.statusBarPanel2.Width = 324;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(434, 20);
            this.lblTitle.Text = "Trang Định Nghĩa Từ Tệp";
            // 
            // pmtLabel2
            // 
            this.pmtLabel2.AutoSize = true;
            this.pmtLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.pmtLabel2.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel2.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel2.Location = new System.Drawing.Point(33, 98);
            this.pmtLabel2.Name = "pmtLabel2";
            this.pmtLabel2.Size = new System.Drawing.Size(28, 13);
            this.pmtLabel2.TabIndex = 7;
            this.pmtLabel2.Text = "Tên";
            // 
            // txtDescr
            // 
            this.txtDescr.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtDescr.ForeColor = System.Drawing.Color.Navy;
            this.txtDescr.Location = new System.Drawing.Point(109, 95);
            this.txtDescr.MaxLength = 100;
            this.txtDescr.Name = "txtDescr";
            this.txtDescr.Size = new System.Drawing.Size(245, 20);
            this.txtDescr.TabIndex = 11;
            // 
            // txtFile
            // 
            this.txtFile.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtFile.ForeColor = System.Drawing.Color.Navy;
            this.txtFile.Location = new System.Drawing.Point(109, 151);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(245, 20);
            this.txtFile.TabIndex = 23;
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "Select * From PrintTemplate";
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = resources.GetString("sqlInsertCommand1.CommandText");
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@TemplateID", System.Data.DbType.String, 0, "TemplateID"),
            new System.Data.SQLite.SQLiteParameter("@Descr", System.Data.DbType.String, 0, "Descr"),
            new System.Data.SQLite.SQLiteParameter("@Content", System.Data.DbType.Binary, 0, "Content"),
            new System.Data.SQLite.SQLiteParameter("@ParQSpaceBefore", System.Data.DbType.Int32, 0, "ParQSpaceBefore"),
            new System.Data.SQLite.SQLiteParameter("@ParMQSpaceBefore", System.Data.DbType.Int32, 0, "ParMQSpaceBefore"),
            new System.Data.SQLite.SQLiteParameter("@ParQLeftIndent", System.Data.DbType.Single, 0, "ParQLeftIndent"),
            new System.Data.SQLite.SQLiteParameter("@ParMQLeftIndent", System.Data.DbType.Single, 0, "ParMQLeftIndent"),
            new System.Data.SQLite.SQLiteParameter("@ParFontSize", System.Data.DbType.Int32, 0, "ParFontSize"),
            new System.Data.SQLite.SQLiteParameter("@ParFontName", System.Data.DbType.String, 0, "ParFontName"),
            new System.Data.SQLite.SQLiteParameter("@HeaderID", System.Data.DbType.String, 0, "HeaderID"),
            new System.Data.SQLite.SQLiteParameter("@FooterID", System.Data.DbType.String, 0, "FooterID")});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = resources.GetString("sqlUpdateCommand1.CommandText");
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@TemplateID", System.Data.DbType.String, 0, "TemplateID"),
            new System.Data.SQLite.SQLiteParameter("@Descr", System.Data.DbType.String, 0, "Descr"),
            new System.Data.SQLite.SQLiteParameter("@Content", System.Data.DbType.Binary, 0, "Content"),
            new System.Data.SQLite.SQLiteParameter("@ParQSpaceBefore", System.Data.DbType.Int32, 0, "ParQSpaceBefore"),
            new System.Data.SQLite.SQLiteParameter("@ParMQSpaceBefore", System.Data.DbType.Int32, 0, "ParMQSpaceBefore"),
            new System.Data.SQLite.SQLiteParameter("@ParQLeftIndent", System.Data.DbType.Single, 0, "ParQLeftIndent"),
            new System.Data.SQLite.SQLiteParameter("@ParMQLeftIndent", System.Data.DbType.Single, 0, "ParMQLeftIndent"),
            new System.Data.SQLite.SQLiteParameter("@ParFontSize", System.Data.DbType.Int32, 0, "ParFontSize"),
            new System.Data.SQLite.SQLiteParameter("@ParFontName", System.Data.DbType.String, 0, "ParFontName"),
            new System.Data.SQLite.SQLiteParameter("@HeaderID", System.Data.DbType.String, 0, "HeaderID"),
            new System.Data.SQLite.SQLiteParameter("@FooterID", System.Data.DbType.String, 0, "FooterID"),
            new System.Data.SQLite.SQLiteParameter("@Original_TemplateID", System.Data.DbType.String, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "TemplateID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "DELETE FROM [PrintTemplate] WHERE ([TemplateID] = Original_TemplateID)";
            this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@Original_TemplateID", System.Data.DbType.String, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "TemplateID", System.Data.DataRowVersion.Original, null)});
            // 
            // SQLiteDataAdapter
            // 
            this.SQLiteDataAdapter.DeleteCommand = this.sqlDeleteCommand1;
            this.SQLiteDataAdapter.InsertCommand = this.sqlInsertCommand1;
            this.SQLiteDataAdapter.SelectCommand = this.sqlSelectCommand1;
            this.SQLiteDataAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "PrintTemplate", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("TemplateID", "TemplateID"),
                        new System.Data.Common.DataColumnMapping("Descr", "Descr"),
                        new System.Data.Common.DataColumnMapping("Content", "Content"),
                        new System.Data.Common.DataColumnMapping("ParQSpaceBefore", "ParQSpaceBefore"),
                        new System.Data.Common.DataColumnMapping("ParMQSpaceBefore", "ParMQSpaceBefore"),
                        new System.Data.Common.DataColumnMapping("ParQLeftIndent", "ParQLeftIndent"),
                        new System.Data.Common.DataColumnMapping("ParMQLeftIndent", "ParMQLeftIndent"),
                        new System.Data.Common.DataColumnMapping("ParFontSize", "ParFontSize"),
                        new System.Data.Common.DataColumnMapping("ParFontName", "ParFontName"),
                        new System.Data.Common.DataColumnMapping("HeaderID", "HeaderID"),
                        new System.Data.Common.DataColumnMapping("FooterID", "FooterID")})});
            this.SQLiteDataAdapter.UpdateCommand = this.sqlUpdateCommand1;
            // 
            // pmtLabel10
            // 
            this.pmtLabel10.AutoSize = true;
            this.pmtLabel10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.pmtLabel10.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel10.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel10.Location = new System.Drawing.Point(33, 154);
            this.pmtLabel10.Name = "pmtLabel10";
            this.pmtLabel10.Size = new System.Drawing.Size(56, 13);
            this.pmtLabel10.TabIndex = 32;
            this.pmtLabel10.Text = "Tệp mẫu";
            // 
            // bnBrowse
            // 
            this.bnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnBrowse.ForeColor = System.Drawing.Color.Navy;
            this.bnBrowse.Location = new System.Drawing.Point(362, 149);
            this.bnBrowse.Name = "bnBrowse";
            this.bnBrowse.Size = new System.Drawing.Size(37, 23);
            this.bnBrowse.TabIndex = 33;
            this.bnBrowse.Text = "...";
            this.bnBrowse.UseVisualStyleBackColor = true;
            this.bnBrowse.Click += new System.EventHandler(this.bnBrowse_Click);
            // 
            // bnView
            // 
            this.bnView.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnView.BackColor = System.Drawing.Color.Transparent;
            this.bnView.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnView.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnView.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnView.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnView.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnView.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnView.FadingSpeed = 35;
            this.bnView.FlatAppearance.BorderSize = 0;
            this.bnView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnView.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnView.ForeColor = System.Drawing.Color.Navy;
            this.bnView.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
            this.bnView.Image = ((System.Drawing.Image)(resources.GetObject("bnView.Image")));
            this.bnView.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnView.ImageOffset = 0;
            this.bnView.IsPressed = false;
            this.bnView.KeepPress = false;
            this.bnView.Location = new System.Drawing.Point(36, 258);
            this.bnView.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnView.MenuPos = new System.Drawing.Point(0, 0);
            this.bnView.Name = "bnView";
            this.bnView.Radius = 4;
            this.bnView.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Always;
            this.bnView.Size = new System.Drawing.Size(151, 26);
            this.bnView.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
            this.bnView.SplitDistance = 0;
            this.bnView.TabIndex = 77;
            this.bnView.Text = "Xem nội dung template";
            this.bnView.Title = "";
            this.bnView.UseVisualStyleBackColor = true;
            this.bnView.Click += new System.EventHandler(this.bnView_Click);
            // 
            // TemplateEditor
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(444, 307);
            this.Controls.Add(this.bnView);
            this.Controls.Add(this.pmtLabel2);
            this.Controls.Add(this.bnBrowse);
            this.Controls.Add(this.pmtLabel10);
            this.Controls.Add(this.txtDescr);
            this.Controls.Add(this.txtFile);
            this.Name = "TemplateEditor";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.Load += new System.EventHandler(this.TempEditor_Load);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.txtFile, 0);
            this.Controls.SetChildIndex(this.txtDescr, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.pmtLabel10, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.bnBrowse, 0);
            this.Controls.SetChildIndex(this.pmtLabel2, 0);
            this.Controls.SetChildIndex(this.bnView, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
    }
}
