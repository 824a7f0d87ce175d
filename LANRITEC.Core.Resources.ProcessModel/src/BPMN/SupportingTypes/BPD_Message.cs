namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes
{
	using System.Xml.Serialization;
	

	/*
	 * BPD_Objects.BPD_Message.cs
	 * 
	 * BPD_Class {BPD_Message}.
	 * 
	*/ 

	public class BPD_Message : BPD_Base
	{
		#region Attributes

		/// <summary>
		/// Decription: This is a BPObject
		/// </summary>
		private BPD_Participant fFrom = null;
		/// <summary>
		/// Decription: Reference ID of object
		/// </summary>
		public string FromID = null;


		/// <summary>
		/// Decription: This is a BPObject
		/// </summary>
		private BPD_Participant fTo = null;
		/// <summary>
		/// Decription: Reference ID of object
		/// </summary>
		public string ToID = null;

		#endregion



		#region Operations
		
		public BPD_Message() : base()
		{
		}

		public BPD_Message
			(
			string itsName,
			BPD_Participant from,
			BPD_Participant to
			) : base()
		{
			Name = itsName;
			From = from;
			To = to;
		}


		#endregion


		#region Properties

		/// <summary>
		/// Decription: This is a BPObject
		/// </summary>
		[XmlIgnore]
		public BPD_Participant From
		{
			get
			{
				// Resolved lazily from FromID through the tree's participant table, so a message
				// loaded from XML with only the ID gets its object on first read; the result is
				// cached in fFrom.
				if (fFrom == null && FromID != null)
					fFrom = (Tree as BPMNTree).BPMN_Participants[FromID];

				return fFrom;
			}
			set
			{
				fFrom = value;

				// Setting null clears the cached object but keeps the old FromID, so the next read
				// resolves the old participant again.
				if (fFrom != null)
					FromID = fFrom.ID;
			}
		}

		/// <summary>
		/// Decription: This is a BPObject
		/// </summary>
		[XmlIgnore]
		public BPD_Participant To
		{
			get
			{
				// Same lazy lookup as From, keyed on ToID and cached in fTo.
				if (fTo == null && ToID != null)
					fTo = (Tree as BPMNTree).BPMN_Participants[ToID];

				return fTo;
			}
			set
			{
				fTo = value;

				// Setting null keeps the old ToID, so a later read brings the old participant
				// back.
				if (fTo != null)
					ToID = fTo.ID;
			}
		}


		#endregion


		#region Events

		/// <summary>
		/// OnCollect.
		/// </summary>
		public override void OnCollect()
		{
			// Registers only when the ID is not already in the table, so collecting the same
			// message twice never adds it twice.
			if ((Tree as BPMNTree).BPMN_Messages[ID] == null)
				(Tree as BPMNTree).BPMN_Messages.Add(ID, this);
		}


		/// <summary>
		/// OnUnCollect.
		/// </summary>
		public override void OnUnCollect()
		{
			(Tree as BPMNTree).BPMN_Messages.Remove(ID);
		}


		#endregion


	} // end class

} // end namespace
