using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LiteDB;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;
using SelvaRa.Question;
using SelvaRa.WordApp;

namespace SelvaRa.QBank
{
    /// <summary>
    /// Edits the custom answer (the worked answer printed with the key) of one question of the
    /// current paper. Saving empty text clears it. Other stored documents are edited through the
    /// same window by overriding Caption, LoadContent and SaveContent (Sample.GroupEditor).
    /// </summary>
    public class AEditor : FormBase
    {
        public ObjectId QuestionID = ObjectId.Empty;
        private IContainer components;
        private WordControl oWeb;
        private Panel pnlCommand;
        protected PmtMenuButton bnImport, bnSave, bnExit;

        public AEditor()
        {
            InitializeComponent();
        }

        /// <summary>The caption shown above the document.</summary>
        protected virtual string Caption => "Đáp Án Tùy Chỉnh - Câu " + DbConnect.ReadField("Question", "QuestionID", QuestionID, "QuestionNbr", BaseConnection).AsString();

        /// <summary>The stored content the document opens with.</summary>
        protected virtual object LoadContent() => DbConnect.ReadField("Question", "QuestionID", QuestionID, "CustomAnswer", BaseConnection);

        /// <summary>Stores the document's content (DBNull when it is empty).</summary>
        protected virtual void SaveContent(object content) =>
            DbConnect.ExecSql("Update Question Set CustomAnswer=@0 Where QuestionID=@1", BaseConnection, content, QuestionID);

        private void AEditor_Load(object sender, EventArgs e)
        {
            lblTitle.Text = Caption;
            if (!DesignMode)
                oWeb.Navigate("NewQuestion.doc");
        }

        private void oWeb_AfterRunWord(object sender, EventArgs e)
        {
            oWeb.oWordDoc.Content.ToWord(LoadContent());
        }

        protected override void RunCmdDefault()
        {
            SaveContent(oWeb.oWordDoc.Content.Text.Trim() == "" ? DBNull.Value : oWeb.oWordDoc.Content.ToClipboard());
            DialogResult = DialogResult.Yes;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>A command button of the bank forms' bottom panel.</summary>
        internal static PmtMenuButton MenuButton(string text, int x, EventHandler click)
        {
            var b = new PmtMenuButton
            {
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
                Arrow = PmtMenuButton.e_arrow.None,
                FlatStyle = FlatStyle.Flat,
                Font = new Font("Tahoma", 9F),
                ForeColor = Color.Navy,
                ImageLocation = PmtMenuButton.e_imagelocation.Left,
                Location = new Point(x, 7),
                Radius = 4,
                ShowBase = PmtMenuButton.e_showbase.Auto,
                Size = new Size(83, 26),
                Text = text,
            };
            b.FlatAppearance.BorderSize = 0;
            b.Click += click;
            return b;
        }

        private void InitializeComponent()
        {
            components = new Container();
            oWeb = new WordControl(components);
            pnlCommand = new Panel();
            bnImport = MenuButton("Import", 507, (s, e) => QEditor.OpenWord(oWeb.oWordDoc));
            bnSave = MenuButton("Lưu", 596, (s, e) => RunCmdDefault());
            bnExit = MenuButton("Thoát", 685, (s, e) => Close());
            SuspendLayout();
            oWeb.Dock = DockStyle.Fill;
            oWeb.Name = "oWeb";
            oWeb.AfterRunWord += oWeb_AfterRunWord;
            pnlCommand.Dock = DockStyle.Bottom;
            pnlCommand.Size = new Size(780, 40);
            pnlCommand.Controls.AddRange(new Control[] { bnImport, bnSave, bnExit });
            bnOK1.Visible = false;
            bnExit1.Visible = false;
            SetTitle("Đáp Án Tùy Chỉnh");
            ClientSize = new Size(780, 480);
            Controls.Add(pnlCommand);
            Controls.Add(oWeb);
            pnlCommand.BringToFront();
            oWeb.BringToFront();
            Name = GetType().Name;
            Load += AEditor_Load;
            ResumeLayout(false);
        }
    }
}
