/*
 * Defines the quest flowchart node for an objective. The node reports the Objective node type, is
 * not a container, allows its text to be edited, and carries flags, link evaluation, experience
 * weight and journal display settings. Its text is found through string IDs made from integer IDs
 * by fixed offsets: 10000 for the description, 20000 for each addendum and 30000 for an end state.
 * GetStringIDs adds the description and addendum IDs to those the base node reports, and the
 * constructor sets defaults before InitClassExtender runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvriNor.FlowCharts.Quests
{
    [Serializable]
    public class ObjectiveNode : FlowChartNode, ICloneable, IDescriptionID
    {
        /// <summary>
        /// Starts with an empty addendum list so GetStringIDs can loop over it at once, and with an
        /// experience weight of 1, the average. LinkEvaluation is not assigned, so it holds
        /// FirstLinkThatPasses, its first member.
        /// </summary>
        public ObjectiveNode()
            : base()
        {
            AddendumIDs = new List<int>();
            IsTempText = false;
            ExperienceWeight = 1;
            DisplayType = ObjectiveUpdateDisplayType.None;
            SortGroup = 0;

            InitClassExtender();
        }

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public override FlowChartNodeType NodeType
        {
            get { return FlowChartNodeType.Objective; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public override bool IsContainerNode
        {
            get { return false; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public override bool CanEditText
        {
            get { return true; }
        }

        #region Properties

        [System.ComponentModel.Description("If true and the node is marked as using temp text. This alerts users that the text for this node is not final.")]
        [System.ComponentModel.Category("Flags")]
        [System.ComponentModel.DisplayName("Is Temp Text")]
        [BoolEmptyText]
        [SortedProperty(95)]
        public bool IsTempText { get; set; }

        [System.ComponentModel.Description("The setting for which links are evaluated when updating a node.")]
        [System.ComponentModel.Category("Evaluation")]
        [System.ComponentModel.DisplayName("Link Evaluation")]
        [SortedProperty(98)]
        public LinkEvaluation LinkEvaluation { get; set; }

        /// <summary>
        /// Derived from NodeID rather than stored, hence XmlIgnore: node 42 has description string
        /// ID 10042. This range stays apart from the addendum range only while NodeID is below
        /// 10000, since node 10005 would give 20005, the same ID as addendum 5.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public int DescriptionID
        {
            get { return NodeID + 10000; }
        }

        [System.ComponentModel.Browsable(false)]
        public List<int> AddendumIDs { get; set; }

        [System.ComponentModel.Description("A weighted average for how much experience will be handed out when the objective completes. 0 is no experience, 1 is average, 2 is higher than average, etc. Note: All experience for the quest will be awarded when the quest is completed successfully.")]
        [System.ComponentModel.DisplayName("Experience Weight")]
        [SortedProperty(100)]
        public int ExperienceWeight { get; set; }

        [System.ComponentModel.Description("Set how the objective is displayed to the user when progress is updated on the objective.")]
        [System.ComponentModel.Category("Display")]
        [System.ComponentModel.DisplayName("Display Type")]
        [SortedProperty(105)]
        public ObjectiveUpdateDisplayType DisplayType { get; set; }

        [System.ComponentModel.Description("In the UI journal, objectives are displayed in order of sort group from lowest to highest. Objectives with the same sort group are ordered by time stamp.")]
        [System.ComponentModel.Category("Display")]
        [System.ComponentModel.DisplayName("Sort Group")]
        [SortedProperty(110)]
        public int SortGroup { get; set; }

        #endregion

        /// <summary>
        /// Appends to the list the base returns, first DescriptionID and then one ID per addendum
        /// in list order. For node 42 with addenda 1 and 3 it adds 10042, 20001 and 20003.
        /// Duplicate addendum IDs give duplicate string IDs, and a null AddendumIDs throws in the
        /// loop.
        /// </summary>
        public override List<int> GetStringIDs()
        {
            List<int> listOfStids = base.GetStringIDs();
            listOfStids.Add(DescriptionID);
            foreach (int addendumID in AddendumIDs) { listOfStids.Add(GetAddendumStringID(addendumID)); }

            return listOfStids;
        }

        public static int GetAddendumStringID(int addendumID)
        {
            return addendumID + 20000;
        }

        /// <summary>
        /// End-state IDs use the 30000 offset, so end state 7 maps to 30007; GetStringIDs in this
        /// class does not add them.
        /// </summary>
        public static int GetEndStateStringID(int endStateID)
        {
            return endStateID + 30000;
        }

        public override object Clone()
        {
            return base.Clone();
        }

        public override void CloneLists(FlowChartNode node)
        {
            base.CloneLists(node);
            ObjectiveNode objectiveNode = node as ObjectiveNode;
            if (objectiveNode != null)
            {
                AddendumIDs = new List<int>(objectiveNode.AddendumIDs);
            }
        }

        #region ToString

        public override string ToString()
        {
            return "Objective Node " + NodeID.ToString();
        }

        #endregion
    }
}
