/*
 * Adds a context action that works when a BPD_MeasurePoint is the first selected element. The
 * action lets the user pick one or more files and passes them, with that measure point, to a
 * ToBPMN converter. SelectionChanged caches the measure point and enables the action. Run reads
 * that cached field, so it relies on SelectionChanged having run first. ChooseFile then fills the
 * file list the converter consumes, and conversion runs under a progress monitor dialog before the
 * active navigator view is refreshed.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNDiagram;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Business;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.LinkInformation;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Progress;
using LANRITEC.GUI.Shell;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Views.Navigator;
using LANRITEC.GUI.Plugin;
using LANRITEC.ExcelFlowReader;
using LANRITEC.ExcelFlowReader.Conversion;
using LANRITEC.ExcelFlowReader.Utils;

namespace LANRITEC.ExcelFlowReader.Actions
{
	public class OpenMSOAction:ObjectActionDelegate
	{
		/// <summary>
		/// Measure point cached from the last non-empty selection; Run does nothing when it is
		/// null.
		/// </summary>
		private BPD_MeasurePoint mp =null;
		/// <summary>
		/// Paths picked in ChooseFile, replaced by a new list each time the plugin's lcheck passes.
		/// </summary>
		private ArrayList files = null;
		private ToBPMN convertor = null;

		public OpenMSOAction()
		{}

		public override void SelectionChanged(IAction action, ISelection selection)
		{
			base.SelectionChanged(action, selection);

			IStructuredSelection structuredSelection = Selection as IStructuredSelection;
			// An empty or non-structured selection returns before touching mp or the action's
			// enabled state, so both keep their previous values.
			if (structuredSelection==null||structuredSelection.IsEmpty) return;

			mp = structuredSelection.FirstElement as BPD_MeasurePoint;
			if (mp!=null) action.Enabled = true;
			else
			action.Enabled = false;
		}

		private void ChooseFile()
		{
			// When lcheck fails, no dialog is shown and files is not reassigned.
			if (!ExcelFlowReaderPlugin.Plugin.lcheck()) 
				return;

			IFile file = ModelFileManager.GetFile(mp.Tree as BPMNTree);
			files = new ArrayList();
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = ExcelFlowReaderPlugin.Message.GetString("AddExistingMSOFile.FileFilter");
			dialog.FilterIndex = 1 ;
			// An empty stored location leaves the dialog's default starting folder in place.
			if (Preferences.Location.Length > 0)
				dialog.InitialDirectory = Preferences.Location;
			dialog.RestoreDirectory = true;
			if(System.IO.File.Exists(dialog.FileName))
				Preferences.Location = System.IO.Directory.GetParent(dialog.FileName).FullName;
			// With multiselect on, FileNames holds every chosen path, and all of them are queued
			// for conversion.
			dialog.Multiselect = true;
			if(dialog.ShowDialog() != DialogResult.OK) return;
			if(System.IO.File.Exists(dialog.FileName))
			{
				IWorkspace wspace = ResourcesPlugin.Workspace;
				try 
				{
					files.AddRange(dialog.FileNames);
				}
				catch(Exception ex)
				{
					MessageBox.Show(ExcelFlowReaderPlugin.Message.GetString("AddExistingMSOFile.ErrorMessage"));
				}
			}
		}

		public override void Run(IAction action)
		{
			IStructuredSelection structuredSelection = Selection as IStructuredSelection;
			if (structuredSelection==null||structuredSelection.IsEmpty) return;

			if (mp!=null) 
			{
				try 
				{
				ChooseFile();
				// Nothing is converted when the user cancelled or chose no files, since the list
				// was created empty before the dialog opened.
				if (files.Count > 0)
				{
					ProgressMonitorDialog dlog = new ProgressMonitorDialog();
					convertor = new ToBPMN(mp, files);
					// Convert gets mp and the whole list through the ToBPMN constructor, so one
					// dialog run handles every chosen file.
					dlog.Run(false,true, new RunnableWithProgressAdapter(new RunnableWithProgressDelegate(convertor.Convert)));
					LogHelper.Info("Conversion completed");      
					
					(GUIPlugin.Workbench.WorkbenchLayout.ActivePart as ResourceNavigator).Refresh();
				}
				}
					catch (Exception ex)
				{
					// Any failure from file choice, conversion or refresh is logged here rather
					// than shown to the user.
					LogHelper.Exception(ex);
				}
			}
		}

	}
}
