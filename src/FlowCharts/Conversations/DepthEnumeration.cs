/*
 * Flattens the flowchart into a parent-first list of DepthNodes, starting at the node keyed 0 and
 * following non-ghost links whose targets are in the table. Bank nodes never appear in the list;
 * their children are listed in their place. Links leaving a bank continue from the DepthNode of
 * its first child. MoveNext and Current then step through the finished list, and GenerateNodeRuns
 * relies on this order to split runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EvriNor.FlowCharts.Conversations
{
    // We need a depth enumeration as nodes can have multiple
    // links from child nodes. In our case, we only want to level
    // the nodes when doing path tracing.
    // Reference - http://en.wikipedia.org/wiki/Tree_traversal
    [Serializable]
    public class DepthEnumeration : IEnumerator
    {
        private int m_index = 0;
        private List<DepthNode> m_depthList = new List<DepthNode>();

        public DepthEnumeration()
        {
        }

        public DepthEnumeration(SortedDictionary<int, FlowChartNode> table)
        {
            if (table.Count > 0)
            {
                AddNode(table, table[0], null);
                Reset();
            }
        }

        private void AddNode(SortedDictionary<int, FlowChartNode> table, FlowChartNode node, DepthNode parentNode)
        {
            if (node == null)
            {
                return;
            }

            // Check if its already in the list
            if (m_depthList.Find(delegate(DepthNode s) { return s.Node == node; }) != null)
            {
                return;
            }

            // Starts as the caller's parent, so for a bank with no children the bank's outgoing
            // links attach to that parent.
            DepthNode dnode = parentNode;
            if (node.IsContainerNode == true)
            {
                // Bank nodes need special processing since they aren't part
                //      of the depth list.
                BankNode bankNode = (BankNode)node;

                // Play all and random bank nodes branch from the parent, so every child
                //      is recursed with the same parent. Other play types chain the
                //      children in order.
                if (bankNode.BankNodePlayType == BankNodePlayType.PlayAll ||
                    bankNode.BankNodePlayType == BankNodePlayType.PlayRandom)
                {
                    // Each child is recursed with the bank's own parent, so the children become
                    // siblings and each child's links are followed.
                    foreach (Int32 childID in bankNode.ChildNodeIDs)
                    {
                        AddNode(table, table[childID], parentNode);
                    }
                }
                else
                {
                    // Children are chained so that each one's parent is the child before it, and
                    // the first takes the bank's parent. They are added directly, so their own
                    // links are not followed from here.
                    DepthNode lastNode = parentNode;
                    foreach (Int32 childID in bankNode.ChildNodeIDs)
                    {
                        // Make sure we haven't already used this node
                        if (m_depthList.Find(delegate(DepthNode s) { return s.Node == table[childID]; }) == null)
                        {
                            DepthNode child = new DepthNode(lastNode, table[childID]);
                            m_depthList.Add(child);
                            lastNode = child;
                        }
                    }
                }

                // If we have any children, set the reference to the first child so we can use
                //      that in the last step.
                if (bankNode.ChildNodeIDs.Count > 0)
                {
                    dnode = m_depthList.Find(delegate(DepthNode s) { return s.Node.NodeID == bankNode.ChildNodeIDs[0]; });
                }
            }
            else
            {
                dnode = new DepthNode(parentNode, node);
                m_depthList.Add(dnode);
            }

            // Keep recursing down the line
            foreach (FlowChartLink link in node.Links)
            {
                // Ghost links and targets absent from the table are skipped, so traversal stays
                // within the nodes passed in.
                if ((link.PointsToGhost == false) && (table.ContainsKey(link.ToNodeID) == true))
                {
                    AddNode(table, table[link.ToNodeID], dnode);
                }
            }
        }

        public object Current
        {
            get
            {
                // Out-of-range positions, including -1 before the first MoveNext, return null
                // instead of throwing.
                if ((m_index >= m_depthList.Count) || (m_index < 0))
                {
                    return null;
                }

                return m_depthList[m_index];
            }
        }

        public void Reset()
        {
            m_index = -1;
        }

        public bool MoveNext()
        {
            if (m_index == -1)
            {
                m_index++;
                return m_depthList.Count > 0;
            }

            m_index++;
            if (m_index >= m_depthList.Count)
            {
                return false;
            }

            return true;
        }
    }
}
