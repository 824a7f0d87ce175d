using System;

namespace LANRITEC.GUI.Controls
{
    /// <summary>
    /// Delegate for AfterReLinking event
    /// </summary>
    public delegate void AfterReLinkingShapesEventHandler(object sender, ShapesReLinkingEventArgs args);
}
