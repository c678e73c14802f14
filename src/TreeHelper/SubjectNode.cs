using LiteDB;

namespace SelvaRa.TreeHelper
{
    /// <summary>A paper of the exam, or a part of a merged paper, or a bank subject.</summary>
    public class SubjectNode : BaseNode
    {
        public string NoOfQuestion { get; set; }
        public string RealNumOfQuests { get; set; }
        public string ParentDescr { get; set; }
        public string NoOfAnswersMax { get; set; }
        public string AnswerOption { get; set; }
        public bool IsMergedSubjects { get; set; }
        public bool IsProcessAll { get; set; }
        public ObjectId ParentID { get; set; } = ObjectId.Empty;
        public ObjectId SubjectGroupID { get; set; } = ObjectId.Empty;
        public ObjectId PaperID { get; set; } = ObjectId.Empty;
        public long StartQuestionNo { get; set; }
    }
}
