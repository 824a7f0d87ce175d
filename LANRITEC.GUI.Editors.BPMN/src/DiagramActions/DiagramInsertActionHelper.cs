/*
 * Turns a fixed table of BPMN shape and link kinds into one check-style insert action each, adds
 * them to the tool bar group "bpmn-insert" with a separator before the link tools, and binds them
 * to whichever editor is active. SetEditor gives every action the editor, enabling them only for a
 * DiagramEditor, then presses the button whose kind equals the editor's insert state. Running an
 * action hands its kind to the editor's diagram control, as a link kind or as a shape resource ID.
 */
using System.Collections.Generic;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Editors.BPMN.DiagramActions
{
	/// <summary>
	/// The insert tools of the diagram editor's tool bar: one check button per BPMN shape and link
	/// kind; running one puts the active editor's canvas into insert (or link) mode, and the button
	/// of the editor's InsertState stays pressed.
	/// </summary>
	internal class DiagramInsertActionHelper
	{
		/// <summary>
		/// Each row holds the kind, the button text and the icon key in the "BPIcons" registry; row
		/// order is the tool bar order, and the Sequence row starts the link tools.
		/// </summary>
		private static readonly object[][] tools = new object[][]
		{
			new object[] { BPMNAdapterKind.Task, "Task", "Task" },
			new object[] { BPMNAdapterKind.SubProcess, "Sub-process", "BPMNSubProcess" },
			new object[] { BPMNAdapterKind.Start, "Start event", "StartEvent" },
			new object[] { BPMNAdapterKind.Intermediate, "Intermediate event", "IntermediateEvent" },
			new object[] { BPMNAdapterKind.End, "End event", "EndEvent" },
			new object[] { BPMNAdapterKind.XOR, "XOR gateway", "GatewayXOR" },
			new object[] { BPMNAdapterKind.Or, "OR gateway", "GatewayOR" },
			new object[] { BPMNAdapterKind.And, "AND gateway", "GatewayAND" },
			new object[] { BPMNAdapterKind.Complex, "Complex gateway", "GatewayComplex" },
			new object[] { BPMNAdapterKind.Pool, "Pool", "Pool" },
			new object[] { BPMNAdapterKind.Lane, "Lane", "Lane" },
			new object[] { BPMNAdapterKind.DataObject, "Data object", "DataObjectArtifact" },
			new object[] { BPMNAdapterKind.TextAnnotation, "Text annotation", "AnnotationArtifact" },
			new object[] { BPMNAdapterKind.Group, "Group", "GroupArtifact" },
			new object[] { BPMNAdapterKind.Sequence, "Sequence flow", "SequenceFlow" },
			new object[] { BPMNAdapterKind.Message, "Message flow", "MessageFlow" },
			new object[] { BPMNAdapterKind.Association, "Association", "Association" }
		};

		/// <summary>
		/// Filled once by the constructor and reused by ContributeToToolBar, SetEditor and
		/// UpdateState.
		/// </summary>
		private List<InsertAction> actions = new List<InsertAction>();

		public DiagramInsertActionHelper()
		{
			// Stays null when the registry lookup throws; the actions are then still built, only
			// without icons.
			ImageRegistry icons = null;
			try
			{
				icons = GUIPlugin.Instance.GetImageRegistry("BPIcons");
			}
			catch (System.Exception)
			{
			}
			foreach (object[] tool in tools)
			{
				InsertAction action = new InsertAction((BPMNAdapterKind)tool[0], (string)tool[1]);
				if (icons != null)
					action.Icon = icons.GetImageDescriptor((string)tool[2]);
				actions.Add(action);
			}
		}

		public void ContributeToToolBar(IToolBarManager toolBarManager)
		{
			toolBarManager.Add(new GroupMarkerItem("bpmn-insert", true));
			foreach (InsertAction action in actions)
			{
				// Sequence is the first link row in the table, so the separator splits the shape
				// tools from the link tools.
				if (action.Kind == BPMNAdapterKind.Sequence)
					toolBarManager.AppendToGroup("bpmn-insert", new SeparatorItem());
				toolBarManager.AppendToGroup("bpmn-insert", new ActionItem(action));
			}
		}

		public void SetEditor(IEditor editor)
		{
			// Any editor that is not a DiagramEditor yields null, which disables every action and,
			// through RubberbandType.None, unchecks them all.
			DiagramEditor diagramEditor = editor as DiagramEditor;
			foreach (InsertAction action in actions)
			{
				action.Editor = diagramEditor;
				action.Enabled = diagramEditor != null;
			}
			UpdateState(diagramEditor == null ? RubberbandType.None : diagramEditor.InsertState);
		}

		/// <summary>
		/// Presses the button of the kind (a BPMNAdapterKind, or RubberbandType.None for none).
		/// </summary>
		public void UpdateState(int state)
		{
			// The table lists each kind once, so at most one button ends up checked.
			foreach (InsertAction action in actions)
				action.Checked = (int)action.Kind == state;
		}

		/// <summary>
		/// One insert tool.
		/// </summary>
		private class InsertAction : Action
		{
			private BPMNAdapterKind kind;
			public DiagramEditor Editor;

			public InsertAction(BPMNAdapterKind kind, string text)
			{
				this.kind = kind;
				// The enum value is concatenated by name, so the Task tool's identifier ends in
				// ".Insert.Task".
				Identifier = EditorsPlugin.PACKAGE_ID + ".Insert." + kind;
				Text = text;
				Description = text;
				Style = ActionStyles.CheckBox;
				// Starts disabled; only SetEditor enables it, and only when a DiagramEditor is
				// active.
				Enabled = false;
			}

			public BPMNAdapterKind Kind
			{
				get { return kind; }
			}

			public override void Run()
			{
				// Does nothing when no editor is bound or its control does not exist yet.
				if (Editor == null || Editor.DiagramControl == null)
					return;
				// Kinds at or below CompensationAssociation go to the control as link kinds; all
				// others are first turned into a shape resource ID by the editor.
				if (kind <= BPMNAdapterKind.CompensationAssociation)
					Editor.DiagramControl.DoInsertLink((int)kind);
				else
					Editor.DiagramControl.DoInsertShape((int)DiagramEditor.BPMNAdapterKindToShapeResId(kind));
			}
		}
	}
}
