/*
 * Exports the diagram open in the active diagram editor to an XPDL file. Run takes the editor's
 * BPD_Diagram and asks for a target path through ChooseOutputFile. That method proposes a name
 * using FilterFileName and forces the .xpdl ending with PostFilterFileName. Run then hands the
 * diagram to FromBPMN and writes the file. Cancelling the dialog ends the run without writing, and
 * any exception is logged rather than shown or rethrown.
 */
using System;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.Core.Runtime;
using System.IO;
using System.Windows.Forms;
using LANRITEC.XPDL.Conversion;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.XPDL.Actions
{
  public class ExportAsXPDL2: LANRITEC.GUI.Actions.EditorActionDelegate
  {
    private static string FilterFileName(string proposed)
    {
      // A null or empty diagram name falls back to the fixed name XPDLFile before filtering.
      if(string.IsNullOrEmpty(proposed)) proposed = "XPDLFile";
      return LANRITEC.Core.Runtime.Path.GetFilteredFileNameSmart(proposed);
    }
    private string PostFilterFileName(string proposed)
    {
      string low = proposed.ToLower();
      // The ending is compared in lower case, so Order.XPDL is kept as it is while Order becomes
      // Order.xpdl.
      if(!low.EndsWith(".xpdl")) proposed += 
        ".xpdl";
      return proposed;
    }
    private string ChooseOutputFile(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram dia)
    {
      SaveFileDialog fd = new SaveFileDialog();
      fd.FileName = FilterFileName(dia.Name) + XPDLPlugin.Message.GetString("XPDL.Extension");
      fd.Filter = XPDLPlugin.Message.GetString("SaveXPDL.Filter");
      fd.FilterIndex = 1;
      // The dialog starts in the platform documents location joined with the diagram tree's URI.
      fd.InitialDirectory = System.IO.Path.Combine(LANRITEC.Core.Runtime.Platform.DocumentsLocation.ToOSString(), dia.Tree.URI);
      fd.RestoreDirectory = true;
      if(DialogResult.OK != fd.ShowDialog()) return null;
      return PostFilterFileName(fd.FileName);
    }
    public override void Run(LANRITEC.GUI.Actions.IAction action)
    {
      DiagramEditor de = this.Editor as DiagramEditor;
      if(de == null || de.Diagram == null)
        return;
      BPD_Diagram dia = de.Diagram;
      try 
      {
        string fileName = ChooseOutputFile(dia);
        if(!string.IsNullOrEmpty(fileName))
        {
          string str = "XPDL Export: Creating proxy model of BPD_Diagram '" + dia.CanonicalName + "'";
          XPDLPlugin.Plugin.Log(new LANRITEC.Core.Runtime.Status(StatusSeverities.Ok, 
            "LANRITEC.XPDL", 0, str, null));
          LANRITEC.XPDL.Conversion.FromBPMN proxy = new LANRITEC.XPDL.Conversion.FromBPMN(dia);
          LANRITEC.XPDL.Conversion.LogHelper.Info("XPDL Export: Writing XPDL file " + fileName);
          proxy.WriteXPDL(fileName);
          LANRITEC.XPDL.Conversion.LogHelper.Info("XPDL Export: Completed ");
        }
      } 
      catch(Exception x) 
      {
        LANRITEC.XPDL.Conversion.LogHelper.Exception(x);
      } 
    }
  }
}
