namespace SelvaRa.TreeHelper
{
    /// <summary>A shuffled paper.</summary>
    public class SwapPaperNode : EPaperNode
    {
    }
}
