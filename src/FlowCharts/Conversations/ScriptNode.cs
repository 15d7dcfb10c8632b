/*
 * Defines the conversation script node, a DialogueNode that reports the Script node type, is not a
 * container and does not allow its text to be edited. The constructor sets Comments to an empty
 * string before InitClassExtender runs. Clone and ToString only defer to the base or label the
 * node with its NodeID.
 */
using System;
using System.ComponentModel;

namespace EvriNor.FlowCharts.Conversations
{
    [Serializable]
    public class ScriptNode : DialogueNode, ICloneable
    {
        public ScriptNode()
            : base()
        {
            // Comments starts as an empty string rather than null.
            Comments = string.Empty;

            InitClassExtender();
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public override FlowChartNodeType NodeType
        {
            get { return FlowChartNodeType.Script; }
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public override bool IsContainerNode
        {
            get { return false; }
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public override bool CanEditText
        {
            get { return false; }
        }

        public override object Clone()
        {
            return base.Clone();
        }

        #region ToString

        public override string ToString()
        {
            return "Script Node " + NodeID.ToString();
        }

        #endregion
    }
}
