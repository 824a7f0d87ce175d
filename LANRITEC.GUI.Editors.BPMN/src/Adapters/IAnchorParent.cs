/*
 * Contract for containers that children dock against: padded interior corners, a hit test that
 * maps a point to the sides it touches, anchored-children queries and grid-snapped placement
 * points.
 */
using System;
using System.Drawing;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	public interface IAnchorParent
	{
		int InteriorPadding { get; }

		bool CanDock { get; }

		Point AnchorTopLeft { get; }

		Point AnchorBottomRight { get; }

		AnchorPosition AnchorHitTest( Point point );

		IDrawingAdapter[] GetAnchoredChildren( AnchorPosition position, Type filterType, bool recursive );

		Point GetClosestShapeLocation( Point point );

		Point GetClosestDockLocation( Point point );
	}
}
