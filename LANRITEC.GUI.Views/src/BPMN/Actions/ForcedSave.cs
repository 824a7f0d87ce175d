using System.Collections;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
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

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// Used in the navigator to save a model.
	/// This is used when a parent model diagram refers to the current model through
	/// a sub process.
	/// </summary>
	public class ForcedSave : ObjectActionDelegate
	{
		/// <summary>
		/// Executes the menu command to save the model.
		/// </summary>
		/// <param name="action">The IAction object triggered by the command.</param>
		public override void Run( IAction action )
		{
			if (Selection is IStructuredSelection)
			{
				IStructuredSelection structuredSelection = (IStructuredSelection)this.Selection;

				ArrayList selectionList = structuredSelection.ToArrayList();
				BPObject bpObj = null;

				if ( selectionList.Count > 0 )
				{
					bpObj = selectionList[ 0 ] as BPObject;
					if (bpObj != null)
					{
						try
						{
							// The wait operation is disposed even when saving throws, so the busy
							// state always ends.
							using (WaitOperation waitOp = new WaitOperation())
							{
								// Do silent save
								IFile file =  ModelFileManager.GetFile(bpObj.Tree as BPMNTree);
								// This stays null unless a file is found, so a model with no
								// backing file is skipped without saving.
								IStructuredFileManager fileManager = null;
								if (file != null)
									fileManager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file);

								// The save needs no dialog or confirmation. A failure is
								// shown to the user by the catch below.
								if (fileManager != null)
									fileManager.Save(file, null);
							}
						}
						catch (System.Exception ex)
						{
							System.Windows.Forms.MessageBox.Show(ex.Message);
						}
					}
				}
			}
		}
	}
}
