using System;
using System.Collections;

using LANRITEC.GUI;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.GUI.Controls.BPMN;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	/// <summary>
	/// Use this implementation if you are explicitly implementing IParentDrawingAdapter.
	/// Otherwise, your DrawingAdapter would need to include implementation code almost identical
	/// to what is found in ParentDrawingAdapterDeDaImpl.
	/// </summary>
	public class ParentDrawingAdapterDeDaImpl
	{
		/// <summary>
		/// Use this implementation if you are explicitly implementing IParentDrawingAdapter.
		/// Otherwise, your DrawingAdapter would need to include implementation code almost identical
		/// to what is found in ParentDrawingAdapterDeDaImpl.
		/// </summary>
		/// <remarks>
		/// Explicit implementation of IParentDrawingAdapter mimics multiple inheritance -- the
		/// class ParentDrawingAdapterDeDaImpl provides the implementation code common to
		/// implementors of the IParentDrawingAdapter interface.
		/// 
		/// Explicit method implementation calls many of these member functions by forwarding to an instance member:
		/// 	void IParentDrawingAdapter.Method(arguments...)
		///		{
		///			impl.Method(arguments...);
		///		}
		/// </remarks>
		public ParentDrawingAdapterDeDaImpl(IParentDrawingAdapter impl, bool expanded)
		{
			this.impl = impl;
			this.children = new ArrayList();
			this.expanded = expanded;
			// Starts dirty so the first Children or GetChild call builds the child list.
			this.modified = true;
		}

		/// <summary>
		/// Controls whether or not this parent drawing adapter provides children.
		/// This is the basis for 'expanding' and 'collapsing' a subprocess.
		/// </summary>
		public bool Expanded
		{
			get { return this.expanded; }
			set {
				if(this.expanded != value)
				{
					this.expanded = value;
					// Runs only on a real change, so setting the same value again never touches
					// child shapes.
					this.SetChildrenInitializedState(this.expanded);
				}
			}
		}

		/// <summary>
		/// This function sets the initialized state of the shapes of all children
		/// of the parent drawing adapter.
		/// </summary>
		/// <param name="initialized"></param>
		public void SetChildrenInitializedState(bool initialized)
		{
			// Once dirty, stays dirty; collapsing never clears it, and expanding marks it dirty.
			this.modified = this.modified? true : initialized;
			this.RefreshChildren();
			// Works on a copy, so setting IsShapeInitialized can change the child list without
			// breaking enumeration.
			ArrayList myChildren = (ArrayList) this.children.Clone();
			IEnumerator e = myChildren.GetEnumerator();

			// first shapes, then connections....
			while(e.MoveNext())
			{
				BaseDeDa ddad = (BaseDeDa) e.Current;
				if(ddad != null && !(ddad is ConnectionDeDa))
					ddad.IsShapeInitialized = initialized;
			}
			// The second pass covers connections, whose shapes depend on the shapes set up in the
			// first pass; shapes are set again here with no further effect.
			e = myChildren.GetEnumerator();
			while(e.MoveNext())
			{
				BaseDeDa ddad = (BaseDeDa) e.Current;
				if(ddad != null)
					ddad.IsShapeInitialized = initialized;
			}
		}


		/// <summary>
		/// Subclasses should report changes to the composition of their child
		/// list -- to insure that the changes are tracked, even if there are no
		/// graphic factors triggering a call to RefreshChildren()
		/// </summary>
		public void SetModified()
		{
			this.modified = true;
		}

		/// <summary>
		/// This function searches through the list of known children of this parent
		/// drawing adapter for a drawing adapter whose target is the supplied
		/// BPD Object.
		/// </summary>
		/// <param name="obj">BPD_Object to search for in the children list</param>
		/// <returns>Matching IDrawingAdapter</returns>
		public IDrawingAdapter LookUpChild(BPD_Object obj)
		{
			// A collapsed parent reports no children, even if an earlier list is still cached.
			if(expanded)
			{
				IEnumerator e = this.children.GetEnumerator();
				while(e.MoveNext())
				{
					IDrawingAdapter da = (IDrawingAdapter) e.Current;
					// Matches by reference to the target object, not by equality.
					if(da.Target == obj)
						return da;
				}
			}
			return null;
		}
		
		/// <summary>
		/// This function is called to refresh the list of children per this parent
		/// drawing adapter. Generally, this function should not be called by
		/// clients -- instead, clients should access the list of children obtained from
		/// calls to the AllChildren property.
		/// </summary>
		public void RefreshChildren()
		{
			// Rebuilds only when dirty and expanded; a collapsed parent keeps its stale list until
			// it is expanded again.
			if(this.modified && this.expanded)
			{
				ArrayList myChildren = BPDUtil.GetChildren(impl.Target, 0);
				// get rid of anybody who has a parent.  that needs to be taken care of somehow else, since 
				// they shouldn't be from the same container

				ArrayList attachedEvents = BPDUtil.GetBoundaryEvents(impl.Target);
				// Adds the outgoing links of boundary events to the exclusion list, so those links
				// are left out along with the events.
				BPDUtil.CollectOutgoingLinks(impl.Target, attachedEvents);

				ArrayList newChildren = new ArrayList(children.Count);
				foreach(BPD_Object child_obj in myChildren)
				{
					if(!attachedEvents.Contains(child_obj))
					{
						// Children the factory returns null for are dropped silently, so the list
						// can be shorter than the model's child list.
						IDrawingAdapter da = DrawingAdapterFactory.Instance.GetDrawingAdapter(child_obj, this.impl);
						if(da != null)
							newChildren.Add(da);

					}
				}
				// Replaces the list instead of editing it, so copies held by callers stay
				// consistent.
				this.children = newChildren;
				this.modified = false;

			}
		}
		
		/// <summary>
		/// This function retreives the DrawingAdapter which is associated with the
		/// supplied BPD_Object -- if the drawing adapter is a child of this parent
		/// drawing adapter.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public IDrawingAdapter GetChild(BPD_Object obj)
		{
			if(!expanded || obj == null)
				return null;

			// The factory's cache is tried first; a full rebuild happens only on a miss.
			IDrawingAdapter child = DrawingAdapterFactory.Instance.FindDrawingAdapter(obj, impl);
			if(child == null)
			{
				// This check always passes, because collapsed parents already returned above.
				if (this.expanded)
					this.modified = true;
				this.RefreshChildren();
				child = this.LookUpChild(obj);
			}
			return child;
		}
		
		/// <summary>
		/// This method will return an array of the immediate children of this
		/// parent drawing adapter
		/// </summary>
		public IDrawingAdapter[] Children
		{
			get 
			{
				if(this.modified && this.expanded)
					this.RefreshChildren();
				// Collapsed parents return the shared empty array, so callers must not write into
				// it.
				return this.expanded?
					(IDrawingAdapter[]) children.ToArray(typeof(IDrawingAdapter)):
					(IDrawingAdapter[]) EmptyChildren;
				
			}
		}
		
		/// <summary>
		/// This method will return an array of all children, immediate or nested
		/// within the nest drawing adapters
		/// </summary>
		public IDrawingAdapter[] AllChildren
		{
			get 
			{
				// Walks breadth first: immediate children come first, then each nested level in
				// queue order.
				ArrayList allChildren = new ArrayList(this.Children);
				Queue queue = new Queue();
				
				foreach(object child in allChildren)
					if(child is IParentDrawingAdapter)
						queue.Enqueue(child);
				
				while(queue.Count > 0)
				{
					IParentDrawingAdapter parentalChild = (IParentDrawingAdapter) queue.Dequeue();
					// Each nested parent applies its own expanded state, so collapsed subprocesses
					// add nothing.
					IDrawingAdapter[] grandchildren = parentalChild.Children;
					allChildren.AddRange(grandchildren);
					for(int i = 0, n = grandchildren.Length; i < n; i++)
						if(grandchildren[i] is IParentDrawingAdapter)
							queue.Enqueue(grandchildren[i]);
					
				}
				return (IDrawingAdapter[]) allChildren.ToArray(typeof(IDrawingAdapter));
			}
		}

		/// <summary>
		/// Since this class is based on the Explicitly Implemented Delegation Pattern,
		/// the owning parent drawing adapter is stored in and implementation data
		/// </summary>
		private IParentDrawingAdapter impl;

		/// <summary>
		/// Since this class is based on the Explicitly Implemented Delegation Pattern,
		/// the list of children of the parent drawing adapter must be stored in and implementation data.
		/// </summary>
		private ArrayList children;
		
		/// <summary>
		/// Since this class is based on the Explicitly Implemented Delegation Pattern,
		/// lazy evaluation of this parent drawing adapter's children are stored in an implementation data.
		/// </summary>
		private bool expanded;
		private bool modified;

		/// <summary>
		/// Shared zero-length array, used instead of allocating a new one on every collapsed read.
		/// </summary>
		static public readonly IDrawingAdapter[] EmptyChildren = new IDrawingAdapter[0];
	}
}
