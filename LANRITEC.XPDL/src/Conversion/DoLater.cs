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
	/// Summary description for DoLater.
	/// </summary>
	public class DoLater
	{
		public DoLater()
		{
		}

		static Hashtable todo = new Hashtable();

		public static Hashtable ToDo
		{
			get { return todo; }
		}

		public static void Clear()
		{
			todo.Clear();
		}

		public static void Add(object toAdd)
		{
			// Hashtable.Add throws if the same object is added twice.
			todo.Add(toAdd,toAdd);
		}
	}
}
