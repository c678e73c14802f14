/*
 * Marker attribute with no data, allowed on constructors and properties.
 */
using System;

namespace SelvaRa.Scanner.Tools
{
    [AttributeUsage(AttributeTargets.Constructor| AttributeTargets.Property)]
    public class EntityPropertyAttribute : Attribute
    {
        public EntityPropertyAttribute()
        {
        }
    }
}
