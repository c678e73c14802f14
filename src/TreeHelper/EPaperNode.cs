using LiteDB;

namespace SelvaRa.TreeHelper
{
    /// <summary>A printable paper with its header, footer and page template.</summary>
    public class EPaperNode : BaseNode
    {
        public ObjectId HeaderID { get; set; } = ObjectId.Empty;
        public ObjectId FooterID { get; set; } = ObjectId.Empty;
        public ObjectId TemplateID { get; set; } = ObjectId.Empty;
        public string HeaderDescr { get; set; }
        public string FooterDescr { get; set; }
        public string TemplateDescr { get; set; }
    }
}
