/*
 * Builds a short conversation, saves it to a file, loads it back and prints what was loaded.
 */
using System;
using System.IO;
using EvriNor.FlowCharts;
using EvriNor.FlowCharts.Conversations;

namespace EvriNor.Example
{
    /// <summary>
    /// Nodes refer to one another by NodeID, so each ID here must be unique and each DialogueLink
    /// must name IDs of nodes that are added to the conversation below.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            ConversationData conversation = new ConversationData();
            conversation.Description = "The guard stops the player at the gate.";

            TalkNode greeting = new TalkNode { NodeID = 0, Comments = "Halt! Who goes there?" };
            PlayerResponseNode friend = new PlayerResponseNode { NodeID = 1, Comments = "A friend." };
            PlayerResponseNode leave = new PlayerResponseNode { NodeID = 2, Comments = "Nobody. I'm leaving." };
            TalkNode reply = new TalkNode { NodeID = 3, Comments = "Pass, friend." };
            // The first argument of a DialogueLink is the node that owns the link and the second
            // is its target. Nodes 2 and 3 get no outgoing links.
            greeting.Links.Add(new DialogueLink(0, 1));
            greeting.Links.Add(new DialogueLink(0, 2));
            friend.Links.Add(new DialogueLink(1, 3));
            conversation.Nodes.AddRange(new FlowChartNode[] { greeting, friend, leave, reply });

            // The file name is fixed, so every run writes to the same path in the system temp
            // folder.
            string filename = Path.Combine(Path.GetTempPath(), "gate_guard.conversation.xml");
            ConversationData.Save(conversation, filename);
            // Everything printed below comes from the object read back from the file, not from the
            // conversation built above, so the output shows what survived saving and loading.
            ConversationData loaded = ConversationData.Load(filename);

            Console.WriteLine("Loaded " + filename + ": " + loaded.Description);
            foreach (FlowChartNode node in loaded.Nodes)
            {
                // Each node is shown by its ToString, then its NodeType and its Comments text,
                // with its links indented beneath it.
                Console.WriteLine("  " + node + " (" + node.NodeType + "): " + node.Comments);
                foreach (FlowChartLink link in node.Links)
                {
                    Console.WriteLine("    " + link);
                }
            }
        }
    }
}
