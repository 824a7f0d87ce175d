/*
 * Imports an XPDL 2.0 package into the model of a selected BPD_MeasurePoint. SelectionChanged
 * records the first selected element as the measure point and enables the action only when it is
 * one. Run asks for a file with ChooseFile, reads it with ToBPMN.ReadPackage, converts it with
 * Convert and refreshes the active navigator. A cancelled dialog or a missing file ends the run
 * quietly, a failed read logs the collected parsing errors, and exceptions are logged, not
 * rethrown.
 */
using System;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.XPDL.Conversion;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using System.IO;
using System.Windows.Forms;
using LANRITEC.GUI.Views.Navigator;
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;

namespace LANRITEC.XPDL.Actions
{

  public class OpenXPD2LAction : LANRITEC.GUI.Actions.ObjectActionDelegate
  {

    public override void SelectionChanged(IAction action, ISelection selection)
    {
      base.SelectionChanged(action, selection);
      // An empty or non-structured selection leaves both mp and the action's enabled state as they
      // were, so Run checks the selection again.
      if (this.Selection is IStructuredSelection && !((IStructuredSelection)this.Selection).IsEmpty)
      {
        mp = ((IStructuredSelection)this.Selection).FirstElement as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint;
        action.Enabled = mp != null;
      }
    }

    private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint mp;
    private string parsingErrors = "";
    private string ChooseFile()
    {
      IFile file = ModelFileManager.GetFile(
        mp.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree);
      OpenFileDialog fd = new OpenFileDialog();
      fd.Filter = XPDLPlugin.Message.GetString("AddExistingXPDLFile.FileFilter");
      fd.FilterIndex = 1;
      // The dialog opens in the folder of the model file holding the measure point's tree, or in
      // the documents root when no file is found for that tree.
      fd.InitialDirectory = file != null ?
        System.IO.Path.Combine(LANRITEC.Core.Runtime.Platform.DocumentsLocation.ToOSString(), file.URI) :
        LANRITEC.Core.Runtime.Platform.DocumentsLocation.ToOSString();
      fd.RestoreDirectory = true;
      if (fd.ShowDialog() != DialogResult.OK) return null;
      // The path is returned only when the dialog is confirmed and the file exists; otherwise the
      // method returns null.
      if (File.Exists(fd.FileName))
      {
        try
        {
          return fd.FileName;
        }
        catch (Exception x)
        {
          MessageBox.Show(XPDLPlugin.Message.GetString("AddExistingXPDLFile.ErrorMessage"));
        }
      }
      return null;
    }//end choosefile
    public override void Run(LANRITEC.GUI.Actions.IAction action)
    {
      if (this.Selection is IStructuredSelection && !((IStructuredSelection)this.Selection).IsEmpty)
      {
        if (mp != null)
        {
          try
          {
            string fileName = ChooseFile();
            if (fileName != null)
            {
              ToBPMN proxy = new ToBPMN(mp);
              LANRITEC.XPDL.Conversion.LogHelper.Info("XPDL 2.0 Import: Processing file " + fileName);
              // parsingErrors is passed by reference, and its text is what gets logged when no
              // package comes back.
              object xpdl = proxy.ReadPackage(fileName, ref this.parsingErrors);
              if (xpdl == null)
              {
                LANRITEC.XPDL.Conversion.LogHelper.Error("XPDL Import: " + parsingErrors);
                return;
              }
              LANRITEC.XPDL.Conversion.LogHelper.Info("XPDL Import: Creating BPObjects from XPDL 2.0 ...");
              IStatus status = proxy.Convert();
              LANRITEC.XPDL.Conversion.LogHelper.Log(status);
              LANRITEC.XPDL.Conversion.LogHelper.Info("XPDL 2.0 Import: Completed");
              ((ResourceNavigator)GUIPlugin.Workbench.WorkbenchLayout.ActivePart).Refresh();
            }
          }
          catch (Exception x)
          {
            LANRITEC.XPDL.Conversion.LogHelper.Exception(x);
          }
        }
      }//end is there something selected? conditional
    }//end Run
  }
}
