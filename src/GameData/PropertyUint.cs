/*
 * Stores one unsigned integer property value and exposes it as an object for generic property
 * code.
 */
using System;
using System.Xml.Serialization;


namespace EvriNor.GameData
{
	[Serializable]
	public class PropertyUint : Property
	{
		public uint Value { get; set; }
		
		#region Constructors
		public PropertyUint()
		{
			Value = 0;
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
				// The unbox succeeds only for a boxed uint. A boxed int, a long or null throws,
				// the catch swallows the exception, and Value keeps its old value.
				Value = (uint)obj;
			}
			catch
			{
			}
		}

		public override bool IsEqualTo(Property property)
		{
			PropertyUint uintProp = property as PropertyUint;

			return ( (uintProp != null) && (Value == uintProp.Value) );
		}

		public override bool IsEqualTo(object obj)
		{
			return ( (obj is uint) && (Value == (uint)obj) );
		}
		#endregion
	}
}
