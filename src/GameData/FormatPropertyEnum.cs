/*
 * Describes a property whose values are GUIDs chosen from an enumeration identified by SourceEnum.
 * The editor sets SourceEnum and DefaultValue through the property grid, and CreateProperty makes
 * the matching PropertyEnum instance, whose Value is also a Guid. GetAttributes returns display
 * attributes built from the SourceEnum value current at the time of the call.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace EvriNor.GameData
{
	[Serializable]
	public class FormatPropertyEnum : FormatProperty
	{
		public override Type Type
		{
			get { return typeof(Guid); } 
		}
	
		#region Public		
		[ Description("The available values for this property come from this enumeration."), 
		DisplayName( "Source Enum" ), SortedProperty(100), FormatEnumReference ]
		public Guid SourceEnum { get; set; }
		
		[ DisplayName( "Default Value" ), Description("The initial value to set new object instances to."), 
		DynamicFormatEnumValue("SourceEnum"), SortedProperty(110) ]
		public Guid DefaultValue { get; set; }
		
		public override object GetDefaultValue()
		{
			return DefaultValue;
		}
		#endregion	

		#region Overridden	
		public override bool AreObjectValuesEqual(object obj1, object obj2)
		{
			// Both arguments must be boxed Guids, so a null or any other type makes the result
			// false.
			return ((obj1 is Guid)  && (obj2 is Guid) && ((Guid)obj1 == (Guid)obj2));
		}

	
		#endregion
		#region Constructors
		public FormatPropertyEnum()
		{
			DefaultValue = Guid.Empty;
		}
		#endregion

		#region Creation
		public override Property CreateProperty()
		{
			return new PropertyEnum();
		}
		#endregion
		
		#region Attributes
		private static ListFeelAttribute s_listFeel = new ListFeelAttribute();

		public override Attribute[] GetAttributes()
		{			
			return new Attribute[] { s_listFeel, new FormatEnumDisplayAttribute(SourceEnum) };
		}
		#endregion		
	}
}
