/*
 * Prompts for a question code: OK with a blank box shows a warning and keeps the form open,
 * otherwise sets DialogResult.Yes; Exit sets No. Callers read the public txtQNbr afterwards.
 */
using PmtSoft.Windows.Forms;
using System;
using SelvaRa;

namespace SelvaRa
{
	public class QFind : FormBase
	{
		public PmtSoft.Windows.Forms.PmtTextBox txtQNbr;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel1;
		private System.ComponentModel.IContainer components;

		public QFind()
		{
			InitializeComponent();
		}
		
		private void QFind_Load(object sender, EventArgs e)
		{
		}

		//New Methods
		private void bnOK_Click(object sender, EventArgs e)
		{
			if (txtQNbr.Text.Trim() == "")
			{
				MsgBox.Show("Nhập mã câu hỏi!", ProductInfo.Value, MsgBoxButton.OK, MsgBoxIcon.Warning);
			}
			else	{this.DialogResult = System.Windows.Forms.DialogResult.Yes;}
		}

		private void bnExit_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.No;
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
        /// Reuses controls inherited from FormBase, only repositioning them and wiring the OK and
        /// Exit buttons to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QFind));
            this.txtQNbr = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-8, 158);
            // 
            // shadow
            // 
            this.shadow.Size = new System.Drawing.Size(379, 20);
            this.shadow.Text = "Tìm Kiếm Câu Hỏi";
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
            // bnExit1
            // 
            this.bnExit1.Location = new System.Drawing.Point(320, 172);
            this.bnExit1.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // bnOK1
            // 
            this.bnOK1.Location = new System.Drawing.Point(257, 172);
            this.bnOK1.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(389, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 207);
            this.stInfo.Size = new System.Drawing.Size(389, 0);
            this.statusBarPanel2.Width = 269;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(379, 20);
            this.lblTitle.Text = "Tìm Kiếm Câu Hỏi";
            // 
            // txtQNbr
            // 
            this.txtQNbr.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtQNbr.ForeColor = System.Drawing.Color.Navy;
            this.txtQNbr.Location = new System.Drawing.Point(115, 73);
            this.txtQNbr.Name = "txtQNbr";
            this.txtQNbr.Size = new System.Drawing.Size(179, 20);
            this.txtQNbr.TabIndex = 2;
            // 
            // pmtLabel1
            // 
            this.pmtLabel1.AutoSize = true;
            this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel1.Location = new System.Drawing.Point(41, 76);
            this.pmtLabel1.Name = "pmtLabel1";
            this.pmtLabel1.Size = new System.Drawing.Size(58, 13);
            this.pmtLabel1.TabIndex = 3;
            this.pmtLabel1.Text = "Mã câu hỏi";
            // 
            // QFind
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(389, 207);
            this.Controls.Add(this.pmtLabel1);
            this.Controls.Add(this.txtQNbr);
            this.Name = "QFind";
            this.Load += new System.EventHandler(this.QFind_Load);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.txtQNbr, 0);
            this.Controls.SetChildIndex(this.pmtLabel1, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
