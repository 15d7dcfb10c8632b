/*
 * Quest event that is satisfied by inspecting a named item. It adds the item name to the shared
 * QuestEvent data and fixes the event type to Inspect, which is not written to XML.
 */
using System;

namespace EvriNor.FlowCharts.Quests
{
    [Serializable()]
    public class QuestEventInspect : QuestEvent, ICloneable
    {
        #region Public
        [SortedProperty(20), System.ComponentModel.DisplayName("Item Name"), System.ComponentModel.Description("The name of the item that must be inspected.")]
        public string Item { get; set; }
        #endregion

        #region Overriden
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public override QuestEventType EventType
        {
            get { return QuestEventType.Inspect; }
        }
        #endregion

        public QuestEventInspect()
        {
            Item = string.Empty;
        }

        #region ICloneable Members
        public override object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
        public override string ToString()
        {
            // With EventID 2, DisplayName "Look" and Item "Map", this gives "2 - Look(Map)".
            return string.Format("{0} - {1}({2})", EventID, DisplayName, Item);
        }
    }
}
