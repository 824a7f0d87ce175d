/*
 * Flags naming which scheme colors apply; Annotation, Connecting and Activity bundle common sets.
 */
using System;

namespace LANRITEC.GUI.Editors.BPMN.ColorScheme
{
	[Flags]
	internal enum SchemeColorProperties
	{
		None = 0,
		Fill = 1,
		Line = 2,
		RestrictedLine = 4,
		Text = 8,
		Annotation = Line | Text,
		Connecting = RestrictedLine | Text,
		Activity = Fill | Line | Text
	}
}
