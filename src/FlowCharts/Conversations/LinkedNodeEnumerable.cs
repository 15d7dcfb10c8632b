/*
 * Enumerates the distinct nodes that one parent node links to, looking up each link target by
 * NodeID in a shared table. Each GetEnumerator call builds a fresh LinkedNodeEnumerator, which
 * copies the targets into a list when it is constructed. Changes to the links or the table after
 * that are not seen by an enumeration already under way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EvriNor.FlowCharts.Conversations
{
    [Serializable]
    public class LinkedNodeEnumerable : IEnumerable<FlowChartNode>
    {
        private SortedDictionary<int, FlowChartNode> m_table;
        private FlowChartNode m_parentNode;


        public LinkedNodeEnumerable()
        {
        }

        public LinkedNodeEnumerable(SortedDictionary<int, FlowChartNode> table, FlowChartNode parentNode)
        {
            m_table = table;
            m_parentNode = parentNode;
        }


        #region IEnumerable<FlowChartNode> Members

        public IEnumerator<FlowChartNode> GetEnumerator()
        {
            return new LinkedNodeEnumerator(m_table, m_parentNode);
        }

        #endregion
        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new LinkedNodeEnumerator(m_table, m_parentNode);
        }

        #endregion

        [Serializable]
        public class LinkedNodeEnumerator : IEnumerator<FlowChartNode>
        {
            private List<FlowChartNode> m_list;
            /// <summary>
            /// -1 puts the cursor before the first entry, as IEnumerator requires.
            /// </summary>
            private int m_index = -1;


            public LinkedNodeEnumerator()
            {
            }


            /// <summary>
            /// Targets missing from the table are skipped, and a node reached by several links
            /// appears once, in the order of its first link. Unlike DepthEnumeration, this does not
            /// check links for PointsToGhost.
            /// </summary>
            public LinkedNodeEnumerator(SortedDictionary<int, FlowChartNode> table, FlowChartNode node)
            {
                m_list = new List<FlowChartNode>();

                foreach (FlowChartLink link in node.Links)
                {
                    if (table.ContainsKey(link.ToNodeID) == true)
                    {
                        if (m_list.Contains(table[link.ToNodeID]) == false)
                        {
                            m_list.Add(table[link.ToNodeID]);
                        }
                    }
                }
            }


            #region IEnumerator<FlowChartNode> Members

            public void Dispose()
            {
                m_list = null;
            }

            #endregion

            #region IEnumerator Members

            public void Reset()
            {
                m_index = -1;
            }

            /// <summary>
            /// Each call advances one slot and reports whether it is still inside the list. Reading
            /// Current before the first MoveNext uses index -1 and throws.
            /// </summary>
            public bool MoveNext()
            {
                m_index++;
                return ((m_index < m_list.Count) ? true : false);
            }

            public FlowChartNode Current
            {
                get { return m_list[m_index]; }
            }

            object System.Collections.IEnumerator.Current
            {
                get { return m_list[m_index]; }
            }

            #endregion
        }
    }
}
