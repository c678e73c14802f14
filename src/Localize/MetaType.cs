using System;
using System.Collections;
using System.Reflection;

namespace SelvaRa.Localize
{
	/// <summary>
	/// Descriptor of a type. 
	/// It just remembers all properties marked as stored.
	/// </summary>
	internal class MetaType
	{
		private Type descriptedType;

		private Hashtable properties;
			
		/// <summary>
		/// Only public instance properties marked with StoredAttribute are collected.
		/// </summary>
		public MetaType(Type t)
		{
			this.properties = new Hashtable();

			this.descriptedType = t;

			this.FindAllProperties();
		}

		public Type DescriptedType
		{
			get 
			{
				return this.descriptedType;
			}
		}

		public Hashtable Properties
		{
			get 
			{
				return this.properties;
			}
		}


		/// <summary>
		/// Find all public instance properties of the type, which can be 
		/// serialized, and remember them.
		/// </summary>
		private void FindAllProperties()
		{
			foreach (PropertyInfo pi in this.descriptedType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				StoredAttribute storeAttr = (StoredAttribute) Attribute.GetCustomAttribute(pi, typeof(StoredAttribute));

				if (storeAttr == null)
					continue;

				// Add throws if two properties share a name, as with a hiding property in a
				// derived type.
				this.properties.Add(pi.Name, new MetaProperty(pi, storeAttr.StoredMode, storeAttr.StoredType));
			}
		}

		public MetaProperty FindProperty(string name)
		{
			return (MetaProperty) this.properties[name];
		}
	}
}
