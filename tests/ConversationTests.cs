/*
 * Conversations: saving and loading every node type, node runs, link lookups, the breadth walk,
 * cloning, and enum display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using EvriNor.FlowCharts;
using EvriNor.FlowCharts.Conversations;
using EvriNor.FlowCharts.Quests;
using Xunit;

namespace EvriNor.Tests
{
    public class ConversationTests
    {
        /// <summary>
        /// 0 links to 1 and 2; 1 to 3, 3 to the play-first bank 4 (children 5 and 6), 4 to 7; 2 to 8,
        /// and 8 back to 0 through a ghost link.
        /// </summary>
        static ConversationData BuildConversation()
        {
            ConversationData conversation = new ConversationData { Description = "At the gate." };
            // AssertSameConversation reads back this mapping's "Guard" tag after every load.
            conversation.CharacterMappings.Add(new ConversationData.CharacterMapping(Guid.NewGuid(), "Guard"));
            TalkNode root = new TalkNode { NodeID = 0, ActorDirection = "Loud", SpeakerGuid = Guid.NewGuid() };
            PlayerResponseNode friend = new PlayerResponseNode { NodeID = 1 };
            PlayerResponseNode leave = new PlayerResponseNode { NodeID = 2 };
            ScriptNode script = new ScriptNode { NodeID = 3 };
            BankNode bank = new BankNode { NodeID = 4 };
            // The bank's child list and each child's ContainerNodeID are set separately, and both
            // sides point at bank 4.
            bank.ChildNodeIDs.AddRange(new[] { 5, 6 });
            ChatterNode chatter = new ChatterNode { NodeID = 5, ContainerNodeID = 4 };
            TalkNode inBank = new TalkNode { NodeID = 6, ContainerNodeID = 4 };
            TriggerConversationNode trigger = new TriggerConversationNode { NodeID = 7, ConversationFilename = "next.xml", StartNodeID = 3 };
            TalkNode goodbye = new TalkNode { NodeID = 8 };
            goodbye.ExcludedSpeakerClasses.Add(Guid.NewGuid());
            // A non-default RandomWeight, so that loading can be shown to keep link fields as well
            // as node fields.
            root.Links.Add(new DialogueLink(0, 1) { RandomWeight = 3 });
            root.Links.Add(new DialogueLink(0, 2));
            friend.Links.Add(new DialogueLink(1, 3));
            script.Links.Add(new DialogueLink(3, 4));
            bank.Links.Add(new DialogueLink(4, 7));
            leave.Links.Add(new DialogueLink(2, 8));
            // This link back to the root is marked PointsToGhost. GetAllLinks prints it as a ghost
            // link, and GetPrecedingNodeID does not treat node 8 as preceding node 0.
            goodbye.Links.Add(new DialogueLink(8, 0) { PointsToGhost = true });
            // Nodes are added in ID order, so each node's list index equals its NodeID.
            // CloneLeavesTheSourceIntact relies on this when it removes index 8.
            conversation.Nodes.AddRange(new FlowChartNode[] { root, friend, leave, script, bank, chatter, inBank, trigger, goodbye });
            return conversation;
        }

        static void AssertSameConversation(ConversationData expected, ConversationData loaded)
        {
            Assert.Equal("At the gate.", loaded.Description);
            Assert.Equal("Guard", loaded.CharacterMappings[0].InstanceTag);
            // Nodes are compared through their ToString text, so both the order and the printed
            // name of each node must come back unchanged.
            Assert.Equal(expected.Nodes.ConvertAll(s => s.ToString()), loaded.Nodes.ConvertAll(s => s.ToString()));
            Assert.Equal(expected.GetAllLinks(), loaded.GetAllLinks());
            TalkNode root = Assert.IsType<TalkNode>(loaded.GetNodeByID(0));
            Assert.Equal("Loud", root.ActorDirection);
            // The speaker set through the SpeakerGuid property is read back through GetSpeakerGuid
            // on the loaded node.
            Assert.Equal(((TalkNode)expected.GetNodeByID(0)).SpeakerGuid, root.GetSpeakerGuid());
            Assert.Equal(3, Assert.IsType<DialogueLink>(root.Links[0]).RandomWeight);
            // Persistence is never set on node 1, so this checks the value a player response
            // carries through a save without being set.
            Assert.Equal(PersistenceType.MarkAsRead, ((PlayerResponseNode)loaded.GetNodeByID(1)).Persistence);
            Assert.Equal(new[] { 5, 6 }, Assert.IsType<BankNode>(loaded.GetNodeByID(4)).ChildNodeIDs);
            Assert.Equal("next.xml", Assert.IsType<TriggerConversationNode>(loaded.GetNodeByID(7)).ConversationFilename);
            Assert.Single(((TalkNode)loaded.GetNodeByID(8)).ExcludedSpeakerClasses);
            // SourceObject is marked XmlIgnore, so these Same checks pass only if loading ties
            // each extender again to its own conversation, node and link.
            Assert.Same(loaded, loaded.ClassExtender.SourceObject);
            Assert.Same(root, root.ClassExtender.SourceObject);
            Assert.Same(root.Links[1], root.Links[1].ClassExtender.SourceObject);
        }

        [Fact]
        public void ConversationSavesAndLoadsFromFileAndText()
        {
            ConversationData conversation = BuildConversation();
            using (TempFile file = new TempFile())
            {
                // The same file is read twice: once by path, and once as raw text through
                // LoadFromTextAsset.
                ConversationData.Save(conversation, file.Path);
                AssertSameConversation(conversation, ConversationData.Load(file.Path));
                AssertSameConversation(conversation, ConversationData.LoadFromTextAsset(File.ReadAllText(file.Path)));
            }
            // Empty text is expected to give null rather than an exception.
            Assert.Null(ConversationData.LoadFromTextAsset(""));
        }

        [Fact]
        public void MalformedFileThrows()
        {
            using (TempFile file = new TempFile())
            {
                // The XML is cut off inside the Nodes element, and Load is expected to throw
                // InvalidOperationException for it.
                File.WriteAllText(file.Path, "<ConversationData><Nodes>");
                Assert.Throws<InvalidOperationException>(() => ConversationData.Load(file.Path));
            }
        }

        [Fact]
        public void NodeRunsSplitAtBranchesAndPlayBankChildrenInOrder()
        {
            // The root branches to 1 and to 2, and each branch starts its own run. The branch
            // through 1 plays 3 and then the bank's children 5 and 6 in order. The bank's link to
            // 7 forms a separate run that resets to 5. The root itself appears in no run; it is
            // only the reset node of the first run.
            List<NodeRun> runs = BuildConversation().GenerateNodeRuns();

            Assert.Equal(3, runs.Count);
            Assert.Equal(new[] { 1, 3, 5, 6 }, runs[0].Nodes.ConvertAll(s => s.NodeID));
            Assert.True(runs[0].IsStartNode);
            Assert.Equal(0, runs[0].ResetNode.NodeID);
            Assert.Equal(new[] { 7 }, runs[1].Nodes.ConvertAll(s => s.NodeID));
            Assert.False(runs[1].IsStartNode);
            Assert.Equal(5, runs[1].ResetNode.NodeID);
            Assert.Equal(new[] { 2, 8 }, runs[2].Nodes.ConvertAll(s => s.NodeID));
            Assert.True(runs[2].IsStartNode);
        }

        [Fact]
        public void BankChildrenReachedBeforeAreRunOnce()
        {
            // Node 1 is both a direct target of the root and the bank's first child.
            ConversationData conversation = new ConversationData();
            TalkNode root = new TalkNode { NodeID = 0 };
            BankNode bank = new BankNode { NodeID = 2 };
            bank.ChildNodeIDs.AddRange(new[] { 1, 3 });
            root.Links.Add(new DialogueLink(0, 1));
            root.Links.Add(new DialogueLink(0, 2));
            conversation.Nodes.AddRange(new FlowChartNode[] { root, new TalkNode { NodeID = 1 }, bank, new TalkNode { NodeID = 3 } });

            List<int> ids = new List<int>();
            // The node IDs of all runs are joined in run order, so the expected [1, 3] shows that
            // node 1 is not repeated and the bank node 2 appears in no run.
            conversation.GenerateNodeRuns().ForEach(s => ids.AddRange(s.Nodes.ConvertAll(n => n.NodeID)));

            Assert.Equal(new[] { 1, 3 }, ids);
        }

        [Fact]
        public void BanksThatPlayAllBranchEachChildFromTheParent()
        {
            ConversationData conversation = BuildConversation();
            ((BankNode)conversation.GetNodeByID(4)).BankNodePlayType = BankNodePlayType.PlayAll;
            // With PlayAll set, the first child 5 stays in the current run and follows its new
            // link to 8. Child 6 gets a run of its own, whose reset node is 3, the node before the
            // bank.
            conversation.GetNodeByID(5).Links.Add(new DialogueLink(5, 8));

            List<NodeRun> runs = conversation.GenerateNodeRuns();

            Assert.Equal(new[] { 1, 3, 5, 8 }, runs[0].Nodes.ConvertAll(s => s.NodeID));
            Assert.Equal(new[] { 6 }, runs[1].Nodes.ConvertAll(s => s.NodeID));
            Assert.Equal(3, runs[1].ResetNode.NodeID);
        }

        [Fact]
        public void LinksAreFoundFromTheRootAndGhostsAreNotPreceding()
        {
            ConversationData conversation = BuildConversation();

            // The order is depth first: the whole branch from 0 through 1 down to 7 comes before
            // the links from 0 to 2. The ghost link is still listed.
            Assert.Equal(new[] { "Link from 0 to 1", "Link from 1 to 3", "Link from 3 to 4", "Link from 4 to 7",
                "Link from 0 to 2", "Link from 2 to 8", "Ghost Link from 8 to 0" },
                conversation.GetAllLinks().ConvertAll(s => s.ToString()));
            // Node 7's only incoming link comes from the bank 4.
            Assert.Equal(4, conversation.GetPrecedingNodeID(7));
            // Node 0 is reached only through the ghost link, and that gives no preceding node, so
            // the result is -1.
            Assert.Equal(-1, conversation.GetPrecedingNodeID(0));
            Assert.Empty(new ConversationData().GetAllLinks());
        }

        [Fact]
        public void BreadthWalkVisitsNodesLevelByLevel()
        {
            SortedDictionary<int, FlowChartNode> table = new SortedDictionary<int, FlowChartNode>();
            BuildConversation().Nodes.ForEach(s => table.Add(s.NodeID, s));
            // This extra link makes 2 reachable through 1 as well as straight from the root.
            table[1].Links.Add(new DialogueLink(1, 2));

            // The walk takes the whole table keyed by NodeID and starts at node 0. Current is
            // typed as object, so each step casts it back.
            BreadthEnumeration walk = new BreadthEnumeration(table);
            List<int> visited = new List<int>();
            while (walk.MoveNext())
            {
                visited.Add(((FlowChartNode)walk.Current).NodeID);
            }

            // 2 is first reached through 1, so it sits on level 2 after 3, and 8 on level 3 after 4.
            Assert.Equal(new[] { 0, 1, 3, 2, 4, 8, 7 }, visited);
            // LinkedNodeEnumerable yields the targets of node 1's links in link order: 3, then the
            // 2 added above.
            Assert.Equal(new[] { 3, 2 }, new List<FlowChartNode>(new LinkedNodeEnumerable(table, table[1])).ConvertAll(s => s.NodeID));
        }

        [Fact]
        public void EmptyConversationHasNoRunsAndNothingToWalk()
        {
            Assert.Empty(new ConversationData().GenerateNodeRuns());
            // On an empty table the first MoveNext already returns false.
            Assert.False(new BreadthEnumeration(new SortedDictionary<int, FlowChartNode>()).MoveNext());
        }

        [Fact]
        public void CloneLeavesTheSourceIntact()
        {
            ConversationData source = BuildConversation();
            // Every change below touches a different level of the copy: a node's list, a node's
            // links, the node list itself, a mapping and the mapping list.
            ConversationData copy = source.Clone() as ConversationData;

            ((TalkNode)copy.GetNodeByID(8)).ExcludedSpeakerClasses.Clear();
            copy.GetNodeByID(0).Links.Clear();
            // Index 8 is node ID 8, because BuildConversation adds the nodes in ID order.
            copy.Nodes.RemoveAt(8);
            copy.CharacterMappings[0].InstanceTag = "Captain";
            copy.CharacterMappings.Add(new ConversationData.CharacterMapping());

            // The source keeps all nine nodes and every list it had, which shows that Clone copies
            // each of these levels.
            Assert.Equal(9, source.Nodes.Count);
            Assert.Equal(2, source.GetNodeByID(0).Links.Count);
            Assert.Single(((TalkNode)source.GetNodeByID(8)).ExcludedSpeakerClasses);
            Assert.Equal("Guard", Assert.Single(source.CharacterMappings).InstanceTag);
            Assert.Equal(8, copy.Nodes.Count);
        }

        [Fact]
        public void EnumDisplayShowsDescriptionsAndReadsThemBack()
        {
            // The converter is expected to show an enum value's description text, show an unnamed
            // value such as 5 as a number, read back either the description or the member name,
            // and throw ArgumentException for any other text.
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(LinkEvaluation));
            Assert.Equal("All Links", converter.ConvertToString(LinkEvaluation.AllLinks));
            Assert.Equal("5", converter.ConvertToString((LinkEvaluation)5));
            Assert.Equal(LinkEvaluation.AllLinks, converter.ConvertFromString("All Links"));
            Assert.Equal(LinkEvaluation.FirstLinkThatPasses, converter.ConvertFromString("FirstLinkThatPasses"));
            Assert.Throws<ArgumentException>(() => converter.ConvertFromString("Some Links"));

            // Here the converter comes from TalkNode's Persistence property rather than from the
            // enum type. None is expected to show as its plain member name.
            PropertyDescriptor persistence = TypeDescriptor.GetProperties(typeof(TalkNode))["Persistence"];
            Assert.Equal("Once Ever", persistence.Converter.ConvertToString(PersistenceType.OnceEver));
            Assert.Equal("None", persistence.Converter.ConvertToString(PersistenceType.None));
            Assert.Equal(PersistenceType.MarkAsRead, persistence.Converter.ConvertFromString("Mark As Read"));
        }
    }
}
