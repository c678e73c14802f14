/*
 * A dialog for editing the lowest and highest candidate number of the current paper, kept as one
 * row in table ttlo keyed by mamon where thieu is null or 0. Load reads that row into the two spin
 * boxes. OK goes through RunCmdDefault, which saves and then closes with DialogResult.Yes. A third
 * button opens MissedCode for the entered range.
 */
using SelvaRa.Common;
using PmtSoft.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaRa.Marker
{
	public class CodeDefine : FormBase
	{
		private IContainer components;

		private SQLiteCommand sqlSelectCommand1;

		private SQLiteCommand sqlInsertCommand1;

		private SQLiteCommand sqlUpdateCommand1;

		private SQLiteCommand sqlDeleteCommand1;

		private SQLiteDataAdapter SQLiteDataAdapter;

		private BindingSource bindData;

		public System.Windows.Forms.NumericUpDown nCodeMax;

		private PmtSoft.Windows.Forms.PmtLabel pmtLabel7;

		private PmtSoft.Windows.Forms.PmtLabel pmtLabel9;

		public System.Windows.Forms.NumericUpDown nCodeMin;

		protected PmtMenuButton bnBreakCode;

		public CodeDefine()
		{
			InitializeComponent();
			base.MaximizeBox = false;
			base.MinimizeBox = false;
		}

		/// <summary>
		/// Only the first matching row is read. Each value is assigned inside its own try, so a
		/// stored value outside a spin box's range leaves that box unchanged without stopping the
		/// other assignment.
		/// </summary>
		private void CodeDefine_Load(object sender, EventArgs e)
		{
			DataTable dataTable = DbConnect.Select("Select * From ttlo Where mamon=@0 And ifnull(thieu,0)=0", PublicVars.CurPaperInfo.Nbr);
			if (dataTable.Rows.Count > 0)
			{
				try
				{
					nCodeMin.Value = StringFunctions.ParseInt(dataTable.Rows[0]["sbdmin"], 0);
				}
				catch
				{
				}
				try
				{
					nCodeMax.Value = StringFunctions.ParseInt(dataTable.Rows[0]["sbdmax"], 0);
				}
				catch
				{
				}
			}
		}

		private bool Save()
		{
			// Equal min and max pass this check. Only max below min is rejected.
			if (nCodeMax.Value < nCodeMin.Value)
			{
				MsgBox.Show("Số báo danh lớn nhất phải lớn hơn!", FormBase.ProductInfo.Value);
				nCodeMax.Focus();
				return false;
			}
			// A max of zero returns success without touching the table, so any existing row is
			// kept.
			if (nCodeMax.Value <= decimal.Zero)
			{
				return true;
			}
			// The delete followed by the insert replaces the row. For example, min 1 and max 500
			// stores (Nbr, 1, 500).
			DbConnect.ExecSql("Delete From ttlo Where mamon=@0 And ifnull(thieu,0)=0", PublicVars.CurPaperInfo.Nbr);
			DbConnect.ExecSql("Insert Into ttlo(mamon,sbdmin,sbdmax) Values(@0,@1,@2)", PublicVars.CurPaperInfo.Nbr, (int)nCodeMin.Value, (int)nCodeMax.Value);
			return true;
		}

		protected override void RunCmdDefault()
		{
			// The dialog stays open when validation fails.
			if (Save())
			{
				base.DialogResult = DialogResult.Yes;
				Close();
			}
		}

		private void bnOK_Click(object sender, EventArgs e)
		{
			RunCmdDefault();
		}

		private void bnExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void bnBreakCode_Click(object sender, EventArgs e)
		{
			// Unlike Save, this needs max strictly above min. Max is passed to MissedCode first.
			if (nCodeMax.Value > nCodeMin.Value)
			{
				MissedCode c = new MissedCode((int)nCodeMax.Value, (int)nCodeMin.Value);
				ShowForm(c);
			}
			else
			{
				MsgBox.Show("Chưa nhập min/max!");
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeDefine));
			this.sqlSelectCommand1 = new System.Data.SQLite.SQLiteCommand();
			this.sqlInsertCommand1 = new System.Data.SQLite.SQLiteCommand();
			this.sqlUpdateCommand1 = new System.Data.SQLite.SQLiteCommand();
			this.sqlDeleteCommand1 = new System.Data.SQLite.SQLiteCommand();
			this.SQLiteDataAdapter = new System.Data.SQLite.SQLiteDataAdapter();
			this.bindData = new System.Windows.Forms.BindingSource ( this.components );
			this.nCodeMax = new System.Windows.Forms.NumericUpDown ();
			this.pmtLabel7 = new PmtSoft.Windows.Forms.PmtLabel ();
			this.pmtLabel9 = new PmtSoft.Windows.Forms.PmtLabel ();
			this.nCodeMin = new System.Windows.Forms.NumericUpDown ();
			this.bnBreakCode = new PmtSoft.Windows.Forms.PmtMenuButton ();
			this.panelHeader.SuspendLayout ();
			( (System.ComponentModel.ISupportInitialize)( this.statusBarPanel1 ) ).BeginInit ();
			( (System.ComponentModel.ISupportInitialize)( this.statusBarPanel2 ) ).BeginInit ();
			this.lblTitle.SuspendLayout ();
			( (System.ComponentModel.ISupportInitialize)( this.bindData ) ).BeginInit ();
			( (System.ComponentModel.ISupportInitialize)( this.nCodeMax ) ).BeginInit ();
			( (System.ComponentModel.ISupportInitialize)( this.nCodeMin ) ).BeginInit ();
			this.SuspendLayout ();
			this.LineLabel.Location = new System.Drawing.Point ( -13, 271 );
			this.LineLabel.Size = new System.Drawing.Size ( 435, 2 );
			this.shadow.ForeColor = System.Drawing.Color.Blue;
			this.shadow.Size = new System.Drawing.Size ( 358, 20 );
			this.shadow.Text = "Tùy Chọn Sửa Sửa Số Báo Danh";
			this.images.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject ( "images.ImageStream" ) ) );
			this.images.Images.SetKeyName ( 0, "" );
			this.images.Images.SetKeyName ( 1, "" );
			this.images.Images.SetKeyName ( 2, "" );
			this.images.Images.SetKeyName ( 3, "" );
			this.images.Images.SetKeyName ( 4, "" );
			this.images.Images.SetKeyName ( 5, "" );
			this.images.Images.SetKeyName ( 6, "" );
			this.images.Images.SetKeyName ( 7, "" );
			this.images.Images.SetKeyName ( 8, "" );
			this.images.Images.SetKeyName ( 9, "" );
			this.images.Images.SetKeyName ( 10, "" );
			this.images.Images.SetKeyName ( 11, "" );
			this.images.Images.SetKeyName ( 12, "" );
			this.images.Images.SetKeyName ( 13, "" );
			this.images.Images.SetKeyName ( 14, "" );
			this.images.Images.SetKeyName ( 15, "" );
			this.images.Images.SetKeyName ( 16, "" );
			this.images.Images.SetKeyName ( 17, "" );
			this.images.Images.SetKeyName ( 18, "" );
			this.images.Images.SetKeyName ( 19, "" );
			this.images.Images.SetKeyName ( 20, "" );
			this.images.Images.SetKeyName ( 21, "" );
			this.images.Images.SetKeyName ( 22, "" );
			this.images.Images.SetKeyName ( 23, "" );
			this.images.Images.SetKeyName ( 24, "" );
			this.images.Images.SetKeyName ( 25, "" );
			this.images.Images.SetKeyName ( 26, "" );
			this.images.Images.SetKeyName ( 27, "" );
			this.images.Images.SetKeyName ( 28, "" );
			this.images.Images.SetKeyName ( 29, "" );
			this.images.Images.SetKeyName ( 30, "" );
			this.images.Images.SetKeyName ( 31, "" );
			this.images.Images.SetKeyName ( 32, "" );
			this.bnOK1.FlatAppearance.BorderSize = 0;
			this.bnOK1.Location = new System.Drawing.Point ( 196, 294 );
			this.bnOK1.Click += new System.EventHandler ( this.bnOK_Click );
			this.bnExit1.FlatAppearance.BorderSize = 0;
			this.bnExit1.Location = new System.Drawing.Point ( 274, 293 );
			this.bnExit1.Click += new System.EventHandler ( this.bnExit_Click );
			this.panelHeader.Size = new System.Drawing.Size ( 368, 20 );
			this.stInfo.Location = new System.Drawing.Point ( 0, 337 );
			this.stInfo.Size = new System.Drawing.Size ( 368, 0 );
			this.statusBarPanel2.Width = 248;
			this.lblTitle.Size = new System.Drawing.Size ( 358, 20 );
			this.lblTitle.Text = "Tùy Chọn Sửa Sửa Số Báo Danh";
			this.sqlSelectCommand1.CommandText = "Select * From Subject";
			this.sqlInsertCommand1.CommandText = resources.GetString ( "sqlInsertCommand1.CommandText" );
			this.sqlInsertCommand1.Parameters.AddRange ( new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@SubjectID", System.Data.DbType.String, 0, "SubjectID"),
            new System.Data.SQLite.SQLiteParameter("@SubjectNbr", System.Data.DbType.String, 0, "SubjectNbr"),
            new System.Data.SQLite.SQLiteParameter("@Descr", System.Data.DbType.String, 0, "Descr"),
            new System.Data.SQLite.SQLiteParameter("@Prefix", System.Data.DbType.String, 0, "Prefix"),
            new System.Data.SQLite.SQLiteParameter("@NoOfAnswersMin", System.Data.DbType.Int32, 0, "NoOfAnswersMin"),
            new System.Data.SQLite.SQLiteParameter("@NoOfAnswersMax", System.Data.DbType.Int32, 0, "NoOfAnswersMax"),
            new System.Data.SQLite.SQLiteParameter("@CrtdDate", System.Data.DbType.Date, 0, "CrtdDate"),
            new System.Data.SQLite.SQLiteParameter("@CrtdUser", System.Data.DbType.String, 0, "CrtdUser"),
            new System.Data.SQLite.SQLiteParameter("@CrtdPC", System.Data.DbType.String, 0, "CrtdPC"),
            new System.Data.SQLite.SQLiteParameter("@CrtdProg", System.Data.DbType.String, 0, "CrtdProg"),
            new System.Data.SQLite.SQLiteParameter("@LUpdProg", System.Data.DbType.String, 0, "LUpdProg"),
            new System.Data.SQLite.SQLiteParameter("@LUpdDate", System.Data.DbType.Date, 0, "LUpdDate"),
            new System.Data.SQLite.SQLiteParameter("@LUpdUser", System.Data.DbType.String, 0, "LUpdUser"),
            new System.Data.SQLite.SQLiteParameter("@LUpdPC", System.Data.DbType.String, 0, "LUpdPC"),
            new System.Data.SQLite.SQLiteParameter("@f_comucdo", System.Data.DbType.Boolean, 0, "f_comucdo")} );
			this.sqlUpdateCommand1.CommandText = resources.GetString ( "sqlUpdateCommand1.CommandText" );
			this.sqlUpdateCommand1.Parameters.AddRange ( new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@SubjectID", System.Data.DbType.String, 0, "SubjectID"),
            new System.Data.SQLite.SQLiteParameter("@SubjectNbr", System.Data.DbType.String, 0, "SubjectNbr"),
            new System.Data.SQLite.SQLiteParameter("@Descr", System.Data.DbType.String, 0, "Descr"),
            new System.Data.SQLite.SQLiteParameter("@Prefix", System.Data.DbType.String, 0, "Prefix"),
            new System.Data.SQLite.SQLiteParameter("@NoOfAnswersMin", System.Data.DbType.Int32, 0, "NoOfAnswersMin"),
            new System.Data.SQLite.SQLiteParameter("@NoOfAnswersMax", System.Data.DbType.Int32, 0, "NoOfAnswersMax"),
            new System.Data.SQLite.SQLiteParameter("@CrtdDate", System.Data.DbType.Date, 0, "CrtdDate"),
            new System.Data.SQLite.SQLiteParameter("@CrtdUser", System.Data.DbType.String, 0, "CrtdUser"),
            new System.Data.SQLite.SQLiteParameter("@CrtdPC", System.Data.DbType.String, 0, "CrtdPC"),
            new System.Data.SQLite.SQLiteParameter("@CrtdProg", System.Data.DbType.String, 0, "CrtdProg"),
            new System.Data.SQLite.SQLiteParameter("@LUpdProg", System.Data.DbType.String, 0, "LUpdProg"),
            new System.Data.SQLite.SQLiteParameter("@LUpdDate", System.Data.DbType.Date, 0, "LUpdDate"),
            new System.Data.SQLite.SQLiteParameter("@LUpdUser", System.Data.DbType.String, 0, "LUpdUser"),
            new System.Data.SQLite.SQLiteParameter("@LUpdPC", System.Data.DbType.String, 0, "LUpdPC"),
            new System.Data.SQLite.SQLiteParameter("@f_comucdo", System.Data.DbType.Boolean, 0, "f_comucdo"),
            new System.Data.SQLite.SQLiteParameter("@Original_SubjectID", System.Data.DbType.String, 0, System.Data.ParameterDirection.Input, false, ( (byte)( 0 ) ), ( (byte)( 0 ) ), "SubjectID", System.Data.DataRowVersion.Original, null)} );
			this.sqlDeleteCommand1.CommandText = "DELETE FROM [Subject] WHERE ([SubjectID] = Original_SubjectID)";
			this.sqlDeleteCommand1.Parameters.AddRange ( new System.Data.SQLite.SQLiteParameter[] {
            new System.Data.SQLite.SQLiteParameter("@Original_SubjectID", System.Data.DbType.String, 0, System.Data.ParameterDirection.Input, false, ( (byte)( 0 ) ), ( (byte)( 0 ) ), "SubjectID", System.Data.DataRowVersion.Original, null)} );
			this.SQLiteDataAdapter.DeleteCommand = this.sqlDeleteCommand1;
			this.SQLiteDataAdapter.InsertCommand = this.sqlInsertCommand1;
			this.SQLiteDataAdapter.SelectCommand = this.sqlSelectCommand1;
			this.SQLiteDataAdapter.TableMappings.AddRange ( new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Subject", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("SubjectID", "SubjectID"),
                        new System.Data.Common.DataColumnMapping("SubjectNbr", "SubjectNbr"),
                        new System.Data.Common.DataColumnMapping("Descr", "Descr"),
                        new System.Data.Common.DataColumnMapping("Prefix", "Prefix"),
                        new System.Data.Common.DataColumnMapping("NoOfAnswersMin", "NoOfAnswersMin"),
                        new System.Data.Common.DataColumnMapping("NoOfAnswersMax", "NoOfAnswersMax"),
                        new System.Data.Common.DataColumnMapping("CrtdDate", "CrtdDate"),
                        new System.Data.Common.DataColumnMapping("CrtdUser", "CrtdUser"),
                        new System.Data.Common.DataColumnMapping("CrtdPC", "CrtdPC"),
                        new System.Data.Common.DataColumnMapping("CrtdProg", "CrtdProg"),
                        new System.Data.Common.DataColumnMapping("LUpdProg", "LUpdProg"),
                        new System.Data.Common.DataColumnMapping("LUpdDate", "LUpdDate"),
                        new System.Data.Common.DataColumnMapping("LUpdUser", "LUpdUser"),
                        new System.Data.Common.DataColumnMapping("LUpdPC", "LUpdPC"),
                        new System.Data.Common.DataColumnMapping("f_comucdo", "f_comucdo")} )} );
			this.SQLiteDataAdapter.UpdateCommand = this.sqlUpdateCommand1;
			this.nCodeMax.Font = new System.Drawing.Font ( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.nCodeMax.ForeColor = System.Drawing.Color.Navy;
			this.nCodeMax.Location = new System.Drawing.Point ( 202, 126 );
			this.nCodeMax.Maximum = new decimal ( new int[] {
            999999999,
            0,
            0,
            0} );
			this.nCodeMax.Name = "nCodeMax";
			this.nCodeMax.Size = new System.Drawing.Size ( 95, 22 );
			this.nCodeMax.TabIndex = 97;
			this.nCodeMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.pmtLabel7.AutoSize = true;
			this.pmtLabel7.Font = new System.Drawing.Font ( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.pmtLabel7.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel7.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel7.Location = new System.Drawing.Point ( 24, 87 );
			this.pmtLabel7.Name = "pmtLabel7";
			this.pmtLabel7.Size = new System.Drawing.Size ( 130, 14 );
			this.pmtLabel7.TabIndex = 92;
			this.pmtLabel7.Text = "Số báo danh nhỏ nhất";
			this.pmtLabel9.AutoSize = true;
			this.pmtLabel9.Font = new System.Drawing.Font ( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.pmtLabel9.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel9.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel9.Location = new System.Drawing.Point ( 24, 128 );
			this.pmtLabel9.Name = "pmtLabel9";
			this.pmtLabel9.Size = new System.Drawing.Size ( 125, 14 );
			this.pmtLabel9.TabIndex = 96;
			this.pmtLabel9.Text = "Số báo danh lớn nhất";
			this.nCodeMin.Font = new System.Drawing.Font ( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.nCodeMin.ForeColor = System.Drawing.Color.Navy;
			this.nCodeMin.Location = new System.Drawing.Point ( 202, 85 );
			this.nCodeMin.Maximum = new decimal ( new int[] {
            999999999,
            0,
            0,
            0} );
			this.nCodeMin.Name = "nCodeMin";
			this.nCodeMin.Size = new System.Drawing.Size ( 95, 22 );
			this.nCodeMin.TabIndex = 93;
			this.nCodeMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.bnBreakCode.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
			this.bnBreakCode.BackColor = System.Drawing.Color.Transparent;
			this.bnBreakCode.ColorBase = System.Drawing.Color.FromArgb ( ( (int)( ( (byte)( 186 ) ) ) ), ( (int)( ( (byte)( 209 ) ) ) ), ( (int)( ( (byte)( 240 ) ) ) ) );
			this.bnBreakCode.ColorBaseStroke = System.Drawing.Color.FromArgb ( ( (int)( ( (byte)( 152 ) ) ) ), ( (int)( ( (byte)( 187 ) ) ) ), ( (int)( ( (byte)( 213 ) ) ) ) );
			this.bnBreakCode.ColorOn = System.Drawing.Color.FromArgb ( ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 214 ) ) ) ), ( (int)( ( (byte)( 78 ) ) ) ) );
			this.bnBreakCode.ColorOnStroke = System.Drawing.Color.FromArgb ( ( (int)( ( (byte)( 196 ) ) ) ), ( (int)( ( (byte)( 177 ) ) ) ), ( (int)( ( (byte)( 118 ) ) ) ) );
			this.bnBreakCode.ColorPress = System.Drawing.Color.FromArgb ( ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 128 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
			this.bnBreakCode.ColorPressStroke = System.Drawing.Color.FromArgb ( ( (int)( ( (byte)( 128 ) ) ) ), ( (int)( ( (byte)( 64 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
			this.bnBreakCode.FadingSpeed = 35;
			this.bnBreakCode.FlatAppearance.BorderSize = 0;
			this.bnBreakCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnBreakCode.Font = new System.Drawing.Font ( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.bnBreakCode.ForeColor = System.Drawing.Color.Navy;
			this.bnBreakCode.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
			this.bnBreakCode.ImageIndex = 12;
			this.bnBreakCode.ImageList = this.images;
			this.bnBreakCode.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.MiddleRight;
			this.bnBreakCode.ImageOffset = 0;
			this.bnBreakCode.IsPressed = false;
			this.bnBreakCode.KeepPress = false;
			this.bnBreakCode.Location = new System.Drawing.Point ( 27, 199 );
			this.bnBreakCode.MaxImageSize = new System.Drawing.Point ( 0, 0 );
			this.bnBreakCode.MenuPos = new System.Drawing.Point ( 0, 0 );
			this.bnBreakCode.Name = "bnBreakCode";
			this.bnBreakCode.Radius = 4;
			this.bnBreakCode.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.FormColor;
			this.bnBreakCode.Size = new System.Drawing.Size ( 247, 26 );
			this.bnBreakCode.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.None;
			this.bnBreakCode.SplitDistance = 0;
			this.bnBreakCode.TabIndex = 99;
			this.bnBreakCode.Text = "Cập nhật số báo danh không liên tục";
			this.bnBreakCode.Title = "";
			this.bnBreakCode.UseVisualStyleBackColor = true;
			this.bnBreakCode.Click += new System.EventHandler ( this.bnBreakCode_Click );
			this.AllowSizing = false;
			this.ClientSize = new System.Drawing.Size ( 368, 337 );
			this.Controls.Add ( this.bnBreakCode );
			this.Controls.Add ( this.pmtLabel9 );
			this.Controls.Add ( this.pmtLabel7 );
			this.Controls.Add ( this.nCodeMin );
			this.Controls.Add ( this.nCodeMax );
			this.Name = "CodeDefine";
			this.ShowInTaskbar = true;
			this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
			this.Load += new System.EventHandler ( this.CodeDefine_Load );
			this.Controls.SetChildIndex ( this.nCodeMax, 0 );
			this.Controls.SetChildIndex ( this.nCodeMin, 0 );
			this.Controls.SetChildIndex ( this.pmtLabel7, 0 );
			this.Controls.SetChildIndex ( this.pmtLabel9, 0 );
			this.Controls.SetChildIndex ( this.bnOK1, 0 );
			this.Controls.SetChildIndex ( this.bnExit1, 0 );
			this.Controls.SetChildIndex ( this.LineLabel, 0 );
			this.Controls.SetChildIndex ( this.panelHeader, 0 );
			this.Controls.SetChildIndex ( this.stInfo, 0 );
			this.Controls.SetChildIndex ( this.bnBreakCode, 0 );
			this.panelHeader.ResumeLayout ( false );
			( (System.ComponentModel.ISupportInitialize)( this.statusBarPanel1 ) ).EndInit ();
			( (System.ComponentModel.ISupportInitialize)( this.statusBarPanel2 ) ).EndInit ();
			this.lblTitle.ResumeLayout ( false );
			( (System.ComponentModel.ISupportInitialize)( this.bindData ) ).EndInit ();
			( (System.ComponentModel.ISupportInitialize)( this.nCodeMax ) ).EndInit ();
			( (System.ComponentModel.ISupportInitialize)( this.nCodeMin ) ).EndInit ();
			this.ResumeLayout ( false );
			this.PerformLayout ();
		}
	}
}
