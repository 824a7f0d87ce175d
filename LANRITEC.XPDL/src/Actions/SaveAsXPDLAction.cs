/*
 * Exports the BPD_Diagram that is first in a structured selection to an XPDL file.
 * SelectionChanged keeps that diagram in dia and enables the action only when the first element is
 * one. Run asks for a path with ChooseOutputFile, builds a FromBPMN model of the diagram and
 * writes it. A cancelled dialog writes nothing, and exceptions are only logged.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Viewers;
using LANRITEC.XPDL.Conversion;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.XPDL.Actions {
	
	
	public class SaveAsXPDLAction : LANRITEC.GUI.Actions.ObjectActionDelegate {
		
		private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram dia;
		
		private string ChooseOutputFile()
		{
			SaveFileDialog fd = new SaveFileDialog();
      // Unlike ExportAsXPDL2, the diagram name gets no fallback when empty, and the chosen path is
      // returned without forcing an .xpdl ending.
      fd.FileName = LANRITEC.Core.Runtime.Path.GetFilteredFileNameSmart(dia.Name) + XPDLPlugin.Message.GetString("XPDL.Extension");
			fd.Filter = XPDLPlugin.Message.GetString("SaveXPDL.Filter");
			fd.FilterIndex = 1;
      // The dialog starts in the documents location joined with the diagram tree's URI.
      fd.InitialDirectory = Path.Combine(LANRITEC.Core.Runtime.Platform.DocumentsLocation.ToOSString(), dia.Tree.URI);
			fd.RestoreDirectory = true;
			if(fd.ShowDialog() != DialogResult.OK) return null;
			return fd.FileName;
		}
		public override void SelectionChanged(IAction action, ISelection selection)
		{
			base.SelectionChanged(action, selection);
			if(this.Selection is IStructuredSelection && !((IStructuredSelection)this.Selection).IsEmpty)
			{
				dia = ((IStructuredSelection) this.Selection).FirstElement as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram;
				action.Enabled = dia != null;
			}
		}
		public override void Run(LANRITEC.GUI.Actions.IAction action)
		{
			if(this.Selection is IStructuredSelection && !((IStructuredSelection) this.Selection).IsEmpty)
			{
				if(dia!=null)
				{
					try 
					{
						string fileName = ChooseOutputFile();
						// ChooseOutputFile returns null on cancel, so this empty check is enough
						// to skip the export.
						if(!string.IsNullOrEmpty(fileName))
						{
              string str = "XPDL Export: Creating proxy model of BPD_Diagram '" + dia.CanonicalName + "'";
              // The start of the export is logged through the plugin log with Ok severity before
              // the conversion begins.
              XPDLPlugin.Plugin.Log(new LANRITEC.Core.Runtime.Status(LANRITEC.Core.Runtime.StatusSeverities.Ok, 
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
			}//end is there something selected? conditional
		}//end Run
	}
}
