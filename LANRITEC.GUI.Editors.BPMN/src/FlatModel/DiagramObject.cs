/*
 * Wraps a BPD_Object and exposes its children through ProcessChildrenEnumerator, either as an
 * enumerator or as a list filled from it. A static test flags which objects adapters leave out.
 */
namespace LANRITEC.GUI.Editors.BPMN.FlatModel
{
	using System.Collections;

	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

	using BPO_Connection = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
	using BPO_Event = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
	using BPO_Gateway = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
	using BPO_Grouping = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

	public class DiagramObject
	{
		public static readonly BPD_Object[] EmptyChildren = new BPD_Object[0];
		private BPD_Object target;

		public DiagramObject(BPD_Object target)
		{
			this.target = target;
		}

		public BPD_Object Target
		{
			get { return target; }
		}

		/// <summary>
		/// Null also gives true, because both casts yield null and the BPD_Base check fails. Only
		/// BPD_Base objects that are neither connections nor boundary intermediate events give
		/// false.
		/// </summary>
		public static bool IsCollapsedSubProcessChild(BPD_Object obj)
		{
			// connections, boundary events and non-drawing objects are not rendered in adapters
			if (obj is BPO_Connection.BPD_Connection)
				return true;
			BPO_Event.BPD_IntermediateEvent intermediateEvent = obj as BPO_Event.BPD_IntermediateEvent;
			if (intermediateEvent != null && intermediateEvent.IsBoundaryEvent)
				return true;
			BPD_Base nonDrawingObj = obj as BPD_Base;
			if (nonDrawingObj == null)
				return true;
			return false;
		}

		/// <summary>
		/// Each get drains a new enumerator into a new ArrayList, so every read repeats the walk.
		/// </summary>
		public ArrayList Children
		{
			get
			{
				ArrayList ret = new ArrayList();
				IEnumerator enumerator = this.GetChildrenEnumerator();
				while (enumerator.MoveNext())
				{
					ret.Add(enumerator.Current);
				}
				return ret;

			}
		}

		public IEnumerator GetChildrenEnumerator()
		{
			return new ProcessChildrenEnumerator(target);
		}
	}

}  // end namespace
