/*
 * Imports one or more user-chosen files into a BPMN process model, starting from a selected
 * measure point. SelectionChanged stores the measure point and turns the action on or off. Run
 * calls ChooseFile, which shows a multi-select file dialog and fills the file list. It then hands
 * the measure point, that list and the model's project to a ToBPMN converter run inside a progress
 * dialog. The three fields carry state between these calls, so Run depends on SelectionChanged
 * having set mp first.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Import.ExcelAutoShapes.Conversion;
using LANRITEC.GUI.Progress;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Import.ExcelAutoShapes.Actions
{
	/// <summary>
	/// Import from multiple MSO files
	/// </summary>
	public class OpenMSOAction : ObjectActionDelegate
    {

        /// <summary>
        /// Set by SelectionChanged from the first selected element; it keeps its previous value
        /// when the selection is empty.
        /// </summary>
        BPD_MeasurePoint mp = null;
        /// <summary>
        /// ChooseFile replaces this list each time it gets past the check, so files picked in an
        /// earlier run are not converted again.
        /// </summary>
        ArrayList files=null;
        ToBPMN convertor=null;

        public override void SelectionChanged(IAction action, ISelection selection)
        {
            base.SelectionChanged(action, selection);

            IStructuredSelection s = Selection as IStructuredSelection;
            // An empty or non-structured selection returns before mp or the enabled state is
            // touched, so both keep their earlier values.
            if (s == null || s.IsEmpty)
                return;
            mp = s.FirstElement as BPD_MeasurePoint;
            if (mp != null)
            {
                action.Enabled=true;
            }
            else
                action.Enabled=false;
        }

        private void ChooseFile()
        {
            // When this check fails, the list is not rebuilt and no dialog appears.
            if (!ExcelFlowReaderPlugin.Plugin.lcheck())
                return;
            IFile sourceFile = ModelFileManager.GetFile(
                (mp as BPObject).Tree as BPMNTree);
            files = new ArrayList();
            System.Windows.Forms.OpenFileDialog d =
                new System.Windows.Forms.OpenFileDialog();
            d.Filter = ExcelFlowReaderPlugin.Message.GetString("AddExistingMSOFile.FileFilter");
            d.FilterIndex = 1;
            // An empty stored location leaves the dialog at its default start folder.
            if (Conversion.Preferences.Location.Length>0)
                d.InitialDirectory = Conversion.Preferences.Location;
            d.RestoreDirectory = true;
            d.Multiselect = true;

            if (d.ShowDialog() != DialogResult.OK)
                return;

            // FileName is the first selected file; its folder is saved as the start folder for the
            // next dialog.
            if (File.Exists(d.FileName))
            {
                Conversion.Preferences.Location=Directory.GetParent(d.FileName).FullName;

                LANRITEC.Core.Resources.Workspace.IWorkspace workspace =
                    LANRITEC.Core.Resources.ResourcesPlugin.Workspace;

                try
                {
                    files.AddRange(d.FileNames);
                }
                catch
                {
                    MessageBox.Show(ExcelFlowReaderPlugin.Message.GetString("AddExistingMSOFile.ErrorMessage"));
                }
            }
        }//ChooseFile

        public override void Run(IAction action)
        {
            IStructuredSelection s = Selection as IStructuredSelection;
            if (s == null || s.IsEmpty)
                return;

            if (mp != null)
            {
                try
                {
                    this.ChooseFile();

                    // Nothing is converted when the dialog was cancelled or no files were added.
                    if (files.Count > 0)
                    {
                        IFile file = ModelFileManager.GetFile(
                            (mp as BPObject).Tree as BPMNTree);
                        IProject project = file.Project;

                        ProgressMonitorDialog d = new ProgressMonitorDialog();
                        convertor = new Conversion.ToBPMN(mp, files, project);
                        // Convert runs under the progress dialog; afterwards the active part, cast
                        // to the resource navigator, is refreshed.
                        d.Run(false, true, new
                            RunnableWithProgressAdapter(convertor.Convert));
                        LogHelper.Info("Conversion completed");
                        (GUI.Plugin.GUIPlugin.Workbench.WorkbenchLayout.ActivePart as
                            LANRITEC.GUI.Views.Navigator.ResourceNavigator).Refresh();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from choosing, converting or refreshing is logged here and not
                    // rethrown.
                    LogHelper.Exception(ex);
                }
            }
        }
    

    }
}
