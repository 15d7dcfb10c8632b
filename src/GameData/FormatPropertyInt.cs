/*
 * Defines an Int32 property: it starts with a default of 0, creates PropertyInt value holders and
 * adds no editor attributes, so GetAttributes returns the base null.
 */
using System;
using System.ComponentModel;

namespace EvriNor.GameData
{
    [Serializable]
    public class FormatPropertyInt : FormatProperty
    {
        public override Type Type => typeof(Int32);

        [DisplayName("Default Value"), Description("The initial value to set new object instances to.")]
        public Int32 DefaultValue { get; set; }

        public override object GetDefaultValue()
        {
            return DefaultValue;
        }

        public override bool AreObjectValuesEqual(object obj1, object obj2)
        {
            // Both values must be boxed Int32, e.g. (5, 5) is true, while (5, 5L) is false because
            // a long fails the check.
            return obj1 is Int32 && obj2 is Int32 && (Int32)obj1 == (Int32)obj2;
        }

        public FormatPropertyInt() : base()
        {
            DefaultValue = 0;
        }

        public override Property CreateProperty()
        {
            return new PropertyInt();
        }
    }

}
