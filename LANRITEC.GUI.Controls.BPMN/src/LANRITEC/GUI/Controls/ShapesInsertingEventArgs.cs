/*
 * Describes a pending shape insertion: the shape type, the chosen point and size, and the modifier
 * keys held. The constructor sets every value once, and read-only properties expose them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANRITEC.GUI.Controls
{
    public class ShapesInsertingEventArgs : EventArgs
    {
        private Keys keys;
        private Point point;
        private Size size;
        private int shapeType;

        public ShapesInsertingEventArgs(int shapeType, Point pt, Size sz, Keys keys)
        {
            this.keys = keys;
            this.shapeType = shapeType;
            this.point = pt;
            this.size = sz;
        }

        public virtual Keys Keys => keys;

        public virtual Size Size => size;

        public virtual Point Point => point;

        public virtual int ShapeType => shapeType;
    }
}
