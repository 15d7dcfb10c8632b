/*
 * One script call placed on a node's enter, exit or update list. Clone gives the copy its own
 * ScriptCallData.
 */
using System;

namespace EvriNor.FlowCharts
{
    [Serializable]
    public class ScriptCall : ICloneable
    {
        public ScriptCallData Data { get; set; }

        public ScriptCall()
        {
            Data = new ScriptCallData();
        }

        public object Clone()
        {
            ScriptCall call = MemberwiseClone() as ScriptCall;
            call.Data = Data.Clone() as ScriptCallData;
            return call;
        }
    }
}
