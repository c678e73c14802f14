using System;
using System.Drawing;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;

namespace SelvaRa
{
    /// <summary>
    /// Product information: the edition's name and title, the version, and the registration state.
    /// HasUpdate is null until an update check has run (none runs here).
    /// </summary>
    public class About : FormBase
    {
        public static bool? HasUpdate = null;

        public About()
        {
            SetTitle("Thông Tin Sản Phẩm");
            AllowSizing = false;
            bool registered = Scanner.PubVars.IsValid || Scanner.PubVars.UseSD;
            var text = new PmtLabel
            {
                Location = new Point(16, 34),
                Size = new Size(400, 150),
                ForeColor = Color.Navy,
                Text = ProductInfo.Key + "\n" + ProductInfo.Value + "\n\n" +
                    "Phiên bản: " + Application.ProductVersion + " (" + PublicVars.ProductVersion + ")\n" +
                    (registered ? "Đã đăng ký: " + PublicVars.RegCoName1 + " - " + PublicVars.RegCoName2
                                : "*****Bản Chạy Thử*****\nPhần mềm chưa đăng ký.") +
                    (HasUpdate == true ? "\n\nĐã có phiên bản mới, liên hệ nhà cung cấp để cập nhật." : "")
            };
            Controls.Add(text);
            ClientSize = new Size(430, 230);
            LineLabel.Location = new Point(-8, 188);
            bnOK1.Visible = false;
            bnExit1.Location = new Point(350, 196);
        }

        /// <summary>Shows where the update comes from.</summary>
        public static void GotoUpdate()
        {
            using (var about = new About())
                about.ShowDialog();
        }
    }
}
