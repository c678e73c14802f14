/*
 * Marks a property for MetaType to remember. It carries a stored mode and a stored type, which
 * default to StoredModes.Value and StoredTypes.All when not given.
 */
using System;

namespace SelvaRa.Localize
{
	[AttributeUsage(AttributeTargets.Property)]
	public class StoredAttribute : Attribute
	{
		private StoredModes storedMode;
		private StoredTypes storedType;

		public StoredAttribute() 
		{
			this.storedType = StoredTypes.All;
			storedMode = StoredModes.Value;
		}

		public StoredAttribute(StoredModes storedMode) 
		{
			this.storedType = StoredTypes.All;
			this.storedMode = StoredModes.Value;
			// The defaults are assigned first and then overridden by whichever arguments are
			// supplied.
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
	}
}
