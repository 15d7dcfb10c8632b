/*
 * Describes a color-typed property format. It holds the default color, compares color values, and
 * creates a matching PropertyColor value object. Editor attributes are handed out from one shared
 * static array.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.GameData
{
    [Serializable]
    public class FormatPropertyColor : FormatProperty
    {
        public override Type Type { get { return typeof(TORMERENColor); } }

        /// <summary>
        /// An XmlIgnore wrapper around the DefaultColor field; the grid edits this property, while
        /// XML stores the field.
        /// </summary>
        [XmlIgnore]
        [Description("The initial value to set new object instances to.")]
        [DisplayName("Default Value")]
        public TORMERENColor DefaultValue
        {
            get { return DefaultColor; }
            set { DefaultColor = value; }
        }

        [Browsable(false)]
        public TORMERENColor DefaultColor;

        public override bool AreObjectValuesEqual(object obj1, object obj2)
        {
            // Both arguments must be colors; a null or a value of another type on either side
            // gives false.
            return (obj1 is TORMERENColor && obj2 is TORMERENColor && ((TORMERENColor)obj1).Equals(obj2));
        }

        public override object GetDefaultValue()
        {
            return DefaultValue;
        }

        public override Property CreateProperty()
        {
            return new PropertyColor();
        }

        public FormatPropertyColor()
        {
            // New formats default to a color with all four components at 1.
            DefaultColor = new TORMERENColor(1f, 1f, 1f, 1f);
        }

        /// <summary>
        /// One static array is shared by every instance, so callers must not change its elements.
        /// </summary>
        static Attribute[] s_attributes = new Attribute[] { new ListFeelAttribute(), new ColorLookAttribute() };
        public override Attribute[] GetAttributes()
        {
            return s_attributes;
        }
    }
}
