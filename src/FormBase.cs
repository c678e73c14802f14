using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa
{
    /// <summary>
    /// The base of every form: a title band at the top (lblTitle with its shadow), a line and
    /// the OK/Exit buttons at the bottom, a status bar, and the image list each form fills from
    /// its own resources. OK runs RunCmdDefault; Exit closes the form.
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>Name (Key) and title (Value) of the running edition.</summary>
        public static KeyValuePair<string, string> ProductInfo = new KeyValuePair<string, string>("", "");

        protected Panel panelHeader;
        protected Label lblTitle;
        protected Label shadow;
        protected Label LineLabel;
        protected Label gLine1;
        protected ImageList images;
        protected Button bnOK1;
        protected Button bnExit1;
        protected StatusBar stInfo;
        protected StatusBarPanel statusBarPanel1;
        protected StatusBarPanel statusBarPanel2;
        private System.ComponentModel.IContainer baseComponents = new System.ComponentModel.Container();
        private SQLiteConnection baseConnection;
        private bool allowSizing = true;

        public FormBase()
        {
            panelHeader = new Panel { Name = "panelHeader", Dock = DockStyle.Top, Height = 20, BackColor = Color.SteelBlue };
            lblTitle = new Label { Name = "lblTitle", Dock = DockStyle.Fill, ForeColor = Color.White, BackColor = Color.Transparent,
                Font = new Font("Tahoma", 9F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
            shadow = new Label { Name = "shadow", Dock = DockStyle.Fill, ForeColor = Color.Navy, BackColor = Color.Transparent,
                Font = new Font("Tahoma", 9F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft, Visible = false };
            panelHeader.Controls.Add(lblTitle);
            panelHeader.Controls.Add(shadow);
            LineLabel = new Label { Name = "LineLabel", BorderStyle = BorderStyle.Fixed3D, Height = 2, Width = 2000 };
            gLine1 = new Label { Name = "gLine1", BorderStyle = BorderStyle.Fixed3D, Height = 2 };
            images = new ImageList(baseComponents) { ColorDepth = ColorDepth.Depth32Bit };
            bnOK1 = new Button { Name = "bnOK1", Text = "Đồng ý", FlatStyle = FlatStyle.Flat, Size = new Size(60, 24),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            bnExit1 = new Button { Name = "bnExit1", Text = "Thoát", FlatStyle = FlatStyle.Flat, Size = new Size(60, 24),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            statusBarPanel1 = new StatusBarPanel { AutoSize = StatusBarPanelAutoSize.Contents };
            statusBarPanel2 = new StatusBarPanel { AutoSize = StatusBarPanelAutoSize.Spring };
            stInfo = new StatusBar { Name = "stInfo", ShowPanels = true, Dock = DockStyle.Bottom, Height = 22 };
            stInfo.Panels.AddRange(new[] { statusBarPanel1, statusBarPanel2 });
            Controls.AddRange(new Control[] { stInfo, bnOK1, bnExit1, LineLabel, gLine1, panelHeader });
            CancelButton = bnExit1;
            Font = new Font("Tahoma", 8.25F);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The edition the program runs as.</summary>
        public AppVersion FullFunction => CommForVersion.FullVersion;

        /// <summary>The connection the form's adapters use: the current exam database unless set.</summary>
        public SQLiteConnection BaseConnection
        {
            get => baseConnection ?? DbConnect.Connection;
            set => baseConnection = value;
        }

        /// <summary>False gives a fixed dialog frame.</summary>
        public bool AllowSizing
        {
            get => allowSizing;
            set
            {
                allowSizing = value;
                FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
                MaximizeBox = value;
            }
        }

        public void SetTitle(string title)
        {
            lblTitle.Text = shadow.Text = Text = title;
        }

        /// <summary>Shows another form modally over this one.</summary>
        public DialogResult ShowForm(Form form)
        {
            return form.ShowDialog(this);
        }

        /// <summary>What the OK button and Enter do; each form overrides it.</summary>
        protected virtual void RunCmdDefault()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            if (string.IsNullOrEmpty(Text)) Text = lblTitle.Text;
            // The OK and Exit buttons sit on the status strip.
            bnOK1.BringToFront();
            bnExit1.BringToFront();
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Under Mono a message box stays owned by the form it was shown over; left to the
            // finalizer together with this form, it would lay this gone form out from there.
            foreach (Form box in OwnedForms)
                if (!box.Visible) box.Owner = null;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // A dialog left to the finalizer would, under Mono, lay out its owner form again
            // from the finalizer thread, after the owner has gone.
            if (!disposing) return;
            baseComponents.Dispose();
            base.Dispose(disposing);
        }
    }
}
