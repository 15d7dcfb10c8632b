/*
 * Describes one collection item in a format: its code name, its display text, an optional property
 * to show in lists, a Guid, and the property formats it contains. The whole item can be saved to
 * and loaded from its own XML file with XmlSerializer.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace EvriNor.GameData
{
    /// <summary>
    /// representation of a property in a format
    /// can chage a value(format)
    /// </summary>
    [Serializable]
    public class FormatCollectionItem
    {
        #region Data

        /// <summary>
        /// Per its description, this string is used to name the property in generated code files.
        /// </summary>
        [DisplayName("Property Name")]
        [Description("The string to use for generating the name of the property in code files.")]
        [SortedProperty(10)]
        [Identifier]
        public string PropertyName { get; set; }

        [DisplayName("Display Name")]
        [Description("The text displayed to the user in tools.")]
        [SortedProperty(20)]
        public string DisplayName { get; set; }

        /// <summary>
        /// Per its description, a blank value falls back to Display Name when items are listed.
        /// </summary>
        [DisplayName("Item Display Property")]
        [Description("When displaying the item in a list, display the value of this property in the item. If blank, Display Name is used")]
        [SortedProperty(25)]
        public string ItemDisplayProperty { get; set; }

        /// <summary>
        /// Read-only in the property grid only; it is still settable and saved. The constructor
        /// leaves it at Guid.Empty.
        /// </summary>
        [ReadOnly(true)]
        [Description("The unique ID for this collection item.")]
        [SortedProperty(30)]
        public Guid ID { get; set; }

        [Browsable(false)]
        public List<FormatProperty> Properties { get; set; }

        #endregion

        /// <summary>
        /// Only the list is created here, so the three strings stay null until they are assigned or
        /// loaded.
        /// </summary>
        public FormatCollectionItem()
        {
            Properties = new List<FormatProperty>();
        }

        public override string ToString()
        {
            // Returns null when DisplayName was never set.
            return DisplayName;
        }

        /// <summary>
        /// Load the Collection Item from XML
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static FormatCollectionItem Load(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(FormatCollectionItem));
            // Deserialize throws on malformed XML, and the using block still closes the file.
            using (StreamReader stream = new StreamReader(filename))
            {
                FormatCollectionItem data = serializer.Deserialize(stream) as FormatCollectionItem;
                return data;
            }
        }

        /// <summary>
        /// Save data to disk
        /// </summary>
        /// <param name="data"></param>
        /// <param name="filename"></param>
        public static void Save(FormatCollectionItem data, string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(FormatCollectionItem));

            // This StreamWriter constructor replaces any existing file at the path.
            using (StreamWriter stream = new StreamWriter(filename))
            {
                serializer.Serialize(stream, data);
            }
        }
    }
}
