/*
 * Builds reflection metadata for a type's storable members. MetaType collects each public instance
 * property that carries StoredAttribute into a table keyed by property name. For each property,
 * MetaProperty caches its stored mode and type flags, its DefaultValue, its optional
 * ShouldSerialize method and its TypeConverter, so callers can read, write and decide whether to
 * persist a value without repeating the reflection lookups.
 */
using System;

namespace SelvaRa.Scanner.Tools
{
    using System.Collections;
    using System.ComponentModel;
    using System.Reflection;

	internal class MetaType
	{
		private Type descriptedType;
		private Hashtable properties;

		public MetaType(Type t)
		{
			this.properties = new Hashtable();
			this.descriptedType = t;
			FindAllProperties();
		}

		public Type DescriptedType
		{
			get { return descriptedType; }
		}

		public Hashtable Properties
		{
			get { return properties; }
		}

		private void FindAllProperties()
		{
			// Find all storable properties
			foreach (PropertyInfo pi in
				descriptedType.GetProperties(BindingFlags.Instance | BindingFlags.Public)
				)
			{
				StoredAttribute sa = (StoredAttribute) Attribute.GetCustomAttribute(pi, typeof(StoredAttribute));
				if (sa != null)
				{
					properties.Add(pi.Name, new MetaProperty(pi, sa.StoredMode, sa.StoredType));
				}
			}
		}

		public MetaProperty FindProperty(string name)
		{
			// Returns null for a name that is not a stored property, as the Hashtable indexer does
			// for missing keys.
			return (MetaProperty) properties[name];
		}
	}

	internal class MetaProperty
	{
		private TypeConverter converter;
		private object defaultValue;
		private bool hasDefaultValue;
		private bool hasShouldSerializeMethod;
		private string name;
		private PropertyInfo propertyInfo;
		private MethodInfo shouldSerializeMethod;
		private StoredModes storedMode;
		private StoredTypes storedType;

		public MetaProperty(PropertyInfo info, StoredModes mode, StoredTypes type)
		{
			this.propertyInfo = info;
			this.storedMode = mode;
			this.storedType = type;

			name = propertyInfo.Name;

			DefaultValueAttribute dva =
				(DefaultValueAttribute) Attribute.GetCustomAttribute(propertyInfo, typeof(DefaultValueAttribute));

			if (dva != null)
			{
				hasDefaultValue = true;
				defaultValue = dva.Value;
			}
			else
			{
				hasDefaultValue = false;
			}

			// Looked up on the declaring type with public binding; a missing method leaves the
			// flag false.
			MethodInfo msi = propertyInfo.DeclaringType.GetMethod("ShouldSerialize" + propertyInfo.Name);

			if (msi != null)
			{
				hasShouldSerializeMethod = true;
				shouldSerializeMethod = msi;
			}
			else
			{
				hasShouldSerializeMethod = false;
			}

			// TypeDescriptor supplies the converter registered for the property type.
			converter = TypeDescriptor.GetConverter(propertyInfo.PropertyType);
		}

		public TypeConverter Converter
		{
			get { return converter; }
		}

		public object DefaultValue
		{
			get { return defaultValue; }
		}

		public bool HasDefaultValue
		{
			get { return hasDefaultValue; }
		}

		public bool HasShouldSerializeMethod
		{
			get { return hasShouldSerializeMethod; }
		}

		public string Name
		{
			get { return name; }
		}

		public PropertyInfo PropertyInfo
		{
			get { return propertyInfo; }
		}

		public MethodInfo ShouldSerializeMethod
		{
			get { return shouldSerializeMethod; }
		}

		public StoredModes StoredMode
		{
			get { return storedMode; }
		}

		public StoredTypes StoredType
		{
			get { return storedType; }
		}

		public object GetValue(object obj)
		{
			return propertyInfo.GetValue(obj, null);
		}

		public bool NeedSerialize(object obj, object value)
		{
			// A declared default takes precedence over any ShouldSerialize method: with
			// DefaultValue(false), a value of false is not serialized and true is.
			if (hasDefaultValue)
			{
				return !object.Equals(value, defaultValue);
			}
			else if (!HasShouldSerializeMethod)
			{
				// With neither a default nor a ShouldSerialize method, every value is serialized.
				return true;
			}
			else
			{
				// The ShouldSerialize method is invoked on obj, so obj must be an instance of the
				// declaring type.
				return (bool)shouldSerializeMethod.Invoke(obj, null);
			}
		}

		public void SetValue(object obj, object value)
		{
			propertyInfo.SetValue(obj, value, null);
		}
	}
}
