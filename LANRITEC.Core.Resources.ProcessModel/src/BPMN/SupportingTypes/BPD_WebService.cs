/*
 * Models a web service reference in the BPMN tree as an interface name, an operation name and a
 * participant. The participant is persisted only as ParticipantID, and the object itself is looked
 * up in the owning tree when it is needed.
 */
using System;
using System.Xml.Serialization;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes
{
    public class BPD_WebService : BPD_Object
    {
        private BPD_Participant fParticipant;
        private string fInterface;
        private string fOperation;
        public string ParticipantID = "";

        public BPD_WebService()
        {

        }

        public BPD_WebService(BPD_Participant itsParticipant, string itsInterface, string itsOperation)
        {
            Participant = itsParticipant;
            Interface = itsInterface;
            Operation = itsOperation;
        }
        [XmlIgnore()]
        public BPD_Participant Participant
        {
            get
            {
                // Resolved lazily from ParticipantID through the tree's BPMN_Participants and then
                // cached, so after XML deserialization the object is found on its first read; this
                // requires Tree to be a BPMNTree.
                if (fParticipant == null && ParticipantID != null)
                    fParticipant = (Tree as BPMNTree).BPMN_Participants[ParticipantID];
                return fParticipant;
            }
            set
            {
                fParticipant = value;
                if (fParticipant != null)
                    ParticipantID = fParticipant.ID;
            }
        }

        public String Interface
        {
            get
            {
                return fInterface;
            }
            set
            {
                fInterface = value;
            }
        }

        public String Operation
        {
            get
            {
                return fOperation;
            }
            set
            {
                fOperation = value;
            }
        }

        public override void OnCollect()
        {
        }

        public override void OnUnCollect()
        {
        }
    }

}
