/*
 * A container node that lists its child nodes by ID and holds a play type that sets how those
 * children play. Its label in tools changes with the play type. Cloning goes through the base,
 * with CloneLists overridden so the clone gets its own copy of the child ID list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using EvriNor.FlowCharts;

namespace EvriNor.FlowCharts
{
    [Serializable]
    public class BankNode : FlowChartNode, ICloneable
    {
        [TypeConverter(typeof(EvriNor.EnumDisplay)), Description("Specifies how nodes within the bank will be played"), DisplayName("Bank Node Play Type")]
        public BankNodePlayType BankNodePlayType { get; set; }
        [Browsable(false)]
        public List<int> ChildNodeIDs { get; set; }

        public BankNode()
            : base()
        {
            BankNodePlayType = BankNodePlayType.PlayFirst;
            ChildNodeIDs = new List<int>();

            // Runs after the base constructor, so the extender is bound once the base lists exist.
            InitClassExtender();
        }

        [Browsable(false), XmlIgnore]
        public override FlowChartNodeType NodeType => FlowChartNodeType.Bank;

        [Browsable(false), XmlIgnore]
        public override bool IsContainerNode => true;

        [XmlIgnore, Browsable(false)]
        public override bool CanEditText => false;
        
        public override object Clone()
        {
            return base.Clone();
        }

        public override void CloneLists(FlowChartNode node)
        {
            base.CloneLists(node);
            BankNode bankNode = node as BankNode;
            if (bankNode != null)
            {
                // A fresh list keeps child edits on the clone from changing the source bank.
                ChildNodeIDs = new List<int>();
                ChildNodeIDs.AddRange(bankNode.ChildNodeIDs);
            }
        }

        public override string ToString()
        {
            // E.g. for node 7: PlayAll gives "Cascade Node 7", PlayRandom gives "Random Node 7",
            // and PlayFirst or any other value gives "Bank Node 7".
            if (BankNodePlayType == BankNodePlayType.PlayAll){
                return "Cascade Node " + NodeID;
            }else if(BankNodePlayType == BankNodePlayType.PlayRandom){
                return "Random Node " + NodeID;
            }
            else{
                return "Bank Node " + NodeID;
            }
        }

        public override bool Contains(int nodeID)
        {
            // Checks direct child IDs only; nested containers are not searched.
            return ChildNodeIDs.Contains(nodeID);
        }
    }
}
