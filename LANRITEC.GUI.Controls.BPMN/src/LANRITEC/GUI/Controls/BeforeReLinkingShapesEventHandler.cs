using System;

namespace LANRITEC.GUI.Controls
{
    /// <summary>
    /// Delegate for before relink event
    /// </summary>
    public delegate void BeforeReLinkingShapesEventHandler(object sender, ShapesReLinkingEventArgs args);
}
