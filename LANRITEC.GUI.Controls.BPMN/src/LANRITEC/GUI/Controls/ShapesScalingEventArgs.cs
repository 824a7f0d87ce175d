/*
 * Carries a pending scale of the tracked shapes: the modifier keys, the horizontal and vertical
 * factors, a control-point value and the tracked shape ids. ScaleX, ScaleY and TrackingSelection
 * are writable by handlers; Keys, ScaleControlPoint and CommandId stay as constructed.
 */
using System;
using System.Windows.Forms;

namespace LANRITEC.GUI.Controls
{
    public class ShapesScalingEventArgs : EventArgs
    {
        private Keys keys;
        private double fScaleX;
        private double fScaleY;
        private ScaleControlPointEnum nScaleControlPoint;
        private int[] trackingSelection;
        private int commandId;

        public ShapesScalingEventArgs(Keys keys, double cx, double cy, int nControlPoint,
                                    int[] trackingSelection, int commandId)
        {
            this.keys = keys;
            this.fScaleX = cx;
            this.fScaleY = cy;
            // The int is cast to ScaleControlPointEnum without a range check, so a number with no
            // named member is kept as it is.
            this.nScaleControlPoint = (ScaleControlPointEnum)nControlPoint;
            this.trackingSelection = trackingSelection;
            this.commandId = commandId;
        }

        /// <summary>
        /// Overload for scales without a command id; CommandId then reads 0.
        /// </summary>
        public ShapesScalingEventArgs(Keys keys, double cx, double cy, int nControlPoint,
                                    int[] trackingSelection)
        {
            this.keys = keys;
            this.fScaleX = cx;
            this.fScaleY = cy;
            this.nScaleControlPoint = (ScaleControlPointEnum)nControlPoint;
            this.trackingSelection = trackingSelection;
            this.commandId = 0;
        }

        public virtual Keys Keys => keys;

        public virtual double ScaleX
        {
            get => fScaleX;
            set => fScaleX = value;
        }

        public virtual double ScaleY
        {
            get => fScaleY;
            set => fScaleY = value;
        }

        public virtual ScaleControlPointEnum ScaleControlPoint => nScaleControlPoint;

        public virtual int[] TrackingSelection
        {
            get => trackingSelection;
            set => trackingSelection = value;
        }

        public virtual int CommandId => commandId;
    }
}
