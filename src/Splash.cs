/*
 * Shows the product name and a trial notice. It closes through RunCmdDefault on OK, on a click of
 * the notice, or on the five-second timer's first tick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;

namespace SelvaRa
{
    /// <summary>
    /// The notice shown before a function the unregistered trial limits: the product name and the
    /// trial terms. It closes on OK, on a click, or by itself after a few seconds.
    /// </summary>
    public class Splash : FormBase
    {
        private PmtLabel lblProduct;
        private PmtLabel lblNotice;
        private Timer timer;

        public Splash()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            lblProduct.Text = ProductInfo.Value;
            base.OnLoad(e);
            timer.Start();
        }

        protected override void RunCmdDefault()
        {
            // Stopping first keeps a later tick from calling RunCmdDefault again on the closed
            // form.
            timer.Stop();
            Close();
        }

        private void InitializeComponent()
        {
            lblProduct = new PmtLabel();
            lblNotice = new PmtLabel();
            timer = new Timer { Interval = 5000 };
            SuspendLayout();
            lblProduct.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            lblProduct.ForeColor = Color.Navy;
            lblProduct.Location = new Point(12, 40);
            lblProduct.Size = new Size(396, 30);
            lblProduct.TextAlign = ContentAlignment.MiddleCenter;
            lblNotice.Font = new Font("Tahoma", 9F);
            lblNotice.ForeColor = Color.Red;
            lblNotice.Location = new Point(12, 80);
            lblNotice.Size = new Size(396, 70);
            lblNotice.TextAlign = ContentAlignment.MiddleCenter;
            lblNotice.Text = "Đây là phiên bản dùng thử (chưa đăng ký bản quyền).\n"
                + "Một số chức năng bị giới hạn. Vui lòng đăng ký để sử dụng đầy đủ.";
            LineLabel.Location = new Point(-2, 160);
            bnOK1.Location = new Point(348, 170);
            bnOK1.Click += (s, e) => RunCmdDefault();
            bnExit1.Visible = false;
            timer.Tick += (s, e) => RunCmdDefault();
            lblNotice.Click += (s, e) => RunCmdDefault();
            SetTitle("Phiên Bản Dùng Thử");
            AllowSizing = false;
            ClientSize = new Size(420, 222);
            Controls.Add(lblProduct);
            Controls.Add(lblNotice);
            Name = "Splash";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
