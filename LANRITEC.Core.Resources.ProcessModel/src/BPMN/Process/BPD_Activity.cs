/*
 * Holds the BPMN attributes shared by tasks and subprocesses: loop and multi-instance settings,
 * assignment timing, pool and lane links. The three condition expressions are kept both as objects
 * and as public ID fields. Only the IDs are serialized; each getter turns an ID back into an
 * object by looking it up in the owning BPMNTree's BPMN_Expressions, the first time it is needed.
 * Copy transfers IDs rather than expression objects, so a copy resolves its expressions against
 * its own tree. OnCollect and OnUnCollect add the activity to, and remove it from, the tree's
 * BPMN_Activities table under its ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
/************************************************************
 * Generic base class for tasks and nested processes (subprocess)
 * 
 * Activity is a generic type for: tasks
 *                                 processes
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process
{
    [Serializable]
    public class BPD_Activity : BPD_Base, IFlowObjectAttr
    {

        #region Enums
        public enum InstanceGenerations
        {
            /// <summary>
            /// only one instance can be active at any given time
            /// </summary>
            Serial,
            /// <summary>
            /// multiple instances can be active at a given time
            /// </summary>
            Parallel
        }

        public enum ActivityStatuses
        {
            None,
            Ready,
            Active,
            Cancelled,
            Aborting,
            Aborted,
            Completing,
            Completed
        }

        public enum TransactionMethods
        {
            Compensate = 0,

            Store = 1,

            Image = 2
        }

        public enum LoopTypes
        {
            None = 0,
            Standard = 1,
            MultiInstance = 2
        }

        public enum MIOrderings
        {
            Sequential = 0,
            Parallel = 1
        }

        public enum LoopFlowConditions
        {
            One = 0,
            All = 1,
            Complex = 2
        }

        public enum TestTimes
        {
            Before = 0,

            After = 1
        }

        public enum ActivityTypes
        {
            Task = 0,

            SubProcess = 1
        }

        public enum AdHocOrderings
        {
            Sequential = 0,
            Parallel = 1
        }

        #endregion

        /// <summary>
        /// Backing field of the AssignTime property declared further down.
        /// </summary>
        BPD_Object.AssignTimes fAssignTime;
        [Browsable(false)]
        [Category("IFlowObjectAttr")]
        [Description("Assignments list")]
        [XmlIgnore]
        public BPD_AssignmentCollection Assignments
        {
            get
            {
                if (fAssignments == null)
                    fAssignments =
                        new BPD_AssignmentCollection();
                return fAssignments;
            }
        }

        /// <summary>
        /// Pointer to your pool.
        /// </summary>
        [Description("Process pool")]
        [Category("IFlowObjectAttr")]
        [Browsable(false)]
        [XmlIgnore]
        public BPD_Pool Pool
        {
            // Reading this property also copies the enclosing pool's ID into PoolID. PoolID
            // therefore stays at its last value, or "", until the property is read with a pool
            // present.
            get
            {
                if (EnclosingPool != null)
                    PoolID = EnclosingPool.ID;
                return EnclosingPool;

            }
        }

        [Browsable(false)]
        [Category("IFlowObjectAttr")]
        [Description("Lanes collection")]
        [XmlIgnore]
        public BPD_GroupingCollection Lanes
        {
            // Created empty on first read, like Assignments, so it is never null.
            get
            {
                if (fLanes == null)
                    fLanes = new BPD_GroupingCollection();
                return fLanes;
            }
        }

        ///<summary>
        /// Return true if this activity is part of  compensate pattern
        ///</summary>
        [Browsable(false)]
        public bool IsCompensation
        {
            get
            {
                return IsCompensationActivity();
            }
        }

        /// <summary>
        /// Returns true if any association among the supplier connections starts at an event whose
        /// trigger is Compensation.
        /// </summary>
        public bool IsCompensationActivity()
        {
            bool ret = false;

            ArrayList lt = GetSupplierList();
            // The loop does not stop at the first match; the result is the same either way, since
            // ret only ever turns true.
            foreach (BPD_Base t in lt)
            {
                if (t is BPD_Association)
                {
                    BPD_Connection te = t as BPD_Connection;
                    if (te.Source is BPD_Event)
                        if ((te.Source as BPD_Event).Trigger == BPD_EventTrigger.BPD_Triggers.Compensation)
                            ret = true;
                }
            }

            return ret;
        }

        [Description("Loop type")]
        [Category("IActivityObjectAttr")]
        public LoopTypes LoopType
        {
            get
            {
                return fLoopType;
            }
            set
            {
                fLoopType = value;
            }
        }

        [Category("BPMN Activity")]
        [Description("Standard and multi instance loops must have an expression to be evaluated, plus the timing when the expression shall be evaluated")]
        [XmlIgnore]
        public BPD_Expression LoopCondition
        {
            // Resolves lazily. For example, with LoopConditionID "E1" and no cached object, the
            // first read fetches BPMN_Expressions["E1"] and caches it. If that lookup returns
            // null, every later read tries again. This assumes Tree is a BPMNTree.
            get
            {
                if (fLoopCondition == null && LoopConditionID != null)
                    fLoopCondition = (Tree as BPMNTree).BPMN_Expressions[LoopConditionID];

                return fLoopCondition;
            }
            set
            {
                fLoopCondition = value;
                // The stored ID follows the expression; a null expression clears it.
                LoopConditionID = fLoopCondition != null ? fLoopCondition.ID : null;
            }
        }

        /// <summary>
        /// Public and not marked XmlIgnore, so this ID is what XML serialization stores in place of
        /// the ignored LoopCondition object.
        /// </summary>
        public string LoopConditionID = null;

        [Description("Runtime loop count")]
        [Category("BPMN Activity")]
        public int LoopCounter
        {
            get
            {
                return fLoopCounter;
            }
            set
            {
                fLoopCounter = value;
            }
        }

        [Category("BPMN Activity")]
        [Description("Maximum number of loops allowed")]
        public int LoopMaximum
        {
            get
            {
                return fLoopMaximum;
            }
            set
            {
                fLoopMaximum = value;
            }
        }

        [Description("Multinstance loop ordering")]
        [Category("BPMN Activity")]
        public MIOrderings MIOrdering
        {
            get
            {
                return fMIOrdering;
            }
            set
            {
                fMIOrdering = value;
            }
        }

        [XmlIgnore]
        [Description("Multi-instance condition expression")]
        [Category("BPMN Activity")]
        public BPD_Expression MICondition
        {
            // Same ID-to-object lazy lookup as LoopCondition, keyed by MIConditionID.
            get
            {
                if (fMICondition == null && MIConditionID != null)
                    fMICondition = (Tree as BPMNTree).BPMN_Expressions[MIConditionID];

                return fMICondition;
            }
            set
            {
                fMICondition = value;
                MIConditionID = fMICondition != null ? fMICondition.ID : null;

            }
        }
        private BPD_Activity.MIOrderings fMIOrdering;
        private BPD_Expression fMICondition;
        public string MIConditionID = null;

        [XmlIgnore]
        [Description("Complex flow condition expression")]
        [Category("BPMN Activity")]
        public BPD_Expression ComplexMIFlowCondition
        {
            get
            {
                // Same lazy lookup again, keyed by ComplexMIFlowConditionID.
                if (fComplexMIFlowCondition == null && ComplexMIFlowConditionID != null)
                    fComplexMIFlowCondition = (Tree as BPMNTree).BPMN_Expressions[ComplexMIFlowConditionID];

                return fComplexMIFlowCondition;
            }
            set
            {
                fComplexMIFlowCondition = value;
                ComplexMIFlowConditionID = fComplexMIFlowCondition != null ? fComplexMIFlowCondition.ID : null;
            }
        }
        private BPD_Expression fComplexMIFlowCondition;
        public string ComplexMIFlowConditionID = null;

        [Category("BPMN Activity")]
        [Description("Multi-instance flow control")]
        public LoopFlowConditions MIFlowCondition
        {
            get
            {
                return fMIFlowCondition;
            }
            set
            {
                fMIFlowCondition = value;
            }
        }

        [Description("Evaluate loop expression timing")]
        [Category("BPMN Activity")]
        public TestTimes TestTime
        {
            get
            {
                return fTestTime;
            }
            set
            {
                fTestTime = value;
            }
        }

        [Category("BPMN Activity")]
        [Description("When assignment occurs")]
        public BPD_Object.AssignTimes AssignTime
        {
            get
            {
                return fAssignTime;
            }
            set
            {
                fAssignTime = value;
            }
        }

        /// <summary>
        /// Passes itself to the two-argument Accept overload, so the visitor sees this object.
        /// </summary>
        public override void Accept(BP_BaseVisitor visitor)
        {
            Accept(this, visitor);
        }


        ///<summary>
        /// Gets all incoming connections
        ///</summary>
        public override ArrayList GetTargetList()
        {
            return (Tree as BPMNTree).GetTargetsOf(this);
        }

        /**
         * Copy Y to X.  This is for the clone method
         * @param x The clone to be. */
        public virtual void Copy(BPD_Activity x, BPD_Activity y)
        {
            // Only the three condition IDs are copied, not the cached expression objects. The
            // clone's getters then look the expressions up in the clone's own tree. PoolID, lanes
            // and assignments are not copied here.
            base.Copy(x, y);
            x.AssignTime = y.AssignTime;
            x.LoopConditionID = y.LoopConditionID;
            x.LoopCounter = y.LoopCounter;
            x.LoopMaximum = y.LoopMaximum;
            x.MIConditionID = y.MIConditionID;
            x.MIOrdering = y.MIOrdering;
            x.TestTime = y.TestTime;
            x.LoopType = y.LoopType;
            x.MIFlowCondition = y.MIFlowCondition;
            x.ComplexMIFlowConditionID = y.ComplexMIFlowConditionID;
        }

        public override void OnDeSerialize(BPTree theModel)
        {
        }

        protected override Color getRenderColor()
        {
            return Color.Black;
        }

        protected override string getRenderName()
        {
            return base.getRenderName();
        }

        private BPD_AssignmentCollection fAssignments = null;
        /// <summary>
        /// Starts as "" and is filled only by the Pool getter.
        /// </summary>
        public string PoolID = "";


        public override object OnOpenRequest()
        {
            return null;
        }

        private BPD_GroupingCollection fLanes = null;
        protected BPD_Activity.LoopTypes fLoopType = BPD_Activity.LoopTypes.None;
        protected ActivityStatuses fActivityStatus = ActivityStatuses.None;
        BPD_Expression fLoopCondition = null;
        int fLoopCounter = 0;
        int fLoopMaximum = 0;
        /// <summary>
        /// Defaults for a new activity: no loop, flow condition All, test time Before, start
        /// quantity 1.
        /// </summary>
        LoopFlowConditions fMIFlowCondition = LoopFlowConditions.All;
        BPD_Activity.TestTimes fTestTime = BPD_Activity.TestTimes.Before;

        protected InputSetCollection fInputSets = null;
        protected OutputSetCollection fOutputSets = null;
        protected BPD_ExpressionCollection fIORules = null;

        protected int fStartQuantity = 1;

        /// <summary>
        /// XBPD_Activity runs first, then ID, then Tree. Both ID and Tree must be set before the
        /// lazy expression getters or OnCollect are used.
        /// </summary>
        public BPD_Activity(BPTree itsTree, string itsID)
        {
            XBPD_Activity();
            ID = itsID;
            Tree = itsTree;
        }

        void XBPD_Activity()
        {

        }

        /// <summary>
        /// Activities report themselves as neither movable nor copyable.
        /// </summary>
        public override bool IsMoveable()
        {
            return false;
        }

        public override bool IsCopyable()
        {
            return false;
        }

        /// <summary>
        /// The lookup first keeps a second collect from adding a duplicate entry for the same ID.
        /// </summary>
        public override void OnCollect()
        {
            if ((Tree as BPMNTree).BPMN_Activities[ID] == null)
                (Tree as BPMNTree).BPMN_Activities.Add(ID, this);
        }

        /// <summary>
        /// Removes the entry by ID. The activity's ID must not change between collect and
        /// uncollect, or the wrong key is removed.
        /// </summary>
        public override void OnUnCollect()
        {
            (Tree as BPMNTree).BPMN_Activities.Remove(ID);
        }

        public override bool OnCheckIsDropDestination(BPObject theObject)
        {
            return false;
        }

        public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
        {
            return base.Move(FromParentObject, ToParentObject);
        }

        public override BPTree.TreeIconIndex IconIndex()
        {
            return BPTree.TreeIconIndex.ToBeActivity;
        }

        /// <summary>
        /// XmlSerializer needs a public constructor with no parameters. This one leaves ID and Tree
        /// unset, so they must be assigned before any tree-based lookup runs.
        /// </summary>
        public BPD_Activity()
        {
            XBPD_Activity();
        }
    }

}
