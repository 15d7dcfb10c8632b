/*
 * Quests: saving and loading every node and event type, cloning, and copying events and end
 * states.
 */
using System.Collections.Generic;
using EvriNor.FlowCharts;
using EvriNor.FlowCharts.Quests;
using Xunit;

namespace EvriNor.Tests
{
    public class QuestTests
    {
        static QuestData BuildQuest()
        {
            // NextEventID is set to 7, one past the highest event ID added below, and the test
            // checks it comes back as stored.
            QuestData quest = new QuestData { QuestType = 2, NextEventID = 7 };
            QuestNode root = new QuestNode { NodeID = 0 };
            // End states are added to the root quest node, and QuestData.EndStates reads them back
            // from there, as the empty-list test shows.
            root.EndStates.Add(new QuestEndState { EndStateID = 1, DisplayName = "Saved the village" });
            root.EndStates.Add(new QuestEndState { EndStateID = 2, DisplayName = "Burned the village" });
            ObjectiveNode objective = new ObjectiveNode { NodeID = 1, ExperienceWeight = 2, LinkEvaluation = LinkEvaluation.AllLinks };
            objective.AddendumIDs.Add(4);
            ConditionalNode conditional = new ConditionalNode { NodeID = 2 };
            BranchCompleteNode branchComplete = new BranchCompleteNode { NodeID = 3 };
            EndStateNode endState = new EndStateNode { NodeID = 4, EndStateID = 2, Failed = true };
            // The global quest node takes its ID from the GLOBAL_QUEST_NODE_ID constant.
            GlobalQuestNode globalQuest = new GlobalQuestNode { NodeID = GlobalQuestNode.GLOBAL_QUEST_NODE_ID };
            // Four links are added in all: one on the root, one on the objective and two on the
            // conditional. GetAllLinks must gather them across nodes.
            root.Links.Add(new QuestLink(0, 1));
            objective.Links.Add(new QuestLink(1, 2) { RequiredToExitObjective = true });
            conditional.Links.Add(new QuestLink(2, 3));
            // This link carries FailObjective and is read back as Links[1] of node 2, so the order
            // of links within a node must survive.
            conditional.Links.Add(new QuestLink(2, 4) { FailObjective = true });
            // Nodes are stored as the FlowChartNode base type, so loading must restore each
            // concrete class, which the NodeType list and the IsType checks confirm.
            quest.Nodes.AddRange(new FlowChartNode[] { root, objective, conditional, branchComplete, endState, globalQuest });

            // The event's text shows only the conversation's file name without folder or
            // extension, intro, followed by the node ID.
            quest.Events.Add(new QuestEventTalk { EventID = 0, DisplayName = "Meet", Conversation = "Convos/intro.xml", NodeID = 7 });
            quest.Events.Add(new QuestEventKill { EventID = 1, DisplayName = "Slay", Target = "Wolf" });
            quest.Events.Add(new QuestEventLocation { EventID = 2, DisplayName = "Enter", TriggerObject = "CaveTrigger" });
            quest.Events.Add(new QuestEventAcquire { EventID = 3, DisplayName = "Take", Item = "Sword" });
            quest.Events.Add(new QuestEventInteract { EventID = 4, DisplayName = "Pull", Object = "Lever" });
            quest.Events.Add(new QuestEventGlobalVariable { EventID = 5, DisplayName = "Gate", VariableName = "gateOpen", VariableValue = 1 });
            quest.Events.Add(new QuestEventInspect { EventID = 6, DisplayName = "Look", Item = "Map" });
            return quest;
        }

        [Fact]
        public void QuestWithEveryNodeAndEventTypeSavesAndLoads()
        {
            using (TempFile file = new TempFile())
            {
                QuestData.Save(BuildQuest(), file.Path);
                QuestData loaded = QuestData.Load(file.Path);

                Assert.Equal(2, loaded.QuestType);
                Assert.Equal(7, loaded.NextEventID);
                // End states and events print as their ID, a dash and the display name, with
                // events adding their details in brackets.
                Assert.Equal(new[] { "1 - Saved the village", "2 - Burned the village" },
                    loaded.EndStates.ConvertAll(s => s.ToString()));
                Assert.Equal(new[] { FlowChartNodeType.Quest, FlowChartNodeType.Objective, FlowChartNodeType.Conditional,
                    FlowChartNodeType.BranchComplete, FlowChartNodeType.EndState, FlowChartNodeType.GlobalQuest },
                    loaded.Nodes.ConvertAll(s => s.NodeType));
                ObjectiveNode objective = Assert.IsType<ObjectiveNode>(loaded.GetNodeByID(1));
                Assert.Equal(LinkEvaluation.AllLinks, objective.LinkEvaluation);
                Assert.Equal(new List<int> { 1, 10001, 20004 }, objective.GetStringIDs());
                Assert.True(Assert.IsType<EndStateNode>(loaded.GetNodeByID(4)).Failed);
                Assert.True(Assert.IsType<QuestLink>(objective.Links[0]).RequiredToExitObjective);
                Assert.True(Assert.IsType<QuestLink>(loaded.GetNodeByID(2).Links[1]).FailObjective);
                Assert.Equal(4, loaded.GetAllLinks().Count);
                // After loading, each ClassExtender points back to its owner, the quest itself and
                // the link, so Load must reattach them rather than leave them unset.
                Assert.Same(loaded, loaded.ClassExtender.SourceObject);
                Assert.Same(objective.Links[0], objective.Links[0].ClassExtender.SourceObject);

                Assert.Equal(new[] { "0 - Meet(intro, 7)", "1 - Slay(Wolf)", "2 - Enter(CaveTrigger)", "3 - Take(Sword)",
                    "4 - Pull(Lever)", "5 - Gate(gateOpen, 1)", "6 - Look(Map)" },
                    loaded.Events.ConvertAll(s => s.ToString()));
                Assert.Equal(new[] { QuestEventType.Talk, QuestEventType.Kill, QuestEventType.Location, QuestEventType.Acquire,
                    QuestEventType.Interact, QuestEventType.GlobalVariable, QuestEventType.Inspect },
                    loaded.Events.ConvertAll(s => s.EventType));
            }
        }

        [Fact]
        public void CloneLeavesTheSourceIntactWithIndependentNodes()
        {
            QuestData source = BuildQuest();
            QuestData copy = source.Clone() as QuestData;

            copy.EndStates[0].DisplayName = "Changed";
            copy.EndStates.RemoveAt(1);
            // The copy's links and addendum IDs are cleared while the source keeps one link and
            // the ID 4. This shows that nodes and their lists are copied, not shared.
            copy.GetNodeByID(1).Links.Clear();
            ((ObjectiveNode)copy.GetNodeByID(1)).AddendumIDs.Clear();
            copy.Events[0].DisplayName = "Changed";
            copy.Events.RemoveAt(1);

            Assert.Equal(6, source.Nodes.Count);
            Assert.Equal(6, copy.Nodes.Count);
            Assert.Equal(new[] { "Saved the village", "Burned the village" }, source.EndStates.ConvertAll(s => s.DisplayName));
            Assert.Single(source.GetNodeByID(1).Links);
            Assert.Equal(new[] { 4 }, ((ObjectiveNode)source.GetNodeByID(1)).AddendumIDs);
            Assert.NotSame(source.GetNodeByID(0), copy.GetNodeByID(0));
            // The source keeps all seven events and their names while the copy shows its rename,
            // so both the list and each event are separate objects.
            Assert.Equal(7, source.Events.Count);
            Assert.Equal(new[] { "Meet", "Slay" }, source.Events.GetRange(0, 2).ConvertAll(s => s.DisplayName));
            Assert.Equal("Changed", copy.Events[0].DisplayName);
        }

        [Fact]
        public void EndStatesComeFromTheQuestNodeOnly()
        {
            // This quest has no QuestNode, only an objective, and the end state added through
            // EndStates is not kept, so the list comes from the quest node alone.
            QuestData quest = new QuestData();
            quest.Nodes.Add(new ObjectiveNode { NodeID = 0 });
            quest.EndStates.Add(new QuestEndState());

            Assert.Empty(quest.EndStates);
        }

        [Fact]
        public void CopyTakesEveryWritableValue()
        {
            QuestEventTalk talk = new QuestEventTalk();
            // Copy takes every writable value from the source event, so the text shows its ID, its
            // name, the conversation's file name b and node 9.
            talk.Copy(new QuestEventTalk { EventID = 3, DisplayName = "Meet", Conversation = "a/b.xml", NodeID = 9 });
            Assert.Equal("3 - Meet(b, 9)", talk.ToString());
            Assert.Equal("b", talk.NodePair.ToString());

            QuestEndState endState = new QuestEndState();
            // DescriptionID is never set in this test, so the expected 30004 must follow from the
            // copied values, while PackageID 3 is read back as unsigned.
            endState.Copy(new QuestEndState { EndStateID = 4, DisplayName = "Won", PackageID = 3 });
            Assert.Equal("4 - Won", endState.ToString());
            Assert.Equal(3u, endState.PackageID);
            Assert.Equal(30004, endState.DescriptionID);
        }
    }
}
