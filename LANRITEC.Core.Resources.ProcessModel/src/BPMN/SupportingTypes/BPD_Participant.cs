/*
 * A BPMN participant that refers to a role and an entity. It stores them as ID strings for XML and
 * resolves those IDs lazily through the owning BPMNTree's role and entity tables. OnCollect and
 * OnUnCollect add it to and remove it from the tree's participant table under its own ID.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes
{
	public class BPD_Participant : BPD_Object
	{
		private BPD_Role fRole;
		public string RoleID;
		private BPD_Entity fEntity;
		public string EntityID;
		/// <summary>
		/// The parameterless constructor leaves this as Role.
		/// </summary>
		private ParticipantTypes fParticipantType = ParticipantTypes.Role;
		public override BPTree.TreeIconIndex IconIndex()
		{
			return BPTree.TreeIconIndex.Candidate;
		}
		public BPD_Participant()
		{

		}
		public BPD_Participant(ParticipantTypes itsType, BPD_Role itsRole, BPD_Entity itsEntity)
		{
			fParticipantType = itsType;
			Role = itsRole;
			Entity = itsEntity;
		}
		public ParticipantTypes ParticipantType
		{
			get{return fParticipantType;}
			set{fParticipantType = value;}
		}
		[XmlIgnore]
		public BPD_Role Role
		{
			get
			{
				// This resolves only on the first read with an ID set, then caches the object.
				// Tree must be a BPMNTree, or the cast gives null and the lookup throws.
				if(fRole == null && RoleID != null) fRole = (Tree as BPMNTree).BPMN_Roles[RoleID];
				return fRole;
			}
			set
			{
				fRole = value;
				if(fRole != null) RoleID = fRole.ID;
			}
		}
		[XmlIgnore]
		public BPD_Entity Entity
		{
			get
			{
				if(fEntity == null && EntityID != null) fEntity = (Tree as BPMNTree).BPMN_Entities[EntityID];
				return fEntity;
			}
			set
			{
				fEntity = value;
				if(fEntity != null) EntityID = fEntity.ID;
			}
		}
		public override void OnCollect()
		{
			// This adds only when the lookup by ID yields null, so repeated collection never
			// registers the participant twice.
			if((Tree as BPMNTree).BPMN_Participants[ID] == null) (Tree as BPMNTree).BPMN_Participants.Add(ID, this);
		}
		public override void OnUnCollect()
		{
			(Tree as BPMNTree).BPMN_Participants.Remove(ID);
		}
	}
}
