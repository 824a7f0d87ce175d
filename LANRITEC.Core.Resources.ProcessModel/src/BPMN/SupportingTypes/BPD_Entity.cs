/*
 * Registers a named entity in the owning BPMN tree's entity registry under its ID when collected,
 * and removes it by that ID when uncollected.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes
{
	public class BPD_Entity: BPD_Object
		{
		#region Constructors
		public BPD_Entity()
			: base()
			{
			}

		public BPD_Entity(string itsName)
			{
			Name = itsName;
			}
		#endregion

		#region Methods
		public override void OnCollect()
			{
			// Tree must be a BPMNTree; otherwise itsTree is null and the registry access throws.
			BPMNTree itsTree = Tree as BPMNTree;

			// Adds only when no entry exists under this ID, so collecting twice registers once.
			if (itsTree.BPMN_Entities[ID]==null)
				itsTree.BPMN_Entities.Add(ID,this);
			}

		public override void OnUnCollect()
			{
			BPMNTree itsTree = Tree as BPMNTree;

			itsTree.BPMN_Entities.Remove(ID);
			}
		#endregion
		}	// end BPD_Entity

	}
