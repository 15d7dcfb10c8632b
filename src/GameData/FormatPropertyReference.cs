/*
 * Defines a Guid reference property. DataType picks the kind of game data to reference, and the
 * DefaultValue editor filters its choices by the property named "DataType". It creates
 * PropertyReference value holders and gives button-style editor attributes.
 */
using System;
using System.ComponentModel;
using EvriNor.FlowCharts;

namespace EvriNor.GameData
{
    [Serializable]
    public class FormatPropertyReference : FormatProperty
    {
        public override Type Type => typeof(Guid);

        [SortedProperty(100), FormatDataTypeReference, Description("The type of data to reference."), DisplayName("Data Type")]
        public Guid DataType { get; set; }

        [GameDataReference, SortedProperty(110), DynamicGameDataFilteredByDataType("DataType"), EditButtonFeel(), ButtonSettings("...", false), Description("The initial value to set new object instances to."), DisplayName("Default Value")]
        public Guid DefaultValue { get; set; }

        public override object GetDefaultValue()
        {
            return DefaultValue;
        }

        public override bool AreObjectValuesEqual(object obj1, object obj2)
        {
            // Both values must be boxed Guids with equal values; null or other types give false.
            return obj1 is Guid && obj2 is Guid && (Guid)obj1 == (Guid)obj2;
        }

        public FormatPropertyReference() : base()
        {
            DefaultValue = Guid.Empty;
        }

        public override Property CreateProperty()
        {
            return new PropertyReference();
        }

        public override Attribute[] GetAttributes()
        {
            return s_attributes;
        }

        /// <summary>
        /// Same editor attributes as on DefaultValue, without the data type filter. One static
        /// array is shared by every instance.
        /// </summary>
        static Attribute[] s_attributes = new Attribute[]
        {
            new EvriNor.GameDataReferenceAttribute(),
            new EvriNor.EditButtonFeelAttribute(),
            new EvriNor.ButtonSettingsAttribute("...", false)
        };
    }

}
