using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LiteDB;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;
using SelvaRa.Question;
using SelvaRa.WordApp;

namespace SelvaRa.Sample
{
    /// <summary>
    /// Edits the passage of one question group of a paper (SamplePaperGroup.Content), the text
    /// printed above the group's questions. Saving empty text clears it.
    /// </summary>
    public class GroupEditor : FormBase
    {
        public string GroupNo = "0";
        public ObjectId PaperID = ObjectId.Empty;
        private IContainer components;
        private WordControl oWeb;
        private Panel pnlCommand;
        protected PmtMenuButton bnImport, bnSave, bnExit;

        public GroupEditor()
        {
            InitializeComponent();
        }

        private void GroupEditor_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "Nội Dung Nhóm " + GroupNo;
            if (!DesignMode)
                oWeb.Navigate("NewQuestion.doc");
        }

        private void oWeb_AfterRunWord(object sender, EventArgs e)
        {
            oWeb.oWordDoc.Content.ToWord(DbConnect.ReadImage("Select Content From SamplePaperGroup Where PaperID=@0 And GroupNo=@1", "Content", BaseConnection, PaperID, GroupNo.ParseInt(0)));
        }

        protected override void RunCmdDefault()
        {
            object content = oWeb.oWordDoc.Content.Text.Trim() == "" ? DBNull.Value : oWeb.oWordDoc.Content.ToClipboard();
            if (DbConnect.ExecSql("Update SamplePaperGroup Set Content=@0 Where PaperID=@1 And GroupNo=@2", BaseConnection, content, PaperID, GroupNo.ParseInt(0)) == 0)
                DbConnect.ExecSql("Insert Into SamplePaperGroup(PaperID, GroupNo, Content) Values(@1, @2, @0)", BaseConnection, content, PaperID, GroupNo.ParseInt(0));
            DialogResult = DialogResult.Yes;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            components = new Container();
            oWeb = new WordControl(components);
            pnlCommand = new Panel();
            bnImport = QBank.AEditor.MenuButton("Import", 507, (s, e) => QEditor.OpenWord(oWeb.oWordDoc));
            bnSave = QBank.AEditor.MenuButton("Lưu", 596, (s, e) => RunCmdDefault());
            bnExit = QBank.AEditor.MenuButton("Thoát", 685, (s, e) => Close());
            SuspendLayout();
            oWeb.Dock = DockStyle.Fill;
            oWeb.Name = "oWeb";
            oWeb.AfterRunWord += oWeb_AfterRunWord;
            pnlCommand.Dock = DockStyle.Bottom;
            pnlCommand.Size = new Size(780, 40);
            pnlCommand.Controls.AddRange(new Control[] { bnImport, bnSave, bnExit });
            bnOK1.Visible = false;
            bnExit1.Visible = false;
            SetTitle("Nội Dung Nhóm Câu Hỏi");
            ClientSize = new Size(780, 480);
            Controls.Add(pnlCommand);
            Controls.Add(oWeb);
            pnlCommand.BringToFront();
            oWeb.BringToFront();
            Name = "GroupEditor";
            Load += GroupEditor_Load;
            ResumeLayout(false);
        }
    }
}
