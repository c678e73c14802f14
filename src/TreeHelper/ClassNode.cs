using LiteDB;

namespace SelvaRa.TreeHelper
{
    /// <summary>A knowledge unit (QClass) of a bank subject.</summary>
    public class ClassNode : BaseNode
    {
        public ClassNode() { }
        public ClassNode(string id) : base(id) { }

        public string NoOfQuestion { get; set; }

        public ObjectId SubjectID { get; set; } = ObjectId.Empty;
    }
}
