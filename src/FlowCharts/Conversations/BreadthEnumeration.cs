/*
 * Groups nodes by level, starting from the node with key 0 and following links through
 * LinkedNodeEnumerable. It then walks the levels in order: every node on level 0, then level 1,
 * and so on. The levels are built in the constructor, so the table must be complete before the
 * enumeration is created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EvriNor.FlowCharts.Conversations
{
    // We need an breadth enumeration as nodes can have multiple
    // links from child nodes. In our case, we only want to level
    // the nodes when doing path tracing.
    // Reference - http://en.wikipedia.org/wiki/Tree_traversal
    [Serializable]
    public class BreadthEnumeration : IEnumerator
    {
        private int m_depthIndex = -1;
        private int m_childIndex = 0;
        /// <summary>
        /// The outer index is the level; each inner list holds that level's nodes in the order they
        /// were placed.
        /// </summary>
        private List<List<FlowChartNode>> m_breadthList = new List<List<FlowChartNode>>();

        public BreadthEnumeration()
        {
        }

        public BreadthEnumeration(SortedDictionary<int, FlowChartNode> table)
        {
            if (table.Count > 0)
            {
                AddNode(table, table[0], 0);
                Reset();
            }
        }

        /// <summary>
        /// Placement is recursive and depth first, and a node already on any level is skipped, so
        /// each node lands on the level of the first path that reaches it. Example: A links to B
        /// and C, and B links to C. C is reached through B first, so it sits on level 2, not level
        /// 1.
        /// </summary>
        public void AddNode(SortedDictionary<int, FlowChartNode> table, FlowChartNode node, int currentDepth)
        {
            if (node == null)
            {
                return;
            }

            // Check if its already in the list
            for (int d = 0; d < m_breadthList.Count; d++)
            {
                if (m_breadthList[d].Contains(node) == true)
                {
                    return;
                }
            }

            // If we have hit a new depth, add a new list
            if (m_breadthList.Count == currentDepth)
            {
                // Depth grows by one per recursion step, so a new level is only ever appended at
                // the end.
                m_breadthList.Add(new List<FlowChartNode>());
            }

            // Now add it to the list
            m_breadthList[currentDepth].Add(node);

            // Calculate the next depth to put child nodes
            currentDepth++;

            // Now go through the children of this node
            LinkedNodeEnumerable enumerable = new LinkedNodeEnumerable(table, node);
            foreach (FlowChartNode child in enumerable)
            {
                AddNode(table, child, currentDepth);
            }
        }

        public object Current
        {
            get { return m_breadthList[m_depthIndex][m_childIndex]; }
        }

        public void Reset()
        {
            m_depthIndex = -1;
            m_childIndex = 0;
        }

        /// <summary>
        /// A new walk starts as after Reset. The first call only steps onto level 0, keeps child
        /// index 0 and returns whether there is a level 0. Later calls advance within a level, roll
        /// over to the start of the next level, and return false once past the last level.
        /// </summary>
        public bool MoveNext()
        {
            if (m_depthIndex == -1)
            {
                m_depthIndex++;
                return m_breadthList.Count > 0;
            }

            // Move to the next child
            m_childIndex++;

            // If we are past the end, move to the next deepest depth
            if (m_childIndex >= m_breadthList[m_depthIndex].Count)
            {
                m_depthIndex++;

                // If we are past the end, end the enumeration
                if (m_depthIndex >= m_breadthList.Count)
                {
                    return false;
                }

                m_childIndex = 0;
            }

            return true;
        }
    }
}
