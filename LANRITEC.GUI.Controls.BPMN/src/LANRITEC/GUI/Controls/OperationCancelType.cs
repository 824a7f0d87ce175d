using System;

namespace LANRITEC.GUI.Controls
{
    /// <summary>
    /// Enum for different types of canceled operations
    /// </summary>
    [Flags]
    public enum OperationCancelType
    {
        /// <summary>
        /// These are not distinct bits: Scale equals Move combined with InsertLink, and InsertShape
        /// is zero, so test with equality rather than HasFlag.
        /// </summary>
        InsertShape = 0,
        InsertLink = 0x0001,
        Move = 0x0002,
        Scale = 0x0003,
        Relink = 0x0004,
        Inserting = InsertShape, Linking = InsertLink, Moving = Move, Scaling = Scale, ReLinking = Relink
    }
}
