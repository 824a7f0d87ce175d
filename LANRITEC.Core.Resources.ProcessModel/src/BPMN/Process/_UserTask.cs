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
	#region _UserTask Class Declaration

	public class _UserTask : BPObject
	{
		#region Class Data Members

		BPD_Message fInMessage = null;
		[Category("User Task"), Description("In message ID")]
		public string InMessageID;
		[XmlIgnore]
		public BPD_ParticipantCollection Performers;
		BPD_Message fOutMessage = null;
		[Category("User Task"), Description("Out message ID")]
		public string OutMessageID;
		public BPD_Object.Implementations Implementation;

		#endregion

		public _UserTask()
		{
			Performers = new BPD_ParticipantCollection();
		}

		#region Class Properties

		[XmlIgnore]
		public BPD_Message InMessage
		{
			get
			{
				if(fInMessage == null && InMessageID != null) fInMessage = (Tree as BPMNTree).BPMN_Messages[InMessageID];
				return fInMessage;
			}
			set
			{
				fInMessage = value;
				if(fInMessage != null) InMessageID = fInMessage.ID;
			}
		}
		[XmlIgnore]
		public BPD_Message OutMessage
		{
			get
			{
				if(fOutMessage == null && OutMessageID != null) fOutMessage = (Tree as BPMNTree).BPMN_Messages[OutMessageID];
				return fOutMessage;
			}
			set
			{
				fOutMessage = value;
				if(fOutMessage != null) OutMessageID = fOutMessage.ID;
			}
		}

		#endregion
	}

	#endregion
}
