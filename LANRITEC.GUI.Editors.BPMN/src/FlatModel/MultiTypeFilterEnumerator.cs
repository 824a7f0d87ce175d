/*
 * Provides enumerators that filter a process object's children by type, and one that maps
 * enumerated model objects to their drawing adapters. The type filters install a skip delegate on
 * the FilterEnumerator base. MultiTypeFilterEnumerator skips anything that is not an instance of a
 * listed type. MultiNotTypeFilterEnumerator replaces that delegate with its inverse, so listed
 * types are skipped instead. DrawingAdapterEnumerator wraps another enumerator and passes over
 * items that have no child adapter under the resolved parent.
 */
using System;

using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.GUI.Editors.BPMN.FlatModel
{
  /// <summary>
  /// An enumerator specialized to filter types from a BPObject.  
  /// </summary>
  
  public class MultiTypeFilterEnumerator : FilterEnumerator
	{
		protected Type[] filterTypes;

		public MultiTypeFilterEnumerator(BPObject parent, Type[] filterTypes)
			:this(new ProcessChildrenEnumerator(parent), filterTypes)
		{ }

		public MultiTypeFilterEnumerator(ChildrenEnumerator child, params Type[] filterTypes) : base(child)
		{
			// The subclass constructor runs after this one and replaces this delegate with its
			// own.
			SkipDelegate = new ChildrenEnumeratorSkipDelegate(SkipNotTypes);
			this.filterTypes = filterTypes;
		}

		protected bool SkipNotTypes(object current)
		{
			bool isType = false;
			// Stops at the first match; IsInstanceOfType also accepts subclasses and interface
			// implementations. An empty filter list matches nothing, so every item is skipped.
			for(int i=0, length=filterTypes.Length; !isType && i < length; i++)
				isType = filterTypes[i].IsInstanceOfType(current);
			return !isType;
		}

		public virtual Type[] FilterTypes
		{
			get { return filterTypes; }
			// The skip delegate reads the field on each call, so a new array takes effect for the
			// items enumerated after it is set.
			set { filterTypes = value; }
		}
	}


  /// <summary>
  /// An enumerator specialized to filter types from a BPObject, that excludes types.  
  /// </summary>
  
  public class MultiNotTypeFilterEnumerator : MultiTypeFilterEnumerator
	{
		public MultiNotTypeFilterEnumerator(BPObject parent, Type[] filterTypes)
			:this(new ProcessChildrenEnumerator(parent), filterTypes)
		{ }

		public MultiNotTypeFilterEnumerator(ChildrenEnumerator child, Type[] filterTypes) 
			: base(child, filterTypes)
		{
			SkipDelegate = new ChildrenEnumeratorSkipDelegate(SkipTypes);
		}

		protected bool SkipTypes(object current)
		{
			// Exact inverse: with an empty filter list nothing is skipped.
			return !SkipNotTypes(current);
		}
	}

  /// <summary>
  /// An enumerator for children of an IDrawingAdapter
  /// </summary>
  
  public class DrawingAdapterEnumerator : System.Collections.IEnumerator
  {
    private System.Collections.IEnumerator enumerator;
    private IParentDrawingAdapter parentAdapter;

    public DrawingAdapterEnumerator(IDrawingAdapter targetAdapter, System.Collections.IEnumerator preOrderEnumerator)
    {
      Util.Assert.IsNotNull(targetAdapter);
      Util.Assert.IsNotNull(preOrderEnumerator);

      enumerator = preOrderEnumerator;
      // A target that is itself a parent adapter resolves children under itself; any other target
      // uses its own parent.
      parentAdapter = targetAdapter is IParentDrawingAdapter ? 
        (IParentDrawingAdapter)targetAdapter : targetAdapter.Parent;
    }
    
    public void Reset()
    {
      enumerator.Reset();
    }
    
    public object Current
    {
      // Looked up anew on each access; the underlying items must be BPD_Object, and the value is
      // null when there is no parent adapter.
      get { return ((parentAdapter != null) ? parentAdapter.GetChild((BPD_Object)enumerator.Current) : null); }
    }
    
    public bool MoveNext()
    {
      bool retVal = false;
      bool skip;

      // Advances until an item has an adapter or the inner enumerator runs out. With a null
      // parentAdapter, Current is always null, so every item is skipped and MoveNext returns
      // false.
      do skip = ((retVal = enumerator.MoveNext()) && Current == null);
      while (skip);
      
      return retVal;
    }
  }



}
