/*
 * Keeps a drawn link in the diagram control in step with a BPMN connection object. It finds the
 * adapters of the connection's source and target objects through the parent, passes their shape
 * handles to the control, and sets a link type and subtype taken from the connection's class. Load
 * makes sure both endpoint shapes exist before the link itself is loaded. Port placement is held
 * in six fields that move two ways: UpdateLinkPorts copies the control's current ports into them,
 * and AdjustPorts writes them back and forces a relayout.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
    /// <summary>
    /// Base drawing element for connections between activities and other objects.
    /// </summary>
    public class ConnectionDeDa : BaseDeDa
    {
        /// <summary>
        /// UpdateShape casts these values to int and passes them to ChangeLinkType: None is -1,
        /// SequenceFlow 0, MessageFlow 1 and Association 2.
        /// </summary>
        public enum ConnectionTypes
        {
            None = -1
            , SequenceFlow  // Mapped to StraightLine
            , MessageFlow   // Mapped to Line with small circle at start
            , Association   // Mapped to Line (default)
        }

        /// <summary>
        /// The shape handles stay -1 until UpdateShape resolves the endpoints. Sides and port
        /// indexes stay -1 until UpdateLinkPorts reads them from the control or a caller sets them
        /// through the properties below.
        /// </summary>
        int sourceShapeHandle;
        int sourceSide;
        int sourcePortIndex;
        int targetShapeHandle;
        int targetSide;
        int targetPortIndex;

        #region Constructors...

        public ConnectionDeDa( BPD_Object target, IParentDrawingAdapter parent) : base( target, parent )
        {
            sourceShapeHandle = -1;
            targetShapeHandle = -1;

            ResetPortInformation();
        }

        #endregion

        #region Private functions...

        /// <summary>
        /// Clears only the port sides and indexes. The endpoint shape handles are kept, so
        /// AdjustPorts can still address both ends.
        /// </summary>
        protected void ResetPortInformation()
        {
            sourceSide = -1;
            sourcePortIndex = -1;
            targetSide = -1;
            targetPortIndex = -1;
        }

        /// <summary>
        /// Message flow is tested before sequence flow, and any other target object falls back to
        /// Association.
        /// </summary>
        ConnectionTypes ComputeConnectionTypeFromTarget()
        {
            ConnectionTypes cType = ConnectionTypes.Association;
            BPD_Object o = Target;
            if (o is BPD_MessageFlow)
                cType = ConnectionTypes.MessageFlow;
            else if (o is BPD_SequenceFlow)
                cType = ConnectionTypes.SequenceFlow;
            else
                cType = ConnectionTypes.Association;
            return cType;
        }

        /// <summary>
        /// Passing None makes the method work out the type itself. Association yields its Direction
        /// and SequenceFlow yields its ConditionType, each cast to int. MessageFlow leaves the
        /// subtype at 0.
        /// </summary>
        int ComputeConnectionSubTypeFromTarget(ConnectionTypes type)
        {
            if (type == ConnectionTypes.None)
                type = ComputeConnectionTypeFromTarget();

            int subType = 0;
            BPD_Object o = Target;
            switch (type)
            {
            case ConnectionTypes.Association:
                subType = (int)((o as BPD_Association).Direction);
                break;
            case ConnectionTypes.SequenceFlow:
                subType = (int)((o as BPD_SequenceFlow).ConditionType);
                break;
            }

            return subType;
        }

        #endregion

        #region Public functions...

        public override void UpdateShape()
        {
            base.UpdateShape();
            if (IsShapeInitialized)
            {
                // Resolve connection shape handle...
                int sourceHandle = -1;
                int targetHandle = -1;

                IDeDa sourceChild = null, targetChild = null;

                // An endpoint that has no adapter in the parent is passed to the control as handle
                // -1.
                sourceChild = Parent.GetChild((Target as BPD_Connection).SourceObject) as IDeDa;
                if (sourceChild != null)
                    sourceHandle = sourceChild.ShapeHandle;
                targetChild = Parent.GetChild((Target as BPD_Connection).TargetObject) as IDeDa;
                if (targetChild != null)
                    targetHandle = targetChild.ShapeHandle;
                Control.UpdateLink(ShapeHandle
                    , sourceHandle
                    , targetHandle);

                // Set connection type...
                ConnectionTypes type = ComputeConnectionTypeFromTarget();
                int subType = ComputeConnectionSubTypeFromTarget(type);
                // For example, a sequence flow is sent as type 0 with its condition type as the
                // subtype, and a message flow is sent as type 1 with subtype 0.
                Control.ChangeLinkType(ShapeHandle, (int)type, subType);

                // If there's an activity attached as target to a connection with
                // a compensation connector make sure that the compensation connector
                // is part of the style...
                if (targetChild != null)
                {
                    if (targetChild.Target is BPD_Activity
                        && (targetChild.Target as BPD_Activity).IsCompensationActivity())
                        targetChild.UpdateShape();
                }
                // The handles are stored only after the control has been updated. UpdateLinkPorts
                // and AdjustPorts address the endpoints through these values, so both stay -1
                // until the first UpdateShape that runs on an initialized shape.
                sourceShapeHandle = sourceHandle;
                targetShapeHandle = targetHandle;
            }
        }

        /// <summary>
        /// Reads the side and port the control currently uses at each end into the fields, using
        /// the handles from the last UpdateShape.
        /// </summary>
        public void UpdateLinkPorts()
        {
            if (IsShapeInitialized)
            {
                Control.GetPortInformation(ShapeHandle, sourceShapeHandle, 
                    ref sourceSide, ref sourcePortIndex);
                Control.GetPortInformation(ShapeHandle, targetShapeHandle,
                    ref targetSide, ref targetPortIndex);
            }
        }

        /// <summary>
        /// The order matters here. Ports are cleared and auto layout is turned on at both ends.
        /// AdjustPorts then sends the cleared values and forces a relayout, UpdateLinkPorts reads
        /// back the ports the control chose, and UpdateShape reapplies the endpoints and the style.
        /// </summary>
        public void ResetToAutoLayout()
        {
            if (IsShapeInitialized)
            {
                ResetPortInformation();
                AutoLayoutSource = true;
                AutoLayoutTarget = true;
                AdjustPorts();
                UpdateLinkPorts();
                UpdateShape();
            }
        }

        #endregion

        /// <summary>
        /// Before the shape exists, the getter reports true and the setter ignores writes, so a
        /// link that has not been created yet counts as auto laid out.
        /// </summary>
        public bool AutoLayoutSource
        {
            get { return (IsShapeInitialized)
                    ? Control.GetLinkSourceAutoLayout(ShapeHandle)
                    : true; }
            set
            {
                if (IsShapeInitialized)
                    Control.SetLinkSourceAutoLayout(ShapeHandle, value);
            }
        }

        public bool AutoLayoutTarget
        {
            get { return (IsShapeInitialized)
                    ? Control.GetLinkTargetAutoLayout(ShapeHandle)
                    : true; }
            set
            {
                if (IsShapeInitialized)
                    Control.SetLinkTargetAutoLayout(ShapeHandle, value);
            }
        }

        public override System.Drawing.Rectangle Bounds
        {
            get { return base.Bounds; }
            set { /* cannot be resized, no-op */ }
        }

        public override System.Drawing.Size MinSize
        {
            get { return Size.Empty; }
        }

        public override BPMNAdapterKind ShapeType
        {
            get
            {
                // Unlike ComputeConnectionTypeFromTarget, this returns None for an object that
                // belongs to none of the three connection classes.
                if (target is BPD_Association)
                    return BPMNAdapterKind.Association;
                else if (target is BPD_SequenceFlow)
                    return BPMNAdapterKind.Sequence;
                else if (target is BPD_MessageFlow)
                    return BPMNAdapterKind.Message;
                return BPMNAdapterKind.None;
            }
        }
        /// <summary>
        /// Endpoints with no adapter in the parent are skipped. Endpoints that already have a
        /// handle are not loaded again.
        /// </summary>
        public override void Load()
        {
            IDeDa sourceDeDa = null, targetDeDa = null;

            // If source/target shapes not been generated yet, need to generate before
            // connection shape...
            sourceDeDa = Parent.GetChild((Target as BPD_Connection).SourceObject) as IDeDa;
            if (sourceDeDa != null)
                if (sourceDeDa.ShapeHandle == HandleNotInitialized)
                    sourceDeDa.Load();
            targetDeDa = Parent.GetChild((Target as BPD_Connection).TargetObject) as IDeDa;
            if (targetDeDa != null)
                if (targetDeDa.ShapeHandle == HandleNotInitialized)
                    targetDeDa.Load();

            base.Load();
        }
        public override bool IsShapeInitialized
        {
            get { return base.IsShapeInitialized; }
            // The refresh runs only when a shape that exists is being marked as uninitialized, and
            // it runs before the base state changes. Setting true, or setting false on a shape
            // that was never loaded, goes straight to the base.
            set
            {
                // If converting from initialized (not -1) to not initialized
                // need to force an update (issue where compensation connector
                // changes style to "no return link")...
                if (ShapeHandle != HandleNotInitialized && value == false)
                {
                    IDeDa targetDeDa = null;

                    // If target is an activity with a compensation connector, need
                    // to change compensation connector's style...
                    targetDeDa = Parent.GetChild((Target as BPD_Connection).TargetObject) as IDeDa;
                    if (targetDeDa != null)
                        if (targetDeDa is ActivityDeDa)
                        {
                            BPD_Activity activity = targetDeDa.Target as BPD_Activity;
                            if (activity != null)
                                if (!activity.IsCompensationActivity())
                                    targetDeDa.UpdateShape();
                        }
                }
                base.IsShapeInitialized = value;
            }
        }

        /// <summary>
        /// Writes the stored side and port index of each end to the control, then forces the link
        /// to be rerouted between the stored endpoint handles. Call UpdateLinkPorts first if the
        /// fields should match the current drawing.
        /// </summary>
        public void AdjustPorts()
        {
            if (IsShapeInitialized)
            {
                Control.MovePort(ShapeHandle, sourceShapeHandle, sourceSide, sourcePortIndex);
                Control.MovePort(ShapeHandle, targetShapeHandle, targetSide, targetPortIndex);
                Control.ForceLinkUpdate(ShapeHandle, sourceShapeHandle, targetShapeHandle);
            }
        }

        /// <summary>
        /// These accessors change only the fields. Nothing reaches the control until AdjustPorts or
        /// ResetToAutoLayout runs, and the next UpdateShape overwrites both handles.
        /// </summary>
        public int SourceShapeHandle
        {
            get { return sourceShapeHandle;  }
            set { sourceShapeHandle = value; }
        }

        public int SourceSide
        {
            get { return sourceSide; }
            set { sourceSide = value; }
        }

        public int SourcePortIndex
        {
            get { return sourcePortIndex; }
            set { sourcePortIndex = value; }
        }

        public int TargetShapeHandle
        {
            get { return targetShapeHandle; }
            set { targetShapeHandle = value; }
        }

        public int TargetSide
        {
            get { return targetSide; }
            set { targetSide = value; }
        }

        public int TargetPortIndex
        {
            get { return targetPortIndex; }
            set { targetPortIndex = value; }
        }
    }
}
