/*
 * Orders viewer elements by their label text. Compare uses the viewer's ILabelProvider when the
 * viewer is a ContentViewer, and otherwise uses ToString. Sort wraps Compare in an IComparer for
 * Array.Sort.
 */
using System;

namespace LANRITEC.GUI.Viewers
{
	/// <summary>
	/// This class is an IViewerSorter that sorts elements by their label text.
	/// </summary>
	public class ViewerSorter : IViewerSorter
	{		
		public ViewerSorter() { }

		protected class Comparer : System.Collections.IComparer
		{
			private Viewer viewer;
			private IViewerSorter sorter;

			public Comparer(Viewer viewer, IViewerSorter sorter)
			{
				this.viewer = viewer;
				this.sorter = sorter;
			}
			
			#region IComparer Members

			public int Compare(Object x, Object y)
			{
				// Sort passes this as the sorter, so an overridden Compare in a subclass decides
				// the order.
				return (this.sorter.Compare(viewer, x, y));
			}
			#endregion
		}
	
		public virtual int Compare(Viewer viewer, object element1, object element2)
		{			
			string name1 = null;
			string name2 = null;
			
			if (viewer != null &&
				viewer is ContentViewer)
			{
				ILabelProvider prov = (viewer as ContentViewer).LabelProvider as ILabelProvider;
				if (prov != null)
				{
					name1 = prov.GetText(element1);
					name2 = prov.GetText(element2);
				}
			}
			
			// Each name falls back on its own, so an element the provider gives null text for is
			// compared by its ToString.
			if (name1 == null)
			{
				name1 = element1.ToString();
				if(name1 == null)
					name1 = "";
			}
			
			if (name2 == null)
			{
				name2 = element2.ToString();
				if(name2 == null)
					name2 = "";
			}
			
			return String.Compare(name1, name2); // use the comparer of the string itself
		}
		
		public virtual void Sort(Viewer viewer, object[] elements)
		{
			Array.Sort(elements, new Comparer(viewer, this));
		}
	}
}
