/// Generated with the Generation Agent - DO NOT EDIT!
#region Using declarations
using System.Xml.Serialization;
using System.ComponentModel;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;

#endregion

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process
{
	#region _ScriptTask Class Declaration

	public class _ScriptTask : BPObject
	{
		#region Class Data Members

		[Category("Script Task"), Description("A script that is executed when the task is ready to start in the process engine")]
		public string Script;

		#endregion
	}

	#endregion
}
