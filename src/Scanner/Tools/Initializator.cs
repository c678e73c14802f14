/*
 * Runs registration hooks: for types marked NeedRegister, the public static Register method is
 * invoked, and types without one are skipped.
 */
using System;
using System.Reflection;

namespace SelvaRa.Scanner.Tools
{
	public class Initializator
	{
		private Initializator()
		{
		}

		private static void ForceInitialize()
		{
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				InitializeAssembly(a);
			}
		}

		public static void InitializeAssembly(Assembly a)
		{
			foreach(Type t in a.GetTypes())
			{
				if (t.GetCustomAttributes(typeof(NeedRegisterAttribute), false).Length > 0)
				{
					MethodInfo mi = t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static);

					if (mi != null)
					{
						// Invoked statically with no arguments, so Register must take no
						// parameters.
						mi.Invoke(null, null);
					}
				}
			}
		}
	}
}
