/*
 * Abstract definition of a typed property. It holds an ID, a name used to generate code, a display
 * name, a tooltip and the creator. Subclasses supply the value type, the default value, equality
 * of raw values, the matching Property value holder and optional editor attributes. The XmlInclude
 * list lets XmlSerializer write and read the listed subclasses through this base type, so a new
 * subclass must be added there to load and save.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using EvriNor.FlowCharts;

namespace EvriNor.GameData
{
    [Serializable]
    [XmlInclude(typeof(FormatPropertyColor))]
    [XmlInclude(typeof(FormatCollectionItem))]
    [XmlInclude(typeof(FormatPropertyCollection))]
    [XmlInclude(typeof(FormatPropertyString))]
    [XmlInclude(typeof(FormatPropertyFloat))]
    [XmlInclude(typeof(FormatPropertyInt))]
    [XmlInclude(typeof(FormatPropertyReference))]
    [XmlInclude(typeof(FormatPropertyBool))]
    [XmlInclude(typeof(FormatPropertyUint))]
    [XmlInclude(typeof(FormatPropertyEnum))]
    public abstract class FormatProperty : ICloneable
    {
        [Browsable(false)]
        public Guid ID { get; set; }

        [Identifier, SortedProperty(10), DisplayName("Property Name"), Description("The string to use for generating the name of the property in code files.")]
        public string PropertyName { get; set; }

        [DisplayName("Display Name"), SortedProperty(20), Description("The text displayed to the user in tools.")]
        public string DisplayName { get; set; }

        [SortedProperty(30) , Description("The tooltip shown to the user describing how the proptery is used.")]
        public string Description { get; set; }

        [Browsable(false)]
        public abstract Type Type { get; }

        /// <summary>
        /// Not serialized; subclasses may override the Value default.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public virtual PropertyType PropertyType => PropertyType.Value;

        [Browsable(false)]
        public string CreatedBy { get; set; }

        public FormatProperty()
        {
            PropertyName = string.Empty;
            DisplayName = string.Empty;
            Description = string.Empty;
        }

        public abstract object GetDefaultValue();
        public abstract bool AreObjectValuesEqual(object obj1, object obj2);
        public abstract Property CreateProperty();

        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Shallow copy, so the clone keeps the same ID Guid.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Null means no extra attributes; the bool and reference formats return shared static
        /// arrays.
        /// </summary>
        public virtual Attribute[] GetAttributes()
        {
            return null;
        }
    }
}
