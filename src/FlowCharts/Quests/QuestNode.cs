/*
 * The root node of a quest flow chart (node 0). It holds the quest's end states, which QuestData
 * reads through its EndStates property. It is not a container and its text can be edited. Cloning
 * goes through the base, with CloneLists overridden so the clone gets its own copies of the end
 * states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.FlowCharts.Quests
{
    [Serializable]
    public class QuestNode : FlowChartNode, ICloneable
    {
        [Browsable(false)]
        public List<QuestEndState> EndStates { get; set; }

        public QuestNode() : base()
        {
            EndStates = new List<QuestEndState>();
            InitClassExtender();
        }

        [Browsable(false), XmlIgnore]
        public override FlowChartNodeType NodeType => FlowChartNodeType.Quest;

        [Browsable(false), XmlIgnore]
        public override bool IsContainerNode => false;

        [XmlIgnore, Browsable(false)]
        public override bool CanEditText => true;

        public override object Clone()
        {
            return base.Clone();
        }

        public override void CloneLists(FlowChartNode node)
        {
            base.CloneLists(node);
            QuestNode questNode = node as QuestNode;
            if (questNode != null)
            {
                EndStates = new List<QuestEndState>();
                questNode.EndStates.ForEach(s => EndStates.Add(s.Clone() as QuestEndState));
            }
        }

        public override string ToString()
        {
            return "Quest Node " + NodeID;
        }
    }
}
