/*
 * Link between two conversation nodes that carries playback options: a weight for random
 * selection, whether a linked question node's voice-over plays, and how often its text is shown.
 * Init gives these options their defaults, and the property grid shows the enum through
 * EnumDisplay using each member's Description text.
 */
using System;
using System.ComponentModel;


namespace EvriNor.FlowCharts.Conversations
{
	[Serializable]
	public class DialogueLink
		: FlowChartLink, ICloneable
	{
		#region Properties
		[
			DisplayName("Random Weight"),
			Description("Weighting for selecting this link when using a random play type"),
			SortedProperty(30)
		]
		public int RandomWeight { get; set; }


		[
            CheckBoxLook,
			DisplayName("Play Question Node VO"),
			Description(
				"If pointing to a ghost node of a question node and not within question node branch, "
				+ "should VO of ghost node play"),
			SortedProperty(40),
            BoolEmptyText,
            CheckBoxFeel
		]
		public bool PlayQuestionNodeVO { get; set; }


		[
			DisplayName("Question Node Text Display"),
			Description("If pointing to a question node, determines whether the text of a "
				+ "question node should be displayed."),
			SortedProperty(50)
		]
		public QuestionNodeDisplayType QuestionNodeTextDisplay { get; set; }

		[TypeConverter(typeof(EnumDisplay))]
		public enum QuestionNodeDisplayType
		{
			[Description("Show Once")]
			ShowOnce,
			[Description("Show Always")]
			ShowAlways,
			[Description("Show Never")]
			ShowNever,
		}
		#endregion


		public DialogueLink() { }

		public DialogueLink(int fromNodeID, int toNodeID) : 
			base(fromNodeID, toNodeID)
		{
		}

		protected override void Init()
		{
			RandomWeight = 1;
			PlayQuestionNodeVO = true;
			QuestionNodeTextDisplay = QuestionNodeDisplayType.ShowOnce;
			PointsToGhost = false;
			// The defaults above are set first, so any value that base.Init assigns to the same
			// properties takes precedence.
			base.Init();
		}

		public override object Clone()
		{
			// Makes a shallow copy of this instance's own runtime type.
			return this.MemberwiseClone();
		}
	}
}
