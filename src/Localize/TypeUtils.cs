/*
 * Provides reflection helpers: converting a value to a requested type, cached lookups of types by
 * name and of MetaType descriptors, and finding the item properties that a list or list source
 * exposes. Both caches are static hashtables that are read without a lock and written under one.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Collections;
using SelvaRa.Scanner.Tools;

namespace SelvaRa.Localize
{
	/// <summary>
	/// Helper functions for type work
	/// </summary>
	public class TypeUtils
	{
		private TypeUtils()
		{
		}

		static TypeUtils()
		{
			typesList = new Hashtable();
			metaTypes = new Hashtable();
		}

		#region public static functions

		/// <summary>
		/// Cast value to the destination type
		/// </summary>
		public static object CastType(object value, Type destinationType)
		{
			if (value == null)
				return null;

			if (value.GetType() == destinationType)
				return value;

			if (value.GetType().IsSubclassOf(destinationType))
				return value;

			// Example: the string "12" with destination int is neither the same type nor a
			// subclass, so Int32Converter converts it from string to 12. Exceptions from the
			// converter or from Convert.ChangeType reach the caller.
			TypeConverter conv = System.ComponentModel.TypeDescriptor.GetConverter(destinationType);
			if (conv != null)
			{
				if (conv.CanConvertFrom(value.GetType()))
					return conv.ConvertFrom(value);
			}

			if (!(value is IConvertible))
				return null;

			object newValue = System.Convert.ChangeType(value, destinationType);

			// A result that is neither the destination type nor a subclass of it is rejected as
			// null.
			if (newValue.GetType().IsSubclassOf(destinationType))
				return newValue;

			if (newValue.GetType() != destinationType)
				return null;

			return newValue;
		}

		#endregion

		#region internal static functions

		internal static MetaType FindMetaType(Type type)
		{
			if (metaTypes.ContainsKey(type))
				return (MetaType) metaTypes[type];

			// The descriptor is built outside the lock. If another thread stored one first, that
			// instance is returned instead, so all callers share one descriptor per type.
			MetaType lmt = new MetaType(type);
			lock (metaTypes)
			{
				if (!metaTypes.ContainsKey(type))
					metaTypes.Add(type, lmt);
				else
					lmt = (MetaType) metaTypes[type];
			}

			return lmt;
		}

		#endregion

		public static Type FindType(string typeName)
		{
			if (typesList.ContainsKey(typeName))
				return (Type) typesList[typeName];

			// Failed lookups are not cached, so a type from an assembly loaded later can still be
			// found.
			Type type = FindTypeInternal(typeName);
			// We shant cache null values
			if (type == null)
				return type;

			lock (typesList)
			{
				if (!typesList.ContainsKey(typeName))
					typesList.Add(typeName, type);
				else
					type = (Type) typesList[typeName];
			}

			return type;
		}

		#region private static methods

		private static Type FindTypeInternal(string typeName)
		{
			Type type = Type.GetType(typeName);
			if (type == null)
			{
				// When Type.GetType fails, every loaded assembly is searched and the first one
				// that defines the name wins.
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					type = a.GetType(typeName);
					if (type != null)
						return type;
				}
			}

			return type;
		}

		public static PropertyDescriptorCollection GetListItemProperties(object obj)
		{
			object o = null;
			if (obj is IListSource)
				o = ((IListSource) obj).GetList();
			else
				o = obj;

			// Checks run in order: an array gives its element type's properties, an ITypedList
			// gives its own, and a non-empty IList gives its first item's. An empty list falls
			// through to the indexer search.
			if (o != null)
			{
				if (typeof(Array).IsAssignableFrom(o.GetType()))
					return TypeDescriptor.GetProperties(o.GetType().GetElementType());
				if (o is ITypedList)
					return ((ITypedList) o).GetItemProperties(null);
				if (o is IList)
				{
					IList list = (IList) o;
					if (list.Count > 0)
						return TypeDescriptor.GetProperties(list[0]);
				}

				// lets find some indexers
				foreach (PropertyInfo pi in o.GetType().GetProperties())
				{
					// A public Item indexer typed more narrowly than object supplies the item
					// type. If there is none, or obj is null, an empty collection is returned.
					if (pi.Name != "Item")
						continue;

					if (pi.PropertyType == typeof(object))
						continue;

					return TypeDescriptor.GetProperties(pi.PropertyType);
				}
			}
			return new PropertyDescriptorCollection(null);
		}
		#endregion

		#region private static fields

		private static Hashtable metaTypes;
		private static Hashtable typesList;

		#endregion
	}
}
