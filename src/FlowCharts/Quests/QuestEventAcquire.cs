/*
 * Quest event that is satisfied by acquiring a named item. It adds the item name to the shared
 * QuestEvent data and fixes the event type to Acquire, which is not written to XML.
 */
using System;

namespace EvriNor.FlowCharts.Quests
{
    [Serializable()]
    public class QuestEventAcquire : QuestEvent, ICloneable
    {
        #region Public
        [System.ComponentModel.DisplayName("Item Name"), SortedProperty(20), System.ComponentModel.Description("The name of the item that must be acquired.")]
        public string Item { get; set; }
        #endregion

        #region Overriden
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public override QuestEventType EventType
        {
            get { return QuestEventType.Acquire; }
        }
        #endregion

        public QuestEventAcquire()
        {
            Item = string.Empty;
        }

        #region ICloneable Members
        public override object Clone()
        {
            // MemberwiseClone makes a shallow copy, and because Item is an immutable string, later
            // changes to the original's Item do not reach the copy.
            return MemberwiseClone();
        }
        #endregion
        public override string ToString()
        {
            return string.Format("{0} - {1}({2})", EventID, DisplayName, Item);
        }
    }
}
