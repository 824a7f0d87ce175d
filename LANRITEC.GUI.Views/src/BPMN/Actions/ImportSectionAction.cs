/*
 * Lets the user pick a section file from disk and insert its contents under the first element
 * selected in the navigator. SelectionChanged enables the command only when that element is a
 * measure point, diagram, pool, swimlane, process or embedded sub-process. Run shows an open-file
 * dialog, and LoadSectionString reads the whole file and checks that it suits the target before
 * parsing it. Run then inserts the section with one of two transactions. Both methods work from
 * the first element of the stored Selection.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;

using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Util;
using LANRITEC.Core.Resources;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// Used in the navigator to import a section into a diagram.
	/// </summary>
	public class ImportSectionAction : ObjectActionDelegate 
	{
		public override void SelectionChanged(IAction action, ISelection selection)
		{
			base.SelectionChanged (action, selection);
			
			IStructuredSelection structuredSelection = this.Selection as IStructuredSelection;
			// Because && binds tighter than ||, the embedded-type test applies only to the
			// sub-process case: a pool enables the action, while a sub-process of any other type
			// does not.
			action.Enabled =
				(structuredSelection.FirstElement is BPD_MeasurePoint) ||
				(structuredSelection.FirstElement is BPD_Diagram) ||
				(structuredSelection.FirstElement is BPD_Pool) ||
				(structuredSelection.FirstElement is BPD_Swimlane) ||
				(structuredSelection.FirstElement is BPD_Process)||
				(structuredSelection.FirstElement is BPD_SubProcess)&&((BPD_SubProcess) structuredSelection.FirstElement).SubProcessType == BPD_SubProcess.SubProcessTypes.Embedded;
		}

		private BP_ClipboardSection LoadSectionString( string path )
		{
			IStructuredSelection structuredSelection = this.Selection as IStructuredSelection;
			
			BP_ClipboardSection importSection =null;
			String inputStr ="";
			// The first selected element is the target that the file text must suit.
			BPObject currObject = structuredSelection.FirstElement as BPObject;

			//Load section
			StreamReader sr = new StreamReader( path );
			using (sr)
			{
				inputStr = sr.ReadToEnd(); // encode stream
			}

			// An unsuitable file shows an error box and returns null, and Run then stops without
			// doing anything more.
			if (BP_ClipboardSection.IsValidStringFor(inputStr, currObject))
				importSection = BP_ClipboardSection.CreateFromString(inputStr);
			else 
			{
				String title = ViewsPlugin.Plugin.GetResourceString( "Messages.Section.Unsuitable.Title" );
				MessageBox.Show( ViewsPlugin.Plugin.GetResourceString( "Messages.Section.Unsuitable" ), title, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			return importSection;
		}

		/// <summary>
		/// Executes the menu command to import a section into a diagram.
		/// </summary>
		/// <param name="action">The IAction object triggered by the command.</param>
		public override void Run( IAction action )
		{
			if (Selection is IStructuredSelection)
			{
				IStructuredSelection structuredSelection = (IStructuredSelection)this.Selection;

				if (structuredSelection != null && !structuredSelection.IsEmpty)
				{
					BPD_Base currObject = structuredSelection.FirstElement as BPD_Base;

					//Display file dialogue
					OpenFileDialog fileDiag = new OpenFileDialog();

					// The dialog opens in the folder that holds the model file of the target's
					// tree.
					IFile iFile = ModelFileManager.GetFile(currObject.Tree as BPMNTree);
					fileDiag.InitialDirectory = iFile.ParentFolder.URI;

					string filterString = ViewsPlugin.Plugin.GetResourceString( "Messages.Section.Filter" );
					fileDiag.Filter = filterString;
					fileDiag.FilterIndex = 1;
					fileDiag.RestoreDirectory = true;
					// When the user types a name without an extension, the dialog appends
					// ".section".
					fileDiag.DefaultExt = ".section";
					
					//Retrieve Result
					bool accepted = fileDiag.ShowDialog() == DialogResult.OK;
					if (!accepted)
						return;

					BP_ClipboardSection clipBoardSection = LoadSectionString( fileDiag.FileName );
					if (clipBoardSection == null)
						return;

					try
					{
						CommandBase trans=null;
						// Measure points, and objects with no parent diagram, go through the
						// paste-section transaction built on the tree. Any other target, such as a
						// pool inside a diagram, uses the import-section transaction.
						if (!(currObject is BPD_MeasurePoint || ((BPD_Object)currObject).ParentDiagram == null))
						{
							trans = new ImportSectionTransaction("Import Section", clipBoardSection, currObject);
						}
						else
						{
							trans = new BPD_PasteSectionTransaction("paste section", currObject.Tree as BPMNTree, currObject, clipBoardSection, null );
						}
						// Exceptions thrown by the transaction are caught and discarded, so the
						// user sees no message for them.
						if (trans != null) 
							trans.Do();
					}
					catch{}
				}
			}
		}
	}
}
