/*
 * A navigator action that overwrites the selected .model file with a file the user picks.
 * SelectionChanged enables the action only for an IFile whose URI ends in ".model". Run offers an
 * open-file dialog in that file's folder, warns when the chosen name does not contain the target's
 * name, then closes the structured file, copies the chosen file over it and refreshes the
 * navigator node.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;


using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Views.Navigator;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.GUI.Editors;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Util;


namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
    /// <summary>
    /// Replaces a model file (.model) with a copy chosen by the user.
    /// </summary>
    public class RevertAction : ObjectActionDelegate
    {

        /// <summary>
        /// The action is disabled first, so any selection that is not such a file leaves it off.
        /// </summary>
        public override void SelectionChanged(IAction action, ISelection selection)
        {
            base.SelectionChanged(action, selection);

            IStructuredSelection sTreeSelection = Selection as IStructuredSelection;

            action.Enabled = false;

            if (sTreeSelection.FirstElement is IFile)
            {
                IFile file = sTreeSelection.FirstElement as IFile;
                action.Enabled = file.URI.EndsWith(".model");
            }
        }

        public override void Run(IAction action)
        {
            IStructuredSelection selection = Selection as IStructuredSelection;

            if (selection != null)
            {
                ArrayList selects = selection.ToArrayList();
                if (selects.Count > 0)
                {
                   
                    IFile file1 = selection.FirstElement as IFile;
                     
                    // Nothing happens unless a structured file manager is registered for the
                    // selected file.
                    IStructuredFileManager mgr = ResourcesPlugin.StructuredFileTypeManager.GetManager(file1);
                    if (mgr != null)
                    {
                        OpenFileDialog open = new OpenFileDialog();
                        open.InitialDirectory = Path.GetDirectoryName(file1.URI);
                        string filter = ViewsPlugin.Plugin.GetResourceString("Messages.Revert.Filter");
                        open.Filter = filter;
                        open.FilterIndex = 1;
                        open.RestoreDirectory = true;
                        open.DefaultExt = ".model";

                        if (open.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        #region Check name file
                        string srcFileName = Path.GetFileName(open.FileName);
                        string dstFileName = Path.GetFileName(file1.URI);

                       
                        // The chosen file name must contain the target's file name to skip the
                        // warning. For example, with the target "proc.model", the choice
                        // "proc.model.bak" passes silently, while "other.model" asks for
                        // confirmation.
                        if (srcFileName.IndexOf(dstFileName) < 0)
                        {
                            string targetFileText = ViewsPlugin.Plugin.GetResourceString("Messages.Revert.TargetFile");
                            string explainRiskText = ViewsPlugin.Plugin.GetResourceString("Messages.Revert.ExplainRisk");
                            string warningCaption = ViewsPlugin.Plugin.GetResourceString("Messages.Revert.Warning");
                            string areYouSureText = ViewsPlugin.Plugin.GetResourceString("Messages.Revert.AreYouSure");
                            // Button2 (No) is the default, so pressing Enter cancels the revert.
                            DialogResult answer = MessageBox.Show(targetFileText+open.FileName+explainRiskText+Environment.NewLine+Environment.NewLine+areYouSureText, warningCaption,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                            if (answer == DialogResult.No)
                            {
                                return;
                            }
                        }
                        #endregion
                        // The WaitOperation is disposed in the finally block even when closing,
                        // copying or refreshing throws; such an exception still propagates to the
                        // caller.
                        WaitOperation wo = new WaitOperation();
                        try
                        {
                            // The structured file is closed before File.Copy overwrites it in
                            // place, since the copy passes overwrite as true.
                            ActionUtil.CloseStructuredFile(file1, null);
                            File.Copy(open.FileName, file1.URI, true);
                            // The tree is refreshed only when the hosting part is a
                            // ResourceNavigator.
                            ResourceNavigator mFileNavigator = this.Part as ResourceNavigator;
                            if (mFileNavigator != null)
                                mFileNavigator.Viewer.Refresh(file1);
                           
                        }
                        finally
                        {
                            if (wo != null)
                                ((IDisposable)wo).Dispose();
                        }

                    }
                }
            }
        }
    }

}
