using System;
using System.Xml;
using System.Collections;

using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.Internal 
{
	/// <summary>
	/// Factory class to control the views instantiation and initialization process. A view can be 
	/// created only with this class.
	/// </summary>
	internal class ViewFactory : IDisposable 
	{
		/// <summary>
		/// Cache of created views keyed by descriptor; a view stays here until DestroyView removes
		/// it, so repeated CreateView calls return the same instance.
		/// </summary>
		private Hashtable descToView = new Hashtable();

		private IWorkbench workbench;

		private IViewRegistry viewRegistry;

		/// <summary>
		/// Saved view elements keyed by view identifier, filled by RestoreState and read when a
		/// view is created or when an uncreated view's state is saved again.
		/// </summary>
		private Hashtable mementoTable = new Hashtable();
		private const string tagView = "view";
		private const string attId = "id";

		public ViewFactory( IWorkbench workbench, IViewRegistry reg ) 
		{
			Util.Assert.IsNotNull(workbench);
			this.workbench = workbench;
			Util.Assert.IsNotNull(reg);
			viewRegistry = reg;
		}

		/// <summary>
		/// Creates a view based on its type. Views created this way can be located in a layout with 
		/// its numeric identifier.
		/// </summary>
		/// <param name="viewType">The view type to be created and initialized.</param>
		public IView CreateView( Type viewType ) 
		{
			// An unknown type yields no descriptor and is reported as a CoreException rather than
			// a null view.
			IViewDescriptor desc = viewRegistry.Find(viewType);

			if (desc == null)
				throw new CoreException(new Status(StatusSeverities.Error, "LANRITEC.GUI", 0, 
					"Could not create view (type):" + viewType.FullName, null));

			return CreateView(desc);
		}

		/// <summary>
		/// Creates views based on the view unique identifier.
		/// </summary>
		/// <param name="viewId">The view identifier.</param>
		public IView CreateView( String viewId ) 
		{
			IViewDescriptor desc = viewRegistry.Find(viewId);

			if (desc == null)
				throw new CoreException(new Status(StatusSeverities.Error, "LANRITEC.GUI", 0, 
					"Could not create view (id): " + viewId, null));

			return CreateView(desc);
		}

		/// <summary>
		/// Creates a view based on its description. 
		/// </summary>
		/// <param name="desc">The view descriptor</param>
		public IView CreateView( IViewDescriptor desc ) 
		{
			Util.Assert.IsNotNull(desc);

			// The memento is looked up before the cache check but only used when a new instance is
			// built.
			IView view = descToView[desc] as IView;
			XmlElement memento = mementoTable[desc.Identifier] as XmlElement;

			// check for an existing invisible instance
			if (view != null) 
			{
				return view;
			}

			view = desc.CreateView();

			if (view == null)
				throw new CoreException(new Status(StatusSeverities.Error, "LANRITEC.GUI", 0, 
					"Could not create the view (id): " + desc.Identifier, null));

			// Initialize it
			try {
				Util.Assert.IsNotNull(view);
				ViewSite site = new ViewSite(view, workbench.WorkbenchLayout, desc);
			
				// Init receives the restored memento, or null when no state was saved for this
				// identifier.
				view.Init(site, memento);
				
				Util.Assert.IsNotNull(view.Site as ViewSite);
			} 
			catch (Exception e) 
			{
				// A view that failed to initialize is torn down and never cached, so a later call
				// tries a fresh instance.
				DestroyView( desc, view );
				throw new CoreException(new Status(StatusSeverities.Error,"LANRITEC.GUI", 0, 
					"Could not initialize view (id): " + desc.Identifier, e ));
			}

			// Caching happens only after Init succeeded.
			descToView[desc] = view;

			return view;
		}

		/// <summary>
		/// Stores the current state of the layout to a memento. Each view will have the
		/// chance to store its state to the memento as well.
		/// </summary>
		public IStatus SaveState(XmlElement memento) 
		{
			MultiStatus result = new MultiStatus("LANRITEC.GUI", 0, "Saving views problems", null);

			IViewDescriptor[] views = viewRegistry.Views;

			foreach (IViewDescriptor view in views) 
			{
				// Only views already instantiated can write fresh state; others fall through to
				// the stored memento.
				IView v = GetView( view );

				if( v != null )
				{
					try 
					{
						XmlElement viewMemento = memento.OwnerDocument.CreateElement(tagView);
						viewMemento.SetAttribute(attId, view.Identifier);
						v.SaveState(viewMemento);
						memento.AppendChild(viewMemento);
					} 
					catch (Exception e) 
					{
						Status status = new Status(StatusSeverities.Error, "LANRITEC.GUI", 0, 
							"Couldn't save view (id):" + v.Site.Identifier, e);

						GUIPlugin.Log(status);
						// One failing view is logged and collected while the remaining views are
						// still saved.
						result.Add(status);
					}
				}
				else
				{
					// Views never opened this session keep their previously restored state, so it
					// survives another save and load cycle.
					XmlElement viewMemento = mementoTable[view.Identifier] as XmlElement;
					if( memento != null && viewMemento != null )
					{
						try
						{
							// The stored element belongs to the earlier document and must be
							// imported before it can be appended here.
							XmlNode n = memento.OwnerDocument.ImportNode( viewMemento, true );
							memento.AppendChild( n );
						}
						catch( Exception ) {}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Restores the state of the layout based on a memento. The memento will only contain 
		/// instructions to instantiate views rather than the actual view instances.
		/// </summary>
		public void RestoreState(XmlElement memento) 
		{
			if (memento == null)
				return;

			XmlNodeList views = memento.GetElementsByTagName( tagView );

			// Only elements with a non-empty id are kept; a duplicate id overwrites the earlier
			// one, so the last one wins.
			foreach( XmlElement view in views )
			{
				String id = view.GetAttribute(attId);

				if( id != null && id != String.Empty )
					mementoTable[id] = view;
			}
		}

		/// <summary>
		/// Returns if a view with the given type has been already created, false otherwise.
		/// </summary>
		/// <param name="viewType">The view type to search.</param>
		public bool IsView(Type viewType) 
		{
			Util.Assert.IsNotNull(viewType);
			IViewDescriptor desc = viewRegistry.Find(viewType);
			return IsView(desc);
		}

		/// <summary>
		/// Returns if a view with the given identifier has been already created, false otherwise.
		/// </summary>
		/// <param name="viewId">The view identifier to search.</param>
		public bool IsView(String viewId) 
		{
			Util.Assert.IsNotNull(viewId);
			IViewDescriptor desc = viewRegistry.Find(viewId);
			return IsView(desc);
		}

		/// <summary>
		/// Returns if a view with a given description has been already created, false otherwise.
		/// </summary>
		/// <param name="desc">The view description to search</param>
		public bool IsView(IViewDescriptor desc) 
		{
			// An unregistered type or identifier gives a null descriptor and therefore false.
			if (desc != null && descToView[desc] as IView != null)
				return true;

			return false;
		}

		/// <summary>
		/// Returns the view with the given view type. If none exists then null is returned.
		/// </summary>
		/// <param name="viewType">The view type to search for.</param>
		public IView GetView(Type viewType) 
		{
			Util.Assert.IsNotNull(viewType);
			IViewDescriptor desc = viewRegistry.Find(viewType);
			return GetView(desc);
		}

		/// <summary>
		/// Returns the view with the given view identifier. If none exists then null is returned.
		/// </summary>
		/// <param name="viewId">The view identifier to search for.</param>
		public IView GetView(String viewId) 
		{
			Util.Assert.IsNotNull(viewId);
			IViewDescriptor desc = viewRegistry.Find(viewId);
			return GetView(desc);
		}

		/// <summary>
		/// Returns the view with the given description. If none exists then null is returned.
		/// </summary>
		/// <param name="desc">The view description to search for.</param>
		public IView GetView(IViewDescriptor desc) 
		{
			if (desc != null)
				return descToView[desc] as IView;

			return null;
		}

		/// <summary>
		/// Returns all instantiated views.
		/// </summary>
		public IView[] GetViews() 
		{
			IView[] arr = new IView[descToView.Count];
			descToView.Values.CopyTo(arr, 0);
			return arr;
		}

		public void DestroyView(IViewDescriptor desc, IView view) 
		{
			// Requires a view whose Site is a ViewSite, as set up in CreateView.
			ViewSite vs = view.Site as ViewSite;
			vs.Dispose();
			descToView.Remove(desc);
		}

		public virtual void Dispose() 
		{
			// Only views that are both registered and instantiated are destroyed.
			IViewDescriptor[] views = viewRegistry.Views;

			foreach (IViewDescriptor view in views ) 
			{
				IView v = GetView( view );

				if( v != null )
					DestroyView( view, v );
			}
		}
	}
}
