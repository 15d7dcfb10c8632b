/*
 * Stores one enumeration value as a Guid and exposes it as an object for generic property code. It
 * is the instance that FormatPropertyEnum creates.
 */
using System;
using System.Xml.Serialization;

namespace EvriNor.GameData
{
	[Serializable]
	public class PropertyEnum : Property
	{
		public Guid Value { get; set; }
		
		#region Constructors
		public PropertyEnum()
		{
			Value = Guid.Empty;
		}
		#endregion

		#region Public
		public override object GetObjectValue()
		{
			return Value;
		}

		
		public override void SetObjectValue(object obj)
		{
			try
			{
				// Only a boxed Guid unboxes. Anything else throws, the catch swallows the
				// exception, and Value is left unchanged.
				Value = (Guid)obj;
			}
			catch
			{
			}
		}

		public override bool IsEqualTo(Property property)
		{
			PropertyEnum enumProp = property as PropertyEnum;

			return ( (enumProp != null) && (Value == enumProp.Value) );
		}

		public override bool IsEqualTo(object obj)
		{
			return ( (obj is Guid) && (Value == (Guid)obj) );
		}
		#endregion
	}
}
