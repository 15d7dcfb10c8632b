using System.ComponentModel;

namespace EvriNor.GameData
{
    /// <summary>
    /// This enumeration indicates what to do with a property when a template is changed.
    /// </summary>
    public enum PropertyType
    {
        /// <summary>
        /// The property's value will be maintained as much as possible when a template is changed.
        /// </summary>
        Value,

        /// <summary>
        /// Collections will automatically resize themselves to match the size of the source collection.
        /// The properties of the individual items in the collection will receive the same treatment.
        /// 
        /// If the data type of the collection has changed, the entire collection is replaced with a new one.
        /// </summary>
        Collection,

        /// <summary>
        /// This property will be a part of a collection.
        /// </summary>
        CollectionItem,

        /// <summary>
        /// If the data type of a component was changed, the entire component is replaced with a new one.
        /// Otherwise, the properties in the component will be treated as regular values.
        /// </summary>
        Component,
    }
}
