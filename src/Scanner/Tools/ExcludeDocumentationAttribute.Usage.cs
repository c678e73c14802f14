using System;
using System.Linq;

namespace SelvaRa.Scanner.Tools
{
    /// <summary>
    /// Carries no data; it is only a marker, and it can be applied to any target.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class ExcludeDocumentationAttribute : Attribute
    {
    }
}
