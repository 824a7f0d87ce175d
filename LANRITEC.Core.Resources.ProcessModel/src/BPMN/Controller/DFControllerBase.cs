using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.Controller;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Controller
{
	/// <summary>
	/// Summary description for DynamicFlowController.
	/// </summary>
	public class DFControllerBase : MarshalByRefObject, IDFController
	{
		#region Constructors
        /// <summary>
        /// fTree is still null when subscription runs here. The Subscribe* methods are virtual, so
        /// a derived override runs before the derived constructor body has set any of its own
        /// fields.
        /// </summary>
        public DFControllerBase()
		{
			XDFControllerBase();
		}

		/// <summary>
		/// The tree is assigned before XDFControllerBase because the base Subscribe* methods attach
		/// directly to fTree's events.
		/// </summary>
		public DFControllerBase(BPTree itsTree)
		{
			fTree = itsTree;
			XDFControllerBase();
		}
		#endregion
		
		#region Private Data Members
		#region Event Handlers
		protected DFControllerIterationEventHandler theWalkHandler;
		protected DFControllerModifyEventHandler theModifyHandler;
		protected DFControllerAddEventHandler theAddHandler;
		protected DFControllerDeleteEventHandler theRemoveHandler;
		protected DFControllerMoveEventHandler theMoveHandler;
		protected DFControllerAnimateEventHandler theAnimateHandler;
		protected DFControllerErrorEventHandler theErrorHandler;
		protected DFControllerProjectEventHandler theProjectHandler;
		#endregion
		private BPTree fTree = null;
		#endregion

		#region Private Helpers
		private void XDFControllerBase()
		{
			SubscribeBPTreeEvents();
		}

		#region Model Event Handling
		/// <summary>
		/// Every handler object gets a reference back to this controller and is kept in a field.
		/// Unsubscribing later builds delegates on those same instances. If a field is replaced,
		/// the original delegate can no longer be matched.
		/// </summary>
		private void SubscribeBPTreeEvents()
		{
			// Subscribe the appropriate events

			// Amazingly when instantiation is turned on we have to do
			// this or the adaptor (for one) gets a null ref here.
			theWalkHandler = new DFControllerIterationEventHandler(this);
			// Each handler is created just before its own subscription, so no Subscribe* override
			// receives a delegate bound to a null handler.
			SubscribeWalkEvent(new BPWalkEventHandler(theWalkHandler.HandleIterateEvent));
			theModifyHandler = new DFControllerModifyEventHandler(this);
			SubscribeModifyEvent(new BPModifyEventHandler(theModifyHandler.HandleModifyEvent));
			theAddHandler = new DFControllerAddEventHandler(this);
			SubscribeAddEvent(new BPAddEventHandler(theAddHandler.HandleAddEvent));
			theRemoveHandler = new DFControllerDeleteEventHandler(this);
			SubscribeRemoveEvent(new BPDeletionEventHandler(theRemoveHandler.HandleDeleteEvent));
			theMoveHandler = new DFControllerMoveEventHandler(this);
			SubscribeMoveEvent(new BPMoveEventHandler(theMoveHandler.HandleMoveEvent));
			theAnimateHandler = new DFControllerAnimateEventHandler(this);
			SubScribeAnimateEvent(new BPAnimateEventHandler(theAnimateHandler.HandleAnimateEvent));
			theProjectHandler = new DFControllerProjectEventHandler(this);
			SubScribeProjectEvent(new BPProjectEventHandler(theProjectHandler.HandleProjectEvent));
			theErrorHandler = new DFControllerErrorEventHandler(this);
			SubScribeErrorEvent(new BPErrorEventHandler(theErrorHandler.HandleErrorEvent));
		}

		/// <summary>
		/// Delegates are rebuilt here instead of being stored. Removal still works because delegate
		/// equality compares the target object and the method, and the target is the same handler
		/// instance held in the field.
		/// </summary>
		private void UnsubscribeBPTreeEvents()
		{
			UnSubscribeWalkEvent(new BPWalkEventHandler(theWalkHandler.HandleIterateEvent));
			UnSubscribeModifyEvent(new BPModifyEventHandler(theModifyHandler.HandleModifyEvent));
			UnSubscribeAddEvent(new BPAddEventHandler(theAddHandler.HandleAddEvent));
			UnSubscribeRemoveEvent(new BPDeletionEventHandler(theRemoveHandler.HandleDeleteEvent));
			UnSubScribeAnimateEvent(new BPAnimateEventHandler(theAnimateHandler.HandleAnimateEvent));
			UnSubscribeMoveEvent(new BPMoveEventHandler(theMoveHandler.HandleMoveEvent));
			UnSubScribeProjectEvent(new BPProjectEventHandler(theProjectHandler.HandleProjectEvent));
			UnSubScribeErrorEvent(new BPErrorEventHandler(theErrorHandler.HandleErrorEvent));

		}

		#region Virtuals
		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void SubScribeErrorEvent(BPErrorEventHandler eventHandler)
		{
			// Each subscribe and unsubscribe pair must use the same event source. An override of
			// one half without the other leaves handlers attached or removes nothing.
			if (fTree != null)
				fTree.ErrorEvent += eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void UnSubScribeErrorEvent(BPErrorEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.ErrorEvent -= eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void SubScribeProjectEvent(BPProjectEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.ProjectEvent +=eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void UnSubScribeProjectEvent(BPProjectEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.ProjectEvent -= eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void SubScribeAnimateEvent(BPAnimateEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.AnimateEvent +=eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void UnSubScribeAnimateEvent(BPAnimateEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.AnimateEvent -= eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void SubscribeRemoveEvent(BPDeletionEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.DeleteEvent += eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void UnSubscribeRemoveEvent(BPDeletionEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.DeleteEvent -= eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void SubscribeWalkEvent(BPWalkEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.WalkEvent += eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void UnSubscribeWalkEvent(BPWalkEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.WalkEvent -= eventHandler;
		}


		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void SubscribeModifyEvent(BPModifyEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.ModifyEvent += eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void UnSubscribeModifyEvent(BPModifyEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.ModifyEvent -= eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void SubscribeAddEvent(BPAddEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.AddEvent += eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void UnSubscribeAddEvent(BPAddEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.AddEvent -= eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void SubscribeMoveEvent(BPMoveEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.MoveEvent += eventHandler;
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="eventHandler"></param>
		public virtual void UnSubscribeMoveEvent(BPMoveEventHandler eventHandler)
		{
			if (fTree != null)
				fTree.MoveEvent -= eventHandler;
		}
		#endregion

		#endregion
		#endregion
		#region Public Data Members
		#region Properties
		/// <summary>
		/// A property accessor for the tree reference, which is the reference to the ProcessModel instance, and the tree of objects contained therein.
		/// </summary>
		public BPTree Tree
		{
			get
			{
				return (fTree);
			}
			// Setting Tree moves existing subscriptions from the previous tree to the new one, so
			// Dispose unsubscribes from the tree the handlers are attached to.
			set
			{
				UnsubscribeBPTreeEvents();
				fTree = value;
				SubscribeBPTreeEvents();
			}
		}
		#endregion
		#region Virtuals
		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="theObject"></param>
		public virtual void OnNotifyChange(BPObject theObject)
		{
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="theObject"></param>
		public virtual void OnNotifyAdd(BPObject theObject)
		{
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="theObject"></param>
		public virtual void OnNotifyDelete(BPObject theObject)
		{
		}


		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="theObject"></param>
		/// <param name="severity"></param>
		/// <param name="ErrorMessageText"></param>
		public virtual void OnNotifyError(BPObject theObject, int severity, string ErrorMessageText)
		{
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="itsModel"></param>
		/// <param name="EventKind"></param>
		public virtual void OnNotifyProject(IProcessModel itsModel, int EventKind)
		{
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="theObject"></param>
		public virtual void OnNotifyCalculate(BPObject theObject)
		{
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="theObject"></param>
		public virtual void OnNotifySteering(BPObject theObject)
		{
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="theObject"></param>
		public virtual void OnNotifyAnimate(BPObject theObject)
		{
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="theObject"></param>
		public virtual void OnNotifyMove(BPObject theObject)
		{
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="theObject"></param>
		public virtual void OnNotifyIterate(BPObject theObject)
		{
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="theDiagram"></param>
		public virtual void OnEditDiagram(BPD_Diagram theDiagram)
		{
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="AdapterKind"></param>
		/// <param name="DisplayLabel"></param>
		/// <returns></returns>
		public virtual int CreateNewShape(int AdapterKind, string DisplayLabel)
		{
			// Without an override, all four Create* methods return 0 and create nothing.
			return (0);
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="AdapterKind"></param>
		/// <param name="DisplayLabel"></param>
		/// <param name="Text"></param>
		/// <returns></returns>
		public virtual int CreateNewAnnotationShape(int AdapterKind, string DisplayLabel, string Text)
		{
			return (0);
		}


		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="Persistence"></param>
		/// <returns></returns>
		public virtual int CreateShape(string Persistence)
		{
			return (0);
		}

		/// <summary>
		/// Derived classes can override this if the base behavior is not desired.
		/// </summary>
		/// <param name="Type"></param>
		/// <param name="SubType"></param>
		/// <param name="sourceShapeID"></param>
		/// <param name="targetShapeID"></param>
		/// <param name="DisplayLabel"></param>
		/// <returns></returns>
		public virtual int CreateNewLink(int Type, int SubType, int sourceShapeID, int targetShapeID, string DisplayLabel)
		{
			return (0);
		}

		/// <summary>
		/// Dispose only detaches the event handlers. It goes through the virtual UnSubscribe*
		/// methods, so overrides decide what is actually removed.
		/// </summary>
		public virtual void Dispose()
		{
			UnsubscribeBPTreeEvents();
		}
		#endregion

		
		#endregion
	}
}
