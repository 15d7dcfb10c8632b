/*
 * Defines a quest flow chart node of conditional type that has no editable text and can't contain
 * other nodes. Its behavior comes from the base node, and only the type flags and its display name
 * are set here.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.FlowCharts.Quests
{
    [Serializable]
    public class ConditionalNode : FlowChartNode, ICloneable
    {
        #region Constructors

        public ConditionalNode()
            : base()
        {
            // Sets up the extender after the base constructor has finished.
            InitClassExtender();
        }

        #endregion

        #region Overriden Properties

        /// <summary>
        /// the type of the node
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override FlowChartNodeType NodeType { get { return FlowChartNodeType.Conditional; } }

        /// <summary>
        /// These flags are XmlIgnore and computed, so they are never read from or written to XML.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override bool IsContainerNode { get { return false; } }

        [XmlIgnore]
        [Browsable(false)]
        public override bool CanEditText { get { return false; } }

        #endregion

        #region Functions

        public override object Clone()
        {
            // Copying is done entirely by the base node.
            return base.Clone();
        }

        public override string ToString()
        {
            return "Conditional";
        }

        #endregion
    }
}
