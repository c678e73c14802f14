using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Drawing;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Lists
{
	
	/// <summary>
	/// User interface for adding and editing the knowledge units of a subject.
	/// </summary>

    public class ClassEditor : SelvaRa.FormBase
	{
		public LiteDB.ObjectId ClassID = LiteDB.ObjectId.Empty;
		public LiteDB.ObjectId SubjID;
		DataTable tbClass = new DataTable();
		private bool edited;
		private bool saved;
		string OldNbr = "";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private PmtSoft.Windows.Forms.PmtTextBox txtDescr;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel2;
		private PmtSoft.Windows.Forms.PmtTextBox txtNbr;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel1;
        private System.Windows.Forms.BindingSource bindData;
        public System.Data.SQLite.SQLiteDataAdapter SQLiteDataAdapter;
        private System.Data.SQLite.SQLiteCommand sqlDeleteCommand1;
        private System.Data.SQLite.SQLiteCommand sqlInsertCommand1;
        private System.Data.SQLite.SQLiteCommand sqlSelectCommand1;
        private System.Data.SQLite.SQLiteCommand sqlUpdateCommand1;

        public ClassEditor()
		{
			InitializeComponent();

		}

		private void ClassEditor_Load(object sender, System.EventArgs e)
		{
			SQLiteDataAdapter.SelectCommand.CommandText="Select * From QClass Where SubjectID=@0";
			SQLiteDataAdapter.SelectCommand.Parameters.Add(new SQLiteParameter("@0",SubjID));
			BaseConnection = DbConnect.CnMain;
		    sqlSelectCommand1.Connection = BaseConnection;
			sqlInsertCommand1.Connection = BaseConnection;
			sqlUpdateCommand1.Connection = BaseConnection;
			SQLiteDataAdapter.Fill(tbClass);
			edited = ClassID!=LiteDB.ObjectId.Empty;
			bindData = new BindingSource(tbClass, tbClass.TableName);
			if(ClassID==LiteDB.ObjectId.Empty)
			{
				ClassID = PubFuncs.CreateID();
				DataRow dr = tbClass.NewRow();
				dr["SubjectID"] = SubjID;
				dr["ClassID"] = ClassID;
				tbClass.Rows.Add(dr);
			}
			bindData.Filter = @"SubjectID='" + SubjID + @"' And ClassID='" + ClassID + @"'";
			this.txtNbr.DataBindings.Add("Text", bindData, "ClassNbr", true, DataSourceUpdateMode.OnValidation);
			this.txtDescr.DataBindings.Add("Text", bindData, "Descr", true, DataSourceUpdateMode.OnValidation);
			OldNbr = txtNbr.Text;
			txtNbr.Enabled = !edited;
		}
		private void bnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		protected override void RunCmdDefault()
		{
			if (txtNbr.Text.Trim()=="")
			{
				MsgBox.Show("Mã đơn vị kiến thức không được để trống!");
				txtNbr.Focus();
				return;
			}
            // Kiểm tra trùng Nbr nếu có thay đổi
            if (!edited || OldNbr!=txtNbr.Text)
            { 
				if (PubFuncs.CheckNbrExist(SubjID.ToString() + txtNbr.Text, "QClass", "SubjectID||ClassNbr", DbConnect.CnMain))
				{
					MsgBox.Show("Mã đơn vị kiến thức đã có rồi!");
					txtNbr.Focus();
					return;
				}
			}
			if (txtDescr.Text.Trim()=="")
			{
				MsgBox.Show("Tên đơn vị kiến thức không được để trống!");
				txtDescr.Focus();
				return;
			}
			bindData.EndEdit();
		    tbClass.Copy();
			SQLiteDataAdapter.Update(tbClass);
			if (edited)
			{
				this.DialogResult = DialogResult.Yes;
				this.Close();
			}
			else
			{
				ClassID = PubFuncs.CreateID();
				DataRow dr = tbClass.NewRow();
				dr["SubjectID"] = SubjID;
				dr["ClassID"] = ClassID;
				tbClass.Rows.Add(dr);
				bindData.Filter = @"SubjectID='" + SubjID + @"' And ClassID='" + ClassID + @"'";
				saved = true;
				txtNbr.Focus();
			}
		}

		private void bnOK_Click(object sender, System.EventArgs e)
		{
			RunCmdDefault();
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (saved)
				this.DialogResult = DialogResult.Yes;
		}
		public string Descr
		{
			get { return txtDescr.Text; }
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassEditor));
            this.txtDescr = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txtNbr = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
            this.SQLiteDataAdapter = new System.Data.SQLite.SQLiteDataAdapter();
            this.sqlDeleteCommand1 = new System.Data.SQLite.SQLiteCommand();
            this.sqlInsertCommand1 = new System.Data.SQLite.SQLiteCommand();
            this.sqlSelectCommand1 = new System.Data.SQLite.SQLiteCommand();
            this.sqlUpdateCommand1 = new System.Data.SQLite.SQLiteCommand();
            this.bindData = new System.Windows.Forms.BindingSource(this.components);
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindData)).BeginInit();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-8, 220);
            // 
            // shadow
            // 
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(442, 20);
            this.shadow.Text = "Thêm/Sửa Đơn Vị Kiến Thức";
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
            this.bnOK1.Location = new System.Drawing.Point(290, 232);
            this.bnOK1.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new System.Drawing.Point(368, 232);
            this.bnExit1.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(452, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 270);
            this.stInfo.Size = new System.Drawing.Size(452, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 332;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(442, 20);
            this.lblTitle.Text = "Thêm/Sửa Đơn Vị Kiến Thức";
            // 
            // txtDescr
            // 
            this.txtDescr.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtDescr.ForeColor = System.Drawing.Color.Navy;
            this.txtDescr.Location = new System.Drawing.Point(153, 136);
            this.txtDescr.Name = "txtDescr";
            this.txtDescr.Size = new System.Drawing.Size(245, 20);
            this.txtDescr.TabIndex = 19;
            // 
            // pmtLabel2
            // 
            this.pmtLabel2.AutoSize = true;
            this.pmtLabel2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel2.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel2.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel2.Location = new System.Drawing.Point(50, 139);
            this.pmtLabel2.Name = "pmtLabel2";
            this.pmtLabel2.Size = new System.Drawing.Size(49, 13);
            this.pmtLabel2.TabIndex = 18;
            this.pmtLabel2.Text = "Tên đvkt";
            // 
            // txtNbr
            // 
            this.txtNbr.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtNbr.ForeColor = System.Drawing.Color.Navy;
            this.txtNbr.Location = new System.Drawing.Point(153, 75);
            this.txtNbr.Name = "txtNbr";
            this.txtNbr.Size = new System.Drawing.Size(109, 20);
            this.txtNbr.TabIndex = 16;
            // 
            // pmtLabel1
            // 
            this.pmtLabel1.AutoSize = true;
            this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel1.Location = new System.Drawing.Point(50, 78);
            this.pmtLabel1.Name = "pmtLabel1";
            this.pmtLabel1.Size = new System.Drawing.Size(45, 13);
            this.pmtLabel1.TabIndex = 15;
            this.pmtLabel1.Text = "Mã đvkt";
            // 
            // SQLiteDataAdapter
            // 
            this.SQLiteDataAdapter.DeleteCommand = this.sqlDeleteCommand1;
            this.SQLiteDataAdapter.InsertCommand = this.sqlInsertCommand1;
            this.SQLiteDataAdapter.SelectCommand = this.sqlSelectCommand1;
            this.SQLiteDataAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "QClass", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("SubjectID", "SubjectID"),
                        new System.Data.Common.DataColumnMapping("ClassID", "ClassID"),
                        new System.Data.Common.DataColumnMapping("ClassNbr", "ClassNbr"),
                        new System.Data.Common.DataColumnMapping("Descr", "Descr"),
                        new System.Data.Common.DataColumnMapping("CrtdDate", "CrtdDate"),
                        new System.Data.Common.DataColumnMapping("CrtdUser", "CrtdUser"),
                        new System.Data.Common.DataColumnMapping("CrtdPC", "CrtdPC"),
                        new System.Data.Common.DataColumnMapping("LUpdDate", "LUpdDate"),
                        new System.Data.Common.DataColumnMapping("LUpdUser", "LUpdUser"),
                        new System.Data.Common.DataColumnMapping("LUpdPC", "LUpdPC"),
                        new System.Data.Common.DataColumnMapping("CrtdProg", "CrtdProg"),
                        new System.Data.Common.DataColumnMapping("LUpdProg", "LUpdProg")})});
            this.SQLiteDataAdapter.UpdateCommand = this.sqlUpdateCommand1;
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "DELETE FROM [QClass] WHERE ([SubjectID] = Original_SubjectID)";
            this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@Original_ClassID", System.Data.DbType.String, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ClassID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = "INSERT INTO [QClass] ([SubjectID], [ClassID], [ClassNbr], [Descr]) VALUES (?, ?, ?" +
    ", ?)";
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@SubjectID", System.Data.DbType.String, 0, "SubjectID"),
            new System.Data.SQLite.SQLiteParameter("@ClassID", System.Data.DbType.String, 0, "ClassID"),
            new System.Data.SQLite.SQLiteParameter("@ClassNbr", System.Data.DbType.String, 0, "ClassNbr"),
            new System.Data.SQLite.SQLiteParameter("@Descr", System.Data.DbType.String, 0, "Descr")});
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "Select * From QClass";
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = "UPDATE [QClass] SET [ClassNbr] = ?, [Descr] = ? WHERE ([ClassID] = ?)";
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@ClassNbr", System.Data.DbType.String, 0, "ClassNbr"),
            new System.Data.SQLite.SQLiteParameter("@Descr", System.Data.DbType.String, 0, "Descr"),
            new System.Data.SQLite.SQLiteParameter("@Original_ClassID", System.Data.DbType.String, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ClassID", System.Data.DataRowVersion.Original, null)});
            // 
            // ClassEditor
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(452, 270);
            this.Controls.Add(this.pmtLabel1);
            this.Controls.Add(this.txtNbr);
            this.Controls.Add(this.pmtLabel2);
            this.Controls.Add(this.txtDescr);
            this.Name = "ClassEditor";
            this.Text = "McMIX v2008.09A - Chương Trình Trộn Đề Thi Trắc Nghiệm";
            this.Load += new System.EventHandler(this.ClassEditor_Load);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.txtDescr, 0);
            this.Controls.SetChildIndex(this.pmtLabel2, 0);
            this.Controls.SetChildIndex(this.txtNbr, 0);
            this.Controls.SetChildIndex(this.pmtLabel1, 0);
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
