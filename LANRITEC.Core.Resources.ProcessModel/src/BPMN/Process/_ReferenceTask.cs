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
	#region _ReferenceTask Class Declaration

	public class _ReferenceTask : BPObject
	{
		#region Class Data Members

		BPD_Task fTaskRef;
		public string TaskRefID;

		#endregion

		#region Class Properties

		[XmlIgnore, Category("Reference Task"), Description("Reference task")]
		public BPD_Task TaskRef
		{
			get
			{
				if(fTaskRef == null && TaskRefID != null) fTaskRef = (Tree as BPMNTree).BPMN_Activities[TaskRefID] as BPD_Task;
				return fTaskRef;
			}
			set
			{
				fTaskRef = value;
				if(fTaskRef != null) TaskRefID = fTaskRef.ID;
			}
		}
		#endregion
	}

	#endregion
}
