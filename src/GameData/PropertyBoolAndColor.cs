/*
 * Two typed property values, a bool and an TORMERENColor. Each exposes its value as an object and
 * can be compared against another Property or a raw object. Setting from an object never throws: a
 * value of the wrong type leaves the current value unchanged.
 */
using System;

namespace EvriNor.GameData
{
    //============================================
    // PropertyBool
    //============================================
    [Serializable]
    public class PropertyBool : Property
    {
        public Boolean Value { get; set; }

        public PropertyBool()
        {
            Value = false;
        }

        public override object GetObjectValue()
        {
            return Value;
        }

        public override void SetObjectValue(Object obj)
        {
            try
            {
                // The unboxing cast throws for null or any non-Boolean, and the empty catch drops
                // that exception, so Value keeps its old setting.
                Value = (Boolean)obj;
            }
            catch
            { }
        }


        public override Boolean IsEqualTo(Property property)
        {
            PropertyBool p = property as PropertyBool;
            // A Property of another class, or null, compares as not equal.
            return ((p != null) && (Value == p.Value));
        }

        public override Boolean IsEqualTo(Object obj)
        {
            // Only a boxed Boolean can match; any other object returns false rather than throwing.
            if (obj is Boolean)
            {
                return Value == (Boolean)obj;
            }

            return false;
        }
    }


    //============================================
    // PropertyColor
    //============================================
    [Serializable]
    public class PropertyColor : Property
    {
        public TORMERENColor Value { get; set; }

        public PropertyColor()
        {
            Value = new TORMERENColor();
        }

        public override object GetObjectValue()
        {
            return Value;
        }

        public override void SetObjectValue(Object obj)
        {
            // Any object that is not an TORMERENColor, including null, is ignored.
            if (obj is TORMERENColor)
            {
                Value = (TORMERENColor)obj;
            }
        }

        public override Boolean IsEqualTo(Property property)
        {
            PropertyColor p = property as PropertyColor;
            return ((p != null) && (Value == p.Value));
        }

        public override Boolean IsEqualTo(Object obj)
        {
            if (obj is TORMERENColor)
            {
                return Value.Equals(obj as TORMERENColor);
            }

            return false;
        }
    }
}
