using System;

namespace LANRITEC.GUI.Controls
{

    /// <summary>
    /// Enum for scale control points; used to specify which control point is used within an operation
    /// </summary>
    public enum ControlPoint
    {
        /// <summary>
        /// Values run clockwise from the top left, with center last; ScaleControlPointEnum uses the
        /// same numbers.
        /// </summary>
        topLeft = 0,
        topCenter = 1,
        topRight = 2,
        centerRight = 3,
        bottomRight = 4,
        bottomCenter = 5,
        bottomLeft = 6,
        centerLeft = 7,
        center = 8,

    }
}
