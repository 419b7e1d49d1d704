/*
 * Adds GetAttribute to every enum value. Reflection finds the field whose name matches the value's
 * ToString text and returns the first EnumAttribute declared on it, or null when the field has
 * none.
 */
using System;

namespace ExtendedEnums
{
    public static class EnumExtension
    {
        public static EnumAttribute GetAttribute(this Enum value)
        {
            // get the field using reflection
            System.Reflection.FieldInfo fieldInfo = value.GetType().GetField(value.ToString());

            // retrieve the custom attributes
            EnumAttribute[] attributes = (EnumAttribute[])fieldInfo.GetCustomAttributes(typeof(EnumAttribute), false);

            if (attributes.Length == 0)
                return null;

            return attributes[0];
        }
    }
}
