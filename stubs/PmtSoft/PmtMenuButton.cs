// Stand-in for the PmtSoft UI kit (not available here): PmtMenuButton, a Button with the kit's look settings. See README.
using System.Drawing;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    /// <summary>
    /// A Button. The look settings the designer files set are kept as plain properties; the button draws as
    /// a normal flat Button. The enums hold every spelling the designer files use (some in Indonesian).
    /// </summary>
    public class PmtMenuButton : Button
    {
        public enum e_arrow { None, none = None, Left, Right, Up, Turun }
        public enum e_groupPos { None, none = None, Left, Tengah }
        public enum e_imagelocation { None, Left, Kanan, RightText, TopText, Middle, MiddleRight }
        public enum e_showbase { No, Yes, Always, Auto, Entire, FormColor, dengan }
        public enum e_splitbutton { None, none = None, No = None, kiri }

        public e_arrow Arrow { get; set; }
        public e_groupPos GroupPos { get; set; }
        public e_imagelocation ImageLocation { get; set; }
        public e_showbase ShowBase { get; set; }
        public e_splitbutton SplitButton { get; set; }
        public Color ColorBase { get; set; }
        public Color ColorBaseStroke { get; set; }
        public Color ColorOn { get; set; }
        public Color ColorOnStroke { get; set; }
        public Color ColorPress { get; set; }
        public Color ColorPressStroke { get; set; }
        public int FadingSpeed { get; set; }
        public int ImageOffset { get; set; }
        public bool IsPressed { get; set; }
        public bool KeepPress { get; set; }
        public Point MaxImageSize { get; set; }
        public Point MenuPos { get; set; }
        public int Radius { get; set; }
        public int SplitDistance { get; set; }
        public string Title { get; set; } = "";
    }
}
