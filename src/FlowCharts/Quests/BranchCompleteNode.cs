/*
 * Defines the flow-chart node that marks a quest branch as complete. It reports a fixed node type,
 * is never a container, and does not allow its text to be edited, while cloning and the rest of
 * its data come from FlowChartNode.
 */
using System;

namespace EvriNor.FlowCharts.Quests
{
	[Serializable]
	public class BranchCompleteNode : FlowChartNode, ICloneable
	{
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public override FlowChartNodeType NodeType
		{
			get { return FlowChartNodeType.BranchComplete; }
		}

		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public override bool IsContainerNode
		{
			get { return false; }
		}

		public BranchCompleteNode()
		{
			InitClassExtender();
		}
		
		#region ICloneable Members
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public override bool CanEditText
		{
			get { return false; }
		}	

		public override object Clone()
		{
			return base.Clone();
		}
		#endregion

		public override string ToString()
		{
			// For NodeID 12 this prints "Branch Complete Node 12".
			return "Branch Complete Node " + NodeID;
		}
	}
}
