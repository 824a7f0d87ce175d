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
	#region _ManualTask Class Declaration

	public class _ManualTask : BPObject
	{
		#region Class Data Members
		
		[Category("Manual Task"), Description("Person/bot assigned to perform task"), XmlIgnore]
		public BPD_ParticipantCollection Performers;
		#endregion

		public _ManualTask()
		{
			Performers = new BPD_ParticipantCollection();
		}
	}

	#endregion
}
