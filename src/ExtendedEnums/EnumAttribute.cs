/*
 * Marker attribute, at most one per field, read back by EnumExtension.GetAttribute.
 */
using System;

namespace ExtendedEnums
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class EnumAttribute : Attribute
    {        
        public EnumAttribute()
            : base() { }
    }
}
