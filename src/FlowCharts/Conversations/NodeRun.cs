/*
 * One chain of nodes produced by GenerateNodeRuns, with the node to return to and a flag for runs
 * that begin the conversation.
 */
using System;
using System.Collections.Generic;

namespace EvriNor.FlowCharts.Conversations
{
    [Serializable]
    public class NodeRun
    {
        public FlowChartNode ResetNode { get; set; }
        public List<FlowChartNode> Nodes { get; set; }
        public Boolean IsStartNode { get; set; }


        public NodeRun()
        {
            Nodes = new List<FlowChartNode>();
            IsStartNode = false;
        }
    }
}
