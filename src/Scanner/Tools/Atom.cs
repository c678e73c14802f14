/*
 * Gives objects a reflection-based Clone that builds a new instance of the runtime type through
 * its parameterless constructor and copies only the public instance properties tagged with
 * StoredAttribute whose StoredType has the Copy flag set. StoredAttribute carries the mode and
 * type flags read here and by MetaType.
 */
using System;
using System.Reflection;
using System.ComponentModel;

namespace SelvaRa.Scanner.Tools
{
	public class Atom:ICloneable
	{
		#region Ctor

		public Atom()
		{
		}
		#endregion

		#region Methods
		public virtual object Clone()
		{
			Type ot = this.GetType();
			// Derived types need a public parameterless constructor; without one GetConstructor
			// returns null and the Invoke call throws.
			object o = ot.GetConstructor(new Type[0]).Invoke(null);

			foreach(PropertyInfo pi in ot.GetProperties(BindingFlags.Instance |BindingFlags.Public))
			{
				StoredAttribute sa = (StoredAttribute)Attribute.GetCustomAttribute(pi, typeof(StoredAttribute));

				if (sa != null)
				{
					object oldValue = pi.GetValue(this,null);

					if ((sa.StoredType & StoredTypes.Copy) != 0)
					{
						DefaultValueAttribute dva = 
							(DefaultValueAttribute) Attribute.GetCustomAttribute(pi,typeof(DefaultValueAttribute));

						if (dva != null)
						{
							object defaultValue = dva.Value;

							// Values equal to the declared default are skipped, so the new
							// instance keeps its own value for them.
							if (object.Equals(oldValue,defaultValue))
							{
								continue;
							}
						}
						
						// An optional public ShouldSerializeName method on the runtime type can
						// veto the copy; when it returns false the property keeps its constructed
						// value.
						MethodInfo msi = GetType().GetMethod("ShouldSerialize" + pi.Name);

						if ((msi == null) || ((bool)msi.Invoke(this,null)))
						{
							if (oldValue == null)
							{
								pi.SetValue(o, oldValue, null);
							}
							else if (!(oldValue is ICloneable))
							{
								pi.SetValue(o, oldValue, null);
							}
							else
							{
								// ICloneable values are cloned so the copy does not share them;
								// other reference values end up shared by both objects.
								pi.SetValue(o, ((ICloneable)oldValue).Clone(), null);
							}
						}
					}
				}
			}

			return o;
		}
		#endregion
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class StoredAttribute:Attribute
	{
		StoredModes storedMode;
		StoredTypes storedType;

		public StoredAttribute()
		{
			storedType = StoredTypes.All;
			storedMode = StoredModes.Value;
		}

		public StoredAttribute(StoredModes storedMode)
		{
			storedType = StoredTypes.All;
			this.storedMode = StoredModes.Value;

			this.storedMode = storedMode;
		}

		public StoredAttribute(StoredModes storedMode, StoredTypes storedType)
		{
			this.storedType = StoredTypes.All;
			this.storedMode = StoredModes.Value;

			this.storedType = storedType;
			this.storedMode = storedMode;
		}

		public StoredModes StoredMode
		{
			get { return storedMode; }
		}

		public StoredTypes StoredType
		{
			get { return storedType; }
		}
	}
}
