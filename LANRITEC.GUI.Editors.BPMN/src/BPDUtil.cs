using System;
using System.Collections;
using System.Text;

using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Model;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI.Editors.BPMN
{
  /// <summary>
  /// Utilitis regarding BPD diagrams.
  /// </summary>
  public class BPDUtil
  {
    /// <summary>
    /// Empty parent array.
    /// </summary>
    public readonly static IParentDrawingAdapter[] ParentsEmpty = new IParentDrawingAdapter[0];

    #region Filtering
    #region FilterByType
    /// <summary>
    /// Filters the collection by a type.
    /// </summary>
    /// <param name="collection">The collection to filter.</param>
    /// <param name="type">to filter with.</param>
    public static ArrayList FilterByType(ICollection collection, Type type)
    {
      // The count is only a starting capacity. Elements keep their input order, and null elements
      // are always dropped.
      ArrayList filtered = new ArrayList (collection.Count);
      IEnumerator enumerator = collection.GetEnumerator();
      while (enumerator.MoveNext()) {
        object obj = enumerator.Current;
        if (type.IsInstanceOfType(obj)) filtered.Add(obj);
      }
      return filtered;
    }
    #endregion
    #endregion

    #region BPD Adapters
    #region Load adapters
    /// <summary>
    /// Loads adapters.
    /// <para>Connection Deda. is loaded after all other adapeters has been instansiated.</para>
    /// </summary>
    /// <param name="adapters">The adapters to be loaded.</param>
    public static void LoadAdapters(ICollection adapters)
    {
      ArrayList connections = new ArrayList ();

      // Connection adapters are loaded last, so the shape adapters at both of their ends already
      // exist when the connections attach to them.
      foreach (IDeDa deda in adapters) {
        if (deda is ConnectionDeDa) //load connections after so that they can connect
          connections.Add (deda);
        else
          deda.Load ();
      }
      foreach (IDeDa deda in connections) {
        deda.Load ();
      }
    }
    #endregion
    #endregion

    #region BPD files
    #region GetModelEditor
    /// <summary>
    /// Gets the model editor if there is one opened else returns null.
    /// </summary>
    /// <param name="diagram">The BPD diagram.</param>
    /// <returns>The model editor or null.</returns>
    public static IEditor GetModelEditor(BPD_Diagram diagram)
    {
      IAdaptable adaptable = diagram;
      IWorkbenchAdapter wba;

      // The walk climbs the workbench parents until it reaches the file holding the diagram. It
      // stops with null as soon as a level provides no workbench adapter.
      while (adaptable != null && (! (adaptable is IFile))) {
        wba = (IWorkbenchAdapter) adaptable.GetAdapter (typeof (IWorkbenchAdapter));
        adaptable = (wba == null) ? null : wba.GetParent (adaptable) as IAdaptable;
      }

      if (adaptable != null) {
        IFile file = (IFile) adaptable;
        FileEditorInput input = new FileEditorInput (file);
        // The editor is looked up by a new input wrapping the file. This returns the editor
        // already open for that file, or null if none is.
        return GUIPlugin.Workbench.WorkbenchLayout.GetEditor (input);
      }
      else {
        return null;
      }
    }
    #endregion
    #endregion

    #region Drawing adapter parents
    #region GetDirectDrawingParents
    /// <summary>
    /// Gets the direct drawing parents of an object.
    /// </summary>
    /// <remarks>
    /// Direct means the first available parent adapter where the object is present.
    /// </remarks>
    /// <param name="obj">The object.</param>
    /// <returns></returns>
    public static IParentDrawingAdapter[] GetDirectDrawingParents( BPD_Object obj)
    {
      // Null input gives the shared empty array rather than an exception.
      if (obj == null)
        return ParentsEmpty;
     
      ArrayList parents  = new ArrayList();
      BPD_Object curObj = obj;
      BPD_Object parentObj = curObj.Parent as BPD_Object;
      bool found = false;

      // The search climbs the model parents until it reaches a parent whose adapters count as
      // direct parents. If the object is not a direct drawing child of that parent, the adapters
      // found there are discarded and the climb goes on from that parent.
      while (!found && parentObj != null) {
        IDrawingAdapter[] adapters = DrawingAdapterFactory.Instance.QueryDrawingAdapters (parentObj);
        foreach (IDrawingAdapter adapter in adapters) {
          if (adapter is IParentDrawingAdapter)
            parents.Add (adapter);
        }

        //is direct means that there is no drawing adapter with model in between
        if (parents.Count > 0) {
          found = true;
          // A connection or a boundary event inside a sub-process is not drawn by the sub-process
          // itself. So for such objects the search has to go further up.
          if (! IsDirectDrawingChild (curObj, parentObj)) {
            parents.Clear();
            found = false;
          }
        }
        
        curObj = parentObj;
        parentObj = curObj.Parent as BPD_Object;
      }

      // ParentsEmpty is returned rather than a new empty array, so callers can rely on the result
      // never being null.
      return parents.Count > 0 ? (IParentDrawingAdapter[]) parents.ToArray (typeof (IParentDrawingAdapter)) : ParentsEmpty;
    }
    #endregion
    
    #region GetDirectDrawingParents
    /// <summary>
    /// Gets the direct drawing parents for an bpd object with respect to the super parent
    /// </summary>
    /// <param name="obj">The object for which to get the parents.</param>
    /// <param name="superParent">The super parent.</param>
    /// <param name="expandedOnly">True if only expanded rxpanded parents should be returned.</param>
    /// <returns></returns>
    public static IParentDrawingAdapter[] GetDirectDrawingParents( BPD_Object obj , IParentDrawingAdapter superParent , bool expandedOnly )
    {
      IParentDrawingAdapter[] parents = GetDirectDrawingParents (obj);

      if (parents.Length > 0) {
        ArrayList list = new ArrayList();
	      for (int i=0, n = parents.Length; i < n; i++) {
          IParentDrawingAdapter parent = parents[i];
	        // A parent is kept only if it is expanded and is either the super parent itself or
	        // lies below it with every ancestor in between expanded. The expandedOnly argument is
	        // not consulted here.
	        if (IsExpanded (parent) && (IsDrawingSuccessor (parent, superParent, true) || parent.Equals (superParent)))
            list.Add (parent);
	      }
        return list.Count > 0 ? (IParentDrawingAdapter[]) list.ToArray (typeof (IParentDrawingAdapter)) : ParentsEmpty;
      }
      else {
        return ParentsEmpty;
      }
    }
    #endregion
    
    #region GetExpandedDirectDrawingParent
    /// <summary>
    /// Gets the expanded drawing parent of an object (expanded means that all parents of the drawing parent are expanded (that includes recursive direct parents).
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <returns></returns>
    public static IParentDrawingAdapter GetExpandedDirectDrawingParent(BPD_Object obj)
    {
      IParentDrawingAdapter[] parents = GetDirectDrawingParents(obj);
      for (int i=0, n = parents.Length; i < n; i++) {
	      IParentDrawingAdapter adapter = parents[i];
	      // The first expanded parent in the order GetDirectDrawingParents returns them wins.
	      if (IsExpanded(adapter))
	        return adapter;
      }
      return null;
    }
    #endregion
    
    #region GetExpandedDirectDrawingParent
    /// <summary>
    /// Gets the expanded direct drawing parent for an bpd object with respect to the super parent
    /// </summary>
    /// <param name="obj">The object for which to get the parent.</param>
    /// <param name="superParent">The super parent.</param>
    /// <returns></returns>
    public static IParentDrawingAdapter GetExpandedDirectDrawingParent(BPD_Object obj , IParentDrawingAdapter superParent)
    {
      IParentDrawingAdapter[] parents = GetDirectDrawingParents (obj);
      for (int i = 0, n = parents.Length; i < n; i++) {
	      IParentDrawingAdapter parent = parents[i];
        //is a successor -> true or is the same as super parent
	      if (IsExpanded (parent) && (IsDrawingSuccessor (parent, superParent, true) || parent.Equals (superParent)))
	        return parent;
      }
      return null;
    }
    #endregion
    #endregion

    #region Bpd Adapters
    #region GetBPDParentAdapter
    /// <summary>
    /// Retrieves the parent adapter for the child adapter and adds drawing adapter for the diagram for top level objects.
    /// </summary>
    /// <param name="childAdapter">The adapter of the child to get the parent adapter for.</param>
    /// <returns>The parent adapter or the diagram drawing adapter in case of top level objects.</returns>
    public static IDrawingAdapter GetBPDParentAdapter(IDrawingAdapter childAdapter)
    {
      IParentDrawingAdapter parentAdapter = childAdapter.Parent;
	    // Only the diagram's own adapter may have no parent. It then stands for itself as the
	    // top-level adapter.
	    if (parentAdapter == null) 
	      return (childAdapter is DiagramDeDa) ? childAdapter : null;
	    else {
	      BPD_Object parentObj = childAdapter.Target.Parent as BPD_Object;
	      IDrawingAdapter child = null;
      
	      // The child adapter's model parent may be the parent adapter's target itself or one of
	      // its children. In the second case it is looked up through GetChild.
	      if (parentAdapter.Target == parentObj)
	        child = parentAdapter;
	      else
	        child = parentAdapter.GetChild (parentObj);
	      //adapter is a pool which is not visible so that the parentpool is used
	      if (child.Target != null && child.Target is BPD_Pool) {
	        BPD_Diagram diagram = child.Target.ParentDiagram;         
	        // A pool whose boundary is hidden is not drawn, so its own parent adapter is returned
	        // in its place.
	        if (! ((BPD_Pool) child.Target).BoundaryVisible)
	          child = child.Parent;
	      } 

	      return child;
	    }
    }
    #endregion
    #endregion

    #region ID path
    /// <summary>
    /// Retrieves the ID path from a BP object instance.
    /// </summary>
    /// <param name="obj">The BP object.</param>
    /// <returns>The path or null.</returns>
    public static IPath GetIdPathFromBPObject(BPObject obj)
    {
      StringBuilder builder = new StringBuilder ();
	    while (obj != null) {
	      // Building from the leaf upwards with Insert(0, ...) puts the root first. A diagram "D"
	      // holding a task "T" gives "D/T/", and every segment, including the last, ends with '/'.
	      builder.Insert (0, obj.ID + '/');
	      obj = obj.Parent;
	    }
	    return new Path (builder.ToString());
    }
    #endregion    

    #region Children adapters
    #region CollectTopMostBPObjects
    /// <summary>
    /// Collects the top most BPD objects.
    /// </summary>
    /// <param name="bpList">The array list with bpd objects.</param>
    /// <returns>The ArrayList containg the children.</returns>
    public static ArrayList CollectTopMostBPObjects(ArrayList bpList)
    {
	    int curIndex, nestIndex;

	    int size = bpList.Count;
 
      IPath[] paths = new IPath[size];
      Array.Clear (paths, 0, size);
      bool[] toRemove = new bool[size];
      Array.Clear (toRemove, 0, size);
	
      // Each pair is compared once in both directions, so the outer loop can stop one element
      // early. With zero or one element nothing is compared and every element is kept.
      for (curIndex = 0; curIndex < size - 1; curIndex++) {
        // Paths are computed lazily and cached per index, so each object's parent chain is walked
        // at most once.
        IPath curPath = paths[curIndex];
        if (curPath == null) {
          paths[curIndex] = curPath = GetIdPathFromBPObject (bpList[curIndex] as BPObject);
        }
        for (nestIndex = curIndex + 1; nestIndex < size; nestIndex++){
          IPath nestPath = paths[nestIndex];
          if (nestPath == null) {
            paths[nestIndex] = nestPath = GetIdPathFromBPObject (bpList[nestIndex] as BPObject);
          }
          // A path that starts with another path lies below it. For example, "D/P/" is a prefix of
          // "D/P/T/", so the object with "D/P/T/" is dropped and only the outermost object of each
          // branch is returned.
          if (curPath.IsPrefixOf (nestPath))
            toRemove[nestIndex] = true;
          if (nestPath.IsPrefixOf (curPath))
            toRemove[curIndex] = true;
        }
      }

      ArrayList newBPList = new ArrayList ();
      for (curIndex = 0; curIndex < size; curIndex++)
        if (! toRemove[curIndex])
          newBPList.Add (bpList[curIndex]);
      return newBPList;
    }
    #endregion

    #region IsDrawingSuccessor
    /// <summary>
    /// Determines whether the child is a drawing successor of the super parent.
    /// </summary>
    /// <param name="child">The child adapter.</param>
    /// <param name="superParent">The super parent.</param>
    /// <param name="checkExpanded">true if must be expanded.</param>
    /// <returns>true if drawing successor.</returns>
    public static bool IsDrawingSuccessor( IDrawingAdapter child , IParentDrawingAdapter superParent , bool checkExpanded )
    {
	    // A super parent is not its own successor. That case is checked separately by the callers.
	    if (superParent.Equals(child)) //reference so can compare strictly
	      return false;

	    for (IParentDrawingAdapter up = child.Parent; up != null ; up = up.Parent) {
	      // Meeting a collapsed ancestor before the super parent ends the search with false when
	      // expansion is required.
	      if (checkExpanded && !IsExpanded(up))
	        return false;
	      if (superParent.Equals (up))
          return true;
	    }
	    return false;
    }
    #endregion

    #region IsExpanded
    /// <summary>
    /// Returns if the drawing paretn is expanded or not.
    /// </summary>
    /// <param name="parentAdapter">The parent adapter.</param>
    /// <returns></returns>
    public static bool IsExpanded( IParentDrawingAdapter parentAdapter ) 
    {
	    bool isExpanded= false;
	    // A null adapter counts as collapsed. Any parent adapter that is not a sub-process adapter
	    // counts as always expanded.
	    if (parentAdapter != null) {
	      if (parentAdapter is SubProcessDeDa)
	        isExpanded= ((SubProcessDeDa) parentAdapter).IsExpanded;
	      else
	        isExpanded= true;
	    }
	    return isExpanded;
    }
    #endregion
    #endregion

    #region IS bpd objects
    #region IsBoundaryEvent
    /// <summary>
    /// Checks if the object is a Boundary event.
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <returns></returns>
    public static bool IsBoundaryEvent(object obj)
    {
      // Anything that is not an event gives false, including null.
      return IsBoundaryEvent(obj as BPD_Event);
    }

    /// <summary>
    /// Checks if the object is a Boundary event.
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <returns></returns>
    public static bool IsBoundaryEvent(BPD_Object obj)
    {
      BPD_Event evt = obj as BPD_Event;
      return evt != null && evt.IsBoundaryEvent;
    }
    #endregion
    
    #region IsLink
    /// <summary>
    /// Checks if the object is a link.
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <returns></returns>
    public static bool IsLink(BPD_Object obj)
    {
      return (obj != null && obj is BPD_Connection);
    }
    #endregion
    #endregion

    #region DrawingAdapter getters
    #region IsDirectChild
    /// <summary>
    /// Checks if child object is a drawing child of the its parent, or the object is a drawing parent child
    /// </summary>
    /// <param name="obj">The object to check.</param>
    /// <returns></returns>
    public static bool IsDirectDrawingChild (BPD_Object obj)
    {
      // The object must not be null. Its parent is cast to a BPD object, so a parent of any other
      // type throws.
      return IsDirectDrawingChild (obj, (BPD_Object)obj.Parent);
    }    

    /// <summary>
    /// Checks if child object is a drawing child of the parent, or the object is a drawing parent child.
    /// </summary>
    /// <param name="child">The child object to check.</param>
    /// <param name="parent">The parent object to check.</param>
    /// <returns></returns>
    public static bool IsDirectDrawingChild (BPD_Object child, BPD_Object parent)
    {
      if (parent == null || child == null)
        return false;
      // Everything placed directly in a diagram is drawn by the diagram. Other parent types are
      // never treated as drawing parents.
      if (parent is BPD_Diagram) 
        return true;
      else if (parent is BPD_SubProcess) {
        if (child is BPD_Connection)
          return false;
        if (child is BPD_Event && ((BPD_Event) child).IsBoundaryEvent)
          return false;

        return true;
      }
      else
        return false;
    }
    #endregion    

    #region IsShape
    /// <summary>
    /// Checks if the drawing adapter is a shape.
    /// </summary>
    /// <param name="drawingAdapter">The drawing adapter to check.</param>
    /// <returns></returns>
    public static bool IsShape(IDrawingAdapter drawingAdapter)
    {
      // The adapter must not be null, since its target is read without a check.
      return IsShape(drawingAdapter.Target);
    }

    /// <summary>
    /// Shapes types.
    /// </summary>
    public static Type[] IsShape_ShapeTypes = new Type[] { 
                typeof (BPD_Activity) , 
                typeof (BPD_Connection) , 
                typeof (BPD_Event) ,
                typeof (BPD_Gateway) , 
                typeof (BPD_Grouping) ,
                typeof (BPD_Artifact) };

    /// <summary>
    /// Checks if the bpd object is a shape.
    /// </summary>
    /// <param name="o">The BPD Object to check.</param>
    /// <returns></returns>
    public static bool IsShape(BPD_Object o)
    {
      // Only the listed model types count as shapes. A null object matches none of them and gives
      // false.
      for (int i=0, n=IsShape_ShapeTypes.Length; i < n; i++) {
	      if (IsShape_ShapeTypes[i].IsInstanceOfType (o))
          return true;
	    }
	    return false;
    }
    #endregion      
    
    #region GetDrawingAdapter(s)
    /// <summary>
    /// Gets the drawing Adapters for all objects in order of the collection. If a certain object has no adapter, null is put in
    /// that array class.
    /// </summary>
    /// <param name="objects">The objects for which to get the drawing adapters.</param>
    /// <param name="superParent">The parent adapter to get them from.</param>
    /// <returns></returns>
    public static IDrawingAdapter[] GetDrawingAdapters(ICollection objects , IParentDrawingAdapter superParent)
    {	
      return GetDrawingAdapters (objects.GetEnumerator(), superParent);
    }

    /// <summary>
    /// Gets the drawing Adapters for all objects in order of the collection. If a certain object has no adapter, null is put in
    /// that class.
    /// </summary>
    /// <param name="enumerator">The enumerator associated with the collection in which are the objects for which to get the adapters.</param>
    /// <param name="superParent">The parent adapter to get them from.</param>
    /// <returns>The drawing adapters.</returns>	
    public static IDrawingAdapter[] GetDrawingAdapters(IEnumerator enumerator , IParentDrawingAdapter superParent)
    {	
      // Each object ID is mapped to its position in the input. Entries that are not BPD objects
      // still take up a slot, which keeps the result aligned with the input. If an ID occurs
      // twice, only the later position gets an adapter.
      Hashtable ids = new Hashtable ();

      int size = 0;
      //get indexes by id
      while (enumerator.MoveNext()) {
        BPD_Object child = enumerator.Current as BPD_Object;
        if (child != null)
          ids[child.ID] = size;
        ++size;
      }
    
      IDrawingAdapter[] childAdapters = new IDrawingAdapter[size];
	    // Only adapters of the super parent's AllChildren are matched. Input objects without such
	    // an adapter stay null in the result.
	    IDrawingAdapter[] adapters = superParent.AllChildren;
	
      //iterate over the children to set the connections
	    for (int i=0, n = adapters.Length; i < n; i++) {
	      string bpId = adapters[i].Target.ID;
        if (ids.ContainsKey (bpId))
	        childAdapters[(int) ids[bpId]] = adapters[i];
	    }
	    
	    return childAdapters;
    }

    /// <summary>
    /// Gets all filtered drawing adapters of a certain type.
    /// </summary>
    /// <param name="enumerator"></param>
    /// <param name="superParent"></param>
    /// <param name="adapterType"></param>
    /// <returns></returns>
    public static ArrayList GetDrawingAdapters(IEnumerator enumerator , IParentDrawingAdapter superParent , Type adapterType)
    {
      return FilterByType (GetDrawingAdapters(enumerator , superParent), adapterType);
    }
    #endregion
    #endregion

    #region Children adapters
    #region CollectChildrenAdapters (BPD_Object obj , ... with diagram adapter as the super parent
    /// <summary>
    /// Collects the children adapters for an BPD_Object. With BPD_Diagram Adapter as super parent.
    /// </summary>
    /// <param name="obj">The BPD object to collect the children for.</param>
    /// <param name="adapterType">The type of the adapters to return.</param>
    /// <param name="adapters">The child adapters collected.</param>
    /// <param name="subProcessLevel">The sub process level to search to.</param>
    public static void CollectChildrenAdapters( BPD_Object obj , Type adapterType , ArrayList adapters , int subProcessLevel)
    {
      IParentDrawingAdapter[] parentAdapters = GetDirectDrawingParents (obj);
	    for (int i = 0, n=parentAdapters.Length; i < n; i++) {
	      // Each direct parent adapter may hold its own adapter for the object, and the children
	      // of each one are collected into the same list.
	      IDrawingAdapter adapter = parentAdapters[i].GetChild (obj);
	      if (adapter != null) 
	        CollectChildrenAdapters (adapter, adapterType, adapters, subProcessLevel);
	    }
    }
    #endregion

    #region CollectChildrenAdapters (BPD_Object obj , ...
    /// <summary>
    /// Collects the children adapters for an BPD_Object. 
    /// </summary>
    /// <param name="obj">The BPD object to collect the children for.</param>
    /// <param name="superParent">The super parent adapter to collect for.</param>
    /// <param name="expandedParents">True if only expanded parent should be collected.</param>
    /// <param name="adapterType">The type of the adapters to return.</param>
    /// <param name="adapters">The child adapters collected.</param>
    /// <param name="subProcessLevel">The subprocess level to search to.</param>
    public static void CollectChildrenAdapters( BPD_Object obj , IParentDrawingAdapter superParent , bool expandedParents , Type adapterType , ArrayList adapters , int subProcessLevel)
    {
      IParentDrawingAdapter[] parentAdapters = GetDirectDrawingParents (obj , superParent , expandedParents);
	    for (int i = 0, n = parentAdapters.Length; i < n; i++) {
	      IDrawingAdapter adapter = parentAdapters[i].GetChild (obj);
	      if (adapter != null) 
	        CollectChildrenAdapters (adapter, adapterType, adapters , subProcessLevel);
	    }
      //full child search super parent als parent
      if (parentAdapters.Length == 0 && obj is BPD_Diagram && obj.Equals (superParent.Target)) {
       //for diagram collect children only
        CollectChildrenAdapters ((IDrawingAdapter) superParent, adapterType, adapters, subProcessLevel) ;        
      }  
    }
    #endregion

    #region GetChildrenAdapters (BPD_Object obj ...
    /// <summary>
    /// Collects the children adapters (of type IDrawingAdapter )for an BPD_Object and full sub process level.
    /// </summary>
    /// <param name="obj">The BPD object to collect the children for.</param>
    /// <returns>The list of children adapters.</returns>
    public static ArrayList GetChildrenAdapters (BPD_Object obj)
    {
      return GetChildrenAdapters(obj, typeof(IDrawingAdapter), int.MaxValue);
    }

    /// <summary>
    /// Collects the children adapters for an BPD_Object and full sub process level. 
    /// </summary>
    /// <param name="obj">The BPD object to collect the children for.</param>
    /// <param name="superParent">The super parent to collect them from.</param>
    /// <param name="expandedParents">True if only expanded parents should be collected.</param>
    /// <returns>The list of children adapters.</returns>
    public static ArrayList GetChildrenAdapters(BPD_Object obj, IParentDrawingAdapter superParent, bool expandedParents)
    {
      return GetChildrenAdapters(obj, superParent, expandedParents, typeof(IDrawingAdapter), int.MaxValue);
    }

    /// <summary>
    /// Collects all filtered (type of adapter) children adapters for an BPD_Object and full sub process level.
    /// </summary>
    /// <param name="obj">The BPD object to collect the children for.</param>
    /// <param name="adapterType">The type of the adapters to return the type of IDrawingAdapter for all.</param>
    /// <returns>The list of children adapters.</returns>
    public static ArrayList GetChildrenAdapters (BPD_Object obj , Type adapterType)
    {
      return GetChildrenAdapters (obj , adapterType , int.MaxValue);
    }

    /// <summary>
    /// Collects all filtered (type of adapter) children adapters for an BPD_Object and with respect to the super parent .
    /// </summary>
    /// <param name="obj">The BPD object to collect for.</param>
    /// <param name="superParent">The super parent to collect from.</param>
    /// <param name="expandedParents">True if only expanded parents should be collected.</param>
    /// <param name="adapterType">The type of the children.</param>
    /// <returns></returns>
    public static ArrayList GetChildrenAdapters (BPD_Object obj , IParentDrawingAdapter superParent , bool expandedParents , Type adapterType)
    {
      return GetChildrenAdapters (obj, superParent, expandedParents, adapterType, int.MaxValue);
    }

    /// <summary>
    /// Collects all filtered (type of adapter) children adapters for an BPD_Object and full sub process level.
    /// </summary>
    /// <param name="obj">The BPD object to collect the children for.</param>
    /// <param name="adapterType">The type of the adapters to return the type of IDrawingAdapter for all.</param>
    /// <param name="subProcessLevel">The depth of diving for subprocesses.</param>
    /// <returns>The list of children adapters.</returns>
    public static ArrayList GetChildrenAdapters (BPD_Object obj , Type adapterType , int subProcessLevel)
    {
      ArrayList adapters = new ArrayList ();
      CollectChildrenAdapters (obj, adapterType, adapters, subProcessLevel);
      return adapters;
    }

    /// <summary>
    /// Collects all filtered (type of adapter) children adapters for an BPD_Object and with respect to the super parent .
    /// </summary>
    /// <param name="obj">The BPD object to collect for.</param>
    /// <param name="superParent">The super parent to collect from.</param>
    /// <param name="expandedParents">True if only expanded parents should be collected.</param>
    /// <param name="adapterType">The type of the children.</param>
    /// <param name="subProcessLevel">The depth of diving for subprocesses.</param>
    /// <returns></returns>
    public static ArrayList GetChildrenAdapters (BPD_Object obj , IParentDrawingAdapter superParent , bool expandedParents , Type adapterType , int subProcessLevel)
    {
      ArrayList adapters = new ArrayList ();
      CollectChildrenAdapters (obj, superParent, expandedParents, adapterType, adapters, subProcessLevel);
      return adapters;
    }
    #endregion

    #region CollectChildrenAdapters (IDrawingAdapter adapter , ...
    /// <summary>
    /// Collects the filtered (IDrawingAdapter) children for an <code>IDrawingAdapter</code> for full sub process level.
    /// </summary>
    /// <param name="adapter">The drawing adapter to collect the children for.</param>
    /// <param name="adapters">If the adapter is child of the drawing adapter.</param>
    public static void CollectChildrenAdapters( IDrawingAdapter adapter , ArrayList adapters)
    {
      CollectChildrenAdapters(adapter, typeof (IDrawingAdapter), adapters, int.MaxValue);
    }

    /// <summary>
    /// Collects the filtered (type of adapter)  children for an <code>IDrawingAdapter</code> for full sub process level.
    /// </summary>
    /// <param name="adapter">The drawing adapter to collect the children for.</param>
    /// <param name="adapterType">The type of children to collect.</param>
    /// <param name="adapters">If the adapter is child of the drawing adapter.</param>
    public static void CollectChildrenAdapters( IDrawingAdapter adapter , Type adapterType , ArrayList adapters)
    {
      CollectChildrenAdapters(adapter, adapterType, adapters, int.MaxValue);
    }

    /// <summary>
    /// Collects the filtered (type of adapter)  children for an <code>IDrawingAdapter</code>.
    /// </summary>  
    /// <param name="adapter">The drawing adapter to collect the children for.</param>
    /// <param name="adapterType">The type of children to collect.</param>
    /// <param name="adapters">If the adapter is child of the drawing adapter.</param>
    /// <param name="subProcessLevel">The depth of diving for subprocesses.</param>
    public static void CollectChildrenAdapters( IDrawingAdapter adapter , Type adapterType , ArrayList adapters , int subProcessLevel)
    {
      // A negative level means the depth budget is used up. The caller's list is left as it was.
      if (subProcessLevel < 0)
        return ;

      ArrayList allAdapters = new ArrayList ();

      // At level 0 a sub-process adapter does not have its drawing children taken. Sub-processes
      // are then handled only through the model lookup below.
      bool collected = false;
      //collecting children from parent adapter
      if (adapter is IParentDrawingAdapter && 
          (subProcessLevel != 0 || ! (adapter.Target is BPD_SubProcess))) {

        allAdapters.AddRange (((IParentDrawingAdapter) adapter).Children);
        collected = true;
      }
      //collect children from model object as anotherm ethod would result in doubling objects 
      //(depends on the order of drawing adapter parent creation and adapter children creation)
      if (!collected || adapter.Target is BPD_SubProcess) {
        IParentDrawingAdapter parent = adapter.Parent;
        if (parent != null) {
          // Level 0 keeps this model walk from going into nested sub-processes. At that level the
          // walk adds their boundary events and outgoing links instead.
          ArrayList children = BPDUtil.GetChildren(adapter.Target, 0);
          foreach (BPD_Object child in children) {
            IDrawingAdapter childAdapter = parent.GetChild(child);
            if (childAdapter != null)
              allAdapters.Add(childAdapter);
          }
        }
      }
      //collecting children adapters
      for (int i = 0 , n = allAdapters.Count; i < n; i++) {
        if (adapterType.IsInstanceOfType (allAdapters[i]))
          adapters.Add (allAdapters[i]);
        // Every parent adapter found costs one level, so the recursion stops once the count drops
        // below zero. int.MaxValue in the overloads means no practical limit.
        if (allAdapters[i] is IParentDrawingAdapter && subProcessLevel > 0)
          CollectChildrenAdapters ((IDrawingAdapter) allAdapters[i], adapterType, adapters, subProcessLevel - 1); 
      }
    }
    #endregion

    #region GetChildrenAdapters (parent ...
    /// <summary>
    /// Collects the filtered (IDrawingAdapter) children for an <code>IDrawingAdapter</code> for full sub process level.
    /// </summary>
    /// <param name="parent">The drawing adapter to collect the children for.</param>
    /// <returns></returns>
    public static ArrayList GetChildrenAdapters (IDrawingAdapter parent)
    {
      return GetChildrenAdapters(parent, typeof (IDrawingAdapter), int.MaxValue);
    }

    /// <summary>
    /// Collects the filtered (type of adapter)  children for an <code>IDrawingAdapter</code> for full sub process level.
    /// </summary>
    /// <param name="parent">The drawing adapter to collect the children for.</param>
    /// <param name="adapterType">The type of children to collect.</param>
    /// <returns></returns>
    public static ArrayList GetChildrenAdapters (IDrawingAdapter parent , Type adapterType)
    {
      return GetChildrenAdapters(parent, adapterType, int.MaxValue);
    }

    /// <summary>
    /// Collects the filtered (type of adapter)  children for an <code>IDrawingAdapter</code>.
    /// </summary>  
    /// <param name="parent">The drawing adapter to collect the children for.</param>
    /// <param name="adapterType">The type of children to collect.</param>
    /// <param name="subProcessLevel">The depth of diving for subprocesses.</param>
    /// <returns></returns>
    public static ArrayList GetChildrenAdapters (IDrawingAdapter parent , Type adapterType , int subProcessLevel)
    {
      ArrayList children = new ArrayList ();
      CollectChildrenAdapters(parent, adapterType, children, subProcessLevel);
      return children;
    }
    #endregion

    #region GetChildrenAdaptersByHandle
    /// <summary>
    /// Get shape children adapters of an adapter indexed by shape handle.
    /// </summary>
    /// <param name="superParent">The parent to iterate through children.</param>
    /// <param name="handles">The handles to search for.</param>
    /// <returns></returns>
    public static IDrawingAdapter[] GetChildrenAdaptersByHandle(IParentDrawingAdapter superParent, int[] handles)
    {
      IDrawingAdapter[] adapters = new IDrawingAdapter[handles.Length];
      Array.Clear(adapters, 0, adapters.Length);
      Queue q = new Queue(3);
      q.Enqueue(superParent);

      // Each handle is mapped to its index in the input. If a handle occurs twice, only its last
      // index can be filled, so nFound never reaches zero and the whole tree is searched.
      Hashtable mapedHandles = new Hashtable(handles.Length);
      for (int i = 0, n = handles.Length; i < n; i++)
        mapedHandles[handles[i]] = i;

      int nFound = handles.Length;

      // This is a breadth-first walk over the nested parent adapters. It ends once every handle is
      // found or the queue is empty. Handles that are never found stay null.
      while (nFound > 0 && q.Count > 0) {
        IDrawingAdapter[] children = ((IParentDrawingAdapter)q.Dequeue()).Children;

        for (int i = 0, n = children.Length; i < n; i++) {
          BaseDeDa bda = children[i] as BaseDeDa;
          if (bda != null) {
            object idObj = mapedHandles[bda.ShapeHandle];
            if (idObj != null) {
              int id = (int)idObj;
              // Because the walk is breadth-first, the first match is the one closest to the super
              // parent. Later matches for the same handle are ignored.
              if (adapters[id] == null) {
                adapters[id] = bda;
                --nFound;
                if (nFound == 0) {
                  // This break leaves only the inner loop. The while condition then ends the walk
                  // because nFound is zero.
                  break;
                }
              }
            }
          }
          if (children[i] is IParentDrawingAdapter)
            q.Enqueue(children[i]);
        }
      }

      return adapters;
    }
    #endregion
    #endregion

    #region Children
    #region CollectBoundaryEvents
    /// <summary>
    /// Collects the boundary events for an intermediate event.
    /// </summary>
    /// <param name="obj">The intermediate event.</param>
    /// <param name="children">The boundary events.</param>
    public static void CollectBoundaryEvents(BPD_Object obj , ArrayList children)
    {
      IEnumerator iter = (IEnumerator)obj.Children.GetEnumerator();
      while (iter.MoveNext()) {
        // Children is enumerated as dictionary entries, and only the values are inspected. Entries
        // that are not intermediate events, or are not attached to a boundary, are skipped.
        BPD_IntermediateEvent e = ((DictionaryEntry)iter.Current).Value as BPD_IntermediateEvent;
        if (e != null && e.IsBoundaryEvent) {
          children.Add(e);
        }
      }
    }
    #endregion

    #region GetBoundaryEvents
    /// <summary>
    /// Gets the boundary events for an intermediate event.
    /// </summary>
    /// <param name="obj">The intermediate event.</param>
    /// <returns>The boundary events.</returns>
    public static ArrayList GetBoundaryEvents(BPD_Object obj)
    {
      ArrayList children = new ArrayList ();
      CollectBoundaryEvents(obj, children);
      return children;
    }
    #endregion

    #region CollectOutgoingLinks
    /// <summary>
    /// Collects all outgoing links of an object.
    /// </summary>
    /// <param name="obj">The object whose outgoing links should be collected./</param>
    /// <param name="children">The outgoing links.</param>
    public static void CollectOutgoingLinks(BPD_Object obj, ArrayList children)
    {
      string id = obj.ID;

      IEnumerator iter = (IEnumerator)obj.Children.GetEnumerator();
      while (iter.MoveNext()) {
        BPD_Connection c = ((DictionaryEntry)iter.Current).Value as BPD_Connection;
        if (c != null) {
          // A connection counts as outgoing only if its source is this object. Connections stored
          // here that merely end at it are skipped.
          if (id.Equals(c.Source.ID))
            children.Add(c);
        }
        // The same entry is tested again as a boundary event. This way the links leaving boundary
        // events attached to this object are also counted as its outgoing links, at any depth of
        // attachment.
        BPD_IntermediateEvent e = ((DictionaryEntry)iter.Current).Value as BPD_IntermediateEvent;
        if (e != null) {
          if (e.IsBoundaryEvent) {
            CollectOutgoingLinks(e, children);
          }
        }
      }
    }
    #endregion

    #region GetOutgoingLinks
    /// <summary>
    /// Gets all outgoing links for an object.
    /// </summary>
    /// <param name="obj">The object for which to get the outgoing links.</param>
    /// <returns>The outgoing links.</returns>
    public static ArrayList GetOutgoingLinks(BPD_Object obj)
    {
      ArrayList children = new ArrayList ();
      CollectOutgoingLinks(obj, children);
      return children;
    }
    #endregion

    #region CollectChildren (for ObjectList)
    /// <summary>
    /// Collects the children for an list like object for a full level of subprocesses.
    /// </summary>
    /// <param name="parent">The parent list like object to collect the children for.</param>
    /// <param name="children">The found children.</param>
    public static void CollectChildren(BPD_Object parent , ArrayList children)
    {
      CollectChildren(parent, children, int.MaxValue);
    }

    /// <summary>
    /// Collects the children for an list like object.
    /// </summary>
    /// <param name="parent">The parent list like object to collect the children for.</param>
    /// <param name="children">The found children.</param>
    /// <param name="subProcessLevel">The depth of subprocesses.</param>
    public static void CollectChildren(BPD_Object parent, ArrayList children , int subProcessLevel)
    {
      // A null parent or a negative level leaves the list unchanged.
      if (parent == null || subProcessLevel < 0)
        return;
      IEnumerator iter = (IEnumerator)parent.Children.GetEnumerator();
      while (iter.MoveNext()) {
        BPD_Object child = ((DictionaryEntry)iter.Current).Value as BPD_Object;
        if (child != null) {
          children.Add(child);

          //if is a subprocess we need also bounded boundary events no just those from this subprocess
          BPD_SubProcess subProcess = child as BPD_SubProcess;
          // At level 0 a sub-process is not entered. Its boundary events and the connections
          // leaving it are still listed, because they belong to the surrounding drawing. Their own
          // children are then collected at the same level.
          if (subProcess != null && subProcessLevel == 0) {
            ArrayList list = new ArrayList ();
            CollectBoundaryEvents(subProcess, list);
            CollectOutgoingLinks(subProcess, list);
            IEnumerator iter2 = list.GetEnumerator();
            while (iter2.MoveNext()) {
              BPD_Object childEx = iter2.Current as BPD_Object;
              if (childEx != null) {
                children.Add(childEx);
                CollectChildren(childEx, children, subProcessLevel);
              }
            }
          }
          else
            CollectChildren(child, children , subProcess != null ? subProcessLevel - 1 : subProcessLevel);
        }
      }
    }
    #endregion

    #region GetChildren (for ObjectList)
    /// <summary>
    /// Gets the children for an list like object and full level of subprocesses.
    /// </summary>
    /// <param name="parent">The parent list like object whith for which to get the children.</param>
    /// <returns>The found children.</returns>
    public static ArrayList GetChildren (BPD_Object parent)
    {
      return GetChildren(parent, int.MaxValue);
    }
    /// <summary>
    /// Gets the children for an list like object.
    /// </summary>
    /// <param name="parent">The parent list like object whith for which to get the children.</param>
    /// <param name="subProcessLevel">The depth of subprocesses.</param>
    /// <returns>The found children.</returns>
    public static ArrayList GetChildren (BPD_Object parent , int subProcessLevel)
    {
      ArrayList children = new ArrayList ();
      CollectChildren(parent, children, subProcessLevel);
      return children;
    }
    #endregion
    #endregion
  }
}
