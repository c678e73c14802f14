using LiteDB;

namespace SelvaRa.TreeHelper
{
    /// <summary>A question group of a paper; Id is the group number.</summary>
    public class GroupNode : BaseNode
    {
        public ObjectId PaperID { get; set; } = ObjectId.Empty;
    }
}
