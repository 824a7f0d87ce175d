/*
 * Links one drawing-side object and its shape number to one BPObject of the process model.
 * ODComponent, ShapeID and BPComponent are set from outside. Persistence, Model and
 * PushNotifyDamaged reach through BPComponent, and through its Tree for the last two. With no
 * BPComponent set, each of these returns an empty value or does nothing instead of failing.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Adapter
{
    /// <summary>
    /// This class is an adapter between a direction graph rendering and an object in our core model
    /// 
    /// </summary>
    public class ODComponentAdapter : System.MarshalByRefObject, IODComponentAdapter
    {
        /// <summary>
        /// A fixed key string built from this class's full type name.
        /// </summary>
        public const string SessionProperty = "LANRITEC.Core.Resources.ProcessModel.BPObjects.Adapter.ODComponentAdapter";
        
        public ODComponentAdapter()
        {
        }

        /// <summary>
        /// This is the only place fRules is created; the public constructor does not call it.
        /// </summary>
        protected void XODComponentAdapter()
        {
            fRules = new ArrayList();
        }

        /// <summary>
        /// Returns null until XODComponentAdapter has run; after that it is the same list instance
        /// every time.
        /// </summary>
        public virtual System.Collections.ArrayList Rules
        {
            get { return fRules; }
        }

        public virtual int ShapeID
        {
            get { return fShapeID; }
            set { fShapeID = value; }
        }

        /// <summary>
        /// Typed as object, so any drawing-side type can be stored; callers must cast it
        /// themselves.
        /// </summary>
        public virtual object ODComponent
        {
            get { return fODComponent; }
            set { fODComponent = value; }
        }

        public virtual BPObject BPComponent
        {
            get { return fBPObject; }
            set { fBPObject = value; }
        }

        /// <summary>
        /// Returns "" when no BPComponent is set, so callers never get a null from a missing
        /// component.
        /// </summary>
        public virtual String Persistence
        {
            get
            {
                if (BPComponent != null)
                    return BPComponent.Persistence;
                else
                    return "";
            }
            // Writing the value also sets Changed on the component. With no component, the write
            // is silently dropped.
            set
            {
                if (BPComponent != null)
                {
                    BPComponent.Persistence = value;
                    BPComponent.Changed = true;
                }
            }
        }

        /// <summary>
        /// Needs BPComponent.Tree to be set whenever BPComponent is; only a missing component
        /// yields null.
        /// </summary>
        public virtual IProcessModel Model
        {
            get
            {
                if (BPComponent != null)
                    return BPComponent.Tree.ProcessModel;
                else
                    return null;
            }
        }

        /// <summary>
        /// Hands the component to its own tree's Damaged method; does nothing when no component is
        /// set.
        /// </summary>
        public virtual void PushNotifyDamaged()
        {
            if (BPComponent != null)
                BPComponent.Tree.Damaged(BPComponent);
        }

        public virtual void ShowMe()
        {

        }

        public virtual void DeleteMe()
        {

        }

        public virtual void ChangeMyLabel(string label)
        {

        }

        private object fODComponent = null;
        private BPObject fBPObject = null;
        private int fShapeID = 0;
        private ArrayList fRules = null;
    }

}
