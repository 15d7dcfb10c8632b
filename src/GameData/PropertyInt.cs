/*
 * Stores one integer property value and exposes it as an object for generic property code.
 */
using System;
using System.Xml.Serialization;


namespace EvriNor.GameData
{
	[Serializable]
	public class PropertyInt : Property
	{
		public int Value { get; set; }
		
		#region Constructors
		public PropertyInt()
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
				// The unbox succeeds only for a boxed int. A boxed long, a uint or null throws,
				// the catch swallows the exception, and Value keeps its old value.
				Value = (int)obj;
			}
			catch
			{
			}
		}

		public override bool IsEqualTo(Property property)
		{
			PropertyInt intProp = property as PropertyInt;

			return ( (intProp != null) && (Value == intProp.Value) );
		}

		public override bool IsEqualTo(object obj)
		{
			return ( (obj is int) && (Value == (int)obj) );
		}
		#endregion
	}
}
