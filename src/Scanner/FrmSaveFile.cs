using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Scanner
{
	public class FrmSaveFile : PmtForm
	{
		private PmtTextBox txtFileName;
		private PmtLabel pmtLabel1;
		private PmtButton pmtButton1;
		private PmtButton pmtButton2;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Extension without the dot; FileName adds it.
		/// </summary>
		string ext = "xml";
		public string Ext
		{
			get
			{
				return ext;
			}
			set
			{
				ext = value;
			}
		}

		public FrmSaveFile()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtFileName = new PmtSoft.Windows.Forms.PmtTextBox();
			this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtButton1 = new PmtSoft.Windows.Forms.PmtButton();
			this.pmtButton2 = new PmtSoft.Windows.Forms.PmtButton();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(400, 20);
			// 
			// stInfo
			// 
			this.stInfo.Location = new System.Drawing.Point(0, 173);
			this.stInfo.Name = "stInfo";
			this.stInfo.Size = new System.Drawing.Size(400, 24);
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 280;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(398, 20);
			this.txtFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFileName.Font = new System.Drawing.Font("Tahoma", 9F);
			this.txtFileName.ForeColor = System.Drawing.Color.MediumBlue;
			this.txtFileName.Location = new System.Drawing.Point(120, 56);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new System.Drawing.Size(248, 22);
			this.txtFileName.TabIndex = 0;
			this.txtFileName.Text = "";
			// 
			// pmtLabel1
			// 
			this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 9F);
			this.pmtLabel1.ForeColor = System.Drawing.Color.MediumBlue;
			this.pmtLabel1.Location = new System.Drawing.Point(16, 56);
			this.pmtLabel1.Name = "pmtLabel1";
			this.pmtLabel1.TabIndex = 1;
			this.pmtLabel1.Text = "Tên file save";
			// 
			// pmtButton1
			// 
			this.pmtButton1.BackColor = System.Drawing.Color.Transparent;
			this.pmtButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.pmtButton1.Font = new System.Drawing.Font("Tahoma", 9F);
			this.pmtButton1.ForeColor = System.Drawing.Color.MediumBlue;
			this.pmtButton1.Image = null;
			this.pmtButton1.Location = new System.Drawing.Point(224, 160);
			this.pmtButton1.Name = "pmtButton1";
			this.pmtButton1.TabIndex = 2;
			this.pmtButton1.Text = "Đồng ý";
			this.pmtButton1.Click += new System.EventHandler(this.pmtButton1_Click);
			// 
			// pmtButton2
			// 
			this.pmtButton2.BackColor = System.Drawing.Color.Transparent;
			this.pmtButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.pmtButton2.Font = new System.Drawing.Font("Tahoma", 9F);
			this.pmtButton2.ForeColor = System.Drawing.Color.MediumBlue;
			this.pmtButton2.Image = null;
			this.pmtButton2.Location = new System.Drawing.Point(304, 160);
			this.pmtButton2.Name = "pmtButton2";
			this.pmtButton2.TabIndex = 3;
			this.pmtButton2.Text = "Thoát";
			this.pmtButton2.Click += new System.EventHandler(this.pmtButton2_Click);
			// 
			// FrmSaveFile
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 197);
			this.Controls.Add(this.pmtButton2);
			this.Controls.Add(this.pmtButton1);
			this.Controls.Add(this.pmtLabel1);
			this.Controls.Add(this.txtFileName);
			this.Name = "FrmSaveFile";
			this.Text = "FrmSaveFile";
			this.Load += new System.EventHandler(this.FrmSaveFile_Load);
			this.Controls.SetChildIndex(this.txtFileName, 0);
			this.Controls.SetChildIndex(this.pmtLabel1, 0);
			this.Controls.SetChildIndex(this.pmtButton1, 0);
			this.Controls.SetChildIndex(this.pmtButton2, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void FrmSaveFile_Load(object sender, System.EventArgs e)
		{
			this.Text = "Lưu File Định Nghĩa";
			lblTitle.Text = "Lưu File Định Nghĩa";
		}

		private void pmtButton2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// A name that is empty after trimming is refused, and focus goes back to the text box.
		/// </summary>
		private void pmtButton1_Click(object sender, System.EventArgs e)
		{
			if(txtFileName.Text.Trim() == "")
			{
				MessageBox.Show(Common.FormatText("File không được để trống!"));
				txtFileName.Focus();
				return;
			}
			Close();
		}

		public string FileName
		{
			get
			{
				// Adds the extension unless the last four characters, lowercased, already equal
				// it: "layout" gives "layout.xml", "Key.XML" stays as typed.
				string sFile = txtFileName.Text;
				if(sFile.Length <= 4 || SelvaRa.Common.StringFunctions.LowerCase(sFile.Substring(sFile.Length-4)) != "." + ext)
				{
					sFile = sFile + "." + ext;
				}
				return sFile;
			}
		}
	}
}
