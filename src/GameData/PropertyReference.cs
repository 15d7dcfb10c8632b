/*
 * Holds a property value that refers to another object by Guid. It can be set and compared through
 * the general object-based Property members.
 */
using System;

namespace EvriNor.GameData
{
    [Serializable]
    public class PropertyReference : Property
    {
        /// <summary>
        /// Guid value of the referenced object
        /// </summary>
        public Guid Value { get; set; }

        public PropertyReference()
        {
            // Guid.Empty marks a reference that has not been set.
            Value = Guid.Empty;
        }

        #region Overriden Member Functions

        public override object GetObjectValue()
        {
            return Value;
        }

        public override void SetObjectValue(object obj)
        {
            try
            {
                // Unboxing anything other than a boxed Guid, null included, throws inside the try;
                // the catch then leaves the old Value unchanged.
                Value = (Guid)obj;
            }
            catch { }
        }

        public override bool IsEqualTo(Property property)
        {
            PropertyReference pRef = property as PropertyReference;
            // Gives false for a null argument or any other property type.
            return pRef != null && Value == pRef.Value;
        }

        public override bool IsEqualTo(object obj)
        {
            // Matches only a boxed Guid equal to Value.
            return obj is Guid && Value == (Guid)obj;
        }

        #endregion
    }
}
