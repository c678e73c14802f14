using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa.Print
{
    /// <summary>
    /// Printing options, kept in the settings: the question prefix ("Câu "), the sign after the
    /// number, the five option labels, the options' indent, blue numbers and labels, shuffling
    /// groups as a whole, and a page break after every answer sheet. The sign and indent are read
    /// when printing first starts, so they apply from the next start.
    /// </summary>
    public class QPrintOption : FormBase
    {
        private readonly PmtTextBox txtPrefix = new PmtTextBox();
        private readonly PmtTextBox txtSymbol = new PmtTextBox();
        private readonly PmtTextBox txtAnswers = new PmtTextBox();
        private readonly PmtNumericUpDown numIndent = new PmtNumericUpDown { Minimum = 0, Maximum = 100 };
        private readonly PmtCheckBox chkNoColor = new PmtCheckBox { Text = "Số thứ tự câu hỏi màu xanh" };
        private readonly PmtCheckBox chkABColor = new PmtCheckBox { Text = "Ký hiệu lựa chọn màu xanh" };
        private readonly PmtCheckBox chkSwapGroup = new PmtCheckBox { Text = "Hoán vị cả thứ tự các nhóm" };
        private readonly PmtCheckBox chkBreakPage = new PmtCheckBox { Text = "Phiếu trả lời: mỗi đề một trang" };

        public QPrintOption()
        {
            SetTitle("Tùy Chọn In Đề Thi");
            AllowSizing = false;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(400, 340);
            AddRow("Tiêu đề câu hỏi", txtPrefix, 32);
            AddRow("Dấu sau số câu", txtSymbol, 60);
            AddRow("Ký hiệu lựa chọn", txtAnswers, 88);
            AddRow("Thụt lề lựa chọn", numIndent, 116);
            int y = 148;
            foreach (var chk in new[] { chkNoColor, chkABColor, chkSwapGroup, chkBreakPage })
            {
                chk.Location = new Point(20, y);
                chk.AutoSize = true;
                Controls.Add(chk);
                y += 24;
            }
            txtSymbol.MaxLength = 1;
            LineLabel.Location = new Point(-8, 274);
            bnOK1.Location = new Point(250, 282);
            bnExit1.Location = new Point(328, 282);
            bnOK1.Click += (s, e) => RunCmdDefault();
            Load += QPrintOption_Load;
        }

        private void AddRow(string label, Control input, int y)
        {
            Controls.Add(new PmtLabel { Text = label, Location = new Point(20, y + 3), AutoSize = true, ForeColor = Color.Navy });
            input.Location = new Point(150, y);
            input.Size = new Size(230, 20);
            Controls.Add(input);
        }

        private void QPrintOption_Load(object sender, EventArgs e)
        {
            txtPrefix.Text = PublicVars.QuestNoTextSetting;
            txtSymbol.Text = Config.ReadStrSetting("QuestNoSymbol");
            txtAnswers.Text = string.Join(",", AsposePrinter.answerSymbols);
            int indent = StringFunctions.ParseInt(Config.ReadStrSetting("pIndent"), 0);
            numIndent.Value = Math.Min(numIndent.Maximum, indent > 0 ? indent : 10);
            chkNoColor.Checked = PublicVars.QuestNoColor == "1";
            chkABColor.Checked = PublicVars.QuestABColor == "1";
            chkSwapGroup.Checked = Config.ReadSetting("SwapGroup") == "1";
            chkBreakPage.Checked = PrintCardOption.BreakPage;
        }

        protected override void RunCmdDefault()
        {
            // Five labels of at most three characters, as the printer accepts them.
            string[] answers = txtAnswers.Text.Split(',').Select(x => x.Trim()).ToArray();
            if (answers.Length != 5 || answers.Any(x => x.Length == 0 || x.Length > 3))
            {
                MsgBox.Show("Ký hiệu lựa chọn phải gồm 5 ký hiệu, cách nhau bởi dấu phẩy (vd: A.,B.,C.,D.,E.)");
                txtAnswers.Focus();
                return;
            }
            PublicVars.QuestNoTextSetting = txtPrefix.Text;
            PublicVars.QuestNoColor = chkNoColor.Checked ? "1" : "0";
            PublicVars.QuestABColor = chkABColor.Checked ? "1" : "0";
            AsposePrinter.answerSymbols = answers;
            Config.WriteSetting("QuestNoText", txtPrefix.Text);
            Config.WriteSetting("QuestNoSymbol", txtSymbol.Text.Trim());
            Config.WriteSetting("printAnswers", string.Join(",", answers));
            Config.WriteSetting("pIndent", ((int)numIndent.Value).ToString());
            Config.WriteSetting("QuestNoColor", PublicVars.QuestNoColor);
            Config.WriteSetting("QuestABColor", PublicVars.QuestABColor);
            Config.WriteSetting("SwapGroup", chkSwapGroup.Checked ? "1" : "");
            PrintCardOption.BreakPage = chkBreakPage.Checked;
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
