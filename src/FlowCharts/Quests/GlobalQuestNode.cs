/*
 * A flowchart node of the GlobalQuest type that is never a container and whose text cannot be
 * edited; these three answers are computed, so XmlIgnore keeps them out of the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace EvriNor.FlowCharts.Quests
{
    [Serializable]
    public class GlobalQuestNode : FlowChartNode
    {
        public const int GLOBAL_QUEST_NODE_ID = -10;

        [XmlIgnore]
        [Browsable(false)]
        public override FlowChartNodeType NodeType { get { return FlowChartNodeType.GlobalQuest; } }

        [XmlIgnore]
        [Browsable(false)]
        public override Boolean IsContainerNode { get { return false; } }

        [XmlIgnore]
        [Browsable(false)]
        public override Boolean CanEditText { get { return false; } }


        public GlobalQuestNode()
        {
            InitClassExtender();
        }

        public override List<int> GetStringIDs()
        {
            // Adds no string IDs of its own and returns whatever the base node collects.
            List<int> stringIDs = base.GetStringIDs();

            return stringIDs;
        }

        public override string ToString()
        {
            return "Global Quest Node";
        }
    }
}
