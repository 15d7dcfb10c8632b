/*
 * Defines a conversation node for a spoken line. It adds actor direction text and hidden speaker
 * and listener Guids to the dialogue node. It reports its type as Talk, with editable text and no
 * child container, and exposes the two Guids through the speaker and listener overrides. Copying
 * is left to DialogueNode.Clone.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.FlowCharts.Conversations
{
    /// <summary>
    /// Talk node for conversation
    /// </summary>
    [Serializable]
    public class TalkNode : DialogueNode, ICloneable
    {
        #region New Members

        [DisplayName("Actor Direction")]
        [Description("Optional information to give to actors as they voice over the line in the node.")]
        [Category("Comments")]
        public string ActorDirection { get; set; }

        /// <summary>
        /// Hidden from the grid but saved to XML; GetSpeakerGuid returns it, and Guid.Empty means
        /// no speaker has been chosen.
        /// </summary>
        [Browsable(false)]
        public Guid SpeakerGuid { get; set; }

        [Browsable(false)]
        public Guid ListenerGuid { get; set; }
        #endregion

        #region Constructor
        public TalkNode()
            : base()
        {
            ActorDirection = String.Empty;
            SpeakerGuid = Guid.Empty;
            ListenerGuid = Guid.Empty;
            // Runs after the fields above have their defaults, so the extender is set up on a
            // fully built node.
            InitClassExtender();
        }
        #endregion

        #region Overriden Properties

        /// <summary>
        /// the type of the node
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override FlowChartNodeType NodeType { get { return FlowChartNodeType.Talk; } }

        [XmlIgnore]
        [Browsable(false)]
        public override bool IsContainerNode { get { return false; } }

        [XmlIgnore]
        [Browsable(false)]
        public override bool CanEditText { get { return true; } }

        #endregion

        #region Overriden Functions

        public override object Clone()
        {
            // DialogueNode.Clone gives the copy its own Guid lists; the speaker and listener Guids
            // are value types, so the memberwise copy already separates them.
            return base.Clone();
        }

        public override Guid GetSpeakerGuid()
        {
            return SpeakerGuid;
        }

        public override Guid GetListenerGuid()
        {
            return ListenerGuid;
        }

        public override string ToString()
        {
            // Node 0 is labeled as the root, as in "Root Node 0"; any other node shows as, for
            // example, "Node 7".
            if (NodeID == 0)
                return "Root Node " + NodeID;
            return "Node " + NodeID;
        }

        #endregion
    }
}
