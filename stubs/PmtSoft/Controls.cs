// Stand-in for the PmtSoft UI kit (not available here): the plain controls, each a WinForms control with the kit's designer settings. See README.
using System.Drawing;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    public class PmtButton : Button { }

    public class PmtCheckBox : CheckBox { }

    public class PmtRadioButton : RadioButton { }

    /// <summary>
    /// A NumericUpDown that takes a typed number. Mono's UpDownBase marks the text it writes itself and
    /// clears the mark on the text's next change; when the text written is the one shown there is no
    /// change, and the first character typed after it is not taken as an edit. WinForms clears the mark
    /// once the text is written, as this does.
    /// </summary>
    public class PmtNumericUpDown : NumericUpDown
    {
        public override string Text { get => base.Text; set { base.Text = value; ChangingText = false; } }
    }

    public class PmtRichTextBox : RichTextBox { }

    public class PmtPanel : Panel { }

    public class PmtListBox : ListBox { }

    /// <summary>A Label; FontShadow is the shadow colour (Transparent: none).</summary>
    public class PmtLabel : Label
    {
        public Color FontShadow { get; set; } = Color.Transparent;
    }

    public class PmtContextMenu : ContextMenu { }

    public class PmtMenuRenderer : ToolStripProfessionalRenderer { }

    /// <summary>
    /// A GroupBox for a set of option buttons: Value is the Tag of the checked radio button inside it, and
    /// setting it checks the radio button whose Tag reads the same.
    /// </summary>
    public class PmtGroupBox : GroupBox
    {
        object value;
        public bool HasBorder { get; set; } = true;

        public object Value
        {
            get
            {
                foreach (Control c in Controls)
                    if (c is RadioButton r && r.Checked) return r.Tag;
                return value;
            }
            set
            {
                this.value = value;
                if (value == null) return;
                foreach (Control c in Controls)
                    if (c is RadioButton r && r.Tag?.ToString() == value.ToString()) r.Checked = true;
            }
        }
    }

    /// <summary>A TrackBar with the slider's colour settings kept as plain properties.</summary>
    public class PmtColorSlider : TrackBar
    {
        public PmtColorSlider()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public new uint SmallChange { get => (uint)base.SmallChange; set => base.SmallChange = (int)value; }
        public new uint LargeChange { get => (uint)base.LargeChange; set => base.LargeChange = (int)value; }
        public Color BarInnerColor { get; set; }
        public Color BarOuterColor { get; set; }
        public Color BarPenColor { get; set; }
        public Color ElapsedOuterColor { get; set; }
        public Color ThumbInnerColor { get; set; }
        public Color ThumbOuterColor { get; set; }
        public Color ThumbPenColor { get; set; }
        public Size BorderRoundRectSize { get; set; }
        public Size ThumbRoundRectSize { get; set; }
        public int ThumbSize { get; set; }
    }

    /// <summary>
    /// Gives menus the kit's look. Here menus keep the system look: Init leaves the menu as it is and
    /// AddIcon shows no icon.
    /// </summary>
    public class PmtGraphicMenu
    {
        public Font Font { get; set; }

        public void Init(Menu menu) { }
        public void Init(Menu menu, ImageList images) { }
        public void AddIcon(MenuItem item, int imageIndex) { }
    }
}
