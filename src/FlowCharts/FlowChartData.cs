/*
 * Holds a whole flow chart: its node list, a next-ID counter and a fixed array of 12 bookmarks,
 * and loads and saves it as XML. Load deserializes the chart and then rebinds the ClassExtender of
 * the chart, each node and each node's links to their new objects. GetAllLinks walks links from
 * root node 0. Clone deep-copies the node list through each node's own Clone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using EvriNor.FlowCharts.Conversations;
using EvriNor.FlowCharts.Quests;

namespace EvriNor.FlowCharts
{
    /// <summary>
    /// XmlSerializer can only write and read nodes and links through their base types for the
    /// subclasses listed here.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(GlobalQuestNode))]
    [XmlInclude(typeof(QuestLink))]
    [XmlInclude(typeof(DialogueLink))]
    [XmlInclude(typeof(BranchCompleteNode))]
    [XmlInclude(typeof(ScriptNode))]
    [XmlInclude(typeof(DialogueNode))]
    [XmlInclude(typeof(ChatterNode))]
    [XmlInclude(typeof(TalkNode))]
    [XmlInclude(typeof(PlayerResponseNode))]
    [XmlInclude(typeof(BankNode))]
    [XmlInclude(typeof(EndStateNode))]
    [XmlInclude(typeof(TriggerConversationNode))]
    [XmlInclude(typeof(QuestNode))]
    [XmlInclude(typeof(ObjectiveNode))]
    [XmlInclude(typeof(ConditionalNode))]
    
    public class FlowChartData : ICloneable
    {
        public const int MAX_BOOKMARKS = 12;

        [Browsable(false)]
        public int NextNodeID { get; set; }

        [Browsable(false)]
        public List<FlowChartNode> Nodes { get; set; }

        [Browsable(false)]
        public Bookmark[] Bookmarks { get; set; }

        public EvriNor.Extender.ClassExtender ClassExtender { get; set; }

        public FlowChartData()
        {
            // Nothing in this class advances NextNodeID.
            NextNodeID = 0;
            Nodes = new List<FlowChartNode>();
            Bookmarks = new Bookmark[MAX_BOOKMARKS];

            // Every slot is filled, so no bookmark entry starts as null.
            for (int i = 0; i < MAX_BOOKMARKS; ++i)
            {
                Bookmarks[i] = new Bookmark();
            }
        }

        /// <summary>
        /// The constructor does not call this, so ClassExtender is null until set here or by
        /// deserialization, and SetSourceObject needs it set.
        /// </summary>
        protected void InitClassExtender()
        {
            ClassExtender = new EvriNor.Extender.ClassExtender();
            ClassExtender.SetSourceObject(this);
        }

        public virtual object Clone()
        {
            // The copy shares Bookmarks and ClassExtender with the source; only Nodes is replaced.
            FlowChartData data = this.MemberwiseClone() as FlowChartData;
            data.Nodes = new List<FlowChartNode>();

            Nodes.ForEach(s => data.Nodes.Add(s.Clone() as FlowChartNode));
            return data;
        }

        public static FlowChartData Load(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(FlowChartData));
            using (var file = new StreamReader(filename))
            {
                // Deserialize throws InvalidOperationException on malformed XML.
                FlowChartData data = serializer.Deserialize(file) as FlowChartData;
                // Rebinding runs in this order: chart, then each node, then that node's links.
                data.SetSourceObject();

                foreach (FlowChartNode node in data.Nodes)
                {
                    node.SetSourceObject();
                    foreach (FlowChartLink link in node.Links)
                    {
                        link.SetSourceObject();
                    }
                }

                return data;
            }
        }

        public static void Save(FlowChartData data, string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(FlowChartData));
            // StreamWriter overwrites an existing file at this path.
            using (var file = new StreamWriter(filename))
            {
                serializer.Serialize(file, data);
            }
        }

        public void SetSourceObject()
        {
            ClassExtender.SetSourceObject(this);
        }

        public FlowChartNode GetNodeByID(int id)
        {
            // Returns the first node with that ID, or null.
            return Nodes.Find(s => s.NodeID == id);
        }

        public List<FlowChartLink> GetAllLinks()
        {
            List<FlowChartLink> links = new List<FlowChartLink>();

            //Start at the root node and run through every link until we've found them all
            FlowChartNode rootNode = GetNodeByID(0);
            // Without a node 0 the result is an empty list.
            if (rootNode != null)
            {
                GetAllLinks(rootNode, links);
            }
            return links;
        }

        /// <summary>
        /// Walks depth-first in pre-order. Links to ghosts are added but not followed. There is no
        /// visited set, so a node reached through two links is walked twice and its links are
        /// listed twice.
        /// </summary>
        private void GetAllLinks(FlowChartNode parentNode, List<FlowChartLink> links)
        {
            foreach (FlowChartLink link in parentNode.Links)
            {
                links.Add(link);
                if (!link.PointsToGhost)
                {
                    FlowChartNode childNode = GetNodeByID(link.ToNodeID);
                    GetAllLinks(childNode, links);
                }
            }
        }
    }
}
