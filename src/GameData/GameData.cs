/*
 * Holds one game data object, with its display name, identifying Guids and list of components, and
 * reads or writes a whole object as an XML file with XmlSerializer. Components are looked up by
 * the Guid of their format reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace EvriNor.GameData
{
    /// <summary>
    /// This class defines a game data object.
    /// </summary>
    [Serializable]
    public class GameData
    {
        /// <summary>
        /// The component list starts empty so it can be searched before anything is added.
        /// DisplayName stays null until set, so ToString returns null until then.
        /// </summary>
        public GameData()
        {
            Components = new List<Component>();
        }

        [Description("The text displayed to the user in tools.")]
        [DisplayName("Display Name")]
        [SortedProperty(10)]
        public string DisplayName { get; set; }

        [Description("The unique ID for this object.")]
        [Browsable(false)]
        public Guid ID { get; set; }

        [Browsable(false)]
        public Guid DataType { get; set; }

        [Browsable(false)]
        public Guid ParentObject { get; set; }

        [Browsable(false)]
        public List<Component> Components { get; set; }

        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Returns the first component whose FormatReference equals the given Guid, or the default
        /// value when none matches; when several match, only the earliest in the list is ever
        /// found.
        /// </summary>
        public Component GetComponent(Guid componentID)
        {
            return Components.Find(s => s.FormatReference == componentID);
        }

        /// <summary>
        /// The using block closes the file even when deserialization throws; a missing file or
        /// malformed XML surfaces as an exception from StreamReader or the serializer.
        /// </summary>
        public static GameData Load(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(GameData));
            using (StreamReader reader = new StreamReader(filename)) {
                GameData data = serializer.Deserialize(reader) as GameData;
                return data;
            }
        }

        /// <summary>
        /// StreamWriter creates the file or overwrites an existing one, and the using block flushes
        /// and closes it after serialization.
        /// </summary>
        public static void Save(GameData data, string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(GameData));
            using (StreamWriter writer = new StreamWriter(filename)) {
                serializer.Serialize(writer, data);
            }
        }
    }
}
