/*
 * The saved data of one script call: the full signature of the called method, as ScriptEntry
 * builds it (e.g. "Boolean IsAlive(Int32, String)"). A call made from a ScriptEntry takes that
 * entry's FullName, so it can be saved to XML and found again by name without the MethodInfo.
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

        public ScriptCallData(ScriptEntry entry)
        {
            FullName = entry.FullName;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
