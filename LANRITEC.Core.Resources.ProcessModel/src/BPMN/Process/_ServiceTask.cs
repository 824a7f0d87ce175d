namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process
{
	/// <summary>
	/// _ServiceTask is a placeholder for BPD_ServiceTask definitions. 
	/// </summary>
	public class _ServiceTask: BPObject
	{
		#region member variables
		/// <summary>
		/// Variable to hold value to identify the ID to reference the incoming message
		/// </summary>
		public string InMessageID;
		/// <summary>
		/// Variable to hold the Incoming message object
		/// </summary>
		private SupportingTypes.BPD_Message fInMessage = null;
		/// <summary>
		/// Variable to hold value to identify the ID to reference the outgoing message
		/// </summary>
		public string OutMessageID;
		/// <summary>
		/// Variable to hold the Outgoing message object
		/// </summary>
		private SupportingTypes.BPD_Message fOutMessage = null;
		/// <summary>
		/// Supports the  component that implements the task: <br></br>Web Service: the runtime uses Web services to execute the task Other: implementation other than web services
		/// </summary>
		[System.ComponentModel.Category("Service Task")]
		[System.ComponentModel.Description("Technology used to send and receive messages")]
		public BPD_Object.Implementations Implementation;
		#endregion

        /// <summary>
        /// The Tree property is set by the owning task after construction and is needed before
        /// either message getter is called.
        /// </summary>
        public _ServiceTask()
        {
		}

		#region Public Properties
		/// <summary>
		/// Property to set/get incoming message object
		/// </summary>
		/// <remarks>
		/// This message allows associate a supporting type (message) with a ServiceTask 
		/// </remarks>
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Description("Message will be sent at start of the task")]
		[System.ComponentModel.Category("Service Task")]
		public SupportingTypes.BPD_Message InMessage {
			// The message object is resolved lazily from InMessageID through the tree's message
			// table and cached, so a later change to InMessageID alone is not seen once fInMessage
			// is set. Tree must be a BPMNTree here, otherwise the cast yields null and the lookup
			// throws.
			get {
				// Get inMessage object from inMessage ID
                if (fInMessage == null && InMessageID != null)
                    fInMessage = (Tree as BPMNTree).BPMN_Messages[InMessageID];
				return fInMessage;
			} 
			// Setting null clears the cached object but keeps the old InMessageID, so the next get
			// resolves the previous message again from the tree.
			set {
				fInMessage = value;
                if (fInMessage != null)
                    InMessageID = fInMessage.ID;
			}
		}
		/// <summary>
		/// Property to set/get outgoing message object
		/// </summary>
		/// <remarks>
		/// This message allows associate a supporting type (message) with a ServiceTask 
		/// </remarks>
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Description("Arrival of this message marks the completion of the task which may cause production of an OutputSet")]
		[System.ComponentModel.Category("Service Task")]
		public SupportingTypes.BPD_Message OutMessage {
			// Same lazy lookup as InMessage: resolved once from OutMessageID through the tree's
			// message table and then cached. Tree must be a BPMNTree for the lookup to work.
			get {
				// Get outMessage object from outMessage ID
                if (fOutMessage == null && OutMessageID != null)
                    fOutMessage = (Tree as BPMNTree).BPMN_Messages[OutMessageID];
				return fOutMessage;
			} 
			// Assigning null leaves OutMessageID unchanged, so the old message is found again on
			// the next read.
			set {
				fOutMessage = value;
                if (fOutMessage != null)
				    OutMessageID = fOutMessage.ID;
			}
		}
		#endregion
	}
}
