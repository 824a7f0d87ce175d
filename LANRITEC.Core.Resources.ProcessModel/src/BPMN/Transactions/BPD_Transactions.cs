using System;
using System.Collections.Generic;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions
{
     #region Supporting transaction objs

    /// <summary>
    /// When a connection is split by the addition of a shape, this transaction
    /// class will re-join that connection.
    /// </summary>
    public class BPD_UnJoinerTransaction : BPTreeTransactionBase
    {
        /// <summary>
        /// Saved in the constructor so Unexecute can restore both ends, even when Execute changed
        /// only one.
        /// </summary>
        private BPD_Base fOldSource;
        private BPD_Base fOldTarget;

        private BPD_Base fTargetObj = null;
        private BPD_Base fSourceObj = null;
        private BPMN.Connection.BPD_Connection fConnection = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="CmdName">The name of the command.</param>
        /// <param name="itsTree">The BPMN tree.</param>
        /// <param name="itsConnection">The connection to be re-joined.</param>
        /// <param name="itsSource">The source object for the connection.</param>
        /// <param name="itsTarget">The target object for the connection.</param>
        /// <param name="itsContext">The context object.</param>
        public BPD_UnJoinerTransaction(string CmdName,
            BPMNTree itsTree,
            BPMN.Connection.BPD_Connection itsConnection,
            BPD_Base itsSource,
            BPD_Base itsTarget,
            object itsContext)
            : base(CmdName, itsTree, itsContext)
        {
            fConnection = itsConnection;
            // Set again here even though the base constructor already receives the tree.
            fTree = itsTree;
            fTargetObj = itsTarget;
            fSourceObj = itsSource;

            // Taken at construction, so these ends are restored on undo whatever the connection
            // looked like when Execute ran.
            fOldSource = fConnection.Source;
            fOldTarget = fConnection.Target;
        }

        /// <summary>
        /// Executes the transaction.
        /// </summary>
        /// <returns></returns>
        public override bool Execute()
        {
            // A null source or target leaves that end as it is; the connection is queued only if
            // at least one end changed.
            bool found = false;

            if (fTargetObj != null)
            {
                // The target is set before the source; the matching undo restores them in the same
                // order.
                fConnection.Target = fTargetObj;
                found = true;
            }

            if (fSourceObj != null)
            {
                fConnection.Source = fSourceObj;
                found = true;
            }

            if (found)
                fTree.EnqueueModification(fConnection);

            return base.Execute();
        }

        /// <summary>
        /// Un-executes the transaction.
        /// </summary>
        /// <returns></returns>
        public override bool Unexecute()
        {
            fConnection.Target = fOldTarget;
            fConnection.Source = fOldSource;

            // Always queued on undo, since both ends are written back even if they did not change.
            fTree.EnqueueModification(fConnection);

            return base.Unexecute();
        }
    }

    /// <summary>
    /// Class for creating a new property for activity object in metric (as opposed to model) mode.
    /// </summary>
    public class BPD_CreateMetricatedPropertyTransaction : BPTreeTransactionBase
    {
        #region Properties
        private string fName = "";
        private BPD_PropertySet pSet = null;
        private TypeCode fTypeCode = TypeCode.String;
        private BPD_Property fNewProperty = null;
        private object fValue;
        #endregion	
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="CmdName">The name of the command.</param>
        /// <param name="itsTree">The BPMN tree.</param>
        /// <param name="itsName">The name of the new property.</param>
        /// <param name="itsParent">The property set for this property to be added to.</param>
        /// <param name="itsTypeCode">The type of property.</param>
        /// <param name="itsValue">The value of the new property.</param>
        /// <param name="itsContext">The context object.</param>
        public BPD_CreateMetricatedPropertyTransaction(string CmdName,
            BPMNTree itsTree,
            string itsName,
            BPD_PropertySet itsParent,
            TypeCode itsTypeCode,
            object itsValue,
            object itsContext)
            : base(CmdName, itsTree, itsContext)
        {
            fName = itsName;
            pSet = itsParent;
            fTree = itsTree;
            fTypeCode = itsTypeCode;
            fValue = itsValue;
        }
        #endregion
        #region Overridden operations
        /// <summary>
        /// Executes the transaction.
        /// </summary>
        /// <returns>True if execution is successful.</returns>
        public override bool Execute()
        {
            // Created only on the first Execute, so redo after undo puts back the same property
            // object with the same ID.
            if (fNewProperty == null)
            {
                fNewProperty = new BPD_Property();
                fNewProperty.ID = fNewProperty.UniqueID();
            }

            fNewProperty.Tree = fTree;
            // The set's Parent is passed as the owning object; if it is not a BPD_Base, null is
            // passed.
            pSet.Add(fNewProperty, pSet.Parent as BPD_Base);

            // An empty name leaves the property's default name in place.
            if (fName != "")
                fNewProperty.Name = fName;

            fNewProperty.Type = fTypeCode;
            // Type is set before Value, so the value is stored against its final type code.
            fNewProperty.Value = fValue;

            // The tree hears of the addition only after the name, type and value are set.
            fTree.EnqueueAddition(fNewProperty);

            return base.Execute();
        }

        /// <summary>
        /// Un-executes the transaction.
        /// </summary>
        /// <returns>True if undo is successful.</returns>
        public override bool Unexecute()
        {
            // Removes by ID from the set's children, then detaches the property so it keeps no
            // link to the old parent.
            if (pSet != null)
                pSet.Children.Remove(fNewProperty.ID);

            fNewProperty.DetachFromParent();
            fTree.EnqueueRemoval(fNewProperty);

            return base.Unexecute();
        }
        #endregion
    }
#endregion
}
