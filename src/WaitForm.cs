using System.Drawing;
using System.Windows.Forms;

namespace SelvaRa
{
    /// <summary>
    /// A small "please wait" box shown over a form while a long job runs on the UI thread.
    /// StopWait is safe when nothing waits.
    /// </summary>
    public class WaitForm : Form
    {
        private static WaitForm current;

        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(240, 50);
            Controls.Add(new Label { Text = "Đang xử lý, xin chờ...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        public static void StartWait(Form owner = null)
        {
            if (current != null) return;
            current = new WaitForm();
            if (owner != null && owner.Visible)
            {
                current.StartPosition = FormStartPosition.CenterParent;
                current.Show(owner);
            }
            else
                current.Show();
            current.Refresh();
        }

        public static void StopWait()
        {
            if (current == null) return;
            current.Close();
            current.Dispose();
            current = null;
        }
    }
}
