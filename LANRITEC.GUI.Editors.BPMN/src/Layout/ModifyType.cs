/*
 * Flags for moving or scaling along x and y; Move and Scale cover both axes.
 */
using System;

namespace LANRITEC.GUI.Editors.BPMN.Layout
{
	[Flags]
	public enum ModifyType
	{
		None = 0,
		cxMove = 1,
		cyMove = 2,
		Move = cxMove | cyMove,
		cxScale = 4,
		cyScale = 8,
		Scale = cxScale | cyScale
	}
}
