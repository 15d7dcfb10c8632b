/*
 * Describes a game data property whose value is a list of PropertyCollectionItem. It reports that
 * list type and the Collection property type, supplies an empty list as the default and a
 * PropertyCollection as the property object to create, and names the item format by Guid in
 * CollectionItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvriNor.GameData
{
    /// <summary>
    /// This class defines a game data property collection type.
    /// </summary>
    [Serializable]
    public class FormatPropertyCollection : FormatProperty
    {
        public override Type Type
        {
            get { return typeof(List<PropertyCollectionItem>); }
        }

        [Browsable(false)]
        public override PropertyType PropertyType
        {
            get { return EvriNor.GameData.PropertyType.Collection; }
        }

        [FormatCollectionItemReference]
        [Description("The type of items to place in the collection.")]
        [DisplayName("Item Type")]
        public Guid CollectionItem { get; set; }

        /// <summary>
        /// Each call builds a new empty list, so properties given this default never share one list
        /// instance.
        /// </summary>
        public override object GetDefaultValue()
        {
            return new List<PropertyCollectionItem>();
        }

        public override Property CreateProperty()
        {
            return new PropertyCollection();
        }

        /// <summary>
        /// The property collections are always considered different
        /// because they are automatically resized from external changes.
        /// </summary>
        public override bool AreObjectValuesEqual(object obj1, object obj2)
        {
            return false;
        }
    }
}
