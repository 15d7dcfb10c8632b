/*
 * Defines the base link between two flow chart nodes, identified by their integer IDs, with a flag
 * for links that lead to a ghost node. Both constructors go through the virtual Init, which resets
 * the flag and creates a ClassExtender tied to this link. Derived links add their own defaults by
 * overriding Init. Clone makes only a memberwise copy, so a loaded or copied link needs
 * SetSourceObject called to re-tie its extender.
 */
using System;
using System.ComponentModel;
using EvriNor.Extender;

namespace EvriNor.FlowCharts
{
    /// <summary>
    /// base class for links for FlowCharts
    /// </summary>
    [Serializable]
    public class FlowChartLink : ICloneable
    {
        #region New Members

        /// <summary>
        /// ID of the node the link is comming from
        /// </summary>
        [DisplayName("From Node ID")]
        [Description("The link comes from the node with this ID")]
        [ReadOnly(true)]
        [SortedProperty(10)]
        public int FromNodeID { get; set; }

        /// <summary>
        /// ID of the node the link is pointing to
        /// </summary>
        [DisplayName("To Node ID")]
        [Description("The link points to the node with this ID")]
        [ReadOnly(true)]
        [SortedProperty(20)]
        public int ToNodeID { get; set; }

        /// <summary>
        /// True if the destination node of this link is a ghost node
        /// </summary>
        [Browsable(false)]
        public bool PointsToGhost { get; set; }

        // Extender class for the link type
        public ClassExtender ClassExtender { get; set; }

        #endregion

        #region Constructors

        public FlowChartLink()
        {
            ToNodeID = 0;
            FromNodeID = 0;
            // Init is virtual and is called from the base constructor, so an override such as
            // QuestLink's runs before the derived constructor body.
            Init();
        }

        public FlowChartLink(int fromNodeID, int toNodeID)
        {
            ToNodeID = toNodeID;
            FromNodeID = fromNodeID;
            Init();
        }

        #endregion

        #region Member Functions

        /// <summary>
        /// Shared code for initializing the FlowChartLink
        /// </summary>
        protected virtual void Init()
        {
            PointsToGhost = false;

            // The extender is told its owner right away; later copies and loaded links must be
            // re-tied through SetSourceObject.
            ClassExtender = new ClassExtender();
            ClassExtender.SetSourceObject(this);
        }

        /// <summary>
        /// shallow copy of the flow chart link
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // The copy shares this link's ClassExtender object, whose source object is still this
            // link.
            return MemberwiseClone();
        }

        /// <summary>
        /// overriden to create a more descriptive string for the link
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Ghost links say so, for example "Ghost Link from 2 to 5" as opposed to "Link from 2
            // to 5".
            if (PointsToGhost)
                return "Ghost Link from " + FromNodeID + " to " + ToNodeID;
            return "Link from " + FromNodeID + " to " + ToNodeID;
        }

        /// <summary>
        /// overriden to allow for equality checks with links
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            FlowChartLink link = obj as FlowChartLink;
            if (link == null)
                return false;
            // Two links are equal when both node IDs and the ghost flag match; the ClassExtender
            // is not compared.
            return (ToNodeID == link.ToNodeID && FromNodeID == link.FromNodeID && PointsToGhost == link.PointsToGhost);
        }

        /// <summary>
        /// built from the same values that Equals compares, so equal links hash alike
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return ToNodeID ^ (FromNodeID << 16) ^ PointsToGhost.GetHashCode();
        }

        /// <summary>
        /// resets the source object for this class extender
        /// used with classes that have been cloned
        /// </summary>
        public void SetSourceObject()
        {
            // QuestData.Load calls this for every link after XML loading, to point the extender
            // back at its own link.
            ClassExtender.SetSourceObject(this);
        }

        #endregion
    }
}
