/*
 * Describes one game data entry, which ties an engine Guid and a data-type Guid to a source file
 * and records its last write time. It is saved through XmlSerializer, copied by a plain memberwise
 * clone, and sorted and shown in lists by its display name.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace EvriNor.Tools
{
    /// <summary>
    /// class to store information about a game date entry that points to a file
    /// </summary>
    [Serializable]
    public class GameDataEntry : ICloneable, IComparable<GameDataEntry>
    {
        #region New Members

        /// <summary>
        /// unique id for linking to objects in the engine
        /// </summary>
        [Browsable(false)]
        public Guid ID { get; set; }

        /// <summary>
        /// name given for display in tools
        /// </summary>
        [DisplayName("Object Name")]
        public string DisplayName { get; set; }

        /// <summary>
        /// the type of data
        /// </summary>
        [Browsable(false)]
        public Guid DataType { get; set; }

        /// <summary>
        /// the filename for the source object
        /// </summary>
        [Browsable(false)]
        public string Filename { get; set; }

        /// <summary>
        /// Not saved to XML; it is worked out on each read, so "Data/Items/sword.xml" shows as
        /// "sword".
        /// </summary>
        [XmlIgnore]
        [DisplayName("Filename")]
        public string FilenameDisplayName
        {
            get { return Path.GetFileNameWithoutExtension(Filename); }
        }

        [Browsable(false)]
        public DateTime LastWriteTime { get; set; }

        /// <summary>
        /// Needed by XmlSerializer. Unlike the other constructor, it leaves Filename exactly as the
        /// serializer later sets it, with no lowercasing.
        /// </summary>
        public GameDataEntry()
        {
            ID = Guid.Empty;
            DisplayName = String.Empty;
            DataType = Guid.Empty;
            Filename = String.Empty;
            LastWriteTime = DateTime.MinValue;
        }

        public GameDataEntry(Guid guid, string displayName, Guid dataType, string filename, DateTime lastWriteTime)
        {
            ID = guid;
            DisplayName = displayName;
            DataType = dataType;
            // The path is stored in lower case only through this constructor. A null filename
            // makes ToLower throw NullReferenceException, and setting Filename directly bypasses
            // the lowercasing.
            Filename = filename.ToLower();
            LastWriteTime = lastWriteTime;
        }

        #endregion

        /// <summary>
        /// clones the data entry
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // A shallow copy is a full copy here, because every member is a Guid, DateTime or
            // immutable string.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Comparison function to be used in sorting of data entries
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public int CompareTo(GameDataEntry entry)
        {
            // Culture-sensitive string comparison on DisplayName alone, so two entries with the
            // same name compare as equal even when their IDs differ.
            return this.DisplayName.CompareTo(entry.DisplayName);
        }

        /// <summary>
        /// convenience funtion to return the name of the data entry
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
