/*
 * Converts enum values to and from the text of their Description attribute, so property grids show
 * readable names. m_enumType drives both directions and is set only by the Type constructor. The
 * parameterless constructor leaves it null. String text that matches no Description falls back to
 * parsing the member name or number.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace EvriNor
{
    [Serializable]
    public class EnumDisplay : EnumConverter
    {
        private Type m_enumType;

        public EnumDisplay() : base(null)
        {
            
        }

        public EnumDisplay(Type type) : base(type)
        {
            m_enumType = type;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return destType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            // Enum.GetName gives null for a value with no named member, e.g. an out-of-range
            // number, and such values are shown through ToString.
            string name = Enum.GetName(m_enumType, value);
            if (string.IsNullOrEmpty(name))
            {
                return value.ToString();
            }

            // A member with no Description attribute is shown by its plain name.
            FieldInfo fieldInfo = m_enumType.GetField(name);
            DescriptionAttribute descriptionAttribute = (DescriptionAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute));
            if (descriptionAttribute != null)
            {
                return descriptionAttribute.Description;
            }
            else
            {
                return value.ToString();
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            return ConvertStringToEnum(m_enumType, value);
        }

        /// <summary>
        /// Matching against each public field's Description is exact and case-sensitive. The enum's
        /// instance value field has no Description and is skipped. If no Description matches,
        /// Enum.Parse reads the text as a member name or number and throws ArgumentException if it
        /// is neither. A value that is not a string throws InvalidCastException.
        /// </summary>
        public static object ConvertStringToEnum(Type type, object value)
        {
            foreach (FieldInfo fieldInfo in type.GetFields())
            {
                DescriptionAttribute descriptionAttribute = (DescriptionAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute));
                if (descriptionAttribute != null)
                {
                    if ((string)value == descriptionAttribute.Description)
                    {
                        return Enum.Parse(type, fieldInfo.Name);
                    }
                }
            }
            return Enum.Parse(type, (string)value);// if not found, just try parsing from value rather than description
        }

    }
}
