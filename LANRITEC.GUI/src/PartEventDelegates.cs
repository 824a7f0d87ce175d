/*
 * Declares the handler signatures for part lifecycle events and part selection-change events.
 */
using System;

namespace LANRITEC.GUI
{
	public delegate void PartEventHandler( Object sender, PartEventArgs args );
	public delegate void PartSelectionChangedEventHandler( Object sender, PartSelectionChangedEventArgs args );
}
