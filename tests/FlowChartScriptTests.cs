/*
 * Script calls and conditions on flow chart nodes, node links and script entries.
 */
using System.Collections.Generic;
using System.Reflection;
using EvriNor.FlowCharts;
using EvriNor.FlowCharts.Conversations;
using Xunit;

namespace EvriNor.Tests
{
    public class FlowChartScriptTests
    {
        /// <summary>
        /// Neither member has the value zero. The parameter-list check below expects "Calm" for a
        /// Mood parameter that has no description.
        /// </summary>
        public enum Mood { Calm = 3, Angry = 7 }

        /// <summary>
        /// These methods are public and static so that GetMethod can find them by name. Only their
        /// signatures matter, because ScriptEntry builds FullName from them.
        /// </summary>
        public static bool IsAlive(int actor, string name) { return true; }

        public static void Greet(Mood mood, int count, string name) { }

        /// <summary>
        /// Wraps a full name as a node script; Condition below wraps the same kind of data as a
        /// condition component.
        /// </summary>
        static ScriptCall Call(string fullName)
        {
            return new ScriptCall { Data = new ScriptCallData { FullName = fullName } };
        }

        static ConditionalCall Condition(string fullName)
        {
            return new ConditionalCall { Data = new ScriptCallData { FullName = fullName } };
        }

        /// <summary>
        /// A talk node whose condition is "IsAlive And (IsHostile Or IsNight)", with one enter,
        /// exit and update script each.
        /// </summary>
        static TalkNode ScriptedNode()
        {
            TalkNode node = new TalkNode { NodeID = 0 };
            node.OnEnterScripts.Add(Call("Void PlaySound(String)"));
            node.OnExitScripts.Add(Call("Void StopSound()"));
            node.OnUpdateScripts.Add(Call("Void Tick()"));
            // The nested expression uses Or and the node's outer Conditionals keep their default
            // operator, so the tree has two levels.
            ConditionalExpression nested = new ConditionalExpression { Operator = LogicalOperator.Or };
            nested.Components.Add(Condition("Boolean IsHostile()"));
            nested.Components.Add(Condition("Boolean IsNight()"));
            node.Conditionals.Components.Add(Condition("Boolean IsAlive(Int32, String)"));
            node.Conditionals.Components.Add(nested);
            return node;
        }

        [Fact]
        public void ScriptsAndConditionsSaveAndLoadWithAConversation()
        {
            ConversationData conversation = new ConversationData();
            conversation.Nodes.Add(ScriptedNode());

            using (TempFile file = new TempFile())
            {
                ConversationData.Save(conversation, file.Path);
                // Only node 0 was saved, and it is fetched by ID from the loaded conversation.
                FlowChartNode loaded = ConversationData.Load(file.Path).GetNodeByID(0);

                Assert.Equal("Void PlaySound(String)", loaded.OnEnterScripts[0].Data.FullName);
                Assert.Equal("Void StopSound()", loaded.OnExitScripts[0].Data.FullName);
                Assert.Equal("Void Tick()", loaded.OnUpdateScripts[0].Data.FullName);
                // The second component must come back as a ConditionalExpression and not as a flat
                // call, so the list keeps each item's own type through XML.
                ConditionalExpression nested = Assert.IsType<ConditionalExpression>(loaded.Conditionals.Components[1]);
                Assert.Equal(LogicalOperator.Or, nested.Operator);
                Assert.Equal("Boolean IsNight()", Assert.IsType<ConditionalCall>(nested.Components[1]).Data.FullName);
                Assert.Same(loaded, loaded.ClassExtender.SourceObject);
            }
        }

        [Fact]
        public void LookupsFindCallsByExactNameOnly()
        {
            TalkNode node = ScriptedNode();

            Assert.True(node.HasScript("Void Tick()"));
            // Name lookups are case sensitive: only the exact full name matches.
            Assert.False(node.HasScript("void tick()"));
            // IsNight sits in the nested expression, so HasConditional is expected to search inner
            // levels too.
            Assert.True(node.HasConditional("Boolean IsNight()"));
            Assert.False(node.HasConditional("Boolean IsDay()"));

            List<ScriptCallData> calls = new List<ScriptCallData>();
            // Calls are collected depth first in component order: the outer IsAlive, then the
            // nested pair in their own order.
            node.Conditionals.GetAllScriptCalls(calls);
            Assert.Equal(new[] { "Boolean IsAlive(Int32, String)", "Boolean IsHostile()", "Boolean IsNight()" },
                calls.ConvertAll(s => s.FullName));
        }

        [Fact]
        public void CloneGivesIndependentScriptsConditionsAndLinks()
        {
            TalkNode source = ScriptedNode();
            source.Links.Add(new DialogueLink(0, 1));
            TalkNode copy = source.Clone() as TalkNode;

            // Renaming the copy's script works only on the copy's data, because ScriptCall.Clone
            // gives each copy its own ScriptCallData. The same holds for ConditionalCall below.
            copy.OnEnterScripts[0].Data.FullName = "Void Other()";
            copy.OnExitScripts.Clear();
            ((ConditionalCall)copy.Conditionals.Components[0]).Data.FullName = "Boolean Other()";
            copy.Links.Clear();

            Assert.True(source.HasScript("Void PlaySound(String)"));
            Assert.True(source.HasScript("Void StopSound()"));
            Assert.True(source.HasConditional("Boolean IsAlive(Int32, String)"));
            Assert.Single(source.Links);
            // Cloning ties the copy's extender to the copy while the source stays tied to itself.
            Assert.Same(copy, copy.ClassExtender.SourceObject);
            Assert.Same(source, source.ClassExtender.SourceObject);
        }

        [Fact]
        public void FindMatchingExpressionReturnsTheSamePlaceInACopy()
        {
            TalkNode source = ScriptedNode();
            TalkNode copy = source.Clone() as TalkNode;
            ConditionalExpression nested = source.Conditionals.Components[1] as ConditionalExpression;

            // FindMatchingExpression maps an expression of the source to the expression at the
            // same place in the copy, including the outer Conditionals themselves.
            Assert.Same(copy.Conditionals.Components[1], source.FindMatchingExpression(nested, copy));
            Assert.Same(copy.Conditionals, source.FindMatchingExpression(source.Conditionals, copy));
            // An expression that is not part of the source has no match, and the result is null.
            Assert.Null(source.FindMatchingExpression(new ConditionalExpression(), copy));
        }

        [Fact]
        public void ScriptEntryNamesTheMethodAndFillsMissingParameters()
        {
            MethodInfo isAlive = typeof(FlowChartScriptTests).GetMethod(nameof(IsAlive));
            // Each Parameter gets a display name, an empty text, a type, a default and null. The
            // defaults 5 and null later show up as "5" and "" in the parameter list.
            ScriptEntry entry = new ScriptEntry("Is Alive", "Actors", new List<ScriptEntry.Parameter>
            {
                new ScriptEntry.Parameter("Actor", "", typeof(int), 5, null),
                new ScriptEntry.Parameter("Name", "", typeof(string), null, null),
            }, isAlive);
            // FullName is the return type's name, then the method name, then the parameter type
            // names in brackets.
            Assert.Equal("Boolean IsAlive(Int32, String)", entry.FullName);
            Assert.Equal(new[] { "5", "" }, entry.CreateParameterList());

            MethodInfo greet = typeof(FlowChartScriptTests).GetMethod(nameof(Greet));
            // With no parameters described, FullName lists no parameter types, yet
            // CreateParameterList is still expected to give one entry for each of the method's
            // three parameters.
            ScriptEntry undescribed = new ScriptEntry("Greet", "Actors", new List<ScriptEntry.Parameter>(), greet);
            Assert.Equal("Void Greet()", undescribed.FullName);
            Assert.Equal(new[] { "Calm", "0", "Empty" }, undescribed.CreateParameterList());
        }

        [Fact]
        public void LinkPriorityIsThePositionAndBanksContainOnlyTheirChildren()
        {
            BankNode bank = new BankNode { NodeID = 4 };
            DialogueLink first = new DialogueLink(4, 5);
            DialogueLink second = new DialogueLink(4, 6);
            bank.Links.Add(first);
            bank.Links.Add(second);
            bank.ChildNodeIDs.Add(7);

            // A link's priority is its index in Links. A link that is not in the list, or null,
            // gives -1.
            Assert.Equal(0, bank.GetLinkPriority(first));
            Assert.Equal(1, bank.GetLinkPriority(second));
            Assert.Equal(-1, bank.GetLinkPriority(new DialogueLink(4, 9)));
            Assert.Equal(-1, bank.GetLinkPriority(null));
            // Contains looks only at ChildNodeIDs. The bank's link target 5 does not count, and a
            // talk node contains nothing.
            Assert.True(bank.Contains(7));
            Assert.False(bank.Contains(5));
            Assert.False(new TalkNode().Contains(7));
        }
    }
}
