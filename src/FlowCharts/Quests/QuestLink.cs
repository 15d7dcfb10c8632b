/*
 * Defines a quest flow chart link that adds two objective flags to the base link. It sets them to
 * false inside the overridden Init, which the base constructors call before the base extender
 * setup runs.
 */
using System;
using System.ComponentModel;

namespace EvriNor.FlowCharts.Quests
{
    /// <summary>
    /// Quest Link class
    /// </summary>
    [Serializable]
    public class QuestLink : FlowChartLink, ICloneable
    {
        #region New Members

        /// <summary>
        /// Per its description, an active objective can only be exited after every event marked
        /// with this flag has fired.
        /// </summary>
        [DisplayName("Required To Exit Objective")]
        [Description("An active objective cannot be exited until all events marked as \"required to exit\" have been triggered.")]
        [SortedProperty(40)]
        [BoolEmptyText]
        public bool RequiredToExitObjective { get; set; }

        [DisplayName("Fail Objective")]
        [Description("An active objective will be marked as having failed.")]
        [SortedProperty(50)]
        [BoolEmptyText]
        public bool FailObjective { get; set; }

        #endregion

        #region Constructors

        public QuestLink()
            : base()
        {
        }

        public QuestLink(int fromNodeID, int toNodeID)
            : base(fromNodeID, toNodeID)
        {
        }

        /// <summary>
        /// This runs during the base constructor, before QuestLink's own empty constructor bodies.
        /// Setting the flags here means both constructors get the same defaults.
        /// </summary>
        protected override void Init()
        {
            RequiredToExitObjective = false;
            FailObjective = false;

            // Calling the base last lets it reset the ghost flag and create and bind the
            // ClassExtender.
            base.Init();
        }

        #endregion

        #region Functions

        /// <summary>
        /// shallow copy of the flow chart link
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // A shallow copy, so the clone shares the ClassExtender with this link, just as the
            // base Clone does.
            return MemberwiseClone();
        }

        #endregion
    }
}
