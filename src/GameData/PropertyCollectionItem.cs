/*
 * One item of a PropertyCollection: the item's own properties, held as an ordered list.
 * Comparison is property by property in order, Clone copies every property, and SetObjectValue
 * ignores any value that isn't such a list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvriNor.GameData
{
    [Serializable]
    public class PropertyCollectionItem : Property
    {
        /// <summary>
        /// The order of this list matters: IsEqualTo compares the lists position by position, and
        /// Clone keeps the same order.
        /// </summary>
        public List<Property> Value { get; set; }

        public PropertyCollectionItem()
        {
            Value = new List<Property>();
        }

        public override object GetObjectValue()
        {
            return Value;
        }

        public override void SetObjectValue(object obj)
        {
            // The list is stored by reference, not copied, so this item and the caller then share
            // one list. Null or any other type leaves Value as it was.
            List<Property> pList = obj as List<Property>;
            if (pList != null)
            {
                Value = pList;
            }
        }

        public override bool IsEqualTo(Property property)
        {
            PropertyCollectionItem item = property as PropertyCollectionItem;
            // This override compares only the two Value lists, and only another
            // PropertyCollectionItem can match.
            return item != null && IsValueEqualToPropertyList(item.Value);
        }

        public override bool IsEqualTo(object obj)
        {
            List<Property> pList = obj as List<Property>;
            return pList != null && IsValueEqualToPropertyList(pList);
        }

        [Browsable(false)]
        public override PropertyType PropertyType
        {
            get { return EvriNor.GameData.PropertyType.CollectionItem; }
        }

        private bool IsValueEqualToPropertyList(List<Property> propertyList)
        {
            // A null list on either side counts as unequal, even when both are null. Two empty
            // lists are equal, because the loop below runs zero times.
            if (Value == null || propertyList == null || Value.Count != propertyList.Count)
            {
                return false;
            }
            for (int i = 0; i < Value.Count; i++)
            {
                // Each pair is compared with the element's own IsEqualTo. For example, [Int 1,
                // Bool true] against [Bool true, Int 1] already fails at index 0.
                if (!Value[i].IsEqualTo(propertyList[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public override object Clone()
        {
            PropertyCollectionItem newItem = MemberwiseClone() as PropertyCollectionItem;
            // The copy gets a new list of cloned properties, so changing a child of the clone
            // leaves the source's children untouched.
            newItem.Value = new List<Property>();
            foreach (Property property in Value)
            {
                newItem.Value.Add(property.Clone() as Property);
            }
            return newItem;
        }
    }
}
