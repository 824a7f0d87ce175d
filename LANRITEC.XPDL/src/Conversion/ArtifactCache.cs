/*
 * Keeps one static table of BPD_Artifact objects shared by all callers, each stored with itself as
 * both key and value, so the table acts as a set. Add fills it, Clear empties it, and Artifacts
 * returns the live table rather than a copy.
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
	/// Summary description for ArtifactCache.
	/// </summary>
	public class ArtifactCache
	{
		public ArtifactCache()
		{
		}

		static Hashtable arts = new Hashtable();

		public static Hashtable Artifacts
		{
			get { return arts; }
		}

		static BPD_Artifact ArtifactOf(string id)
		{
			// Gives null if no entry matches or the stored value is not a BPD_Artifact.
			return arts[id] as BPD_Artifact;
		}

		public static void Clear()
		{
			arts.Clear();
		}

		public static void Add(BPD_Artifact toAdd)
		{
			arts.Add (toAdd,toAdd);
		}
	}
}
