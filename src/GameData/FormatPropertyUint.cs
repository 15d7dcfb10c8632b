/*
 * Describes an unsigned integer property with a default value. CreateProperty makes the matching
 * PropertyUint instance, and GetDefaultValue returns the default boxed as a uint.
 */
using System;
using System.ComponentModel;


namespace EvriNor.GameData
{
	[ Serializable() ]
	public class FormatPropertyUint : FormatProperty
	{
		public override Type Type
		{
			get { return typeof(uint); } 
		}
			
		[  DisplayName( "Default Value" ), Description("The initial value to set new object instances to.") ]
		public uint DefaultValue { get; set; }

		public override object GetDefaultValue()
		{
			return DefaultValue;
		}
		
		#region Constructors
		public FormatPropertyUint()
		{
			DefaultValue = 0;
		}
		#endregion

		public override bool AreObjectValuesEqual(object obj1, object obj2)
		{
			// The types must match exactly, so a boxed int 5 and a boxed uint 5 compare as
			// unequal.
			return ( (obj1 is uint)  && (obj2 is uint) && ((uint)obj1 == (uint)obj2) );
		}
		
		#region Creation
		public override Property CreateProperty()
		{
			return new PropertyUint();
		}
		#endregion		
	}
}
