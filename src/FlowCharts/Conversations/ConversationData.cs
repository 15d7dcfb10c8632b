/*
 * Holds one conversation flowchart with its screenplay fields and a list of character mappings,
 * and loads it from or saves it to XML through XmlSerializer. After deserializing, both loaders
 * call SetSourceObject on the conversation, then on each node, then on each of that node's links.
 * GenerateNodeRuns passes the nodes, keyed by NodeID, to DepthEnumeration and cuts the
 * parent-first order it returns into NodeRun chains. A new run starts whenever a node does not
 * follow the node emitted just before it. GetPrecedingNodeID searches all links for one that
 * enters a given node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;


namespace EvriNor.FlowCharts.Conversations
{
    [Serializable]
    public class ConversationData : FlowChartData, ICloneable
    {
        //============================================
        // Properties
        //============================================
        [Description("Describes how the conversation will be played."), ReadOnly(true)]
        [DisplayName("Conversation Type"), SortedProperty(0)]
        public ConversationType ConversationType { get; set; }

        [Category("Screenplay"), SortedProperty(10)]
        [Description("A sentence summarizing the scene.")]
        public String Description { get; set; }

        [Category("Screenplay"), SortedProperty(20)]
        [Description("Where the scene is taking place. Example: INT. HOTEL ROOM"), DisplayName("Scene Location")]
        public String SceneLocation { get; set; }

        [Category("Screenplay"), SortedProperty(30)]
        [Description("The time of the scene. Example: NIGHT"), DisplayName("Scene Time")]
        public String SceneTime { get; set; }

        /// <summary>
        /// Hidden from the property grid but still public, so XmlSerializer writes and reads the
        /// mappings with the rest of the conversation.
        /// </summary>
        [Browsable(false)]
        public List<CharacterMapping> CharacterMappings { get; set; }


        //============================================
        // Constructors
        //============================================
        public ConversationData()
        {
            // New conversations start as the Conversation type with no mappings and placeholder
            // screenplay text, which stays until the user replaces it.
            ConversationType = ConversationType.Conversation;
            CharacterMappings = new List<CharacterMapping>();

            Description = "Scene description.";
            SceneLocation = "SCENE LOCATION";
            SceneTime = "SCENE TIME";

            InitClassExtender();
        }


        public override object Clone()
        {
            ConversationData data = (ConversationData)base.MemberwiseClone();
            data.Nodes = new List<FlowChartNode>();
            data.CharacterMappings = new List<CharacterMapping>();

            Nodes.ForEach(delegate(FlowChartNode s)
            {
                data.Nodes.Add((FlowChartNode)s.Clone());
            });

            foreach (CharacterMapping t in CharacterMappings)
            {
                data.CharacterMappings.Add(new CharacterMapping(t.Guid, t.InstanceTag));
            }

            return data;
        }


        /// <summary>
        /// Reads a whole conversation file. The using block closes the reader even when Deserialize
        /// throws, which XmlSerializer does with an InvalidOperationException for malformed XML.
        /// </summary>
        public static ConversationData Load(String filename)
        {
            XmlSerializer ser = new XmlSerializer(typeof(ConversationData));

            using (StreamReader reader = new StreamReader(filename))
            {
                ConversationData data = (ConversationData)ser.Deserialize(reader);
                data.SetSourceObject();

                // Need to iterate through all of the child objects now and restore back
                //      any references that they may have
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


        /// <summary>
        /// Runs the same restore steps as Load, but on XML text already in memory. A null or empty
        /// string returns null instead of throwing, so callers must check the result.
        /// </summary>
        public static ConversationData LoadFromTextAsset(String textAsset)
        {
            if (String.IsNullOrEmpty(textAsset) == true)
            {
                return null;
            }

            XmlSerializer ser = new XmlSerializer(typeof(ConversationData));

            using (StringReader reader = new StringReader(textAsset))
            {
                ConversationData data = (ConversationData)ser.Deserialize(reader);
                data.SetSourceObject();

                // Need to iterate through all of the child objects now and restore back
                //      any references that they may have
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


        /// <summary>
        /// The StreamWriter constructor creates the file or overwrites an existing one, so saving
        /// replaces the previous contents entirely.
        /// </summary>
        public static void Save(ConversationData data, String filename)
        {
            XmlSerializer ser = new XmlSerializer(typeof(ConversationData));

            using (StreamWriter writer = new StreamWriter(filename))
            {
                ser.Serialize(writer, data);
            }
        }


        // This function generates "node runs". A node run defines the chain of nodes
        //      between choice nodes. Since an end/restart node can lead to a previous
        //      node run or a down line node run, there may be nodes that are counted
        //      down multiple paths. An autonode will be inserted for each extra path
        //      beyond the first one.
        public List<NodeRun> GenerateNodeRuns()
        {
            // Don't want to include the ghost root node in the nodes
            // We can just sort on the node ID. The depth enumeration
            //      will pull them out in order. This way we avoid
            //      the ghost node and avoid any issues with multiple
            //      root nodes.
            SortedDictionary<int, FlowChartNode> sortedNodes = new SortedDictionary<int, FlowChartNode>();
            // SortedDictionary.Add throws ArgumentException if two nodes share a NodeID, so IDs
            // must be unique within the conversation.
            Nodes.ForEach(delegate(FlowChartNode s)
            {
                sortedNodes.Add(s.NodeID, s);
            });

            // Now do the recursive thing...
            IEnumerator enumerator = new DepthEnumeration(sortedNodes);
            // Puts the enumeration before its first entry so the first MoveNext lands on the
            // starting node.
            enumerator.Reset();
            DepthNode lastNode = null;

            List<NodeRun> nodeRuns = new List<NodeRun>();
            NodeRun nodeRun = null;

            while (enumerator.MoveNext())
            {
                DepthNode dnode = (DepthNode)enumerator.Current;
                FlowChartNode node = dnode.Node;

                // Root nodes add nothing to a run and are never stored in lastNode, so the first
                // real node after a root always opens a new run, because its parent differs from
                // lastNode.
                if (node.IsRootNode == false)
                {
                    // Generate a new node run in the case where a new link was hit. Otherwise we continue
                    //      to be in our last node run.
                    if (nodeRun == null || 
                        dnode.ParentNode == null || 
                        lastNode == null || 
                        dnode.ParentNode.Node.NodeID != lastNode.Node.NodeID)
                    {
                        // Example: root R links to B, and B links to C and D, so the order is R,
                        // B, C, D. B opens run 1 as the start node with reset node R. C joins run
                        // 1 because its parent B was the last node. D opens run 2 with reset node
                        // B, because the last node was C.
                        nodeRun = new NodeRun();
                        nodeRuns.Add(nodeRun);

                        // If its a new node run, check to see if our parent was root. If it
                        //      was then we will need to mark this node as the start of the
                        //      conversation. If the parent was not root, then we already have
                        //      the start node added and should just continue along.
                        if (dnode.IsParentRootNode() == true)
                        {
                            nodeRun.IsStartNode = true;
                        }

                        // We also need to store away the node we reset to when we hit a restart
                        //      or end node.
                        if (dnode.ParentNode != null)
                        {
                            // A run begun at a node without a parent keeps a null ResetNode.
                            nodeRun.ResetNode = dnode.ParentNode.Node;
                        }
                    }

                    // Add the node to the run
                    nodeRun.Nodes.Add(node);

                    lastNode = dnode;
                }
            }

            return nodeRuns;
        }


        // Returns the node that preceeds the specified node. The method
        //      is currently assuming that there is a single precusor.
        public int GetPrecedingNodeID(int nodeID)
        {
            // Scans links in the order GetAllLinks returns them and takes the first non-ghost link
            // whose target is nodeID. When several links enter the node, only that first source is
            // reported.
            List<FlowChartLink> links = GetAllLinks();

            foreach (FlowChartLink link in links)
            {
                if ((link.PointsToGhost == false) && (link.ToNodeID == nodeID))
                {
                    return link.FromNodeID;
                }
            }

            // INVALID_NODE_ID means no non-ghost link enters the node.
            return FlowChartNode.INVALID_NODE_ID;
        }


        //============================================
        // Character Mapping
        //============================================
        [Serializable]
        public class CharacterMapping : ICloneable
        {
            /// <summary>
            /// A mapping pairs a Guid with an instance tag. The parameterless constructor leaves
            /// Guid.Empty and an empty tag, so XmlSerializer can create the object and then fill
            /// it.
            /// </summary>
            public Guid Guid { get; set; }
            public String InstanceTag { get; set; }

            public CharacterMapping()
            {
                Guid = Guid.Empty;
                InstanceTag = String.Empty;
            }

            public CharacterMapping(Guid guid, String instanceTag)
            {
                Guid = guid;
                InstanceTag = instanceTag;
            }

            public object Clone()
            {
                // A member-wise copy is a full copy here, because Guid is a value type and strings
                // cannot be changed in place.
                return MemberwiseClone();
            }
        }
    }
}
