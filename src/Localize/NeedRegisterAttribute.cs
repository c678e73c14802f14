/*
 * Marks classes whose public static Register method Initializator.InitializeAssembly invokes.
 */
using System;

namespace SelvaRa.Localize
{
	[AttributeUsage(AttributeTargets.Class)]
	public class NeedRegisterAttribute : Attribute
	{
		public NeedRegisterAttribute() 
		{
		}
	}

}
