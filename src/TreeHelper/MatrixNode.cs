namespace SelvaRa.TreeHelper
{
    /// <summary>A question matrix of a bank subject.</summary>
    public class MatrixNode : BaseNode
    {
        public MatrixNode() { }
        public MatrixNode(string id) : base(id) { }

        public string NoOfQuestion { get; set; }
    }
}
