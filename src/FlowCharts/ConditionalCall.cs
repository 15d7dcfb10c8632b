/*
 * A script call used as one component of a condition tree. Clone gives the copy its own
 * ScriptCallData, GetAllScriptCalls adds that data, and HasConditional matches on its FullName.
 */
using System;
using System.Collections.Generic;

namespace EvriNor.FlowCharts
{
    [Serializable]
    public class ConditionalCall : ExpressionComponent, ICloneable
    {
        public ScriptCallData Data { get; set; }

        public ConditionalCall() : base()
        {
            Data = new ScriptCallData();
        }

        public override object Clone()
        {
            ConditionalCall call = this.MemberwiseClone() as ConditionalCall;
            call.Data = Data.Clone() as ScriptCallData;
            return call;
        }

        public override void GetAllScriptCalls(List<ScriptCallData> scriptCallContainer)
        {
            scriptCallContainer.Add(Data);
        }

        public override bool HasConditional(string conditional)
        {
            return string.Compare(Data.FullName, conditional) == 0;
        }
    }
}
