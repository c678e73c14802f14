// Stand-in for the PmtSoft UI kit (not available here): PmtForm, a dialog base with a title strip and a status bar. See README.
using System.Drawing;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    /// <summary>
    /// A Form with a title strip on top (panelHeader holding lblTitle) and a status bar below (stInfo with two
    /// panels), which the derived forms' designer code reaches.
    /// </summary>
    public class PmtForm : Form
    {
        protected Panel panelHeader;
        protected PmtLabel lblTitle;
        protected StatusBar stInfo;
        protected StatusBarPanel statusBarPanel1;
        protected StatusBarPanel statusBarPanel2;

        public PmtForm()
        {
            panelHeader = new Panel { Dock = DockStyle.Top, Height = 20, BackColor = Color.SteelBlue, Name = "panelHeader" };
            lblTitle = new PmtLabel { Dock = DockStyle.Fill, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleLeft, Name = "lblTitle" };
            statusBarPanel1 = new StatusBarPanel { Width = 120 };
            statusBarPanel2 = new StatusBarPanel { AutoSize = StatusBarPanelAutoSize.Spring };
            stInfo = new StatusBar { Dock = DockStyle.Bottom, ShowPanels = true, Name = "stInfo" };
            stInfo.Panels.AddRange(new[] { statusBarPanel1, statusBarPanel2 });
            panelHeader.Controls.Add(lblTitle);
            Controls.Add(panelHeader);
            Controls.Add(stInfo);
        }
    }
}
