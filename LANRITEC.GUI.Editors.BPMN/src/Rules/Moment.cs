/*
 * Combinable flags for phases: before, during, after and cancel.
 */
using System;

namespace LANRITEC.GUI.Editors.BPMN.Rules
{
	[Flags]
	public enum Moment
	{
		None = 0,
		Before = 1,
		During = 2,
		After = 4,
		Cancel = 8
	}
}
