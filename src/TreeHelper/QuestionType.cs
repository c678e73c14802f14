using System.Windows.Forms;


namespace SelvaRa.TreeHelper
{
    /// <summary>
    /// The order of these members fixes their numeric values, 0 to 2.
    /// </summary>
    public enum QuestionType
    {
        qtSingle, qtCombo, qtChild,
        // A numbered top-level question (ReOrderQuest); a combo header takes no number.
        qtParent = qtSingle
    }
}
