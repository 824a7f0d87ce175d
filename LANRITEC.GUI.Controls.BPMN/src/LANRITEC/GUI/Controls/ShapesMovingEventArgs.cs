/*
 * Carries a pending move of the tracked shapes to handlers: the modifier keys, the drag offset,
 * whether the grid applies, whether the move is valid, and the ids of the tracked shapes. Offset,
 * UseGrid, IsValidMove and TrackingSelection have setters, so a handler can write changes back
 * into the same object; Keys and CommandId stay as constructed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANRITEC.GUI.Controls
{
    public class ShapesMovingEventArgs : EventArgs
    {
        private bool useGrid;
        private bool isValidMove;
        private Size offset;
        private Keys keys;
        private int[] trackingSelection;
        private int commandId;

        /// <summary>
        /// The array is stored by reference, not copied, so a handler that changes its elements
        /// changes the array the raiser holds.
        /// </summary>
        public ShapesMovingEventArgs(Keys keys, Size offset, bool useGrid, bool isMoveValid,
                                    int[] trackingSelection, int commandId)
        {
            this.keys = keys;
            this.offset = offset;
            this.useGrid = useGrid;
            this.trackingSelection = trackingSelection;
            this.isValidMove = isMoveValid;
            this.commandId = commandId;
        }

        /// <summary>
        /// Overload for moves without a command id; CommandId then reads 0.
        /// </summary>
        public ShapesMovingEventArgs(Keys keys, Size offset, bool useGrid, bool isMoveValid,
                                    int[] trackingSelection)
        {
            this.keys = keys;
            this.offset = offset;
            this.useGrid = useGrid;
            this.trackingSelection = trackingSelection;
            this.isValidMove = isMoveValid;
            this.commandId = 0;
        }

        public virtual Keys Keys => keys;

        public virtual Size Offset
        {
            get => offset;
            set => offset = value;
        }

        public virtual bool UseGrid
        {
            get => useGrid;
            set => useGrid = value;
        }

        public virtual bool IsValidMove
        {
            get => isValidMove;
            set => isValidMove = value;
        }

        public virtual int[] TrackingSelection
        {
            get => trackingSelection;
            set => trackingSelection = value;
        }

        public virtual int CommandId => commandId;
    }
}
