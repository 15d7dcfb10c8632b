/*
 * Holds two lists of ObjectGuidEntryList, EntryLists and GlobalEntryList, and loads or saves the
 * whole object as one XML file. Both lists are created in the constructor, and Clear empties them
 * in place, so any other code holding references to these list objects sees the change.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace EvriNor.Tools
{
	[ Serializable() ]
	public class ObjectGuidLookup
	{
		#region Public
		public List<ObjectGuidEntryList> EntryLists { get; set; }
		public List<ObjectGuidEntryList> GlobalEntryList { get; set; }

		public ObjectGuidLookup()
		{
			EntryLists = new List<ObjectGuidEntryList>();
			GlobalEntryList = new List<ObjectGuidEntryList>();
		}

		public void Clear()
		{
			EntryLists.Clear();
			GlobalEntryList.Clear();
		}
		#endregion

		#region Load and Save
		public static ObjectGuidLookup Load(string filename)
		{
    		XmlSerializer serializer = new XmlSerializer(typeof(ObjectGuidLookup));
			using (StreamReader reader = new StreamReader(filename))
				return serializer.Deserialize(reader) as ObjectGuidLookup;
		}
		
		public static void Save(ObjectGuidLookup data, string filename)
		{
   			XmlSerializer serializer = new XmlSerializer(typeof(ObjectGuidLookup));

		    // Any existing file at filename is overwritten.
		    using (StreamWriter writer = new StreamWriter(filename))
		    {
		    	serializer.Serialize(writer, data);
			}
		}
		#endregion
	}
}
