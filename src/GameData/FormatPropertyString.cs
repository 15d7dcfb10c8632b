/*
 * Describes a string property with a default value and a display height in lines. CreateProperty
 * makes the matching PropertyString. On each call, GetAttributes returns two shared multiline
 * editing attributes plus a new height multiplier built from LineCount.
 */
using System;
using System.ComponentModel;


namespace EvriNor.GameData
{
	[Serializable]
	public class FormatPropertyString : FormatProperty
	{
		public override Type Type
		{
			get { return typeof(string); } 
		}
		
		#region Public
		[ Description("The initial value to set new object instances to.") ]
		[ DisplayName( "Default Value" ) ]
		public string DefaultValue { get; set; }
		
		public override object GetDefaultValue()
		{
			return DefaultValue;
		}

		[ DisplayName( "Line Count" ), Description("When displayed in the tool, the number of lines high " +
			"the property will be in a property grid."), Category("Display")]
		public int LineCount { get; set; }
		#endregion

		public override bool AreObjectValuesEqual(object obj1, object obj2)
		{
			// Two nulls are unequal because null fails the string test. The comparison is
			// case-sensitive and uses the current culture.
			return ( (obj1 is string)  && (obj2 is string) && ( String.Compare(obj1 as string, obj2 as string) == 0 ) );
		}

		#region Creation
		public override Property CreateProperty()
		{
			return new PropertyString();
		}
		#endregion

		#region Constructors
		public FormatPropertyString()
		{
			DefaultValue = string.Empty;
			LineCount = 1;
		}
		#endregion

		#region Attributes
		private static MultilineEditFeelAttribute s_multilineEditFeel = new MultilineEditFeelAttribute();
		private static MultilineEditLookAttribute s_multilineEditLook = new MultilineEditLookAttribute();

		public override Attribute[] GetAttributes()
		{
			// A LineCount below one is raised to one, so 0 or -3 give a height of 1, while 4 gives
			// 4.
			int lineCount = Math.Max(LineCount, 1);
			
			return new Attribute[] { s_multilineEditFeel, s_multilineEditLook,
				new HeightMultiplierAttribute(lineCount) };
		}
		#endregion
	}
}
