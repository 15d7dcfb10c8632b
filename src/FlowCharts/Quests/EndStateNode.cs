/*
 * A quest node that, when reached, triggers the end state whose ID it holds, and can mark the
 * quest failed on exit. It is not a container, its text cannot be edited, and its constructor
 * binds a ClassExtender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.FlowCharts.Quests
{
    [Serializable]
    public class EndStateNode : FlowChartNode, ICloneable
    {
        [DisplayName("Failed"), SortedProperty(93), Description("If true, mark the quest as failed on exit."), BoolEmptyText]
        public bool Failed { get; set; }

        [DisplayName("End State ID"), SortedProperty(95), Description("The ID of the end state to trigger when reaching this node.")]
        public int EndStateID { get; set; }

        public EndStateNode() : base()
        {
            Failed = false;
            // The default is 0, not QuestEndState's invalid ID -1.
            EndStateID = 0;
            InitClassExtender();
        }

        [Browsable(false), XmlIgnore]
        public override FlowChartNodeType NodeType => FlowChartNodeType.EndState;

        [Browsable(false), XmlIgnore]
        public override bool IsContainerNode => false;

        [XmlIgnore, Browsable(false)]
        public override bool CanEditText => false;

        /// <summary>
        /// Gives the same result as the base method: a one-element list holding NodeID.
        /// </summary>
        public override List<int> GetStringIDs()
        {
            List<int> stringIDs = new List<int>();
            stringIDs.Add(NodeID);
            return stringIDs;
        }

        public override object Clone()
        {
            return base.Clone();
        }

        public override string ToString()
        {
            return "End State Node " + NodeID;
        }
    }

}
