/*
 * Pairs a flowchart node with the DepthNode it was reached from, so DepthEnumeration's output
 * keeps each node's parent chain.
 */
using System;

namespace EvriNor.FlowCharts.Conversations
{
    [Serializable]
    public class DepthNode
    {
        public DepthNode ParentNode { get; private set; }
        public FlowChartNode Node { get; private set; }


        public DepthNode()
        {
        }

        public DepthNode(DepthNode parentNode, FlowChartNode node)
        {
            ParentNode = parentNode;
            Node = node;
        }

        /// <summary>
        /// Returns false both when there is no parent and when the parent is not a root node.
        /// </summary>
        public bool IsParentRootNode()
        {
            if (ParentNode == null)
            {
                return false;
            }

            if (ParentNode.Node.IsRootNode == true)
            {
                return true;
            }

            return false;
        }
    }
}
