using System.Drawing;
using Aga.Controls.Tree;

namespace SelvaRa.TreeHelper
{
    /// <summary>
    /// A node of the program's trees: Id is the row's id text (Oid derives from it), Nbr and Descr
    /// are shown in the columns. Tag may hold a connection that overrides the current one.
    /// </summary>
    public class BaseNode : Node
    {
        public string Nbr { get; set; }
        public string Descr { get; set; }
        public Color BgColor { get; set; } = Color.Empty;
        public Color TextColor { get; set; } = Color.Empty;
        /// <summary>Bound by columns that show nothing.</summary>
        public string NullString => null;

        public BaseNode() { }
        public BaseNode(string id) { Id = id; }
    }
}
