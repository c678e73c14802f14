/*
 * Caches reflection data for one property: its default value, an optional ShouldSerialize method,
 * a type converter, and the stored mode and type it was given. MetaType creates one for each
 * public instance property that carries StoredAttribute. NeedSerialize uses the cached default or
 * method to decide whether a value must be written. GetValue and SetValue reach the property by
 * reflection.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace SelvaRa.Localize
{
	/// <summary>
	/// Information about a property.
	/// </summary>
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

			this.name = this.propertyInfo.Name;

			DefaultValueAttribute defaultAttr = (DefaultValueAttribute) Attribute.GetCustomAttribute(propertyInfo, typeof(DefaultValueAttribute));

			if (defaultAttr != null)
			{
				this.hasDefaultValue = true;
				this.defaultValue = defaultAttr.Value;
			}
			else
			{
				this.hasDefaultValue = false;
			}

			// The method is looked up by name on the declaring type, and this GetMethod overload
			// matches only public methods.
			MethodInfo shouldSerializeMethod = this.propertyInfo.DeclaringType.GetMethod("ShouldSerialize" + this.propertyInfo.Name);
			if (shouldSerializeMethod != null)
			{
				this.hasShouldSerializeMethod = true;
				this.shouldSerializeMethod = shouldSerializeMethod;
			}
			else
			{
				this.hasShouldSerializeMethod = false;
			}

			this.converter = System.ComponentModel.TypeDescriptor.GetConverter(this.propertyInfo.PropertyType);
		}

		public TypeConverter Converter
		{
			get 
			{
				return this.converter;
			}
		}

		public object DefaultValue
		{
			get 
			{
				return this.defaultValue;
			}
		}

		public bool HasDefaultValue
		{
			get 
			{
				return this.hasDefaultValue;
			}
		}

		public bool HasShouldSerializeMethod
		{
			get 
			{
				return this.hasShouldSerializeMethod;
			}
		}

		public string Name
		{
			get 
			{
				return this.name;
			}
		}

		public PropertyInfo PropertyInfo
		{
			get 
			{
				return this.propertyInfo;
			}
		}
		
		public MethodInfo ShouldSerializeMethod
		{
			get 
			{
				return this.shouldSerializeMethod;
			}
		}

		public StoredModes StoredMode
		{
			get 
			{
				return this.storedMode;
			}
		}

		public StoredTypes StoredType
		{
			get 
			{
				return this.storedType;
			}
		}

		public object GetValue(object obj)
		{
			return this.propertyInfo.GetValue(obj, null);
		}

		public bool NeedSerialize(object obj, object value)
		{
			// A DefaultValueAttribute takes precedence; when it is present, the ShouldSerialize
			// method is never consulted. Example: with default false, value false gives false and
			// value true gives true.
			if (this.hasDefaultValue)
			{
				return !object.Equals(value, this.defaultValue);
			}
			if (!HasShouldSerializeMethod)
			{
				// With neither a default nor a method, every value is serialized.
				return true;
			}
			return (bool) this.shouldSerializeMethod.Invoke(obj, null);
		}

		public void SetValue(object obj, object value)
		{
			this.propertyInfo.SetValue(obj, value, null);
		}		
	}
}
