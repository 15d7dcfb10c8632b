/*
 * Models a quest event that fires when a named global variable changes to a target value. The
 * target is either a literal number or the value held in a second global variable. The event type
 * is fixed by an XmlIgnore override, and ToString builds a one-line summary.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.FlowCharts.Quests
{
    /// <summary>
    /// Quest event to trigger upon the value of a global variable changing
    /// </summary>
    [Serializable]
    public class QuestEventGlobalVariable : QuestEvent, ICloneable
    {
        #region New Members

        [DisplayName("Variable Name")]
        [GlobalVariableSelectBase]
        [SortedProperty(20)]
        [Description("The name of the global variable to look at.")]
        public string VariableName { get; set; }

        [DisplayName("Variable Value")]
        [SortedProperty(21)]
        [Description("The event will trigger when the global variable is changed to this value.")]
        public int VariableValue { get; set; }

        /// <summary>
        /// Per its description, a non-empty name here takes priority over VariableValue; an empty
        /// string means the literal value is used.
        /// </summary>
        [DisplayName("External Variable Value (optional)")]
        [GlobalVariableSelectBase]
        [SortedProperty(25)]
        [Description("The event will trigger when the global variable is changed to the value contained in this global variable. If set, the Variable Value parameter is ignored.")]
        public string ExternalVariableValue { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public override QuestEventType EventType
        {
            // Computed rather than stored, so the type is never written to XML and can't disagree
            // with the class.
            get { return QuestEventType.GlobalVariable; }
        }

        public QuestEventGlobalVariable()
            : base()
        {
            VariableName = String.Empty;
            // The target value starts at -1, and the external variable name starts as an empty
            // string.
            VariableValue = -1;
            ExternalVariableValue = String.Empty;
        }

        #endregion

        public override object Clone()
        {
            // A shallow copy is enough because the added members are two strings and an int.
            return MemberwiseClone();
        }

        /// <summary>
        /// Convenience returning string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // With EventID 3, DisplayName "Gate", VariableName "gateOpen" and VariableValue 1, the
            // result is "3 - Gate(gateOpen, 1)".
            return String.Format("{0} - {1}({2}, {3})", EventID, DisplayName, VariableName, VariableValue);
        }
    }
}
