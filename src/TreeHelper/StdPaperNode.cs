namespace SelvaRa.TreeHelper
{
    /// <summary>A standard paper.</summary>
    public class StdPaperNode : EPaperNode
    {
    }
}
