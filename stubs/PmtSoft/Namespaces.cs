// Stand-in for the PmtSoft UI kit (not available here): the kit's namespaces that the program names only in usings. See README.
namespace PmtSoft.Utilities { internal static class NamespaceMarker { } }
namespace PmtSoft.Windows.Forms.CtlGridView { internal static class NamespaceMarker { } }
