/*
 * Declares access to the current selection or to one part's selection by part identifier, with
 * handlers attachable per part identifier or to a global selection-changed event.
 */
using System;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI
{
	public interface ISelectionService
	{
		#region Methods
		ISelection GetCurrentSelection();
		ISelection GetPartSelection( String partId);
		void AddPartSelectionChangedEventHandler( String partId,PartSelectionChangedEventHandler handler );
		void RemovePartSelectionChangedEventHandler(String partId,	PartSelectionChangedEventHandler handler);
		#endregion
	
		#region Properties
		event PartSelectionChangedEventHandler SelectionChanged;
		#endregion
	}
}
