using System;
using System.Collections;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.GUI.Views.Registration;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// ObjectActionDelegate to create a new diagram
	/// </summary>
	public class NewDiagram : NewBPObjectBase
	{
		#region Action execution
		/// <summary>
		/// Action is called to execute
		/// </summary>
		/// <param name="action">The action proxy that we are running for</param>
		public override void Run(IAction action)
		{
			IStructuredSelection sel = Selection as IStructuredSelection;
			if(sel != null)
			{
				System.Collections.ArrayList list = sel.ToArrayList();
				BPObject selObject = null;
				if(list.Count > 0)
				{
					selObject = list[0] as BPObject;
					if(selObject != null && selObject is BPD_Base)
					{
						// In the H configuration a model may hold at most four diagrams; a fifth
						// attempt shows a warning and creates nothing.
						if((selObject.Tree as BPMNTree).BPMN_Diagrams.Count >= 4 &&
							TrialMonitor.Configuration() == TrialMonitor.RTCfg.H)
						{
							string text = ViewsPlugin.Message.GetString("HomeEdition.Diagrams.Limitation.Text");
							string caption = ViewsPlugin.Message.GetString("HomeEdition.Diagrams.Limitation.Caption");
							MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						
						// The preference says whether the main pool's border is visible; a
						// missing setting hides it.
						bool bBoundaryVisible = (bool)GUIPlugin.Workbench.Preferences.GetValue("ProcessModel.Preferences", "BoundaryVisible", false);
						string sCommand = ViewsPlugin.Plugin.GetResourceString("Messages.NewDiagram");
						// The current Windows user name is recorded on the new diagram.
						BPD_CreateDiagramTransaction cmd = new BPD_CreateDiagramTransaction(sCommand,
							selObject.Tree as BPMNTree, selObject,"",
							SystemInformation.UserName, "", bBoundaryVisible,
							(selObject as BPD_Base).ParentDiagram);
						if(cmd != null)
						{
							// The diagram is created directly rather than through an editor, since
							// it is not part of an existing diagram's content.
							cmd.Do();
							if(cmd.TargetObject != null)
							{
								// The editor is opened before the navigator selection, so the new
								// diagram is shown and then named in place.
								BPObject newDiagram = cmd.TargetObject;
								// Open an editor page
								EditorHelper.OpenEditor(newDiagram);
								// Select new diagram in the navigator
								this.SelectInNavigator(newDiagram.Parent, newDiagram, true);
							}
						}
					}
				}
			}
		}
		#endregion
	}
}
