/*
 * Dialog that asks for an old and a new code, both typed upper-case. On OK it rejects an empty
 * field or a new code already present in table DbTableName, then sets DialogResult to Yes and
 * closes. The caller must set DbTableName beforehand and reads txtOld and txtNew afterwards.
 */
using PmtSoft.Windows.Forms;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaRa.Question
{
    public class ChangeNbr : FormBase
    {
        public string DbTableName;

        public string NbrName = "";
        private IContainer components = null;

        private PmtLabel pmtLabel2;

        private PmtLabel pmtLabel1;

        public PmtTextBox txtNew;

        public PmtTextBox txtOld;

        public ChangeNbr()
        {
            InitializeComponent();
        }

        private void ChangeNbr_Load(object sender, EventArgs e)
        {
        }

        private bool CheckIDExist(string id)
        {
            // An empty NbrName defaults to the table name plus Nbr, so Question gives QuestionNbr,
            // and the default stays in the field for later calls.
            NbrName = ((NbrName == "") ? (DbTableName + "Nbr") : NbrName);
            return DbConnect.Select("Select 1 From " + DbTableName + " Where " + NbrName + "=@0", id).Rows.Count > 0;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, showing a message and focusing that
        /// box; only the last check queries the database.
        /// </summary>
        private bool CheckConstraints()
        {
            if (txtOld.Text.Trim() == "")
            {
                MsgBox.Show("Chưa nhập mã cũ!", ProductInfo.Value, MsgBoxButton.OK, MsgBoxIcon.Hand);
                txtOld.Focus();
                return false;
            }
            if (txtNew.Text.Trim() == "")
            {
                MsgBox.Show("Chưa nhập mã mới!", ProductInfo.Value, MsgBoxButton.OK, MsgBoxIcon.Hand);
                txtNew.Focus();
                return false;
            }
            if (CheckIDExist(txtNew.Text))
            {
                MsgBox.Show("Mã đã có rồi!", ProductInfo.Value, MsgBoxButton.OK, MsgBoxIcon.Hand);
                txtNew.Focus();
                return false;
            }
            return true;
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            if (CheckConstraints())
            {
                base.DialogResult = DialogResult.Yes;
                Close();
            }
        }

        /// <summary>
        /// Closes without setting DialogResult to Yes, so callers can tell this from OK.
        /// </summary>
        private void bnExit_Click(object sender, EventArgs e)
        {
            Close();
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
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SelvaRa.Question.ChangeNbr));
            this.txtNew = new PmtSoft.Windows.Forms.PmtTextBox();
            this.txtOld = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-8, 197);
            // 
            // shadow
            // 
            this.shadow.Size = new System.Drawing.Size(408, 20);
            this.shadow.Text = "Đổi Mã";
            // 
            // images
            // 
            this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(componentResourceManager.GetObject("images.ImageStream")));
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
            this.bnExit1.Location = new System.Drawing.Point(346, 205);
            this.bnExit1.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // bnOK1
            // 
            this.bnOK1.Location = new System.Drawing.Point(283, 205);
            this.bnOK1.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(418, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 213);
            this.stInfo.Size = new System.Drawing.Size(418, 24);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 298;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(408, 20);
            this.lblTitle.Text = "Đổi Mã";
            // 
            // txtNew
            // 
            this.txtNew.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNew.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtNew.ForeColor = System.Drawing.Color.Navy;
            this.txtNew.Location = new System.Drawing.Point(167, 116);
            this.txtNew.Name = "txtNew";
            this.txtNew.Size = new System.Drawing.Size(151, 22);
            this.txtNew.TabIndex = 9;
            // 
            // txtOld
            // 
            this.txtOld.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOld.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtOld.ForeColor = System.Drawing.Color.Navy;
            this.txtOld.Location = new System.Drawing.Point(167, 66);
            this.txtOld.Name = "txtOld";
            this.txtOld.Size = new System.Drawing.Size(151, 22);
            this.txtOld.TabIndex = 8;
            // 
            // pmtLabel2
            // 
            this.pmtLabel2.AutoSize = true;
            this.pmtLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel2.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel2.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel2.Location = new System.Drawing.Point(81, 120);
            this.pmtLabel2.Name = "pmtLabel2";
            this.pmtLabel2.Size = new System.Drawing.Size(40, 13);
            this.pmtLabel2.TabIndex = 7;
            this.pmtLabel2.Text = "Mã mới";
            // 
            // pmtLabel1
            // 
            this.pmtLabel1.AutoSize = true;
            this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel1.Location = new System.Drawing.Point(81, 70);
            this.pmtLabel1.Name = "pmtLabel1";
            this.pmtLabel1.Size = new System.Drawing.Size(35, 13);
            this.pmtLabel1.TabIndex = 6;
            this.pmtLabel1.Text = "Mã cũ";
            // 
            // ChangeNbr
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(418, 237);
            this.Controls.Add(this.txtNew);
            this.Controls.Add(this.txtOld);
            this.Controls.Add(this.pmtLabel2);
            this.Controls.Add(this.pmtLabel1);
            this.Name = "ChangeNbr";
            this.Load += new System.EventHandler(this.ChangeNbr_Load);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.pmtLabel1, 0);
            this.Controls.SetChildIndex(this.pmtLabel2, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.txtOld, 0);
            this.Controls.SetChildIndex(this.txtNew, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
