/*
 * Holds one quest flow chart together with its quest events, ID counters and quest type, and saves
 * and loads it as XML. The XmlInclude attributes tell XmlSerializer which derived node, event and
 * end-state types can appear in the file. Load rebinds the class extenders of the quest, its nodes
 * and their links right after deserializing, because the serializer builds fresh objects whose
 * extenders are not yet tied to them. End states are not kept apart from the nodes; they are read
 * from node 0.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.FlowCharts.Quests
{
    /// <summary>
    /// Code for saving and loading quests
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(GlobalQuestNode))]
    [XmlInclude(typeof(QuestEventLocation))]
    [XmlInclude(typeof(QuestEndState))]
    [XmlInclude(typeof(QuestEventTalk))]
    [XmlInclude(typeof(QuestEventKill))]
    [XmlInclude(typeof(QuestEventAcquire))]
    [XmlInclude(typeof(QuestEventInteract))]
    [XmlInclude(typeof(QuestEventGlobalVariable))]
    [XmlInclude(typeof(QuestEventInspect))]
    public class QuestData : FlowChartData, ICloneable
    {
        #region New Members

        /// <summary>
        /// These counters are saved with the quest. The constructor starts three of them at 0 and
        /// NextAlternateDescriptionID at 1.
        /// </summary>
        [Browsable(false)]
        public int NextEventID { get; set; }
        [Browsable(false)]
        public int NextEndStateID { get; set; }
        [Browsable(false)]
        public int NextAddendumID { get; set; }
        [Browsable(false)]
        public int NextAlternateDescriptionID { get; set; }

        /// <summary>
        /// The event list is saved as XML; concrete event types are written through the XmlInclude
        /// list on the class.
        /// </summary>
        [Browsable(false)]
        public List<QuestEvent> Events { get; set; }

        /// <summary>
        /// Not saved; it returns the live list of the quest node with ID 0. When that node is
        /// missing or is not a QuestNode, a new empty list is returned on each call, and items
        /// added to it are lost.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public List<QuestEndState> EndStates
        {
            get 
            {
                QuestNode node = GetNodeByID(0) as QuestNode;
                if (node != null)
                    return node.EndStates;
                return new List<QuestEndState>(); 
            }
        }

        [DisplayName("Quest Type")]
        [Description("Specifies the category of the quest used for UI organization.")]
        [QuestType]
        public int QuestType { get; set; }

        #endregion

        #region Constructors

        public QuestData()
            : base()
        {
            NextEventID = 0;
            NextEndStateID = 0;
            NextAddendumID = 0;
            NextAlternateDescriptionID = 1;

            Events = new List<QuestEvent>();

            QuestType = 0;

            // Runs after every field has its default, so the extender is set up on a fully built
            // quest.
            InitClassExtender();
        }

        #endregion

        #region Overriden Functions

        /// <summary>
        /// make a copy of the quest
        /// </summary>
        /// <returns>The new quest</returns>
        public override object Clone()
        {
            QuestData newData = MemberwiseClone() as QuestData;
            newData.Nodes = new List<FlowChartNode>();
            newData.Events = new List<QuestEvent>();

            //go through each list and clone it and add it to the new quest data
            Nodes.ForEach(s => newData.Nodes.Add(s.Clone() as FlowChartNode));
            Events.ForEach(s => newData.Events.Add(s.Clone() as QuestEvent));
            return newData;
        }

        #endregion

        #region IO Functions

        /// <summary>
        /// Load the xml data for the flow chart
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static new QuestData Load(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(QuestData));
            using (StreamReader stream = new StreamReader(filename))
            {
                QuestData data = serializer.Deserialize(stream) as QuestData;
                // The quest, every node and every link each rebind their ClassExtender to the
                // object just built by the serializer.
                data.SetSourceObject();
                foreach (FlowChartNode node in data.Nodes)
                {
                    node.SetSourceObject();
                    foreach (FlowChartLink link in node.Links)
                        link.SetSourceObject();
                }
                return data;
            }
        }

        /// <summary>
        /// save the flow chart data to a file
        /// </summary>
        /// <param name="data"></param>
        /// <param name="filename"></param>
        public static new void Save(QuestData data, string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(QuestData));

            using (StreamWriter stream = new StreamWriter(filename))
            {
                serializer.Serialize(stream, data);
            }
        }

        #endregion
    }
}
