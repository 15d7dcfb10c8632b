/*
 * Describes a designer-defined enumeration: a code name, a display name, a Guid and a list of
 * values, each with its own code name, display name and Guid. DisplayName, Description, ReadOnly
 * and Browsable attributes label the properties for a property grid. Load and Save move the whole
 * object, values included, to and from an XML file through XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.GameData
{
    /// <summary>
    /// EnumValues is hidden from the grid and starts as an empty list, so a new enumeration has no
    /// values until callers add them.
    /// </summary>
    [Serializable]
    public class FormatEnum
    {
        /// Property Name.
        [DisplayName("Property Name")]
        [SortedPropertyAttribute(10)]
        [DescriptionAttribute("The string to use for generating the name of the enumeration in code files.")]
        [Identifier]
        public string PropertyName { get; set; }

        /// Display Name.
        [SortedPropertyAttribute(20)]
        [DescriptionAttribute("The text displayed to the user in tools.")]
        [DisplayName("Display Name")]
        public string DisplayName { get; set; }

        /// Enumeration ID.
        [DescriptionAttribute("The unique ID for this enumeration.")]
        [SortedPropertyAttribute(30)]
        [ReadOnlyAttribute(true)]
        public Guid ID { get; set; }

        /// Enum Values.
        [BrowsableAttribute(false)]
        public List<FormatEnumValue> EnumValues { get; set; }

        /// FormatEnum Constructor.
        public FormatEnum() { EnumValues = new List<FormatEnumValue>(); }

        /// Returns a string representation of the FormatEnum.
        public override string ToString() { return DisplayName; }

        /// Load a new FormatEnum file from file.
        public static FormatEnum Load(string filename)
        {
            // Errors are not caught here: a missing file or malformed XML throws to the caller,
            // and no fallback object is returned.
            XmlSerializer x = new XmlSerializer(typeof(FormatEnum));
            using (System.IO.StreamReader sr = new System.IO.StreamReader(filename))
            {
                // XmlSerializer builds the object through the parameterless constructor, so a file
                // with no EnumValues element still yields an empty list, not null.
                FormatEnum data = (x.Deserialize(sr) as FormatEnum);
                return data;
            }
        }

        /// Save a FormatEnum file to disk.
        public static void Save(FormatEnum data, string filename)
        {
            // Overwrites any existing file. Exceptions from opening or writing reach the caller,
            // and a failure during Serialize can leave a partial file.
            XmlSerializer x = new XmlSerializer(typeof(FormatEnum));
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filename))
            {
                x.Serialize(sw, data);
            }
        }

        /// FormatEnumValue
        [Serializable]
        public class FormatEnumValue : ICloneable
        {
            /// Property Name.
            [Identifier]
            [SortedPropertyAttribute(10)]
            [DisplayName("Enum Name")]
            [DescriptionAttribute("The string to use for generating the enumeration value in code files.")]
            public string PropertyName { get; set; }

            /// Display Name.
            [DescriptionAttribute("The text displayed to the user in tools.")]
            [DisplayName("Display Name")]
            [SortedPropertyAttribute(20)]
            public string DisplayName { get; set; }

            /// Enum Value ID.
            [SortedPropertyAttribute(30)]
            [ReadOnlyAttribute(true)]
            [DescriptionAttribute("The unique ID for this enumeration value.")]
            public Guid ID { get; set; }

            /// Returns a string representation of the FormatEnumValue.
            public override string ToString() { return DisplayName; }

            /// Object Clone.
            public object Clone() { return MemberwiseClone(); }
        }
    }
}
