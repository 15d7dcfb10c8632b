/*
 * Defines a dialogue node type that stores another conversation's file name and a start node ID.
 * It reports its type as TriggerConversation, is not a container and does not allow text editing.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace EvriNor.FlowCharts.Conversations
{
    [Serializable]
    public class TriggerConversationNode : DialogueNode, ICloneable
    {
        /// <summary>
        /// Read-only in a property grid, so only code can set it; it is an empty string after
        /// construction.
        /// </summary>
        [DisplayName("Conversation Filename")]
        [Category("Triggered Conversation")]
        [Description("The name of the conversation file to trigger when the node is reached.")]
        [ReadOnly(true)]
        public string ConversationFilename { get; set; }

        /// <summary>
        /// Read-only in the grid like the file name; it is 0 after construction.
        /// </summary>
        [Category("Triggered Conversation")]
        [ReadOnly(true)]
        [Description("Start playing the new conversation at this node.")]
        [DisplayName("Start Node ID")]
        public int StartNodeID { get; set; }

        public TriggerConversationNode()
            : base()
        {
            InitClassExtender();
            ConversationFilename = string.Empty;
            StartNodeID = 0;
        }

        #region IFlowChartSerializable Members

        /// <summary>
        /// These are computed, fixed per class and marked XmlIgnore, so they are not written to the
        /// node's XML and need no setter.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override FlowChartNodeType NodeType { get { return FlowChartNodeType.TriggerConversation; } }
        
        [Browsable(false)]
        [XmlIgnore]
        public override bool IsContainerNode { get { return false; } }
        
        [XmlIgnore]
        [Browsable(false)]
        public override bool CanEditText { get { return false; } }

        #endregion

        public override object Clone()
        {
            return base.Clone();
        }

        /// <summary>
        /// For NodeID 5 this gives "Trigger Conv Node 5".
        /// </summary>
        public override string ToString()
        {
            return "Trigger Conv Node " + NodeID;
        }
    }
}
