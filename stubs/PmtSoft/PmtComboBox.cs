// Stand-in for the PmtSoft UI kit (not available here): PmtComboBox, a ComboBox that can take only its list's items. See README.
using System.ComponentModel;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    /// <summary>
    /// A ComboBox. With LimitToList, typed text that is not an item's text is refused on leaving: the box
    /// goes back to the selected item (or empty), and text that names an item selects that item.
    /// </summary>
    public class PmtComboBox : ComboBox
    {
        public bool LimitToList { get; set; }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (LimitToList && DropDownStyle != ComboBoxStyle.DropDownList)
            {
                int i = Text.Length == 0 ? -1 : FindStringExact(Text);
                if (i >= 0) { if (SelectedIndex != i) SelectedIndex = i; }
                else if (Text.Length > 0) Text = SelectedIndex >= 0 ? GetItemText(SelectedItem) : "";
            }
            base.OnValidating(e);
        }
    }
}
