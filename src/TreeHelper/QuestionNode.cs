/*
 * Carries one question's fields for tree columns. SwapAnswer rewrites the answer letters by where
 * each named option stands among A1 to A5.
 */
using System.Linq;
using LiteDB;

namespace SelvaRa.TreeHelper
{
    /// <summary>A question of a paper or of the bank; a group question holds its children.</summary>
    public class QuestionNode : BaseNode
    {
        public QuestionNode() { }
        public QuestionNode(string id) : base(id) { }

        public string OrderNo { get; set; }
        /// <summary>
        /// SwapAnswer reads this one character at a time. It finds the first of A1 to A5 equal to
        /// the letter, uses the letter of that place, drops letters matching none, and sorts the
        /// rest. With A1 "C", A2 "D" and A3 "B", "B" becomes "C"; null gives an empty string.
        /// </summary>
        public string TheAnswer { get; set; }
        /// <summary>The answer's letters in this order of the options (A1..A5 name the option at each place).</summary>
        public string SwapAnswer => string.Concat((TheAnswer ?? "").Select(c => new[] { A1, A2, A3, A4, A5 }.ToList().IndexOf(c.ToString()))
            .Where(i => i >= 0).Select(i => "ABCDE"[i]).OrderBy(c => c));
        public string QClass { get; set; }
        public string DiffID { get; set; }
        /// <summary>
        /// Returns the same value as DiffID.
        /// </summary>
        public string Diff => DiffID;
        public string QVersion { get; set; }
        public string Used { get; set; }
        public string A1 { get; set; }
        public string A2 { get; set; }
        public string A3 { get; set; }
        public string A4 { get; set; }
        public string A5 { get; set; }
        public ObjectId SubjectID { get; set; } = ObjectId.Empty;
        public ObjectId BankID { get; set; } = ObjectId.Empty;
        public ObjectId ClassID { get; set; } = ObjectId.Empty;
        public ObjectId ParentID { get; set; } = ObjectId.Empty;
        public QuestionType QuestionType { get; set; }
        public bool A1Swap { get; set; }
        public bool A2Swap { get; set; }
        public bool A3Swap { get; set; }
        public bool A4Swap { get; set; }
        public bool A5Swap { get; set; }
        public bool SkipAnswers { get; set; }
        public bool ChildSwapYN { get; set; }
        public int NoOfAnswers { get; set; }
        public int NoOfChildren { get; set; }
        public int IntOrder { get; set; }
    }
}
