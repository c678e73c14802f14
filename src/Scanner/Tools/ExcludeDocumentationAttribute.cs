/*
 * Marker attribute without data, applied to its own class.
 */
using System;

namespace SelvaRa.Scanner.Tools
{
	[ExcludeDocumentation]
	public partial class ExcludeDocumentationAttribute: Attribute
	{
		#region Ctor

		public ExcludeDocumentationAttribute()
		{
		}

		#endregion
	}
}
