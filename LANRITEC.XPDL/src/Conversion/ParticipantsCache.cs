/*
 * Keeps one static table of BPD_Participant objects shared by all callers, each stored with itself
 * as both key and value, so the table acts as a set. Add fills it, Clear empties it, and
 * Participants returns the live table rather than a copy, so callers edit the shared state.
 */
using System.Collections;
using System.Windows.Forms;

using LANRITEC.Core.Categories;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.GUI;
using LANRITEC.Metrics;
using LANRITEC.XPDL.WfMC.Liquid.xpdl;
using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.Conversion
{
	/// <summary>
	/// Summary description for ParticipantsCache.
	/// </summary>
	public class ParticipantsCache
	{
		public ParticipantsCache()
		{
		}

		static Hashtable parts = new Hashtable();

		public static Hashtable Participants
		{
			get { return parts; }
		}

		static BPD_Participant ParticipantOf(string id)
		{
			// Gives null if no entry matches or the stored value is not a BPD_Participant.
			return parts[id] as BPD_Participant;
		}

		public static void Clear()
		{
			parts.Clear();
		}

		public static void Add(BPD_Participant toAdd)
		{
			parts.Add (toAdd,toAdd);
		}
	}
}
