// Stand-in for the PmtSoft UI kit (not available here): MsgBox, a MessageBox with the program's title. See README.
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    /// <summary>The buttons of a box; the numbers are the ones the callers cast from.</summary>
    public enum MsgBoxButton { OK = 0, YesNo = 1, YesNoCancel = 2, OKCancelDefault = 3 }

    public enum MsgBoxIcon { None, Hand, Information, Question, Warning }

    /// <summary>
    /// Shows a MessageBox titled <see cref="csTitle"/> unless a title is given. OK answers Yes, so that callers
    /// that compare an OK box's result with DialogResult.Yes see the confirmation.
    /// </summary>
    public static class MsgBox
    {
        public static string csTitle = "Thông báo";

        public static DialogResult Show(string text) => Show(text, null, MsgBoxButton.OK, MsgBoxIcon.None);
        public static DialogResult Show(string text, MsgBoxButton button) => Show(text, null, button, MsgBoxIcon.None);
        public static DialogResult Show(string text, MsgBoxButton button, MsgBoxIcon icon) => Show(text, null, button, icon);

        public static DialogResult Show(string text, object title, MsgBoxButton button = MsgBoxButton.OK, MsgBoxIcon icon = MsgBoxIcon.None)
        {
            string caption = title?.ToString();
            if (string.IsNullOrEmpty(caption)) caption = csTitle;
            MessageBoxButtons b = button switch
            {
                MsgBoxButton.YesNo => MessageBoxButtons.YesNo,
                MsgBoxButton.YesNoCancel => MessageBoxButtons.YesNoCancel,
                MsgBoxButton.OKCancelDefault => MessageBoxButtons.OKCancel,
                _ => MessageBoxButtons.OK,
            };
            MessageBoxIcon i = icon switch
            {
                MsgBoxIcon.Hand => MessageBoxIcon.Hand,
                MsgBoxIcon.Information => MessageBoxIcon.Information,
                MsgBoxIcon.Question => MessageBoxIcon.Question,
                MsgBoxIcon.Warning => MessageBoxIcon.Warning,
                _ => MessageBoxIcon.None,
            };
            // The OK/Cancel box asks before deleting, so Cancel is its default button.
            var def = button == MsgBoxButton.OKCancelDefault ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1;
            DialogResult r = MessageBox.Show(text ?? "", caption, b, i, def);
            return r == DialogResult.OK ? DialogResult.Yes : r;
        }
    }
}
