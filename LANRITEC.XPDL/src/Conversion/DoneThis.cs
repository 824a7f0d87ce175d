/*
 * Records objects already handled so each is processed once. Both TransitionsHelper.Enumerate
 * overloads check Thing for a sequence flow, skip it if present, and otherwise Add it before
 * writing a Transition. Clear must run before a fresh pass, or flows from an earlier pass stay
 * marked and are skipped.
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
	/// Summary description for DoneThis.
	/// </summary>
	public class DoneThis
	{
		public DoneThis()
		{
		}

		static Hashtable thing = new Hashtable();

		public static bool Thing(object toCheck)
		{
			return thing.ContainsKey(toCheck);
		}

		public static void Clear()
		{
			thing.Clear();
		}

		public static void Add(object toAdd)
		{
			// Hashtable.Add throws on a duplicate, so callers check Thing first.
			thing.Add(toAdd,toAdd);
		}
	}
}
