// Stand-in for Aspose.Words.Layout (not available here): the program only names the namespace; nothing in it is used. See README.
namespace Aspose.Words.Layout
{
    /// <summary>Makes the namespace exist for the program's using directive.</summary>
    internal static class NamespaceAnchor { }
}
