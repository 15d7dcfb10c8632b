/*
 * Base for every flow chart node. It holds the node ID, package, container membership, outgoing
 * links, a condition tree and three script lists for enter, exit and update. Subclasses supply the
 * node type, the container flag and whether text can be edited. Clone makes a shallow copy and
 * then calls CloneLists on it, so the copy gets its own cloned links, scripts, conditions and a
 * ClassExtender bound to itself. ClearSourceObject and SetSourceObject use ClassExtender without a
 * null check, so a node needs one before they are called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvriNor.FlowCharts
{
    public abstract class FlowChartNode : ICloneable
    {
        //Constants
        public const int INVALID_NODE_ID = -1;

        [DisplayName("Node ID"), SortedProperty(1), Description("Unique identifier associated with the node."), ReadOnly(true)]
        public int NodeID { get; set; }
        
        [DisplayName("Comments"), Description("Developer notes."), Category("Comments"), SortedProperty(500)]
        public string Comments { get; set; }

        [Category("Data"), ReadOnly(true), DisplayName("Package ID")]
        public uint PackageID { get; set; }

        /// <summary>
        /// ContainerNodeID equal to INVALID_NODE_ID, the constructor default, means the node sits
        /// in no container.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public bool IsInContainer => (ContainerNodeID != INVALID_NODE_ID);

        [Browsable(false)]
        public int ContainerNodeID { get; set; }

        /// <summary>
        /// True when the enter, exit and update lists together hold at least one script call.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public virtual bool HasScripts => OnEnterScripts.Count +
            OnExitScripts.Count + OnUpdateScripts.Count > 0;

        [Browsable(false)]
        public List<FlowChartLink> Links { get; set; }

        /// <summary>
        /// The constructor also sets NodeID to 0, so a new node counts as root until it is given
        /// another ID.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public bool IsRootNode => (NodeID == 0);

        [Browsable(false), XmlIgnore]
        public virtual bool IsRootNodeWithoutText => IsRootNode;
        
        [Browsable(false), XmlIgnore]
        public abstract bool IsContainerNode { get; }
        
        /// <summary>
        /// Not serialized, so after loading it holds the constructor value false.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool NeverSaved { get; set; }

        [Browsable(false)]
        public abstract bool CanEditText { get; }

        public EvriNor.Extender.ClassExtender ClassExtender { get; set; }

        [Browsable(false), XmlIgnore]
        public abstract FlowChartNodeType NodeType { get; }
        [Browsable(false)]
        public ConditionalExpression Conditionals { get; set; }
        [Browsable(false)]
        public List<ScriptCall> OnEnterScripts { get; set; }
        [Browsable(false)]
        public List<ScriptCall> OnExitScripts { get; set; }
        [Browsable(false)]
        public List<ScriptCall> OnUpdateScripts { get; set; }

        public FlowChartNode()
        {
            this.NodeID = 0;
            PackageID = 1;
            ContainerNodeID = INVALID_NODE_ID;
            Comments = "";
            Links = new List<FlowChartLink>();
            Conditionals = new ConditionalExpression();
            OnEnterScripts = new List<ScriptCall>();
            OnExitScripts = new List<ScriptCall>();
            OnUpdateScripts = new List<ScriptCall>();
            NeverSaved = false;
        }

        /// <summary>
        /// Subclass constructors call this (BankNode and EndStateNode do), which binds a new
        /// extender to this node.
        /// </summary>
        protected void InitClassExtender()
        {
            ClassExtender = new EvriNor.Extender.ClassExtender();
            ClassExtender.SetSourceObject(this);
        }

        public virtual object Clone()
        {
            // MemberwiseClone leaves the copy sharing every list and the extender with this node
            // until CloneLists replaces them.
            FlowChartNode node = this.MemberwiseClone() as FlowChartNode;
            node.CloneLists(this);
            return node;
        }

        /// <summary>
        /// Called on the new copy with the source node as argument. It builds fresh lists and fills
        /// them with clones of the source's elements, and it deep-copies the condition tree through
        /// ConditionalExpression.Clone. The new ClassExtender points at the copy, not the source.
        /// Overrides call this first and then copy their own collections, as BankNode does.
        /// </summary>
        public virtual void CloneLists(FlowChartNode node)
        {
            Links = new List<FlowChartLink>();
            OnEnterScripts = new List<ScriptCall>();
            OnExitScripts = new List<ScriptCall>();
            OnUpdateScripts = new List<ScriptCall>();
            Conditionals = node.Conditionals.Clone() as ConditionalExpression;
            ClassExtender = new EvriNor.Extender.ClassExtender();
            ClassExtender.SetSourceObject(this);

            node.Links.ForEach(s => Links.Add(s.Clone() as FlowChartLink));
            node.OnEnterScripts.ForEach(s => OnEnterScripts.Add(s.Clone() as ScriptCall));
            node.OnExitScripts.ForEach(s => OnExitScripts.Add(s.Clone() as ScriptCall));
            node.OnUpdateScripts.ForEach(s => OnUpdateScripts.Add(s.Clone() as ScriptCall));
        }

        /// <summary>
        /// Base nodes contain nothing; container node types override this.
        /// </summary>
        public virtual bool Contains(int nodeID)
        {
            return false;
        }

        public void ClearSourceObject()
        {
            ClassExtender.ClearSourceObject();
        }
        public void SetSourceObject()
        {
            ClassExtender.SetSourceObject(this);
        }
        /// <summary>
        /// Returns a one-element list holding NodeID; overrides may return more.
        /// </summary>
        public virtual List<int> GetStringIDs()
        {
            List<int> stringIDs = new List<int>();
            stringIDs.Add(NodeID);
            return stringIDs;
        }

        public virtual Guid GetSpeakerGuid()
        {
            return Guid.Empty;
        }

        // We need to be able to specify the listener for all conversation
        // nodes since the conversation could specify a new speaker that
        // only uses a specific response and its using the original 
        // listener's head pose.
        public virtual Guid GetListenerGuid()
        {
            return Guid.Empty;
        }


        /// <summary>
        /// Returns an index indicating the priority of a link, where a link with a lower index is evaluated first.
        /// </summary>
        /// <param name="link">Which link to find in the sequence.</param>
        /// <returns>A number between 0 and the number of links - 1 or -1 if invalid link.</returns>
        public int GetLinkPriority(FlowChartLink link)
        {
            // Returns the link's position in Links, e.g. for Links [a, b, c] and link b it returns
            // 1; null or absent links give -1.
            if (link == null) return -1;
            if (!Links.Contains(link)) return -1;
            int index = 0;
            foreach (FlowChartLink curLink in Links)
            {
                if (link == curLink)
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        /// <summary>
        /// Checks enter, then exit, then update scripts and stops at the first exact,
        /// case-sensitive match on Data.FullName.
        /// </summary>
        public bool HasScript(string script)
        {
            foreach (ScriptCall call in OnEnterScripts)
            {
                if (string.Compare(call.Data.FullName, script) == 0)
                {
                    return true;
                }
            }
            foreach (ScriptCall call in OnExitScripts)
            {
                if (string.Compare(call.Data.FullName, script) == 0)
                {
                    return true;
                }
            }
            foreach (ScriptCall call in OnUpdateScripts)
            {
                if (string.Compare(call.Data.FullName, script) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        public bool HasConditional(string conditional)
        {
            // Each top-level component checks itself, and nested expressions recurse; plain
            // ExpressionComponent gives false.
            foreach (ExpressionComponent component in Conditionals.Components)
            {
                if (component.HasConditional(conditional))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds targetExpression by reference in this node's condition tree and returns the
        /// expression at the same position in modifiedData's tree. Both trees must have the same
        /// shape. E.g. a target at Conditionals.Components[2] returns
        /// modifiedData.Conditionals.Components[2]. Returns null when the target is not found.
        /// </summary>
        public ConditionalExpression FindMatchingExpression(ConditionalExpression targetExpression, FlowChartNode modifiedData)
        {
            if (this.Conditionals == targetExpression)
            {
                return modifiedData.Conditionals;
            }
            return FindMatchingExpression(targetExpression, this.Conditionals, modifiedData.Conditionals);
        }

        private ConditionalExpression FindMatchingExpression(ConditionalExpression targetExpression, ConditionalExpression parentExpression, ConditionalExpression modifiedExpression)
        {
            for (int i = 0; i < parentExpression.Components.Count; ++i)
            {
                // Components that are not expressions are skipped, but i still advances, so
                // positions stay aligned between the two trees.
                ConditionalExpression childExpression = parentExpression.Components[i] as ConditionalExpression;
                if (childExpression != null)
                {
                    if (childExpression == targetExpression)
                    {
                        return modifiedExpression.Components[i] as ConditionalExpression;
                    }
                    // Searches depth-first, entering a child before moving on to its later
                    // siblings.
                    var nextParentExpression = FindMatchingExpression(targetExpression, childExpression, modifiedExpression.Components[i] as ConditionalExpression);
                    if (nextParentExpression != null)
                    {
                        return nextParentExpression;
                    }
                }
            }
            return null;
        }

    }

}
