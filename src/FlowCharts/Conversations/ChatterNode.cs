/*
 * Defines a dialogue node with no fields of its own that reports its type as Chatter, is not a
 * container and does not allow text editing.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.FlowCharts.Conversations
{
    [Serializable]
    public class ChatterNode : DialogueNode, ICloneable
    {
        public ChatterNode()
            : base()
        {
            InitClassExtender();
        }

        #region IFlowChartSerializable Members

        /// <summary>
        /// Fixed per class and kept out of both the XML and the property grid.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override FlowChartNodeType NodeType { get { return FlowChartNodeType.Chatter; } }

        [Browsable(false)]
        [XmlIgnore]
        public override bool IsContainerNode { get { return false; } }

        public override object Clone()
        {
            return base.Clone();
        }

        /// <summary>
        /// For NodeID 5 this gives "Chatter Node 5".
        /// </summary>
        public override string ToString()
        {
            return "Chatter Node " + NodeID;
        }

        [Browsable(false)]
        [XmlIgnore]
        public override bool CanEditText { get { return false; } }

        #endregion
    }
}
