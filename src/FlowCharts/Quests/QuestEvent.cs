/*
 * Defines the quest events a quest flowchart can wait for: an abstract base with an ID, a display
 * name and a type tag, plus two concrete events. One is tied to a trigger the player moves
 * through, the other to an object the player interacts with. Each event clones itself member-wise,
 * and Copy moves every writable property from another event onto this one.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace EvriNor.FlowCharts.Quests
{
    //============================================
    // Quest Event Base
    //============================================
    public abstract class QuestEvent : ICloneable
    {
        /// <summary>
        /// Events keep this ID from construction until something assigns a real one.
        /// </summary>
        public const int INVALID_EVENT_ID = -1;

        [XmlIgnore]
        [Browsable(false)]
        public abstract QuestEventType EventType { get; }

        [ReadOnly(true), DisplayName("Event ID"), Description("Unique identifier associated with the event."), SortedProperty(1)]
        public int EventID { get; set; }
        [DisplayName("Display Name"), Description("The text to display for the event in tools."), SortedProperty(5)]
        public String DisplayName { get; set; }

        // Constructors
        public QuestEvent()
        {
            EventID = INVALID_EVENT_ID;
        }


        public virtual object Clone()
        {
            // A member-wise copy is enough, because the values shown are an int and strings.
            return MemberwiseClone();
        }

        /// <summary>
        /// Uses reflection over this object's runtime type, so the source must be of that type or
        /// derived from it; a property missing on the source makes GetValue throw TargetException.
        /// EventType is read-only, so the CanWrite test skips it.
        /// </summary>
        public void Copy(QuestEvent questEvent)
        {
            System.Reflection.PropertyInfo[] infos = GetType().GetProperties();
            foreach (System.Reflection.PropertyInfo info in infos)
            {
                if (info.CanWrite == true)
                {
                    info.SetValue(this, info.GetValue(questEvent, null), null);
                }
            }
        }
    }


    //============================================
    // Quest Event Location
    //============================================
    [Serializable]
    public class QuestEventLocation : QuestEvent, ICloneable
    {
        [DisplayName("Trigger Name"), Description("The name of the trigger the player must move through."), SortedProperty(20)]
        public String TriggerObject { get; set; }

        [XmlIgnore]
        [Browsable(false)]
        public override QuestEventType EventType { get { return QuestEventType.Location; } }


        public QuestEventLocation()
        {
            TriggerObject = String.Empty;
        }


        public override object Clone()
        {
            return MemberwiseClone();
        }

        public override String ToString()
        {
            // Formats as ID, name and trigger, for example 3 - Enter Cave(CaveTrigger).
            return String.Format("{0} - {1}({2})", EventID, DisplayName, TriggerObject);
        }
    }


    //============================================
    // Quest Event Interact
    //============================================
    [Serializable]
    public class QuestEventInteract : QuestEvent, ICloneable
    {
        [DisplayName("Object Name"), Description("The name of the object that muste be interacted with."), SortedProperty(20)]
        public String Object { get; set; }

        [XmlIgnore]
        [Browsable(false)]
        public override QuestEventType EventType { get { return QuestEventType.Interact; } }


        public QuestEventInteract()
        {
            Object = String.Empty;
        }


        public override object Clone()
        {
            return MemberwiseClone();
        }

        public override String ToString()
        {
            return String.Format("{0} - {1}({2})", EventID, DisplayName, Object);
        }
    }
}
