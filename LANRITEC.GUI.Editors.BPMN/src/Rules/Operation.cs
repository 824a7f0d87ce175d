/*
 * Combinable flags naming operations, including after-load and before-save steps.
 */
using System;

namespace LANRITEC.GUI.Editors.BPMN.Rules
{
	[Flags]
	public enum Operation
	{
		None = 0,
		Add = 1,
		Move = 2,
		Delete = 4,
		Modify = 8,
		AfterLoad = 16,
		BeforeSave = 32
	}
}
