/*
 * Shows text set into the public txtWarning box, which is read-only with both scroll bars and no
 * wrapping. The box stretches with the resizable window, and OK closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;

namespace SelvaRa
{
    /// <summary>
    /// Shows the warnings a save produced (e.g. the questions the parser found with fewer than four
    /// options) in a read-only box; OK closes it.
    /// </summary>
    public class WarningForm : FormBase
    {
        public PmtTextBox txtWarning;

        public WarningForm()
        {
            InitializeComponent();
        }

        protected override void RunCmdDefault()
        {
            Close();
        }

        private void InitializeComponent()
        {
            txtWarning = new PmtTextBox();
            SuspendLayout();
            txtWarning.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtWarning.Font = new Font("Tahoma", 9F);
            txtWarning.ForeColor = Color.Navy;
            txtWarning.Location = new Point(12, 30);
            txtWarning.Multiline = true;
            txtWarning.Name = "txtWarning";
            txtWarning.ReadOnly = true;
            txtWarning.ScrollBars = ScrollBars.Both;
            txtWarning.Size = new Size(496, 246);
            txtWarning.TabIndex = 0;
            txtWarning.WordWrap = false;
            LineLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            LineLabel.Location = new Point(-2, 286);
            bnOK1.Location = new Point(448, 296);
            bnOK1.Click += (s, e) => RunCmdDefault();
            bnExit1.Visible = false;
            SetTitle("Các Cảnh Báo Khi Lưu Câu Hỏi");
            AllowSizing = true;
            ClientSize = new Size(520, 350);
            Controls.Add(txtWarning);
            Name = "WarningForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
