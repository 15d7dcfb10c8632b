/*
 * Quest event that is satisfied by killing a named target. It adds the target name to the shared
 * QuestEvent data and fixes the event type to Kill, which is not written to XML.
 */
using System;

namespace EvriNor.FlowCharts.Quests
{
    [Serializable()]
    public class QuestEventKill : QuestEvent, ICloneable
    {
        #region Public
        [System.ComponentModel.DisplayName("Target Name"), SortedProperty(20), System.ComponentModel.Description("The name of the target that must be killed.")]
        public string Target { get; set; }
        #endregion

        #region Overriden
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public override QuestEventType EventType
        {
            get { return QuestEventType.Kill; }
        }
        #endregion

        public QuestEventKill()
        {
            Target = string.Empty;
        }

        #region ICloneable Members
        public override object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
        public override string ToString()
        {
            return string.Format("{0} - {1}({2})", EventID, DisplayName, Target);
        }
    }
}
