/*
 * Holds the editable description of a data type (code name, display name, ID and a list of
 * required component GUIDs) and reads or writes one such record as an XML file. Load and Save each
 * build an XmlSerializer for the type and keep the file open only for the length of the call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;

namespace EvriNor.GameData
{
	[Serializable]
	public class FormatDataType
	{
		#region Public
		[ DisplayName( "Property Name" ), SortedProperty(10), Identifier,
		Description("The string to use for generating the name of the data type in code files.")]
		public string PropertyName { get; set; }
		
		[ DisplayName( "Display Name" ), SortedProperty(20),
		Description("The text displayed to the user in tools.")]
		public string DisplayName { get; set; }
		
		[ Description("The unique ID for this data type."), ReadOnly(true), SortedProperty(30) ]
		public Guid ID { get; set; }
		
		[Browsable(false)]
		public List<Guid> RequiredComponents { get; set; }
		#endregion
		
		#region Constructors
		public FormatDataType()
		{
			// The list starts empty rather than null, so callers can add to it on a new instance
			// right away.
			RequiredComponents = new List<Guid>();
		}
		#endregion
		
		#region Overridden
	
		public override string ToString()
		{
			return DisplayName;
		}
		#endregion		
		
		#region Load and Save
		public static FormatDataType Load(string filename)
		{
    		XmlSerializer serializer = new XmlSerializer(typeof(FormatDataType));
			using (StreamReader reader = new StreamReader(filename))
				return serializer.Deserialize(reader) as FormatDataType;
		}
		
		public static void Save(FormatDataType data, string filename)
		{
   			XmlSerializer serializer = new XmlSerializer(typeof(FormatDataType));

        // StreamWriter creates the file or overwrites an existing one.
        using (StreamWriter writer = new StreamWriter(filename))
        	{
        		serializer.Serialize(writer, data);
			}
		}
		#endregion
	}
}
