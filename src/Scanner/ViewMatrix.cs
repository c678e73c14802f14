/*
 * Displays per-field matrices in a read-only grid. The caller fills the public lists RelMatrix,
 * AbsMatrix and StdDark, each indexed like the cboField items. Choosing an item rebuilds the grid
 * from the relative or the absolute matrix, depending on whether bnViewVars is visible. The static
 * RLVars and BTVars lists are shared by all instances and hold one float array per field index;
 * bnViewVars shows these in a message box.
 */
namespace SelvaRa.Scanner
{
	#region Imports

	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	using PmtSoft.Windows.Forms;

	#endregion

	/// <summary>
	/// Summary description for ViewMatrix.
	/// </summary>
	public class ViewMatrix : PmtForm
	{
		public ArrayList RelMatrix;
		public ArrayList AbsMatrix;
		public ArrayList StdDark;
		public static ArrayList RLVars = new ArrayList(100);
		public static ArrayList BTVars = new ArrayList(100);

		private IContainer components;
		private DataGridView grdMatrix;
		private Label Vùng;
		private Label label1;
		private Button bnExit;
		public ComboBox cboField;
		private TextBox lblStd;
		private Button bnViewVars;

		public ViewMatrix()
		{
			InitializeComponent();
		}

		static ViewMatrix()
		{
            // Preallocates 100 ten-element arrays in each list, so indices 0 to 99 can be read
            // before any values are written.
            for (int i = 0; i < 100; i++)
            {
				float[] RL = new float[10];
				float[] BT = new float[10];

				RLVars.Add(RL);
				BTVars.Add(BT);
            }
		}

		private void ViewMatrix_Load(object sender, System.EventArgs e)
		{
			Text = Common.FormatText(Text);
		}

		private void cboField_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cboField.SelectedIndex < 0)
				return;

			DataTable dt = new DataTable();
			float[][] Matrix;

			if (bnViewVars.Visible == false)
				Matrix = (float[][])AbsMatrix[cboField.SelectedIndex];
            else
				Matrix = (float[][])RelMatrix[cboField.SelectedIndex];

			dt.Columns.Add("Hàng\\Cột", typeof(int));

			// The column count comes from the first row, so no row may be longer than Matrix[0];
			// column headers are 1-based numbers.
			for (int i = 1; i <= Matrix[0].Length; i++)
				dt.Columns.Add(SelvaRa.Common.StringFunctions.AsString(i), typeof(float));

			for (int i = 0; i < Matrix.Length; i++)
			{
				DataRow dr1 = dt.NewRow();
				dr1[0] = i + 1;

				for (int j = 0; j < Matrix[i].Length; j++)
					dr1[j + 1] = Math.Round((double)(Matrix[i][j] * 100)) / 100;

				dt.Rows.Add(dr1);
			}

			lblStd.Text = SelvaRa.Common.StringFunctions.AsString(StdDark[cboField.SelectedIndex]);

			dt.DefaultView.AllowEdit = false;
			dt.DefaultView.AllowDelete = false;
			grdMatrix.DataSource = dt;
		}

		private void bnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void bnViewVars_Click(object sender, System.EventArgs e)
		{
			// Reads by the combo's index, so an item must be selected and its index must be below
			// 100.
			float[] RL = (float[])RLVars[cboField.SelectedIndex];
			float[] BT = (float[])BTVars[cboField.SelectedIndex];

			// Only the first seven entries of each array are shown.
			MessageBox.Show("LCount\t=\t" + SelvaRa.Common.StringFunctions.AsString(RL[0]) +
				"\nRCount\t=\t" + SelvaRa.Common.StringFunctions.AsString(RL[1]) +
				"\nLSum\t=\t" + SelvaRa.Common.StringFunctions.AsString(RL[2]) +
				"\nRSum\t=\t" + SelvaRa.Common.StringFunctions.AsString(RL[3]) +
				"\nRLDiff\t=\t" + SelvaRa.Common.StringFunctions.AsString(RL[4]) +
				"\nRLWidth\t=\t" + SelvaRa.Common.StringFunctions.AsString(RL[5]) +
				"\nRet\t=\t" + SelvaRa.Common.StringFunctions.AsString(RL[6]) +
				"\n\nBCount\t=\t" + SelvaRa.Common.StringFunctions.AsString(BT[0]) +
				"\nTCount\t=\t" + SelvaRa.Common.StringFunctions.AsString(BT[1]) +
				"\nBSum\t=\t" + SelvaRa.Common.StringFunctions.AsString(BT[2]) +
				"\nTSum\t=\t" + SelvaRa.Common.StringFunctions.AsString(BT[3]) +
				"\nBTDiff\t=\t" + SelvaRa.Common.StringFunctions.AsString(BT[4]) +
				"\nBTHeight\t=\t" + SelvaRa.Common.StringFunctions.AsString(BT[5]) +
				"\nRet\t=\t" + SelvaRa.Common.StringFunctions.AsString(BT[6]));
		}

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
		/// panelHeader, stInfo, statusBarPanel1, statusBarPanel2 and lblTitle are inherited from
		/// the base form, not created here.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
			this.grdMatrix = new DataGridView();
			this.Vùng = new Label();
			this.label1 = new Label();
			this.cboField = new ComboBox();
			this.bnExit = new Button();
			this.lblStd = new TextBox();
			this.bnViewVars = new Button();
			this.panelHeader.SuspendLayout();
			((ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((ISupportInitialize)(this.grdMatrix)).BeginInit();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.Size = new Size(455, 20);
			// 
			// stInfo
			// 
			this.stInfo.Location = new Point(0, 416);
			this.stInfo.Size = new Size(455, 24);
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 335;
			// 
			// lblTitle
			// 
			((Control)this.lblTitle).Size = new Size(453, 20);
			((Control)this.lblTitle).Text = "Ma Trận Độ Đen";
			// 
			// grdMatrix
			// 
			this.grdMatrix.AllowUserToAddRows = false;
			this.grdMatrix.AllowUserToDeleteRows = false;
			this.grdMatrix.AllowUserToResizeColumns = false;
			alternatingStyle.BackColor = Color.FromArgb(224, 224, 224);
			this.grdMatrix.AlternatingRowsDefaultCellStyle = alternatingStyle;
			this.grdMatrix.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			this.grdMatrix.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdMatrix.Location = new Point(21, 96);
			this.grdMatrix.Name = "grdMatrix";
			this.grdMatrix.Size = new Size(414, 301);
			this.grdMatrix.TabIndex = 0;
			// 
			// Vùng
			// 
			this.Vùng.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Vùng.ForeColor = Color.MediumBlue;
			this.Vùng.Location = new Point(18, 59);
			this.Vùng.Name = "Vùng";
			this.Vùng.Size = new Size(87, 23);
			this.Vùng.TabIndex = 118;
			this.Vùng.Text = "Lưu kết quả";
			// 
			// label1
			// 
			this.label1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = Color.MediumBlue;
			this.label1.Location = new Point(18, 30);
			this.label1.Name = "label1";
			this.label1.Size = new Size(87, 23);
			this.label1.TabIndex = 117;
			this.label1.Text = "Độ đen chuẩn";
			// 
			// cboField
			// 
			this.cboField.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboField.FormattingEnabled = true;
			this.cboField.Location = new Point(130, 57);
			this.cboField.Name = "cboField";
			this.cboField.Size = new Size(243, 21);
			this.cboField.TabIndex = 120;
			this.cboField.SelectedIndexChanged += new EventHandler(this.cboField_SelectedIndexChanged);
			// 
			// bnExit
			// 
			this.bnExit.Location = new Point(360, 405);
			this.bnExit.Name = "bnExit";
			this.bnExit.Size = new Size(75, 23);
			this.bnExit.TabIndex = 121;
			this.bnExit.Text = "Thoát";
			this.bnExit.UseVisualStyleBackColor = true;
			this.bnExit.Click += new EventHandler(this.bnExit_Click);
			// 
			// lblStd
			// 
			this.lblStd.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblStd.Location = new Point(130, 28);
			this.lblStd.Name = "lblStd";
			this.lblStd.ReadOnly = true;
			this.lblStd.Size = new Size(107, 20);
			this.lblStd.TabIndex = 122;
			// 
			// bnViewVars
			// 
			this.bnViewVars.Location = new Point(21, 405);
			this.bnViewVars.Name = "bnViewVars";
			this.bnViewVars.Size = new Size(75, 23);
			this.bnViewVars.TabIndex = 123;
			this.bnViewVars.Text = "Thoát";
			this.bnViewVars.UseVisualStyleBackColor = true;
			this.bnViewVars.Click += new EventHandler(this.bnViewVars_Click);
			// 
			// ViewMatrix
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(455, 440);
			this.Controls.Add(this.bnViewVars);
			this.Controls.Add(this.bnExit);
			this.Controls.Add(this.cboField);
			this.Controls.Add(this.lblStd);
			this.Controls.Add(this.Vùng);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.grdMatrix);
			this.Name = "ViewMatrix";
			this.Text = "Ma Trận Độ Đen";
			this.Load += new EventHandler(this.ViewMatrix_Load);
			this.Controls.SetChildIndex(this.grdMatrix, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.Vùng, 0);
			this.Controls.SetChildIndex(this.lblStd, 0);
			this.Controls.SetChildIndex(this.cboField, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.Controls.SetChildIndex(this.bnExit, 0);
			this.Controls.SetChildIndex(this.bnViewVars, 0);
			this.panelHeader.ResumeLayout(false);
			((ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((ISupportInitialize)(this.grdMatrix)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
