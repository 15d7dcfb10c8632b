/*
 * Stores one string property value and exposes it as an object for generic property code.
 */
using System;
using System.Xml.Serialization;


namespace EvriNor.GameData
{
	[Serializable]
	public class PropertyString : Property
	{
		public string Value { get; set; }
		
		#region Constructors
		public PropertyString()
		{
			Value = string.Empty;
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
				// The cast succeeds only for a string or null; any other type throws, the catch
				// swallows the exception, and Value keeps its old value.
				Value = (string)obj;
			}
			catch
			{
			}
		}

		public override bool IsEqualTo(Property property)
		{
			PropertyString stringProp = property as PropertyString;

			return ( (stringProp != null) && (string.Compare(Value, stringProp.Value) == 0) );
		}

		public override bool IsEqualTo(object obj)
		{
			return ( (obj is string) && (string.Compare(Value, (string)obj) == 0) );
		}
		#endregion
	}
}
