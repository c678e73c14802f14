using System;

namespace SelvaRa.Scanner.Tools
{
    /// <summary>
    /// This attribute is applied to class to notify the Initializator
    /// that it should perform Register on this class at assembly
    /// initialization
    /// </summary>

    [AttributeUsage(AttributeTargets.Class)]
    public class NeedRegisterAttribute : Attribute
    {
        /// <summary>
        /// Marker read by Initializator; the class also needs a public static Register method.
        /// </summary>
        public NeedRegisterAttribute()
        {
        }
    }
}
