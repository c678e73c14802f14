/*
 * Adds or edits one row of the Exam table in the main SQLite database, using a data adapter, a
 * binding source and four bound input controls. EExam_Load fills tbExam with every Exam row. When
 * ExamID is Empty it appends a new row with a new ID, then filters the binding source to that
 * single row. RunCmdDefault validates the input and writes the row back through the adapter. For a
 * new exam it first prepares a folder and data file for the exam, and afterwards runs updates,
 * deletes and an ExamInfo insert through DbConnect. Callers read DialogResult.Yes after the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Common;
using System.IO;
using SelvaRa.Common;
using PmtSoft.Windows.Forms;
using PmtSoft.Data;
using LiteDB;
using System.Data.SQLite;

namespace SelvaRa.Exam
{
	public class EExam : FormBase
	{
		/// <summary>
		/// Holds all Exam rows loaded by Fill; bindData's filter narrows it to the row being
		/// edited.
		/// </summary>
		DataTable tbExam=new DataTable();
		/// <summary>
		/// True when the caller supplied an ExamID before load; it locks the exam code, skips the
		/// duplicate check and skips the new-exam setup in RunCmdDefault.
		/// </summary>
		bool edited=false;
		/// <summary>
		/// Set by the caller to edit an existing exam; if left Empty, EExam_Load replaces it with
		/// an ID from PubFuncs.CreateID.
		/// </summary>
		public ObjectId ExamID=ObjectId.Empty;
		
		private PmtSoft.Windows.Forms.PmtTextBox dbeDescr;
		private PmtSoft.Windows.Forms.PmtTextBox dbeExamNbr;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel2;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel1;
		private PmtSoft.Windows.Forms.PmtRichTextBox dbmmoNotes;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel16;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// When true, a new exam skips the table deletes in RunCmdDefault.
		/// </summary>
		public bool IsSample=false;
		private SQLiteCommand sqlSelectCommand1; 
		private SQLiteCommand sqlInsertCommand1;
		private SQLiteCommand sqlUpdateCommand1;
		private SQLiteCommand sqlDeleteCommand1;
		private SQLiteDataAdapter SQLiteDataAdapter;
		private System.Windows.Forms.BindingSource bindData;
		private System.Windows.Forms.CheckBox splitGroup;
		
		public EExam()
		{
			InitializeComponent();
			MaximizeBox=false;
			MinimizeBox=false;
		}
		
		private void EExam_Load(object sender, System.EventArgs e)
		{
			sqlSelectCommand1.Connection=DbConnect.CnMain;
			sqlUpdateCommand1.Connection=DbConnect.CnMain;
			sqlInsertCommand1.Connection=DbConnect.CnMain;			
			// Must be decided before the ID is generated below, because after that ExamID is never
			// Empty.
			if(ExamID!=ObjectId.Empty)			
				edited=true;	
			
			SQLiteDataAdapter.Fill(tbExam);
			
			bindData=new BindingSource(tbExam,tbExam.TableName);			
			if(ExamID==ObjectId.Empty)
			{
				ExamID=PubFuncs.CreateID(null);
				DataRow r=tbExam.NewRow();
				r["ExamID"]=ExamID;
				tbExam.Rows.Add(r);
			}
			// Leaves only the row whose ExamID matches, so bindData.Current and the bound controls
			// refer to that row, whether it was loaded or just added.
			bindData.Filter="ExamID= '"+ExamID+"'";
            if (edited)
			{
				DataRowView dv=(DataRowView) bindData.Current;
				BindingControls(dv);
				dbeExamNbr.Enabled=false;
			}
			
			BindingControls();
		}
		
		private void BindingControls(DataRowView dv)
		{
		}
		
		private void BindingControls()
		{
			// OnValidation pushes a control's value into the row when the control validates;
			// RunCmdDefault still calls EndEdit before Update.
			dbeExamNbr.DataBindings.Add("Text",bindData,"ExamNbr",true, DataSourceUpdateMode.OnValidation);
			dbeDescr.DataBindings.Add("Text",bindData,"Descr",true, DataSourceUpdateMode.OnValidation);
			dbmmoNotes.DataBindings.Add("Text",bindData,"Notes",true, DataSourceUpdateMode.OnValidation);
			splitGroup.DataBindings.Add("Checked",bindData,"UsingGroupYN",true, DataSourceUpdateMode.OnValidation);	
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Trims the code in place, then rejects in order: a code already in Exam (new exams only),
		/// an empty code, and an empty description. Each failure shows a message, focuses the field
		/// and returns false.
		/// </summary>
		bool CheckInput()
		{
			dbeExamNbr.Text=dbeExamNbr.Text.Trim();
			if(!edited&&PubFuncs.CheckNbrExist(dbeExamNbr.Text.Trim(),"Exam","ExamNbr",DbConnect.CnMain))
			{
				MsgBox.Show("Mã kỳ thi đã có!");
				dbeExamNbr.Focus();
				return false;
			}	
			if(dbeExamNbr.Text.Trim()=="")
			{
				MsgBox.Show("Mã kỳ thi không được để trống!");
				dbeExamNbr.Focus();
				return false;
			}   
			if(dbeDescr.Text.Trim()=="")
			{
				MsgBox.Show("Tên kỳ thi không được để trống!");
				dbeDescr.Focus();
				return false;
			}
			return true;
		}
		protected override void RunCmdDefault()
		{
			if(!CheckInput())
				return;
            // The code "templates", in any letter case, is refused only when FullFunction is
            // AppVersion.McTest24.
            if (StringFunctions.LowerCase(dbeExamNbr.Text).Trim() == "templates" && FullFunction == AppVersion.McTest24)
            {
                MsgBox.Show("Không được đặt mã kỳ thi là templates!",ProductInfo.Value);
                return;
            }
            // Splitting yields more than one piece exactly when the code contains an invalid
            // file-name character; for example, "A/B" gives two pieces and is refused, because the
            // code becomes a folder name below.
            if (dbeExamNbr.Text.Split(Path.GetInvalidFileNameChars()).Length > 1)
            {
                MsgBox.Show("Mã kỳ thi chỉ được nhập chữ và số!",ProductInfo.Value);
                return;
            }
            // If examstorage.dll already exists in the exam's folder, only a Yes answer continues,
            // and it deletes every file in that folder; any other answer stops the save before
            // anything is written.
            if (!edited)
            {
                try
                {
                    Directory.CreateDirectory(PublicVars.DataDir + "\\" + dbeExamNbr.Text);
                }
                catch
                {
                }
                if (File.Exists(DbConnect.CombinePath(PublicVars.DataDir, dbeExamNbr.Text, "examstorage.dll")))
                {
                    if (MsgBox.Show("File dữ liệu:\n" + DbConnect.CombinePath(PublicVars.DataDir, dbeExamNbr.Text, "examstorage.dll") + "\nđã được tạo lập trước đây. Chấp nhận xóa file dữ liệu cũ?",ProductInfo.Value, MsgBoxButton.YesNoCancel, MsgBoxIcon.Question) != DialogResult.Yes)
                        return;
                    string[] files = Directory.GetFiles(Path.Combine(PublicVars.DataDir, dbeExamNbr.Text), "*.*");
                    foreach (string file in files)
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch
                        {
                        }
                    }
                }
                DbConnect.CopySampleData(DbConnect.CombinePath(PublicVars.DataDir, dbeExamNbr.Text, "examstorage.dll"));
            }
			// Commits the pending edit on the current row so Update sends it as an insert or an
			// update.
			bindData.EndEdit();
			SQLiteDataAdapter.Update(tbExam);
            if (!edited)
            {
                //Cap nhat ExamInfo
                PublicVars.CurExam = dbeExamNbr.Text;
                // Stamps the version on the main database's Exam row, matched by code.
                DbConnect.ExecSql("Update Exam Set Version=@0 Where ExamNbr=@1", DbConnect.CnMain, PublicVars.ProductVersion, dbeExamNbr.Text);
                PublicVars.CurPaperInfo.Nbr = "";
                // The ExecSql calls below use the connection DbConnect gives after this reset; the
                // update at the next line has no Where clause, so it sets every row of that Exam
                // table.
                DbConnect.ResetConnecttion();
				DbConnect.ExecSql("Update Exam Set ExamID=@0,Version=@1,ExamNbr=@2,Descr=@3",
					DbConnect.Connection,this.ExamID,PublicVars.ProductVersion, dbeExamNbr.Text, dbeDescr.Text);
				// Unless IsSample, these tables are emptied in this order.
				if(!IsSample)
				{		
					DbConnect.ExecSql("Delete From MatrixDetail");
					DbConnect.ExecSql("Delete From Matrix");
					DbConnect.ExecSql("Delete From Subject");
					DbConnect.ExecSql("Delete From Question");
					DbConnect.ExecSql("Delete From Hoanvi");
					DbConnect.ExecSql("Delete From Dethi");
					DbConnect.ExecSql("Delete From Baithi");
					DbConnect.ExecSql("Delete From SamplePaperGroup");
					DbConnect.ExecSql("Delete From SwapPaper");
					DbConnect.ExecSql("Delete From SwapPaperQuestion");
				}	
                // Records the new exam's ID, code, description, product version, current time and
                // notes.
                DbConnect.ExecSql("Insert Into ExamInfo(ExamID,ExamNbr,Descr,Version,CreateDate,Notes) Values(@0,@1,@2,@3,@4,@5)", this.ExamID, dbeExamNbr.Text, dbeDescr.Text,PublicVars.ProductVersion, DateTime.Now, dbmmoNotes.Text);
            }

            // Yes tells the caller the save finished; closing through button2_Click does not set
            // it.
            DialogResult = DialogResult.Yes;
			Close();
			
		}

        private void button1_Click(object sender, System.EventArgs e)
		{
			RunCmdDefault();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EExam));
			this.dbeDescr = new PmtSoft.Windows.Forms.PmtTextBox();
			this.dbeExamNbr = new PmtSoft.Windows.Forms.PmtTextBox();
			this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
			this.dbmmoNotes = new PmtSoft.Windows.Forms.PmtRichTextBox();
			this.pmtLabel16 = new PmtSoft.Windows.Forms.PmtLabel();
			this.sqlSelectCommand1 = new System.Data.SQLite.SQLiteCommand();
			this.sqlInsertCommand1 = new System.Data.SQLite.SQLiteCommand();
			this.sqlUpdateCommand1 = new System.Data.SQLite.SQLiteCommand();
			this.sqlDeleteCommand1 = new System.Data.SQLite.SQLiteCommand();
			this.SQLiteDataAdapter = new System.Data.SQLite.SQLiteDataAdapter();
			this.bindData = new System.Windows.Forms.BindingSource(this.components);
			this.splitGroup = new System.Windows.Forms.CheckBox();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.lblTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindData)).BeginInit();
			this.SuspendLayout();
			// 
			// gLine1
			// 
			this.gLine1.Size = new System.Drawing.Size(512, 2);
			// 
			// LineLabel
			// 
			this.LineLabel.Location = new System.Drawing.Point(-9, 310);
			this.LineLabel.Size = new System.Drawing.Size(593, 2);
			// 
			// shadow
			// 
			this.shadow.ForeColor = System.Drawing.Color.Blue;
			this.shadow.Size = new System.Drawing.Size(496, 20);
			this.shadow.Text = "Thêm/Sửa Kỳ Thi";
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
			this.bnOK1.Location = new System.Drawing.Point(292, 339);
			this.bnOK1.Click += new System.EventHandler(this.button1_Click);
			// 
			// bnExit1
			// 
			this.bnExit1.FlatAppearance.BorderSize = 0;
			this.bnExit1.Location = new System.Drawing.Point(370, 339);
			this.bnExit1.Click += new System.EventHandler(this.button2_Click);
			// 
			// panelHeader
			// 
			this.panelHeader.Size = new System.Drawing.Size(486, 20);
			// 
			// stInfo
			// 
			this.stInfo.Location = new System.Drawing.Point(0, 394);
			this.stInfo.Size = new System.Drawing.Size(486, 0);
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 366;
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(496, 20);
			this.lblTitle.Text = "Thêm/Sửa Kỳ Thi";
			// 
			// dbeDescr
			// 
			this.dbeDescr.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dbeDescr.ForeColor = System.Drawing.Color.Navy;
			this.dbeDescr.Location = new System.Drawing.Point(127, 78);
			this.dbeDescr.MaxLength = 100;
			this.dbeDescr.Name = "dbeDescr";
			this.dbeDescr.Size = new System.Drawing.Size(315, 33);
			this.dbeDescr.TabIndex = 23;
			this.dbeDescr.WaterMarkColor = System.Drawing.Color.Gray;
			this.dbeDescr.WaterMarkText = "";
			// 
			// dbeExamNbr
			// 
			this.dbeExamNbr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.dbeExamNbr.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dbeExamNbr.ForeColor = System.Drawing.Color.Navy;
			this.dbeExamNbr.Location = new System.Drawing.Point(127, 52);
			this.dbeExamNbr.MaxLength = 50;
			this.dbeExamNbr.Name = "dbeExamNbr";
			this.dbeExamNbr.Size = new System.Drawing.Size(158, 33);
			this.dbeExamNbr.TabIndex = 22;
			this.dbeExamNbr.WaterMarkColor = System.Drawing.Color.Gray;
			this.dbeExamNbr.WaterMarkText = "";
			// 
			// pmtLabel2
			// 
			this.pmtLabel2.AutoSize = true;
			this.pmtLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.pmtLabel2.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel2.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel2.Location = new System.Drawing.Point(43, 81);
			this.pmtLabel2.Name = "pmtLabel2";
			this.pmtLabel2.Size = new System.Drawing.Size(120, 27);
			this.pmtLabel2.TabIndex = 21;
			this.pmtLabel2.Text = "Tên kỳ thi";
			// 
			// pmtLabel1
			// 
			this.pmtLabel1.AutoSize = true;
			this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel1.Location = new System.Drawing.Point(43, 55);
			this.pmtLabel1.Name = "pmtLabel1";
			this.pmtLabel1.Size = new System.Drawing.Size(113, 27);
			this.pmtLabel1.TabIndex = 20;
			this.pmtLabel1.Text = "Mã kỳ thi";
			// 
			// dbmmoNotes
			// 
			this.dbmmoNotes.ForeColor = System.Drawing.Color.Navy;
			this.dbmmoNotes.Location = new System.Drawing.Point(127, 171);
			this.dbmmoNotes.Name = "dbmmoNotes";
			this.dbmmoNotes.Size = new System.Drawing.Size(315, 94);
			this.dbmmoNotes.TabIndex = 46;
			this.dbmmoNotes.Text = "";
			// 
			// pmtLabel16
			// 
			this.pmtLabel16.AutoSize = true;
			this.pmtLabel16.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.pmtLabel16.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel16.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel16.Location = new System.Drawing.Point(43, 171);
			this.pmtLabel16.Name = "pmtLabel16";
			this.pmtLabel16.Size = new System.Drawing.Size(95, 27);
			this.pmtLabel16.TabIndex = 45;
			this.pmtLabel16.Text = "Ghi chú";
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "Select * From Exam";
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "INSERT INTO [Exam] ([ExamID], [ExamNbr], [Descr], [FirstExecuteDate], [ManagerName" +
    "], [SecretaryName], [OptPaperCaption], [UsingGroupYN], [Status], [Notes]) VALUES" +
    " (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
			this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@ExamID", SourceColumn = "ExamID" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@ExamNbr", SourceColumn = "ExamNbr" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@Descr", SourceColumn = "Descr" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@FirstExecuteDate", SourceColumn = "FirstExecuteDate" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@ManagerName", SourceColumn = "ManagerName" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@SecretaryName", SourceColumn = "SecretaryName" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@OptPaperCaption", SourceColumn = "OptPaperCaption" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@UsingGroupYN", SourceColumn = "UsingGroupYN" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@Status", SourceColumn = "Status" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@Notes", SourceColumn = "Notes" }});
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = resources.GetString("sqlUpdateCommand1.CommandText");
			this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@ExamID", SourceColumn = "ExamID" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@ExamNbr", SourceColumn = "ExamNbr" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@Descr", SourceColumn = "Descr" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@FirstExecuteDate", SourceColumn = "FirstExecuteDate" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@ManagerName", SourceColumn = "ManagerName" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@SecretaryName", SourceColumn = "SecretaryName" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@OptPaperCaption", SourceColumn = "OptPaperCaption" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@UsingGroupYN", SourceColumn = "UsingGroupYN" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@Status", SourceColumn = "Status" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@Notes", SourceColumn = "Notes" },
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@Original_ExamID", SourceColumn = "ExamID", SourceVersion = System.Data.DataRowVersion.Original }});
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "DELETE FROM [Exam] WHERE ([ExamID] = Original_ExamID)";
			this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter { ParameterName = "@Original_ExamID", SourceColumn = "ExamID", SourceVersion = System.Data.DataRowVersion.Original }});
			// 
			// SQLiteDataAdapter
			// 
			this.SQLiteDataAdapter.DeleteCommand = this.sqlDeleteCommand1;
			this.SQLiteDataAdapter.InsertCommand = this.sqlInsertCommand1;
			this.SQLiteDataAdapter.SelectCommand = this.sqlSelectCommand1;
			this.SQLiteDataAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Exam", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ExamID", "ExamID"),
                        new System.Data.Common.DataColumnMapping("ExamNbr", "ExamNbr"),
                        new System.Data.Common.DataColumnMapping("Descr", "Descr"),
                        new System.Data.Common.DataColumnMapping("FirstExecuteDate", "FirstExecuteDate"),
                        new System.Data.Common.DataColumnMapping("ManagerName", "ManagerName"),
                        new System.Data.Common.DataColumnMapping("SecretaryName", "SecretaryName"),
                        new System.Data.Common.DataColumnMapping("OptPaperCaption", "OptPaperCaption"),
                        new System.Data.Common.DataColumnMapping("UsingGroupYN", "UsingGroupYN"),
                        new System.Data.Common.DataColumnMapping("Status", "Status"),
                        new System.Data.Common.DataColumnMapping("Notes", "Notes")})});
			this.SQLiteDataAdapter.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// splitGroup
			// 
			this.splitGroup.AutoSize = true;
			this.splitGroup.BackColor = System.Drawing.Color.Transparent;
			this.splitGroup.Font = new System.Drawing.Font("Tahoma", 7.875F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.splitGroup.ForeColor = System.Drawing.Color.Navy;
			this.splitGroup.Location = new System.Drawing.Point(48, 126);
			this.splitGroup.Margin = new System.Windows.Forms.Padding(6);
			this.splitGroup.Name = "splitGroup";
			this.splitGroup.Size = new System.Drawing.Size(355, 29);
			this.splitGroup.TabIndex = 75;
			this.splitGroup.Tag = "A";
			this.splitGroup.Text = "Đề thi đánh thứ tự theo nhóm";
			this.splitGroup.UseVisualStyleBackColor = true;
			// 
			// EExam
			// 
			this.AllowSizing = false;
			this.ClientSize = new System.Drawing.Size(486, 394);
			this.Controls.Add(this.splitGroup);
			this.Controls.Add(this.pmtLabel1);
			this.Controls.Add(this.pmtLabel2);
			this.Controls.Add(this.dbeExamNbr);
			this.Controls.Add(this.dbeDescr);
			this.Controls.Add(this.dbmmoNotes);
			this.Controls.Add(this.pmtLabel16);
			this.Name = "EExam";
			this.ShowInTaskbar = true;
			this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
			this.Load += new System.EventHandler(this.EExam_Load);
			this.Controls.SetChildIndex(this.gLine1, 0);
			this.Controls.SetChildIndex(this.bnOK1, 0);
			this.Controls.SetChildIndex(this.bnExit1, 0);
			this.Controls.SetChildIndex(this.LineLabel, 0);
			this.Controls.SetChildIndex(this.pmtLabel16, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.Controls.SetChildIndex(this.dbmmoNotes, 0);
			this.Controls.SetChildIndex(this.dbeDescr, 0);
			this.Controls.SetChildIndex(this.dbeExamNbr, 0);
			this.Controls.SetChildIndex(this.pmtLabel2, 0);
			this.Controls.SetChildIndex(this.pmtLabel1, 0);
			this.Controls.SetChildIndex(this.splitGroup, 0);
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
