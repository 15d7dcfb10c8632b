/*
 * The saved data of one script call: the full signature of the called method, as ScriptEntry
 * builds it (e.g. "Boolean IsAlive(Int32, String)"), kept as text so that it can be saved to XML
 * and found again by name without the MethodInfo.
 */
using System;

namespace EvriNor.FlowCharts
{
    [Serializable]
    public class ScriptCallData : ICloneable
    {
        public string FullName { get; set; }

        public ScriptCallData()
        {
            FullName = String.Empty;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
