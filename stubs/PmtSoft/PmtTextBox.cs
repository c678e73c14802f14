// Stand-in for the PmtSoft UI kit (not available here): PmtTextBox, a TextBox that shows a watermark while empty. See README.
using System.Drawing;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    /// <summary>A TextBox that draws WaterMarkText in WaterMarkColor while it is empty and has no focus.</summary>
    public class PmtTextBox : TextBox
    {
        const int WM_PAINT = 0x000F;
        string waterMarkText = "";
        Color waterMarkColor = Color.Gray;

        public string WaterMarkText { get => waterMarkText; set { waterMarkText = value ?? ""; Invalidate(); } }
        public Color WaterMarkColor { get => waterMarkColor; set { waterMarkColor = value; Invalidate(); } }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && TextLength == 0 && !Focused && waterMarkText.Length > 0 && IsHandleCreated)
            {
                using (Graphics g = Graphics.FromHwnd(Handle))
                    TextRenderer.DrawText(g, waterMarkText, Font, new Rectangle(1, 1, ClientSize.Width - 2, ClientSize.Height - 2),
                        waterMarkColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnTextChanged(System.EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnGotFocus(System.EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(System.EventArgs e) { base.OnLostFocus(e); Invalidate(); }
    }
}
