/*
 * Adds no members to BaseNode; only its type sets such nodes apart.
 */
namespace SelvaRa.TreeHelper
{
    public class ExamNode : BaseNode
    {
    }
}
