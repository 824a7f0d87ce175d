/*
 * Passes a single shape id to handlers through a public, writable field.
 */
using System;

namespace LANRITEC.GUI.Controls
{
    public class ShapeIDEventArgs : EventArgs
    {
        public int shapeID;

        public ShapeIDEventArgs(int shapeID)
        {
            this.shapeID = shapeID;
        }
    }
}
