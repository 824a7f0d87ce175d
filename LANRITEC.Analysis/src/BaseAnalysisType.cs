/*
 * Defines the kinds of base analysis that can be selected, as plain numbered values with no logic
 * of their own.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Categories;
using LANRITEC.Core.OrgStructure;

using LANRITEC.Metrics;
using LANRITEC.Metrics.Calculate;

namespace LANRITEC.Analysis.Core
{
	public enum BaseAnalysisType
	{
		/// <summary>
		/// Values run consecutively from 0, so CategoriesXL is 7; each of the first three kinds is
		/// followed by a variant with the same name plus an XL suffix.
		/// </summary>
		VolumesAndCosts=0,
		VolumesAndCostsXL,
		WhereUsed,
		WhereUsedXL,
		GroupsAndCosts,
		GroupsAndCostsXL,
		Custom,
		CategoriesXL
	}
}
