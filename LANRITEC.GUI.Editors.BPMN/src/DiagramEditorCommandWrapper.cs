/*
 * Runs an editor command and its undo with the diagram editor frozen throughout. Each base call is
 * wrapped in a DiagramFreezer that is disposed when the call returns or throws.
 */
using System.Windows.Forms;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Util;

namespace LANRITEC.GUI.Editors.BPMN
{
	public class DiagramEditorCommandWrapper:EditorCommandWrapper
	{
		private DiagramEditor diagramEditor = null;

		public DiagramEditorCommandWrapper(IEditor editor, CommandBase cmd):base(editor, cmd)
		{
			this.diagramEditor = editor as DiagramEditor;
			// The editor must be a DiagramEditor, because the freezer is built from it.
			Assert.IsNotNull(this.diagramEditor);
		}

		public override bool Execute()
		{
			using(new DiagramFreezer(this.diagramEditor))
			{
				return base.Execute();
			}
		}

		public override bool Unexecute()
		{
			using(new DiagramFreezer(this.diagramEditor))
			{
				return base.Unexecute();
			}
		}
	}
}
