/*
 * Abstract value holder for one property. Subclasses store a typed value, expose it boxed through
 * GetObjectValue and SetObjectValue, and compare it with another Property or a raw object. The
 * XmlInclude list lets the listed subclasses save and load through this base type.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.GameData
{
    [Serializable]
    [XmlInclude(typeof(PropertyBool))]
    [XmlInclude(typeof(PropertyFloat))]
    [XmlInclude(typeof(PropertyString))]
    [XmlInclude(typeof(PropertyUint))]
    [XmlInclude(typeof(PropertyCollection))]
    [XmlInclude(typeof(PropertyCollectionItem))]
    [XmlInclude(typeof(PropertyColor))]
    [XmlInclude(typeof(PropertyEnum))]
    [XmlInclude(typeof(PropertyInt))]
    [XmlInclude(typeof(PropertyReference))]
    public abstract class Property : ICloneable
    {
        [Browsable(false)]
        public Guid FormatReference { get; set; }

        [Browsable(false), XmlIgnore]
        public virtual PropertyType PropertyType => PropertyType.Value;

        public abstract object GetObjectValue();
        public abstract void SetObjectValue(object obj);
        public abstract bool IsEqualTo(Property property);
        public abstract bool IsEqualTo(object obj);

        public virtual object Clone()
        {
            // A shallow copy, so reference-typed values stay shared.
            return MemberwiseClone();
        }

        public override string ToString()
        {
            // Shows the value's text, or the type name when the value is null.
            object value = GetObjectValue();
            if (value != null)
            {
                return value.ToString();
            }
            return base.ToString();
        }
    }
}
