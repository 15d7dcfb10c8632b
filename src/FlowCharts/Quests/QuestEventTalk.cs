/*
 * Quest event that fires when a given node of a conversation is played. The conversation file and
 * node ID are stored in Conversation and NodeID, which are the fields XML serialization writes.
 * The property grid instead shows NodePair, which packs both values into a ConversationNodePair
 * and unpacks an edited pair back into the two fields.
 */
using System;

namespace EvriNor.FlowCharts.Quests
{
    [Serializable()]
    public class QuestEventTalk : QuestEvent, ICloneable
    {
        #region Public

        [NodeSelectBase(), System.ComponentModel.DisplayName("Conversation"), System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Description("The conversation containing the node that needs to be played.")]
        [SortedProperty(20)]
        public ConversationNodePair NodePair
        {
            // A new pair is built on each read, so changing the returned object does not change
            // this event. Assign NodePair to apply an edit.
            get { return new ConversationNodePair(Conversation, NodeID); }
            // The setter reads value directly, so it expects a non-null pair.
            set { Conversation = value.Filename; NodeID = value.NodeID; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DisplayName("Conversation")]
        [System.ComponentModel.Description("The conversation containing the node that needs to be played.")]
        public string Conversation { get; set; }

        [System.ComponentModel.DisplayName("Node ID"), SortedProperty(30), System.ComponentModel.Description("The ID of the node that will trigger the event when played."), System.ComponentModel.ReadOnly(true)]
        public int NodeID { get; set; }
        #endregion

        #region Overridden
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public override QuestEventType EventType
        {
            get { return QuestEventType.Talk; }
        }
        #endregion

        [Serializable()]
        public class ConversationNodePair
        {
            public string Filename { get; set; }
            public int NodeID { get; set; }

            public ConversationNodePair()
            {
                Filename = string.Empty;
                NodeID = 0;
            }

            public ConversationNodePair(string filename, int nodeID)
            {
                Filename = filename;
                NodeID = nodeID;
            }

            public override string ToString()
            {
                // Shows only the file name, without folder or extension: "Convos/intro.xml"
                // becomes "intro".
                if (Filename != null)
                    return System.IO.Path.GetFileNameWithoutExtension(Filename);

                return string.Empty;
            }
        }

        #region ICloneable Members

        public override object Clone()
        {
            return MemberwiseClone();
        }
        
        #endregion

        public override string ToString()
        {
            // With EventID 4, DisplayName "Meet", Conversation "Convos/intro.xml" and NodeID 7,
            // this gives "4 - Meet(intro, 7)".
            return string.Format("{0} - {1}({2}, {3})", EventID, DisplayName, System.IO.Path.GetFileNameWithoutExtension(Conversation), NodeID);
        }

        public QuestEventTalk()
        {
            Conversation = string.Empty;
            NodeID = FlowChartNode.INVALID_NODE_ID;
        }
    }
}
