/*
 * Declares two marker attributes: one tags constructors with an AutoConstructorKind that defaults
 * to Special, the other tags a constructor parameter with the name of a property meant to supply
 * its value.
 */
using System;
using SelvaRa.Scanner.Tools.GraphicTools;

namespace SelvaRa.Scanner.Tools
{

	[AttributeUsage(AttributeTargets.Constructor)]
	public class AutoConstructorAttribute:Attribute
	{
		AutoConstructorKind kind;

		public AutoConstructorAttribute()
		{
			this.kind = AutoConstructorKind.Special;
		}

		public AutoConstructorAttribute(AutoConstructorKind kind)
		{
			this.kind = AutoConstructorKind.Special;
			this.kind = kind;
		}

		public AutoConstructorKind Kind
		{
			get { return (kind); }
		}
	}

    [AttributeUsage(AttributeTargets.Parameter)]
    public class ConstructorParamAttribute : Attribute
    {
        string sourceProperty;
		
		/// <summary>
		/// The name is kept as given; nothing here checks that such a property exists.
		/// </summary>
		public ConstructorParamAttribute(string sourceProperty)
        {
            this.sourceProperty = sourceProperty;
        }
        
        public string SourceProperty
        {
            get
            {
                return sourceProperty;
            }
        }
    }
}
