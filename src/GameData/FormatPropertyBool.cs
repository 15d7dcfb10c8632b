/*
 * Defines a bool property: it reports bool as its value type, creates PropertyBool value holders,
 * starts with a default of false and gives check box attributes for editor display.
 */
using System;
using System.ComponentModel;

namespace EvriNor.GameData
{
    [Serializable]
    public class FormatPropertyBool : FormatProperty
    {
        public override Type Type => typeof(bool);

        [DisplayName("Default Value"), Description("The initial value to set new object instances to.")]
        public bool DefaultValue { get; set; }

        public override object GetDefaultValue()
        {
            return DefaultValue;
        }

        public override bool AreObjectValuesEqual(object obj1, object obj2)
        {
            // Both arguments must be boxed bools, so null or any other type gives false, e.g.
            // (true, 1) is false.
            return obj1 is bool && obj2 is bool && (bool)obj1 == (bool)obj2;
        }

        public FormatPropertyBool() : base()
        {
            DefaultValue = false;
        }
        
        public override Property CreateProperty()
        {
            return new PropertyBool();
        }

        public override Attribute[] GetAttributes()
        {
            return s_attributes;
        }

        /// <summary>
        /// One static array is shared by every instance, and GetAttributes returns this same array
        /// each time.
        /// </summary>
        static Attribute[] s_attributes = new Attribute[]
        {
            new EvriNor.CheckBoxFeelAttribute(),
            new EvriNor.CheckBoxLookAttribute()
        };
    }

}
