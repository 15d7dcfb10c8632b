/*
 * Marks a place in a conversation flowchart by type, name, node ID and ghost-node parent ID; a new
 * bookmark is Unassigned and has an empty name.
 */
using System;

namespace EvriNor.FlowCharts.Conversations
{
    [Serializable]
    public class Bookmark
    {
        //============================================
        // Properties
        //============================================
        // Main properties
        public BookmarkType Type { get; set; }

        // Data context properties
        public String Name { get; set; }
        public int NodeID { get; set; }
        public int GhostNodeParentID { get; set; }


        //============================================
        // Constructors
        //============================================
        public Bookmark()
        {
            Type = BookmarkType.Unassigned;
            Name = String.Empty;
            // Both IDs stay invalid until a node is assigned.
            NodeID = FlowChartNode.INVALID_NODE_ID;
            GhostNodeParentID = FlowChartNode.INVALID_NODE_ID;
        }
    }
}
