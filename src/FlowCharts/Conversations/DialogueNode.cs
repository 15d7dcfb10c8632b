/*
 * Defines the abstract base for conversation nodes. It adds playback flags, selection behavior,
 * display type, voice-over file data and four speaker and listener class lists to the flow chart
 * node. The constructor gives every member a non-null default, so a new node can be shown in a
 * property grid or cloned at once. Clone first makes a memberwise copy and then calls CloneLists,
 * so the copy gets its own Guid lists instead of sharing the original's.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.FlowCharts.Conversations
{
    public abstract class DialogueNode : FlowChartNode, ICloneable
    {
        #region New Members

        [DisplayName("Not Skippable")]
        [Description("If true, the node cannot be skipped by user input.")]
        [Category("Flags")]
        [SortedProperty(60)]
        [BoolEmptyText]
        public bool NotSkippable { get; set; }

        [DisplayName("Is Question Node")]
        [Description("If true, ghost nodes linking to the question node will display the responses coming out of the question node instead of the question node itself.")]
        [Category("Flags")]
        [SortedProperty(90)]
        [BoolEmptyText]
        public bool IsQuestionNode { get; set; }

        [DisplayName("Hide Speaker")]
        [Description("If true, the name of the speaker will not be displayed when the node is displayed in the game.")]
        [Category("Flags")]
        [SortedProperty(91)]
        [BoolEmptyText]
        public bool HideSpeaker { get; set; }

        [DisplayName("Is Temp Text")]
        [Description("If true, the node is marked as using temp text. This alerts users that the text for this node is not final.")]
        [Category("Flags")]
        [SortedProperty(95)]
        [BoolEmptyText]
        public bool IsTempText { get; set; }

        [DisplayName("Play VO as 3D Sound")]
        [Description("If true, the voice over sound played for this node will be played as a position sound. Otherwise it is played as a 2D sound.")]
        [Category("Flags")]
        [SortedProperty(98)]
        [BoolEmptyText]
        public bool PlayVOAs3DSound { get; set; }

        [DisplayName("Play Type")]
        [TypeConverter(typeof(EnumDisplay))]
        [Description("The way the dialogue node selects which child node to play.")]
        [Category("Behavior")]
        [SortedProperty(250)]
        public PlayType PlayType { get; set; }

        [DisplayName("Persistence")]
        [Description("Set how the play status is remembered.")]
        [Category("Behavior")]
        [SortedProperty(255)]
        [TypeConverter(typeof(EnumDisplay))]
        public PersistenceType Persistence { get; set; }

        /// <summary>
        /// Being a uint, the weight can't be negative; the constructor starts it at 0.
        /// </summary>
        [DisplayName("No Play Random Weight")]
        [Description("If the node is set to random play type, this is the weighting that no node will play.")]
        [Category("Behavior")]
        [SortedProperty(260)]
        public uint NoPlayRandomWeight { get; set; }

        [DisplayName("Display Type")]
        [Description("How the node will be displayed to the player.")]
        [Category("Appearance")]
        [SortedProperty(350)]
        public DisplayType DisplayType { get; set; }

        /// <summary>
        /// Marked XmlIgnore and getter-only, so it is never written to XML. This class always
        /// reports General, and derived node types may override it.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public virtual StringType StringType
        {
            get { return StringType.General; }
        }

        /// <summary>
        /// Hidden from the property grid but still a public read/write property, so XmlSerializer
        /// saves it with the node; the constructor starts it as an empty string rather than null.
        /// </summary>
        [Browsable(false)]
        public string VOFilename { get; set; }

        [Browsable(false)]
        public string VoiceType { get; set; }

        //speaker exclusion lists
        [Browsable(false)]
        public List<Guid> ExcludedSpeakerClasses {get;set;}
        [Browsable(false)]
        public List<Guid> ExcludedListenerClasses {get;set;}
        [Browsable(false)]
        public List<Guid> IncludedSpeakerClasses {get;set;}
        [Browsable(false)]
        public List<Guid> IncludedListenerClasses {get;set;}

        #endregion

        /// <summary>
        /// Every list is created here so that CloneLists can AddRange from any node built by this
        /// constructor.
        /// </summary>
        public DialogueNode()
            : base()
        {
            IsQuestionNode = false;
            HideSpeaker = false;
            IsTempText = false;
            Persistence = PersistenceType.None;
            NotSkippable = false;
            NoPlayRandomWeight = 0;
            PlayType = PlayType.Normal;
            DisplayType = DisplayType.Conversation;
            VOFilename = string.Empty;
            VoiceType = string.Empty;
            ExcludedSpeakerClasses = new List<Guid>();
            ExcludedListenerClasses = new List<Guid>();
            IncludedSpeakerClasses = new List<Guid>();
            IncludedListenerClasses = new List<Guid>();
        }

        public override object Clone()
        {
            // MemberwiseClone copies the list references, so the copy would share all four lists
            // with this node until CloneLists replaces them on the next line.
            DialogueNode newNode = MemberwiseClone() as DialogueNode;
            newNode.CloneLists(this);
            return newNode;
        }

        /// <summary>
        /// Takes the node being copied from. Derived types can override it to rebuild their own
        /// reference members after a memberwise copy.
        /// </summary>
        public virtual void CloneLists(DialogueNode node)
        {
            // Lets the base class rebuild its own lists before this class handles the Guid lists.
            base.CloneLists(node);

            // Fresh lists break the sharing that MemberwiseClone left behind; editing the copy's
            // exclusions would otherwise change the source node too.
            ExcludedSpeakerClasses = new List<Guid>();
            ExcludedListenerClasses = new List<Guid>();
            IncludedSpeakerClasses = new List<Guid>();
            IncludedListenerClasses = new List<Guid>();

            // Guid is a value type, so AddRange copies each entry and the two nodes end up fully
            // independent.
            ExcludedSpeakerClasses.AddRange(node.ExcludedSpeakerClasses);
            ExcludedListenerClasses.AddRange(node.ExcludedListenerClasses);
            IncludedSpeakerClasses.AddRange(node.IncludedSpeakerClasses);
            IncludedListenerClasses.AddRange(node.IncludedListenerClasses);
        }
    }
}
