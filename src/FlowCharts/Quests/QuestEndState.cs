/*
 * Holds one quest end state for display in a property grid: an ID, the name tools show and a
 * package number. New instances start with the invalid ID -1 and package 1. Clone returns a
 * shallow copy, and Copy overwrites this object's writable properties with values read from
 * another instance by reflection.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.FlowCharts.Quests
{
    [Serializable]
    public class QuestEndState : ICloneable
    {
        public const int INVALID_END_STATE_ID = -1;

        /// <summary>
        /// Derived from EndStateID and not serialized, e.g. EndStateID 4 gives 30004, and the
        /// default -1 gives 29999.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public int DescriptionID => EndStateID + 30000;

        [DisplayName("End State ID"), SortedProperty(1), Description("Unique identifier associated with the end state."), ReadOnly(true)]
        public int EndStateID { get; set; }

        [DisplayName("Display Name"), SortedProperty(5), Description("The text to display for the end state in tools.")]
        public string DisplayName { get; set; }

        [Category("Data"), DisplayName("Package ID"), ReadOnly(true), SortedProperty(20)]
        public uint PackageID { get; set; }

        public QuestEndState()
        {
            EndStateID = INVALID_END_STATE_ID;
            PackageID = 1;
        }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        public void Copy(QuestEndState questEndState)
        {
            // Properties come from this object's runtime type, so questEndState must have each of
            // them. The CanWrite check skips get-only properties such as DescriptionID.
            var properties = GetType().GetProperties();
            foreach (var property in properties)
            {
                if (property.CanWrite)
                {
                    property.SetValue(this, property.GetValue(questEndState, null), null);
                }
            }
        }

        public override string ToString()
        {
            return $"{EndStateID} - {DisplayName}";
        }
    }

}
