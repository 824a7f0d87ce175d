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
	#region _ReceiveTask Class Declaration

	public class _ReceiveTask : BPObject
	{
		#region Class Data Members

		[Category("Receive Task"), Description("Starting task or first task after start event")]
		public bool Instantiate;
		BPD_Message fMessage = null;
		[XmlIgnore, Category("Receive Task"), Description("Message will be received by the task")]
		public BPD_Message Message
		{
			get
			{
				if(fMessage == null && MessageID != null) fMessage = (Tree as BPMNTree).BPMN_Messages[MessageID];
				return fMessage;
			}
			set
			{
				fMessage = value;
				if(fMessage != null) MessageID = fMessage.ID;
			}
		}
		public string MessageID;

		#endregion
	}

	#endregion
}
