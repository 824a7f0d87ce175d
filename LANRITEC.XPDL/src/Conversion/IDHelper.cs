using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.XPDL.Conversion
{
	/// <summary>
	/// Static tables from XPDL ids to the model objects built from them, shared by every helper of one
	/// conversion run, and the id an object is written under on export.
	/// </summary>
	public class IDHelper
	{
		/// <summary>
		/// Keyed by XPDL id; Hashtable.Add throws on a duplicate key, so an id is registered once per run.
		/// </summary>
		private static Hashtable idmap = new Hashtable();
		/// <summary>
		/// Pools are kept apart, so a pool and another object may share an id.
		/// </summary>
		private static Hashtable poolmap = new Hashtable();

		public static void Add(string id, object obj)
		{
			if (obj is BPD_Pool)
				poolmap.Add(id, obj);
			else
				idmap.Add(id, obj);
		}

		public static void Clear()
		{
			idmap.Clear();
			poolmap.Clear();
		}

		/// <summary>
		/// "!" for null. With FriendlyIDs the canonical name stands for the object's id.
		/// </summary>
		public static string Id(BPObject o)
		{
			if (o == null)
				return "!";
			else if (Preferences.FriendlyIDs)
				return (o is BPD_Object) ? ((BPD_Object)o).CanonicalName : o.CanonicalName;
			else
				return o.ID;
		}

		/// <summary>
		/// The first diagram of the tree whose canonical name matches; null when none does.
		/// </summary>
		public static BPD_Diagram FindExternalDiagramByPath(BPMNTree tree, string canonicalID)
		{
			foreach (DictionaryEntry d in tree.BPMN_Diagrams)
			{
				if (d.Value is BPD_Diagram)
					if ((d.Value as BPD_Diagram).CanonicalName == canonicalID)
						return d.Value as BPD_Diagram;
			}
			return null;
		}

		/// <summary>
		/// Same scan as FindExternalDiagramByPath, matching on the id.
		/// </summary>
		public static BPD_Diagram FindExternalDiagramByID(BPMNTree tree, string id)
		{
			foreach (DictionaryEntry d in tree.BPMN_Diagrams)
			{
				if (d.Value is BPD_Diagram)
					if ((d.Value as BPD_Diagram).ID == id)
						return d.Value as BPD_Diagram;
			}
			return null;
		}

		/// <summary>
		/// Pools first, then the other objects; null for an unknown id.
		/// </summary>
		public static BPObject ReverseCanon(string longID)
		{
			BPObject p = poolmap[longID] as BPObject;
			if (p != null)
				return p;
			return idmap[longID] as BPObject;
		}

		/// <summary>
		/// The pool that holds the process of the id; null when the id is unknown, is no process,
		/// or the process's parent is no pool.
		/// </summary>
		public static BPD_Pool ProcessPool(string processID)
		{
			BPD_Process p = ReverseCanon(processID) as BPD_Process;
			if (p != null)
				return p.Parent as BPD_Pool;
			return null;
		}
	}
}
