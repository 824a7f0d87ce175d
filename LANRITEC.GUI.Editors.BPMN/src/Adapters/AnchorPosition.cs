/*
 * Side flags for anchoring and direction: AnchorPosition and Direction combine sides by bitwise
 * OR, so a hit test can report a corner as two set bits.
 */
using System;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	[Flags]
	public enum AnchorPosition
	{
		None = 0,
		Top = 1,
		Bottom = 2,
		Left = 4,
		Right = 8,
		LeftRight = Left | Right,
		TopBottom = Top | Bottom,
		TopLeft = Top | Left,
		TopRight = Top | Right,
		BottomLeft = Bottom | Left,
		BottomRight = Bottom | Right,
		All = Top | Bottom | Left | Right
	}

	[Flags]
	public enum Direction
	{
		None = 0,
		Top = 1,
		Bottom = 2,
		Left = 4,
		Right = 8,
		TopLeft = Top | Left,
		TopRight = Top | Right,
		BottomLeft = Bottom | Left,
		BottomRight = Bottom | Right,
		All = Top | Bottom | Left | Right
	}

	/// <summary>
	/// Plain sequential values, not flags; Left is 3, the same number as Top plus Bottom, so these
	/// must not be combined.
	/// </summary>
	public enum DockingDirection
	{
		None = 0,
		Top = 1,
		Bottom = 2,
		Left = 3,
		Right = 4
	}
}
