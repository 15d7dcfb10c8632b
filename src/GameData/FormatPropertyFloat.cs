/*
 * Defines a float property: it starts with a default of 0, creates PropertyFloat value holders and
 * adds no editor attributes.
 */
using System;
using System.ComponentModel;

namespace EvriNor.GameData
{
    [Serializable]
    public class FormatPropertyFloat : FormatProperty
    {
        public override Type Type => typeof(float);

        [DisplayName("Default Value"), Description("The initial value to set new object instances to.")]
        public float DefaultValue { get; set; }

        public override object GetDefaultValue()
        {
            return DefaultValue;
        }

        public override bool AreObjectValuesEqual(object obj1, object obj2)
        {
            // Exact comparison of boxed floats only: a boxed double 1.0 fails the type check, and
            // NaN compared with NaN gives false.
            return obj1 is float && obj2 is float && (float)obj1 == (float)obj2;
        }

        public FormatPropertyFloat() : base()
        {
            DefaultValue = 0.0f;
        }
  
        public override Property CreateProperty()
        {
            return new PropertyFloat();
        }
    }

}
