using System;

namespace LANRITEC.GUI.Controls
{
    /// <summary>
    /// Enum for scale control points; used to specify which control point is used within an operation
    /// </summary>
    public enum ScaleControlPointEnum
    {
        /// <summary>
        /// Declared out of order, but the numbers match ControlPoint, so the two enums convert by
        /// value.
        /// </summary>
        bottomRight = 4,
        topLeft = 0,
        center = 8,
        bottomLeft = 6,
        bottomCenter = 5,
        centerLeft = 7,
        centerRight = 3,
        topCenter = 1,
        topRight = 2,
        NW = topLeft, N = topCenter, NE = topRight, E = centerRight, SE = bottomRight, S = bottomCenter, SW = bottomLeft, W = centerLeft, Undefined = -1
    }

}
