/*
 * Imports an XPDL 1.0 package into the model of a selected BPD_MeasurePoint, following the same
 * steps as OpenXPD2LAction but reading with ToBPMN.ReadPackage_deprecated. SelectionChanged stores
 * the first selected element as mp and enables the action only for a measure point. Run picks a
 * file, reads it, converts it and refreshes the active navigator. Cancelling, picking a file that
 * does not exist or getting a null package stops the run, and exceptions are logged.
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
  public class OpenXPDLAction : LANRITEC.GUI.Actions.ObjectActionDelegate
  {
    public override void SelectionChanged(IAction action, ISelection selection)
    {
      base.SelectionChanged(action, selection);
      if (this.Selection is IStructuredSelection && !((IStructuredSelection)this.Selection).IsEmpty)
      {
        // The as cast yields null for any other element type, which disables the action.
        mp = ((IStructuredSelection)this.Selection).FirstElement as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint;
        action.Enabled = mp != null;
      }
    }
    private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint mp = null;
    private bool deprecated=false;
    private string parsingErrors = "";
    private string ChooseFile()
    {
      IFile file = ModelFileManager.GetFile(
        mp.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree);
      OpenFileDialog fd = new OpenFileDialog();
      fd.Filter = XPDLPlugin.Message.GetString("AddExistingXPDLFile.FileFilter");
      fd.FilterIndex = 1;
      // The dialog falls back to the documents root when ModelFileManager finds no file for the
      // measure point's tree.
      fd.InitialDirectory = file != null ?
        System.IO.Path.Combine(LANRITEC.Core.Runtime.Platform.DocumentsLocation.ToOSString(), file.URI) :
        LANRITEC.Core.Runtime.Platform.DocumentsLocation.ToOSString();
      fd.RestoreDirectory = true;
      if (fd.ShowDialog() != DialogResult.OK) return null;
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
              LANRITEC.XPDL.Conversion.LogHelper.Info("XPDL 1.0 Import: Processing file " + fileName);
              // A null result means the file could not be read. The reason is left in
              // parsingErrors, which is held in a field and passed by reference.
              object xpdl = proxy.ReadPackage_deprecated(fileName, ref this.parsingErrors);
              if (xpdl == null)
              {
                LANRITEC.XPDL.Conversion.LogHelper.Error("XPDL Import: " + parsingErrors);
                return;
              }
              LANRITEC.XPDL.Conversion.LogHelper.Info("XPDL Import: Creating BPObjects from XPDL 1.0 ...");
              // Convert is called on the same ToBPMN instance that read the package, and only
              // after that read returned non-null; its status goes to LogHelper.Log.
              IStatus status = proxy.Convert();
              LANRITEC.XPDL.Conversion.LogHelper.Log(status);
              LANRITEC.XPDL.Conversion.LogHelper.Info("XPDL 1.0 Import: Completed");
              ((ResourceNavigator)GUIPlugin.Workbench.WorkbenchLayout.ActivePart).Refresh();
            }
          }
          catch (Exception x) 
          {
            LANRITEC.XPDL.Conversion.LogHelper.Exception(x);
          }
        }
      }
    }
  }
}
