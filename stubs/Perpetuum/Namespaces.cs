// Stand-in for PerpetuumSoft (not available here): namespaces that the program names only in using directives
// (Reporting.Dom beside Reporting.DOM, Framework.Data); each holds one empty type so those directives compile.
// See README.

namespace PerpetuumSoft.Reporting.Dom
{
    internal static class NamespaceMarker { }
}

namespace PerpetuumSoft.Framework.Data
{
    internal static class NamespaceMarker { }
}
