/*
 * Conversation node for a line the player picks as a response. It fixes its node type, is never a
 * container and allows text editing. Its persistence starts as MarkAsRead, set before
 * InitClassExtender runs, and cloning is left to DialogueNode.
 */
using System;

namespace EvriNor.FlowCharts.Conversations
{
	public class PlayerResponseNode : DialogueNode, ICloneable
	{
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public override FlowChartNodeType NodeType
		{
			get { return FlowChartNodeType.PlayerResponse; } 
		}

		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public override bool IsContainerNode
		{
			get { return false; } 
		}

		public PlayerResponseNode()
		{
		    Persistence = PersistenceType.MarkAsRead;
			InitClassExtender();
		}
		
		#region ICloneable Members
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public override bool CanEditText
		{
			get { return true; }
		}

		public override object Clone()
		{
			return base.Clone();
		}
		#endregion

		public override string ToString()
		{
			// For NodeID 5 this prints "Player Response 5".
			return "Player Response " + NodeID;
		}
	}
}
