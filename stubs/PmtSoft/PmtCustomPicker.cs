// Stand-in for the PmtSoft UI kit (not available here): PmtCustomPicker, a DateTimePicker that can be empty. See README.
using System;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    /// <summary>
    /// A DateTimePicker that can hold no date. CustomText is the shown date text, "" while no date is picked;
    /// setting Text to "" empties it, and setting Value or picking a date fills it. An empty picker shows blank
    /// (with Format Custom).
    /// </summary>
    public class PmtCustomPicker : DateTimePicker
    {
        string customText = "";
        string format;

        public string CustomText { get => customText; set { customText = value ?? ""; Apply(); } }

        public new string CustomFormat { get => format; set { format = value; Apply(); } }

        public new DateTime Value { get => base.Value; set { base.Value = value; Fill(); } }

        public override string Text
        {
            get => customText;
            set
            {
                if (string.IsNullOrEmpty(value)) CustomText = "";
                else { base.Text = value; Fill(); }
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            Fill();
            base.OnValueChanged(e);
        }

        void Fill()
        {
            customText = base.Value.ToString(string.IsNullOrEmpty(format) ? "d" : format);
            Apply();
        }

        void Apply() => base.CustomFormat = customText.Length == 0 ? " " : format;
    }
}
