/*
 * Scans assemblies by reflection for classes marked with NeedRegisterAttribute and invokes each
 * such class's public static parameterless Register method.
 */
using System;
using System.Reflection;

namespace SelvaRa.Localize
{
	public class Initializator
	{
		private Initializator() 
		{
		}

		static void ForceInitialize()
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				InitializeAssembly(a);
		}

		public static void InitializeAssembly(Assembly a) 
		{
			foreach (Type t in a.GetTypes())
			{
				// The false argument ignores inherited attributes, so only classes marked directly
				// qualify.
				if (t.GetCustomAttributes(typeof(NeedRegisterAttribute), false).Length == 0)
					continue;

				MethodInfo mi = t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static);
				if (mi != null) 
					mi.Invoke(null, null);
			}
		}
	}
}
