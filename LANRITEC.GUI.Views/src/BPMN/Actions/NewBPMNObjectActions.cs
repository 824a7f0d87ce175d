/*
 * Actions that add BPMN elements to the model from the navigator, plus a family that switches an
 * existing gateway to another kind. Every Run follows one path. It reads the inherited Selection
 * and takes only its first element, which must be a BPD_Base (a BPD_Gateway for the change
 * actions). It then builds a transaction from a name, the object's tree cast to BPMNTree and its
 * ParentDiagram, and hands it to ExecuteInEditor. Only afterwards is the transaction's
 * TargetObject read and, when not null, selected in the navigator under its Parent. An empty,
 * unstructured or non-matching selection makes Run return without doing anything.
 */
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// Adds an event trigger of kind Signal to the selected object. NewEventTrigger builds the same
	/// transaction with kind None instead.
	/// </summary>
	public class NewSignalTrigger : NewBPObjectBase
	{
		/// <summary>
		/// Only the first selected element is used; any further elements in a multi-selection are
		/// ignored.
		/// </summary>
		public override void Run(IAction action)
		{
			// The as-cast leaves selection null when the current selection is not an
			// IStructuredSelection, and then nothing happens.
			IStructuredSelection selection = Selection as IStructuredSelection;
			if (selection != null)
			{
				ArrayList list = selection.ToArrayList();
				BPObject myObject = null;
				if (list.Count > 0)
				{
					// An element that is not a BPObject becomes null here and fails the check
					// below.
					myObject = list[0] as BPObject;
					// The BPD_Base test is what guarantees that the later (myObject as
					// BPD_Base).ParentDiagram cast is not null.
					if (myObject != null && myObject is BPD_Base)
					{
						// The localized text from the plugin's resource strings is the
						// transaction's first argument. Every creation action in this file looks
						// up its own key the same way.
						string newNameSuffix = ViewsPlugin.Plugin.GetResourceString("Messages.NewEventTrigger");
						// The selected object is passed as a BPD_Event. If it is a BPD_Base that
						// is not an event, the as-cast yields null and the transaction receives
						// that null, because the guard above only tests for BPD_Base.
						BPD_CreateEventTriggerTransaction transaction = new BPD_CreateEventTriggerTransaction(
							newNameSuffix, myObject.Tree as BPMNTree,
							myObject as BPD_Event, "Trigger ",
							BPD_EventTrigger.BPD_Triggers.Signal, "", "",
							(myObject as BPD_Base).ParentDiagram);
						if (transaction != null)
						{
							// ExecuteInEditor comes from NewBPObjectBase. It runs before
							// TargetObject is read, so the selection step below sees what the
							// transaction worked on.
							ExecuteInEditor(myObject, transaction);
							// TargetObject can be null after execution. In that case navigator
							// selection is skipped rather than dereferencing its Parent.
							if (transaction.TargetObject != null)
								SelectInNavigator(transaction.TargetObject.Parent, transaction.TargetObject, true);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds exactly the same transaction as NewSignalTrigger: the same resource key, the same
	/// Signal trigger kind and the same remaining arguments. The two actions therefore produce the
	/// same result.
	/// </summary>
	public class NewEndSignalTrigger : NewBPObjectBase
	{
		public override void Run(IAction action)
		{
			IStructuredSelection selection = Selection as IStructuredSelection;
			if (selection != null)
			{
				ArrayList list = selection.ToArrayList();
				BPObject myObject = null;
				if (list.Count > 0)
				{
					myObject = list[0] as BPObject;
					if (myObject != null && myObject is BPD_Base)
					{
						string newNameSuffix = ViewsPlugin.Plugin.GetResourceString("Messages.NewEventTrigger");
						BPD_CreateEventTriggerTransaction transaction = new BPD_CreateEventTriggerTransaction(
							newNameSuffix, myObject.Tree as BPMNTree,
							myObject as BPD_Event, "Trigger ",
							BPD_EventTrigger.BPD_Triggers.Signal, "", "",
							(myObject as BPD_Base).ParentDiagram);
						if (transaction != null)
						{
							ExecuteInEditor(myObject, transaction);
							if (transaction.TargetObject != null)
								SelectInNavigator(transaction.TargetObject.Parent, transaction.TargetObject, true);
						}
					}
				}
			}
		}
	}


    /// <summary>
    /// Same flow as NewSignalTrigger, but the trigger is created with kind None.
    /// </summary>
    public class NewEventTrigger : NewBPObjectBase
    {
      public override void Run (IAction action)
      {
        IStructuredSelection selection = Selection as IStructuredSelection;
        if (selection != null)
        {
          ArrayList list = selection.ToArrayList();
          BPObject myObject = null;
          if (list.Count > 0)
          {
            myObject = list[0] as BPObject;
            if (myObject != null && myObject is BPD_Base)
            {
              string newNameSuffix = ViewsPlugin.Plugin.GetResourceString("Messages.NewEventTrigger");
              // After the trigger kind come two empty strings. The parent diagram is read through
              // the BPD_Base cast, which the guard above guarantees succeeds.
              BPD_CreateEventTriggerTransaction transaction = new BPD_CreateEventTriggerTransaction(
                        newNameSuffix, myObject.Tree as BPMNTree,
                        myObject as BPD_Event, "Trigger ",
                        BPD_EventTrigger.BPD_Triggers.None, "", "",
                        (myObject as BPD_Base).ParentDiagram);
              if (transaction != null)
              {
                ExecuteInEditor(myObject, transaction);
                if (transaction.TargetObject != null)
                  SelectInNavigator(transaction.TargetObject.Parent, transaction.TargetObject, true);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds a data object artifact, named from the resource key Messages.NewDataObject.
    /// </summary>
    public class NewDataObject : NewBPObjectBase
    {
      public override void Run (IAction action)
      {
        IStructuredSelection selection = Selection as IStructuredSelection;
        if (selection != null)
        {
          ArrayList list = selection.ToArrayList();
          BPObject myObject = null;
          if (list.Count > 0)
          {
            myObject = list[0] as BPObject;
            if (myObject != null && myObject is BPD_Base)
            {
              string newNameSuffix = ViewsPlugin.Plugin.GetResourceString("Messages.NewDataObject");
              // The object is passed as a BPD_Object. A BPD_Base that is not a BPD_Object reaches
              // the transaction as null, since the guard does not test for that type.
              BPD_CreateDataObjectArtifactTransaction transaction = new BPD_CreateDataObjectArtifactTransaction(
                newNameSuffix, myObject.Tree as BPMNTree,
                myObject as BPD_Object, "",
                (myObject as BPD_Base).ParentDiagram);
              if (transaction != null)
              {
                ExecuteInEditor(myObject, transaction);
                if (transaction.TargetObject != null)
                  SelectInNavigator(transaction.TargetObject.Parent, transaction.TargetObject, true);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds a grouping to the selected object's diagram, named from Messages.NewGroup.
    /// </summary>
    public class NewGroup : NewBPObjectBase
    {
      public override void Run (IAction action)
      {
        IStructuredSelection selection = Selection as IStructuredSelection;
        if (selection != null)
        {
          ArrayList list = selection.ToArrayList();
          BPObject myObject = null;
          if (list.Count > 0)
          {
            myObject = list[0] as BPObject;
            if (myObject != null && myObject is BPD_Base)
            {
              string newNameSuffix = ViewsPlugin.Plugin.GetResourceString("Messages.NewGroup");
              // Unlike the trigger and data object actions, the selected object is passed uncast.
              // It is followed by an empty string and a null argument before the diagram.
              BPD_CreateGroupingTransaction transaction = new BPD_CreateGroupingTransaction(
                newNameSuffix, myObject.Tree as BPMNTree,
                myObject, "", null, (myObject as BPD_Base).ParentDiagram);
              if (transaction != null)
              {
                ExecuteInEditor(myObject, transaction);
                if (transaction.TargetObject != null)
                  SelectInNavigator(transaction.TargetObject.Parent, transaction.TargetObject, true);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds an annotation named from Messages.NewAnnotation.
    /// </summary>
    public class NewAnnotation : NewBPObjectBase
    {
      public override void Run (IAction action)
      {
        IStructuredSelection selection = Selection as IStructuredSelection;
        if (selection != null)
        {
          ArrayList list = selection.ToArrayList();
          BPObject myObject = null;
          if (list.Count > 0)
          {
            myObject = list[0] as BPObject;
            if (myObject != null && myObject is BPD_Base)
            {
              string newNameSuffix = ViewsPlugin.Plugin.GetResourceString("Messages.NewAnnotation");
              // The selected object is passed uncast and followed by two empty strings, then the
              // parent diagram.
              BPD_CreateAnnotationTransaction transaction = new BPD_CreateAnnotationTransaction(
                newNameSuffix, myObject.Tree as BPMNTree,
                myObject, "", "", (myObject as BPD_Base).ParentDiagram);
              if (transaction != null)
              {
                ExecuteInEditor(myObject, transaction);
                if (transaction.TargetObject != null)
                  SelectInNavigator(transaction.TargetObject.Parent, transaction.TargetObject, true);
              }
            }
          }
        }
      }
    }

    public class NewSequenceFlow : ObjectActionDelegate
    {
      public override void Run(IAction action)
      {
      }
    }

    /// <summary>
    /// Creates an AND gateway. NewORGate, NewComplexGate and NewXORGate have the same shape and
    /// differ only in the resource key and the transaction type.
    /// </summary>
    public class NewANDGate : NewBPObjectBase
    {
      public override void Run(IAction action)
      {
        IStructuredSelection selection = Selection as IStructuredSelection;
        if (selection != null)
        {
          ArrayList list = selection.ToArrayList();
          BPObject myObject = null;
          if (list.Count > 0)
          {
            myObject = list[0] as BPObject;
            if (myObject != null && myObject is BPD_Base)
            {
              string newNameSuffix = ViewsPlugin.Plugin.GetResourceString("Messages.NewANDGate");
              // The cast to BPD_Base cannot yield null here, because the guard above already
              // checked that type.
              BPD_CreateANDGatewayTransaction transaction = new BPD_CreateANDGatewayTransaction(
                      newNameSuffix, myObject.Tree as BPMNTree,
                      myObject as BPD_Base, "", (myObject as BPD_Base).ParentDiagram);
              if (transaction != null)
              {
                ExecuteInEditor(myObject, transaction);
                if (transaction.TargetObject != null)
                  SelectInNavigator(transaction.TargetObject.Parent, transaction.TargetObject, true);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Converts the selected gateway to the kind held in toGateway. Unlike the creation actions, it
    /// proceeds only for a BPD_Gateway and can run without an editor. It also selects the result
    /// with false where the creation actions pass true.
    /// </summary>
    public class ChangeGateway : NewBPObjectBase
    {
      /// <summary>
      /// Target gateway kind, set once by the constructor. The ChangeTo subclasses below each pass
      /// a fixed value.
      /// </summary>
      private BPD_Gateway.GatewayKind toGateway;

      public ChangeGateway(BPD_Gateway.GatewayKind toGateway)
      {
        this.toGateway = toGateway;
      }

      public override void Run(IAction action)
      {
        IStructuredSelection selection = Selection as IStructuredSelection;
        if (selection != null)
        {
          ArrayList list = selection.ToArrayList();
          BPObject myObject = null;
          if (list.Count > 0)
          {
            myObject = list[0] as BPObject;
            // A BPD_Base that is not a gateway is ignored here, so the cast to BPD_Gateway in the
            // transaction call always succeeds.
            if (myObject != null && myObject is BPD_Gateway)
            {
              // The saver is created only when the object's editor is a DiagramEditor. Otherwise
              // it stays null and the finally block skips it.
              TemporaryPersistenceSaver saver = null;
              // If GetEditor returns null or an editor of another type, the as-cast turns both
              // into null.
              DiagramEditor editor = EditorHelper.GetEditor(myObject) as DiagramEditor;
              if (editor != null)
                saver = new TemporaryPersistenceSaver(myObject, editor);
              // The try/finally makes sure the saver is disposed even when building or running the
              // transaction throws.
              try
              {
                // The name comes from the enum member name, not from the resource strings used by
                // the creation actions. For example, GatewayKind.XOR gives "Change To XOR
                // Gateway".
                BPD_ChangeGatewayTransaction transaction = new BPD_ChangeGatewayTransaction(
                        string.Format("Change To {0} Gateway", toGateway), myObject.Tree as BPMNTree,
                        myObject as BPD_Gateway, toGateway, (myObject as BPD_Base).ParentDiagram);
                // With an editor, the transaction is wrapped in
                // CopyLinksLocationTransactionWrapper together with the editor and the gateway,
                // then run through ExecuteInEditor. Without one, transaction.Do() runs it
                // directly.
                if (editor != null)
                  ExecuteInEditor(myObject, new CopyLinksLocationTransactionWrapper(editor, myObject as BPD_Base, transaction));
                else
                  transaction.Do();
                // The third argument here is false, whereas every creation action in this file
                // passes true.
                if (transaction.TargetObject != null)
                  SelectInNavigator(transaction.TargetObject.Parent, transaction.TargetObject, false);
              }
              finally
              {
                // Dispose runs after the transaction and the navigator selection, on both the
                // success path and the exception path.
                if (saver != null)
                  saver.Dispose();
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Parameterless subclass that fixes the target kind to AND. The three classes below do the
    /// same for Complex, OR and XOR.
    /// </summary>
    public class ChangeToANDGate : ChangeGateway
    {
      public ChangeToANDGate()
        : base(BPD_Gateway.GatewayKind.AND)
      {

      }
    }

    /// <summary>
    /// Fixes the kind to Complex, so the transaction is named "Change To Complex Gateway".
    /// </summary>
    public class ChangeToComplexGate : ChangeGateway
    {
      public ChangeToComplexGate()
        : base(BPD_Gateway.GatewayKind.Complex)
      {

      }
    }

    /// <summary>
    /// Fixes the kind to OR, so the transaction is named "Change To OR Gateway".
    /// </summary>
    public class ChangeToORGate : ChangeGateway
    {
      public ChangeToORGate()
        : base(BPD_Gateway.GatewayKind.OR)
      {

      }
    }

    /// <summary>
    /// Fixes the kind to XOR, so the transaction is named "Change To XOR Gateway".
    /// </summary>
    public class ChangeToXORGate : ChangeGateway
    {
      public ChangeToXORGate()
        : base(BPD_Gateway.GatewayKind.XOR)
      {

      }
    }

    /// <summary>
    /// Creates an OR gateway from Messages.NewORGate through BPD_CreateORGatewayTransaction.
    /// Otherwise the flow matches NewANDGate.
    /// </summary>
    public class NewORGate : NewBPObjectBase
    {
      public override void Run(IAction action)
      {
        IStructuredSelection selection = Selection as IStructuredSelection;
        if (selection != null)
        {
          ArrayList list = selection.ToArrayList();
          BPObject myObject = null;
          if (list.Count > 0)
          {
            myObject = list[0] as BPObject;
            if (myObject != null && myObject is BPD_Base)
            {
              string newNameSuffix = ViewsPlugin.Plugin.GetResourceString("Messages.NewORGate");
              BPD_CreateORGatewayTransaction transaction = new BPD_CreateORGatewayTransaction(
                      newNameSuffix, myObject.Tree as BPMNTree,
                      myObject as BPD_Base, "", (myObject as BPD_Base).ParentDiagram);
              if (transaction != null)
              {
                ExecuteInEditor(myObject, transaction);
                if (transaction.TargetObject != null)
                  SelectInNavigator(transaction.TargetObject.Parent, transaction.TargetObject, true);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates a complex gateway from Messages.NewComplexGate through
    /// BPD_CreateComplexGatewayTransaction, with the same argument order as NewANDGate.
    /// </summary>
    public class NewComplexGate : NewBPObjectBase
    {
      public override void Run(IAction action)
      {
        IStructuredSelection selection = Selection as IStructuredSelection;
        if (selection != null)
        {
          ArrayList list = selection.ToArrayList();
          BPObject myObject = null;
          if (list.Count > 0)
          {
            myObject = list[0] as BPObject;
            if (myObject != null && myObject is BPD_Base)
            {
              string newNameSuffix = ViewsPlugin.Plugin.GetResourceString("Messages.NewComplexGate");
              BPD_CreateComplexGatewayTransaction transaction = new BPD_CreateComplexGatewayTransaction(
                      newNameSuffix, myObject.Tree as BPMNTree,
                      myObject as BPD_Base, "", (myObject as BPD_Base).ParentDiagram);
              if (transaction != null)
              {
                ExecuteInEditor(myObject, transaction);
                if (transaction.TargetObject != null)
                  SelectInNavigator(transaction.TargetObject.Parent, transaction.TargetObject, true);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an XOR gateway from Messages.NewXORGate through BPD_CreateXORGatewayTransaction,
    /// with the same argument order as NewANDGate.
    /// </summary>
    public class NewXORGate : NewBPObjectBase
    {
      public override void Run(IAction action)
      {
        IStructuredSelection selection = Selection as IStructuredSelection;
        if (selection != null)
          {
            ArrayList list = selection.ToArrayList();
            BPObject myObject = null;
            if (list.Count > 0)
            {
              myObject = list[0] as BPObject;
              if (myObject != null && myObject is BPD_Base)
              {
                string newNameSuffix = ViewsPlugin.Plugin.GetResourceString("Messages.NewXORGate");
                BPD_CreateXORGatewayTransaction transaction = new BPD_CreateXORGatewayTransaction(
                  newNameSuffix, myObject.Tree as BPMNTree,
                  myObject as BPD_Base, "", (myObject as BPD_Base).ParentDiagram);
                if (transaction != null)
                {
                  ExecuteInEditor(myObject, transaction);
                  if (transaction.TargetObject != null)
                    SelectInNavigator(transaction.TargetObject.Parent, transaction.TargetObject, true);
                }
              }
            }
          }
      }
    }

    /// <summary>
    /// Adds a pool named from Messages.NewPool.
    /// </summary>
    public class NewPool : NewBPObjectBase
    {
      public override void Run(IAction action)
      {
        IStructuredSelection selection = Selection as IStructuredSelection;
        if (selection != null)
        {
          ArrayList list = selection.ToArrayList();
          BPObject myObject = null;
          if (list.Count > 0)
          {
            myObject = list[0] as BPObject;
            if (myObject != null && myObject is BPD_Base)
            {
              string newNameSuffix = ViewsPlugin.Plugin.GetResourceString("Messages.NewPool");
              // The selected object is passed uncast, followed by one empty string and then the
              // parent diagram.
              BPD_CreatePoolTransaction transaction = new BPD_CreatePoolTransaction(
                  newNameSuffix, myObject.Tree as BPMNTree,
                  myObject, "", (myObject as BPD_Base).ParentDiagram);
              if (transaction != null)
              {
                ExecuteInEditor(myObject, transaction);
                if (transaction.TargetObject != null)
                  SelectInNavigator(transaction.TargetObject.Parent, transaction.TargetObject, true);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds a lane named from Messages.NewSwimLane.
    /// </summary>
    public class NewSwimLane : NewBPObjectBase
    {
      public override void Run(IAction action)
      {
        IStructuredSelection selection = Selection as IStructuredSelection;
        if (selection != null)
        {
          ArrayList list = selection.ToArrayList();
          BPObject myObject = null;
          if (list.Count > 0)
          {
            myObject = list[0] as BPObject;
            if (myObject != null && myObject is BPD_Base)
            {
              string newNameSuffix = ViewsPlugin.Plugin.GetResourceString("Messages.NewSwimLane");
              // Same argument order as NewPool: the uncast object, an empty string, then the
              // parent diagram.
              BPD_CreateLaneTransaction transaction = new BPD_CreateLaneTransaction(
                newNameSuffix, myObject.Tree as BPMNTree,
                myObject, "", (myObject as BPD_Base).ParentDiagram);
              if (transaction != null)
              {
                ExecuteInEditor(myObject, transaction);
                if (transaction.TargetObject != null)
                  SelectInNavigator(transaction.TargetObject.Parent, transaction.TargetObject, true);
              }
            }
          }
        }
      }
    }
}
