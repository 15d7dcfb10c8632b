/*
 * Defines a property value made of an ordered list of collection items. Comparison is item by item
 * in order, Clone copies every item, and SetObjectValue ignores any value that isn't such a list.
 * Reads return the live list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.GameData
{
    [Serializable]
    public class PropertyCollection : Property
    {
        /// <summary>
        /// A List of the Selected Items
        /// </summary>
        public List<PropertyCollectionItem> Value { get; set; }

        public PropertyCollection()
        {
            // Value starts as an empty list, so ToString and Clone can use Value.Count and foreach
            // without a null check.
            Value = new List<PropertyCollectionItem>();
        }

        #region Overriden Member Functions

        /// <summary>
        /// GetObjectValue
        /// </summary>
        /// <returns></returns>
        public override object GetObjectValue()
        {
            // Returns the list itself, not a copy, so changes made by the caller show up in this
            // property.
            return Value;
        }

        /// <summary>
        /// SetObjectValue
        /// </summary>
        /// <param name="obj"></param>
        public override void SetObjectValue(object obj)
        {
            // null or any other type fails the cast and leaves Value unchanged. A matching list is
            // stored by reference, not copied.
            List<PropertyCollectionItem> pList = obj as List<PropertyCollectionItem>;
            if (pList != null)
            {
                Value = pList;
            }
        }

        /// <summary>
        /// Check if this equals another property
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public override bool IsEqualTo(Property property)
        {
            PropertyCollection pCollection = property as PropertyCollection;
            // Only another PropertyCollection can match; its list goes through the same
            // item-by-item check.
            return pCollection != null && IsValueEqualToItemList(pCollection.Value);
        }

        /// <summary>
        /// Check if this is equal to a property value
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool IsEqualTo(object obj)
        {
            List<PropertyCollectionItem> pList = obj as List<PropertyCollectionItem>;
            return pList != null && IsValueEqualToItemList(pList);
        }

        /// <summary>
        /// Function for finding what type of property this is
        /// </summary>
        [Browsable(false)]
        public override PropertyType PropertyType
        {
            // Fully qualified so the reference reaches the enum member rather than this property.
            get { return EvriNor.GameData.PropertyType.Collection; }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Checks if this property collection is equal to the given list
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        private bool IsValueEqualToItemList(List<PropertyCollectionItem> itemList)
        {
            // A null list on either side always gives false, even when both are null.
            if( Value == null || itemList == null )
            {
                return false;
            }
            // Checking the counts first keeps the loop below inside both lists' bounds.
            if( Value.Count != itemList.Count )
            {
                return false;
            }
            // Order matters: [a, b] and [b, a] are unequal unless a and b are equal to each other.
            // Each pair is judged by the item's own IsEqualTo.
            for( int i=0; i < Value.Count; i++ )
            {
                if( !Value[i].IsEqualTo(itemList[i]) )
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Overridden Functions

        public override object Clone()
        {
            PropertyCollection newProperty = MemberwiseClone() as PropertyCollection;
            // The copy gets a new list holding clones of each item, so editing either collection
            // leaves the other alone.
            newProperty.Value = new List<PropertyCollectionItem>();
            foreach (PropertyCollectionItem item in Value)
            {
                newProperty.Value.Add(item.Clone() as PropertyCollectionItem);
            }
            return newProperty;
        }

        public override string ToString()
        {
            // A collection with three items shows as "Count [3]".
            return "Count [" + Value.Count + "]";
        }

        #endregion
    }
}
