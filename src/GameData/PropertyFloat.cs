/*
 * Holds a float property value, starting at 0.
 */
using System;

namespace EvriNor.GameData
{
    [Serializable]
    public class PropertyFloat : Property
    {
        public float Value { get; set; }

        public PropertyFloat() : base()
        {
            Value = 0.0f;
        }

        public override object GetObjectValue()
        {
            return Value;
        }

        public override void SetObjectValue(object obj)
        {
            // Unboxing needs a boxed float exactly. A boxed double or int throws
            // InvalidCastException, which is swallowed and leaves Value unchanged, e.g. 1.5f sets
            // Value while 1.5 does not.
            try
            {
                Value = (float)obj;
            }
            catch { }
        }

        public override bool IsEqualTo(Property property)
        {
            // Gives false for null or any non-float Property; otherwise it compares the floats
            // exactly.
            PropertyFloat floatProperty = property as PropertyFloat;
            return floatProperty != null && Value == floatProperty.Value;
        }

        public override bool IsEqualTo(object obj)
        {
            return obj is float && Value == (float)obj;
        }
    }
}
