/*
 * Finds or creates the drawing adapters that present BPMN model objects in a diagram editor, and
 * caches them on each object as a session property under PropNameAdapter. An object first holds
 * one adapter directly. When another parent adapter (or, for a diagram, another control) asks for
 * it, that value is replaced by a DeDaCollection keyed by parent or control, and the new adapter
 * is added there. GetAdapter sends the editor's diagram to the editor's own adapter and every
 * other object through GetDrawingAdapter, which builds missing adapters with CreateDrawingAdapter.
 * The static Query methods only read the cache and never create anything.
 */
using System;
using System.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.Util;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	public class DeDaFactory : IAdapterFactory
	{
		/// <summary>
		/// Session property key on each BPD_Object; its value may be a single IDrawingAdapter, an
		/// IDrawingAdapterCollection, or an ArrayList.
		/// </summary>
		public const String PropNameAdapter = "LANRITEC.GUI.Editors.BPMN.Adapters.IDrawingAdapter";
		/// <summary>
		/// Shared zero-length result, so a lookup on an object with no cached adapter allocates
		/// nothing.
		/// </summary>
		public static readonly IDrawingAdapter[] AdaptersEmpty = new IDrawingAdapter[0];
	    private DiagramEditor editor;

	    public DeDaFactory(DiagramEditor editor)
	    {
	        this.editor = editor;
	    }

		private BPD_Diagram MainDiagram
		{ 
			get
			{ 
				return editor.Diagram; 
			} 
		}

		private DiagramControlBPMN Control
		{ 
			get
			{ 
				return editor.DiagramControl; 
			} 
		}

		public static readonly Type[] AdapterList = new Type[] { typeof(IDrawingAdapter) };
		public virtual Type[] GetAdapterList()
		{
			return AdapterList;
		}

		/// <summary>
		/// Returns null for any requested type other than IDrawingAdapter, and for objects that are
		/// not BPD_Object.
		/// </summary>
		public virtual Object GetAdapter(Object adaptableObject, Type adapterType)
		{
			BPD_Object obj = adaptableObject as BPD_Object;
			if (typeof(IDrawingAdapter).Equals(adapterType) && (obj != null))
			{
				BPD_Diagram dia = editor.Diagram;
				IParentDrawingAdapter diaDrawingAdapter = editor.DiagramAdapter;
				
				// Are we getting the DiaDeDa?
				if (obj == dia)
					return diaDrawingAdapter;
				
				// Any object other than the diagram is asked for under the diagram adapter as its
				// parent, so it is treated as top-level.
				return GetDrawingAdapter(obj, diaDrawingAdapter);
			}
			else
				return null;
		}

		/// <summary>
		/// Does not cache its result. The subprocess test comes first so that a subprocess that
		/// also passes the activity test still gets SubProcessDeDa. The BaseDeDa fallback means the
		/// result is never null.
		/// </summary>
		public virtual IDrawingAdapter CreateDrawingAdapter(BPD_Object obj, IParentDrawingAdapter parent)
		{
			IDrawingAdapter deda = null;

			if (obj is BPD_SubProcess)
				deda = new SubProcessDeDa(obj, parent);
			else if (obj is BPD_Activity)
				deda = new ActivityDeDa(obj, parent);
			else if (obj is BPD_Event)
				deda = new EventDeDa(obj, parent);
			else if (obj is BPD_Gateway)
				deda = new GatewayDeDa(obj, parent);
			else if (obj is BPD_Connection)
				deda = new ConnectionDeDa(obj, parent);
			else if (obj is BPD_Pool || obj is BPD_Swimlane)
				deda = new GroupingDeDa(obj, parent);
			else if (obj is BPD_Artifact)
				deda = new ArtifactDeDa(obj, parent);
			else
				deda = new BaseDeDa(obj, parent);

			Assert.IsNotNull(deda, "Could not create an adapter.");

			return deda;
		}

		/// <summary>
		/// Provides a fast means of minimal parentage checking. Returns 1 of 2 possible cases:
		///  1. obj.Adapter is an IDeDa* and is the only one.
		///  2. obj.Adapter is an IDrawingCollection.
		/// Cases:
		///   1:  return array wil single elt 1.
		///   2:  return array wil all elts of IDrawingCollection.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static IDrawingAdapter[] QueryDrawingAdapters(BPD_Object obj)
		{
			IDrawingAdapter[] adaptersArray = AdaptersEmpty;
			// An object with several adapters (the editor's and the one a paste or import laid it
			// out with) holds them in the DrawingAdapterFactory's list.
			if (obj.GetSessionProperty(PropNameAdapter) is ArrayList)
				return DrawingAdapterFactory.Instance.QueryDrawingAdapters(obj);

			// A single adapter becomes a one-element array, and a collection is returned whole;
			// for example, a collection bound to two parents gives two adapters.
			IDrawingAdapter deda = obj.GetSessionProperty(PropNameAdapter) as IDrawingAdapter;
			if (deda != null)
			{
				IDrawingAdapterCollection c = deda as IDrawingAdapterCollection;
				if (c != null)
					adaptersArray = c.ToArray();
				else
					adaptersArray = (new IDrawingAdapter[] { deda } );
			}

			return adaptersArray;
		}

		/// <summary>
		/// Provides a fast means of minimal parentage checking. Returns an IDrawingAdapter when either:
		///  1. obj.Adapter is an IDeDa* and its Parent is parent.
		///  2. obj.Adapter is an IDrawingCollection with a binding for parent.
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="parent"></param>
		/// <returns></returns>
		public static IDrawingAdapter QueryDrawingAdapter(BPD_Object obj, IParentDrawingAdapter parent)
		{
			// Read-only lookup that returns null when no adapter is bound to parent; it never
			// creates one.
			IDrawingAdapter deda = obj.GetSessionProperty(PropNameAdapter) as IDrawingAdapter;
			if (deda != null)
			{
				IDrawingAdapterCollection c = deda as IDrawingAdapterCollection;
				if (c != null)
					deda = c[parent];
				else
				{
					// parent must be non-null here, because Equals is called on it.
					if (!parent.Equals(deda.Parent))
						deda = null;
				}
			}

			return deda;
		}


				/// <summary>
		/// Gets the drawing adapter for the given object under the given parent adapter.
		/// </summary>
		public virtual IDrawingAdapter GetDrawingAdapter(BPD_Object obj, IParentDrawingAdapter parent)
		{
			// Returns the cached adapter for this parent, or creates one and caches it, moving to
			// a collection when a second parent appears.
			Assert.IsNotNull(parent);

			IDrawingAdapter deda = obj.GetSessionProperty(PropNameAdapter) as IDrawingAdapter;
			if (deda == null)
			{
				deda = CreateDrawingAdapter(obj, parent);
				obj.SetSessionProperty(PropNameAdapter, deda);
			}
			else
			{
				IDrawingAdapterCollection c = deda as IDrawingAdapterCollection;
				if (c != null)
					deda = c[parent];
				else
				{
					// A single stored adapter belongs to another parent, so it seeds a new
					// DeDaCollection that replaces the session property; the adapter for this
					// parent is created below.
					if (!parent.Equals(deda.Parent))
					{
						c = new DeDaCollection(deda);
						deda = null;
						obj.SetSessionProperty(PropNameAdapter, c);
					}
				}

				// For example, an object first drawn under a pool and then asked for under the
				// diagram ends with a collection holding two adapters, one per parent.
				if (deda == null)
				{
					deda = CreateDrawingAdapter(obj, parent);
					c[parent] = deda;
				}
			}

			return deda;
		}

		/// <summary>
		/// Diagram variant, where adapters are keyed by control instead of by parent adapter.
		/// </summary>
		public static IDrawingAdapter GetDrawingAdapterStatic(BPD_Diagram diagram, DiagramControlBPMN control)
		{
			IDrawingAdapter deda = diagram.GetSessionProperty(PropNameAdapter) as IDrawingAdapter;
			if (deda == null)
			{
				deda = new DiagramDeDa(diagram, control);
				diagram.SetSessionProperty(PropNameAdapter, deda);
			}
			else
			{
				IDrawingAdapterCollection c = deda as IDrawingAdapterCollection;
				if (c != null)
					deda = c[control];
				else
				{
					IDeDa deda2 = (deda as IDeDa);
					// A stored adapter with no control is dropped rather than kept: the collection
					// is seeded with a fresh adapter for this control, and that adapter is
					// returned.
					if (deda2 != null && deda2.Control == null)
					{
						deda2 = new DiagramDeDa(diagram, control);
						c = new DeDaCollection(deda2);
						diagram.SetSessionProperty(PropNameAdapter, c);
						deda = deda2;
					}
					else if (deda2 == null || deda2.Control != control)
					{
						c = new DeDaCollection(deda);
						diagram.SetSessionProperty(PropNameAdapter, c);
						deda = null;
					}
				}

				if (deda == null)
				{
					// c is set on every path that reaches here, either from the stored collection
					// or from one just created.
					Assert.IsNotNull(c);
					deda = new DiagramDeDa(diagram, control);
					c[control] = deda;
				}
			}

			return deda;
		}

		/// <summary>
		/// Looks up an adapter under parent and, if none is cached, asks the editor that owns
		/// parent's control to supply it.
		/// </summary>
		public static IDrawingAdapter GetDrawingAdapterStatic(BPD_Object obj, IDrawingAdapter parent)
		{
			Assert.IsNotNull(parent);

			IDrawingAdapter deda = obj.GetSessionProperty(PropNameAdapter) as IDrawingAdapter;
			if (deda != null)
			{
				if (deda is IDrawingAdapterCollection)
				{
					IDrawingAdapterCollection c = deda as IDrawingAdapterCollection;
					deda = c[parent];
				}
				else
				{
					// The match here compares parent with ==, whereas the other lookups call
					// Equals.
					if (!(deda.Parent == parent))
						deda = null;
				}
			}
			if (deda == null)
			{
				// The fallback runs only when parent is an IDeDa. It scans the diagram's editor
				// list for the editor whose DiagramControl is that control, and returns null if
				// there is no list or no match.
				if (parent is IDeDa)
				{
					DiagramControlBPMN control = (parent as IDeDa).Control;
					ArrayList DEBUG_EditorArray =
						obj.ParentDiagram.GetSessionProperty("LANRITEC.GUI.Editors.BPMN.DiagramEditorArray")
							as ArrayList;
					if (DEBUG_EditorArray != null)
					{
						Int32 i = 0, iLenArray = DEBUG_EditorArray.Count;
						for (; i < iLenArray; ++i)
						{
							DiagramEditor editor = DEBUG_EditorArray[i] as DiagramEditor;
							if (editor != null)
							{
								if (editor.DiagramControl == control)
								{
									deda = editor.GetDrawingAdapterX(obj, parent);
									break;
								}
							}
						}
					}
				}
			}

			return deda;
		}
	}
}
