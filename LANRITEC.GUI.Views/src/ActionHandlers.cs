using System;
using System.Windows.Forms;

using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Impl.Workspace;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.Util;
using System.Collections;
using Action = LANRITEC.GUI.Actions.Action;

namespace LANRITEC.GUI.Views.Navigator
{
	/// <summary>
	/// Class to run the "Refresh" Action.Call in the popup menu in the navigator.
	/// </summary>
	public class RefreshActionHandler : NavigatorAction
	{
		/// <summary>
		/// constructor
		/// </summary>
		public RefreshActionHandler()
		{
			Text = GUIPlugin.Plugin.GetResourceString("Actions.Refresh.Name");
			Description = GUIPlugin.Plugin.GetResourceString("Actions.Refresh.Description");
			Accelerator = Action.ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Refresh.Accelerator"));
			Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Arrow-refresh");
			Enabled = true;
		}


		/// <summary>
		/// Method to Refresh the node, it will reload all the files and relaod the files in th opened editores.
		/// </summary>
		public override void Run()
		{
			IStructuredSelection selection = Selection;
			Object selectedElement = null;
			if (selection != null && ! selection.IsEmpty)
				selectedElement = selection.FirstElement;
			// The wait operation is disposed in the finally block so it ends even when the refresh
			// throws.
			WaitOperation wo = new WaitOperation();
			try
			{
				// A selected file is closed in its viewer before the refresh so the reloaded
				// content replaces what was shown.
				if (selectedElement is IFile)
					ActionUtil.CloseStructuredFile(selectedElement as IFile, Navigator.Viewer);
				// Without a selection the whole navigator is refreshed; otherwise only the
				// selected element is refreshed.
				if (selectedElement != null)
					((LANRITEC.GUI.Viewers.StructuredViewer)Navigator.Viewer).Refresh(selectedElement);
				else
					Navigator.Refresh();
			}
			finally
			{
                if (wo != null) { wo.Dispose(); }
				
			}
		}
	}

	/// <summary>
	/// Class to run the "Copy" Action in the popup menu in the navigator
	/// The adapter class needs to implement the IClipboardAdapter interface
	/// </summary>
	public class CopyActionHandler : NavigatorAction 
	{
		/// <summary>
		/// constructor
		/// </summary>
		public CopyActionHandler() 
		{
			Text = GUIPlugin.Plugin.GetResourceString("Actions.Copy.Name");
			Description = GUIPlugin.Plugin.GetResourceString("Actions.Copy.Description");
			Accelerator = Action.ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Copy.Accelerator"));
			Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Copy");
			Enabled = false;
		}

		/// <summary>
		/// Modifies the Enabled property based on the current Selection.
		/// </summary>
		/// <remarks>Each Handler should overried this methed to based on current Selection 
		/// to change Enabled property which will affect the Action which
		/// is bound with this Hanlder.</remarks>
		public override void UpdateState()
		{
			// Copy can be enabled in two ways: the base state, narrowed for BPD_Base objects by
			// the clipboard section check, or independently by an adapter. The adapter check runs
			// last and can only switch Enabled on, never off.
			base.UpdateState();

			if (Enabled)
			{
				// Only BPD_Base objects go through the clipboard section check; other BPObjects
				// keep the base state.
				BPObject bpo = this.Selection.FirstElement as BPD_Base;
				if (Enabled && bpo != null)
					Enabled = BP_ClipboardSection.CanCopy(new Object[] { bpo });

			}
			
			// An adapter that accepts the element enables Copy even when the base state disabled
			// it.
			if (Selection.FirstElement is IAdaptable)
			{
				IClipboardAdapter adapter = ((IAdaptable)Selection.FirstElement).GetAdapter(typeof(IClipboardAdapter)) as IClipboardAdapter;
				if (adapter != null )
				{
					if (adapter.CanCopy(Selection.FirstElement))
						Enabled = true;
				}
			}
		}

		/// <summary>
		/// the method will call the adapter(if applicable) or copy the resource node and connect all the children
		/// </summary>
		public override void Run()
		{
			IStructuredSelection selection = Selection;
			if (selection != null && !selection.IsEmpty)
			{
				WaitOperation wo = new WaitOperation();
				try
				{
					Object selectedElement = selection.FirstElement;
					if (selectedElement is BPObject)
					{
						try
						{
							BPObject o = selectedElement as BPObject;
							// Keyed by BPObject, so an object that shows up both as the selection
							// and among its diagrams gets a single entry and at most one saver.
							Hashtable htDirtyEditors = new Hashtable();
							htDirtyEditors[o] = EditorHelper.GetEditor(o) as DiagramEditor;
							// The diagrams reachable from the copied object are collected as well,
							// so that an unsaved edit in any nested diagram is also captured in
							// the clipboard data and not only the edit in the object's own editor.
							ArrayList diagrams = BP_ClipboardSection.GetAllDiagrams(new Object[] { o }); 
							foreach (BPD_Diagram d in diagrams)
							{
								htDirtyEditors[d] = EditorHelper.GetEditor(d) as DiagramEditor;
							}

							ArrayList savers = new ArrayList();
							foreach (DictionaryEntry de in htDirtyEditors)
							{
								BPObject currentBPO = de.Key as BPObject;
								DiagramEditor diagramEditor = de.Value as DiagramEditor;

                                // Only dirty editors need a saver; clean ones already match the
                                // persisted state, and objects with no open editor are skipped.
                                if (currentBPO == null || diagramEditor == null || !diagramEditor.IsDirty)
                                {
                                    continue;
                                }

								savers.Add(new TemporaryPersistenceSaver(currentBPO, diagramEditor));
								
							}

							BP_ClipboardSection cbs;
							BPClipboardData clipboardData;
							// The savers have to stay alive while the clipboard data is built and
							// are disposed right after, even when building throws, so their
							// temporary state never outlives the copy.
							try
							{
								cbs = new BP_ClipboardSection(o);
                                clipboardData = cbs.CreateClipboardData();
							}
							finally
							{
								foreach (TemporaryPersistenceSaver tps in savers)
								{
									tps.Dispose();
								}
							}

							IDataObject dataObject = new DataObject();
							dataObject.SetData(BPClipboardData.FormatName, clipboardData);
							// Passing false means the data is not kept on the clipboard once the
							// application exits.
							Clipboard.SetDataObject(dataObject,false);
						}
						catch (Exception)
                        {
                        }
					}
					else if (selectedElement is IWorkspaceNode)
					{
                        // Dirty editors on the node are offered for saving first, so the copied
                        // files reflect unsaved work; declining cancels the copy.
                        ArrayList list = EditorUtil.GetSortedDirtyEditors(selectedElement);
						bool ret = EditorUtil.SaveEditors(list, ViewsPlugin.Plugin.GetResourceString("Messages.Actions.Copy.SaveEditors.Title"), ViewsPlugin.Plugin.GetResourceString("Messages.Actions.Copy.SaveEditors.Description"));
                        if(!ret){return;}

						IWorkspaceNode node = selectedElement as IWorkspaceNode;
						try
						{
							WorkspaceClipboardData clipboardData = new WorkspaceClipboardData(node);
							Clipboard.SetDataObject(new DataObject(WorkspaceClipboardData.FormatName, clipboardData));
						}
						catch (Exception)
						{
						}	
					}
					else if (selectedElement is IAdaptable)
					{

						try
						{
							IClipboardAdapter adapter = ((IAdaptable)selectedElement).GetAdapter(typeof(IClipboardAdapter)) as IClipboardAdapter;
							if (adapter != null && adapter.CanCopy(selectedElement))
								adapter.Copy(selectedElement);
						}
						catch (Exception)
						{
						}
					}
				}
				finally
				{
                    if (wo != null) { wo.Dispose(); }

				}
			}
		}
	}

	/// <summary>
	/// Class to run the "Cut" Action in the popup menu in the navigator
	/// The adapter class needs to implement the IClipboardAdapter interface
	/// </summary>
	public class CutActionHandler : NavigatorAction 
	{
		/// <summary>
		/// constructor
		/// </summary>
		public CutActionHandler() 
		{
			Text = GUIPlugin.Plugin.GetResourceString("Actions.Cut.Name");
			Description = GUIPlugin.Plugin.GetResourceString("Actions.Cut.Description");
			Accelerator = Action.ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Cut.Accelerator"));
			Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Cut");
			Enabled = false;
		}

		/// <summary>
		/// Modifies the Enabled property based on the current Selection.
		/// </summary>
		/// <remarks>Each Handler should overried this methed to based on current Selection 
		/// to change Enabled property which will affect the Action which
		/// is bound with this Hanlder.</remarks>
		public override void UpdateState()
		{
			base.UpdateState ();			
			
			// As with Copy, an adapter may switch Cut on, but the project and lock checks below
			// still apply after it and can switch it back off.
			if (Selection.FirstElement is IAdaptable)
			{
				IClipboardAdapter adapter = ((IAdaptable)Selection.FirstElement).GetAdapter(typeof(IClipboardAdapter)) as IClipboardAdapter;
				if (adapter != null )
				{
					if (adapter.CanCut(Selection.FirstElement))
						Enabled = true;
				}
			}

			if (!Enabled)
				return;

			// A project node can never be cut, whatever the adapter says.
			Enabled = Enabled && !(Selection.FirstElement is IProject);	//Can't cut the project

			BPObject bpo = this.Selection.FirstElement as BPObject;
			if (Enabled && bpo != null)
				Enabled = !(bpo.IsStructureLocked) && !(bpo.IsDeleteLocked());

			// BPD_Base objects also have to pass the same copy check that Copy uses, since a cut
			// first copies.
			if (Enabled && (bpo is BPD_Base))
				Enabled = BP_ClipboardSection.CanCopy(new Object[] {bpo});
		}

		/// <summary>
		/// the method will call the adapter(if applicable) or copy the resource node and all the childrena
		/// </summary>
		public override void Run()
		{
			IStructuredSelection selection = Selection;
			if (selection != null && !selection.IsEmpty)
			{
				WaitOperation wo = new WaitOperation();
				try
				{
					Object selectedElement = selection.FirstElement;

					// Make sure that all of those BP's that are being cut, or their child BP's are not being
					// edited in MODIFIED state.
					IEditor[] openedEditors = EditorUtil.GetOpenedEditors(selectedElement);
					ArrayList list = EditorUtil.GetSortedDirtyEditors(openedEditors);
					// A false result means the user declined to save, and the cut stops before any
					// editor is closed or anything is removed.
					bool ret = EditorUtil.SaveEditors(list, ViewsPlugin.Plugin.GetResourceString("Messages.Actions.Cut.SaveEditors.Title"), ViewsPlugin.Plugin.GetResourceString("Messages.Actions.Cut.SaveEditors.Description"));
					if (!ret)
						return;
                   
					int len = openedEditors.Length;
					for (int i = 0; i < len; ++i)
						GUIPlugin.Workbench.WorkbenchLayout.CloseEditor(openedEditors[i], false);

					if (selectedElement is BPObject)
					{
						try
						{
							BPObject o = selectedElement as BPObject;
							Hashtable htDirtyEditors = new Hashtable();
							htDirtyEditors[o] = EditorHelper.GetEditor(o) as DiagramEditor;
							ArrayList diagrams = BP_ClipboardSection.GetAllDiagrams(new Object[] { o });
							foreach (BPD_Diagram d in diagrams)
							{
								htDirtyEditors[d] = EditorHelper.GetEditor(d) as DiagramEditor;
							}

							ArrayList savers = new ArrayList();
							foreach (DictionaryEntry de in htDirtyEditors)
							{
								BPObject currentBPO = de.Key as BPObject;
								DiagramEditor diagramEditor = de.Value as DiagramEditor;

								if (currentBPO == null || diagramEditor == null || !diagramEditor.IsDirty)
									continue;

								savers.Add(new TemporaryPersistenceSaver(currentBPO, diagramEditor));
							}

							BP_ClipboardSection cbs;
							BPClipboardData clipboardData;
							try
							{
								cbs = new BP_ClipboardSection(o);
								clipboardData = cbs.CreateClipboardData();
							}
							finally
							{
								foreach (TemporaryPersistenceSaver tps in savers)
								{
									tps.Dispose();
								}
							}

							IDataObject dataObject = new DataObject();
							dataObject.SetData(BPClipboardData.FormatName, clipboardData);
							Clipboard.SetDataObject(dataObject, false);

							// The object is removed only after the clipboard has been filled; if
							// anything before this throws, the catch below ends the cut and the
							// object stays in place.
							DeleteActionHandler.DoDeleteOnBPObject(o);
						}
						catch (Exception)
						{
						}
					}
					else if (selectedElement is IWorkspaceNode)
					{
						try
						{
							WorkspaceClipboardData clipboardData = new WorkspaceClipboardData(selectedElement as IWorkspaceNode);
							// Workspace nodes are only flagged as Cut here and are not removed
							// now; the removal is left to whatever reads this clipboard data.
							clipboardData.ClipboardOperation = ClipboardOperation.Cut;
							Clipboard.SetDataObject(new DataObject(WorkspaceClipboardData.FormatName, clipboardData));
						}
						catch (Exception)
						{
						}
					}
					else if (selectedElement is IAdaptable)
					{

						try
						{
							IClipboardAdapter adapter = ((IAdaptable)selectedElement).GetAdapter(typeof(IClipboardAdapter)) as IClipboardAdapter;
							if (adapter != null && adapter.CanCut(selectedElement))
								adapter.Cut(selectedElement);
						}
						catch (Exception)
						{
						}
					}
				}
				finally
				{
                    if (wo != null) { wo.Dispose(); }
				}
			}
		}
	}

	/// <summary>
	/// Class to run the "Delete" Action in the popup menu in the navigator
	/// The adapter class needs to implement the IDeleteAdapter interface
	/// </summary>
	public class DeleteActionHandler : NavigatorAction 
	{
		/// <summary>
		/// constructor
		/// </summary>
		public DeleteActionHandler() 
		{
			Text = GUIPlugin.Plugin.GetResourceString("Actions.Delete.Name");
			Description = GUIPlugin.Plugin.GetResourceString("Actions.Delete.Description");
			Accelerator = Action.ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Delete.Accelerator"));
			Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Delete");
			Enabled = false;
		}

		/// <summary>
		/// User a transation to cut this BPO, and clear clip board.
		/// </summary>
		/// <param name="o"></param>
		public static void DoDeleteOnBPObject(BPObject o)
		{
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPTreeTransactionBase transaction = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions.Deletor.CreateDeleteTransaction(o);
			// The factory may return null, and in that case nothing is removed.
			if (transaction != null)
			{
				IEditor iEditor = LANRITEC.GUI.Editors.EditorHelper.GetEditor(o);
				if (iEditor != null)
					new DiagramEditorCommandWrapper(iEditor, transaction).Do();
				else
					transaction.Do ();
			}
		}
		
		/// <summary>
		/// Modifies the Enabled property based on the current Selection.
		/// </summary>
		/// <remarks>Each Handler should overried this methed to based on current Selection 
		/// to change Enabled property which will affect the Action which
		/// is bound with this Hanlder.</remarks>
		public override void UpdateState()
		{
			base.UpdateState ();
			
			if (Selection.FirstElement is IAdaptable)
			{
				IDeleteAdapter adapter = ((IAdaptable)Selection.FirstElement).GetAdapter(typeof(IDeleteAdapter)) as IDeleteAdapter;
				if (adapter != null )
				{
					if (adapter.CanDelete(Selection.FirstElement))
						Enabled = true;
				}
			}
			// The lock check below only narrows the state, so the method returns early once the
			// action is already disabled.
			if (!Enabled)
				return;

			BPObject bpo = this.Selection.FirstElement as BPObject;
			if (bpo != null)
				Enabled = !(bpo.IsStructureLocked) && !(bpo.IsDeleteLocked());
		}

		/// <summary>
		/// the method will call the adapter(if applicable) or delete the resource node and all the childrena
		/// </summary>
		public override void Run()
		{
			// The state is checked again here because the selection or lock state may have changed
			// since the menu was last updated, so Run never acts on an element that is locked or
			// not deletable.
			UpdateState ();
			
			if(!Enabled)
				return;
			
			IStructuredSelection selection = Selection;
			if (selection != null && ! selection.IsEmpty)
			{
				WaitOperation wo = new WaitOperation();
				try
				{
					Object selectedElement = selection.FirstElement;
					
					//Close the editor before we do the delete.
					IEditor[] openedEditors = null;
					try
					{
						// Editors are gathered before deletion so they can be saved and then
						// closed, and no editor stays open on a removed element.
						openedEditors = EditorUtil.GetOpenedEditors(selectedElement);
					}
					catch(Exception ex)
					{
						MessageBox.Show("1-" + ex.ToString());
					}
					ArrayList list = EditorUtil.GetSortedDirtyEditors(openedEditors);
					bool ret = EditorUtil.SaveEditors(list, ViewsPlugin.Plugin.GetResourceString("Messages.Actions.Delete.SaveEditors.Title"), ViewsPlugin.Plugin.GetResourceString("Messages.Actions.Delete.SaveEditors.Description"));
					if (!ret)
						return;

					
					int len = openedEditors.Length;
					for (int i = 0; i < len; ++i)
						GUIPlugin.Workbench.WorkbenchLayout.CloseEditor(openedEditors[i], false);

					try
					{
						Object obj = selection.FirstElement;
						
						if( obj is BPObject )
						{
							DoDeleteOnBPObject(obj as BPObject);
						}
						else if(obj is IWorkspaceNode)
						{
							IWorkspaceNode wsNode = obj as IWorkspaceNode;

							if(wsNode == null)
								return;			

							// The transaction name is built from the node name, so a node called
							// "Diagram" yields "Delete Diagram".
							DeleteWorkspaceNodeTransaction transaction = new DeleteWorkspaceNodeTransaction("Delete " + wsNode.Name, wsNode);
							if(transaction != null)
								transaction.Do();
						}
						else if(obj is IAdaptable)
						{
							IDeleteAdapter adapter = ((IAdaptable) obj).GetAdapter(typeof(IDeleteAdapter)) as IDeleteAdapter;
							if(adapter != null && adapter.CanDelete(obj))
								adapter.Delete(obj);
						}
					}
					catch(Exception)
					{
					}
				}
				finally
				{
                    if (wo != null) { wo.Dispose(); }
				}
			}
		}
	}

	/// <summary>
	/// Rename Action, starts editing the label of the selected node in the navigator.
	/// </summary>
	public class RenameActionHandler : NavigatorAction 
	{
		/// <summary>
		/// constructor
		/// </summary>
		public RenameActionHandler() 
		{
			Text = GUIPlugin.Plugin.GetResourceString("Actions.Rename.Name");
			Description = GUIPlugin.Plugin.GetResourceString("Actions.Rename.Description");
			Accelerator = Action.ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Rename.Accelerator"));
			Enabled = false;
		}

		/// <summary>
		/// Makes the selected node visible and starts editing its label in the navigator tree.
		/// </summary>
		public override void Run()
		{
			// The state is checked again before any label editing starts.
			UpdateState ();
			
			if(!Enabled)
				return;
			
			IStructuredSelection selection = Selection;
			if (selection == null || selection.IsEmpty)
				return;
			
			// Label editing needs a TreeViewer; any other viewer, or a missing navigator, leaves
			// Rename doing nothing.
			TreeViewer returnViewer = Navigator !=null ? Navigator.Viewer as TreeViewer : null;
			if(returnViewer == null)
				return;

			// The node is scrolled into view first so that the label editor opens on a visible
			// row.
			returnViewer.EnsureVisible(selection.FirstElement);
			returnViewer.BeginEdit(selection.FirstElement);
		}
	}

	/// <summary>
	/// Find Action Handler.
	/// </summary>
	public class FindActionHandler : NavigatorAction 
	{
		/// <summary>
		/// constructor
		/// </summary>
		public FindActionHandler() 
		{
			Text = GUIPlugin.Plugin.GetResourceString("Actions.Find.Name");
			Description = GUIPlugin.Plugin.GetResourceString("Actions.Find.Description");
			Accelerator = Action.ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Find.Accelerator"));
			Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Find");
			Enabled = false;
		}

		/// <summary>
		/// Actual method to do the find.
		/// </summary>
		/// <param name="o"></param>
		public static void DoFind(Object o)
		{
			BPMN.Actions.FinderReplacer fnr = new BPMN.Actions.FinderReplacer();
			fnr.InvokeFind(o);
		}

		/// <summary>
		/// Modifies the Enabled property based on the current Selection.
		/// </summary>
		/// <remarks>Each Handler should overried this methed to based on current Selection 
		/// to change Enabled property which will affect the Action which
		/// is bound with this Hanlder.</remarks>
		public override void UpdateState()
		{
			// Find starts disabled and is enabled only for a BPObject or for a file whose URI ends
			// with ".model"; an empty selection leaves it off.
			Enabled = false;
			
			Object selectedElement = Selection.FirstElement;
			if(selectedElement == null)
				return;
			
			if( selectedElement is BPObject )
			{
				Enabled = true;
			}
			else if(selectedElement is IFile)
			{
				//enable only for .model
				Enabled = (selectedElement as IWorkspaceNode).URI.EndsWith(".model");
			}
		}

		/// <summary>
		/// the method will start the find on the selected element
		/// </summary>
		public override void Run()
		{
			// The state is checked again so that a stale menu state cannot start a find on an
			// element that is not supported.
			UpdateState ();
			

			if(!Enabled)
				return;
			
			IStructuredSelection selection = Selection;
			if (selection != null && ! selection.IsEmpty)
			{
				WaitOperation wo = new WaitOperation();
				try
				{
					Object selectedElement = selection.FirstElement;
					try
					{
						DoFind(selectedElement);
					}
					catch(Exception)
					{
					}
				}
				finally
				{
                    if (wo != null) { wo.Dispose(); }
				}
			}
		}
	}

	/// <summary>
	/// Replace Action Hanlder
	/// </summary>
	public class ReplaceActionHandler : NavigatorAction
	{
		/// <summary>
		/// constructor
		/// </summary>
		public ReplaceActionHandler()
		{
			Text = GUIPlugin.Plugin.GetResourceString("Actions.Replace.Name");
			Description = GUIPlugin.Plugin.GetResourceString("Actions.Replace.Description");
			Accelerator = Action.ParseAccelerator(GUIPlugin.Plugin.GetResourceString("Actions.Replace.Accelerator"));
			Icon = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Text-replace");
			Enabled = false;
		}

		/// <summary>
		/// Wrap real action execution.
		/// </summary>
		/// <param name="o"></param>
		public static void DoReplace(Object o)
		{
			BPMN.Actions.FinderReplacer fnr = new BPMN.Actions.FinderReplacer();
			fnr.InvokeReplace(o);
		}

		/// <summary>
		/// Modifies the Enabled property based on the current Selection.
		/// </summary>
		/// <remarks>Each Handler should overried this methed to based on current Selection 
		/// to change Enabled property which will affect the Action which
		/// is bound with this Hanlder.</remarks>
		public override void UpdateState()
		{
			// The same rule as Find: only BPObjects and files ending with ".model" can be searched
			// for replacement.
			Enabled = false;
			Object selectedElement = Selection.FirstElement;
			if (selectedElement == null)
				return;
			
			if (selectedElement is BPObject)
			{
				Enabled = true;
			}
			else if (selectedElement is IFile)
			{
				//enable only for .model
				Enabled = (selectedElement as IWorkspaceNode).URI.EndsWith(".model");
			}
		}

		/// <summary>
		/// the method will start the replace on the selected element
		/// </summary>
		public override void Run()
		{
			// The state is checked again so that a stale menu state cannot start a replace on an
			// element that is not supported.
			UpdateState();

			if (!Enabled)
				return;

			IStructuredSelection selection = Selection;
			if (selection != null && !selection.IsEmpty)
			{
				WaitOperation wo = new WaitOperation();
				try
				{
					Object selectedElement = selection.FirstElement;
					
					try
					{
						DoReplace(selectedElement);
					}
					catch (Exception)
					{
					}
				}
				finally
				{
                    if (wo != null) { wo.Dispose(); }
				}
			}
		}
	}
}
