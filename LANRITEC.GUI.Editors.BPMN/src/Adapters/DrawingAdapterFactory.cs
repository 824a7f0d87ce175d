using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.Util;


namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	/// <summary>   Drawing adapter factory.
	/// </summary>

	public class DrawingAdapterFactory : SessionPropertyCollectionAdapterFactory
	{
		/// <summary>
		/// Session property key that holds an object's drawing adapters.
		/// </summary>
		public const string PropertyName ="LANRITEC.GUI.Editors.BPMN.Adapters.IDrawingAdapter";
		public static readonly Type AdapterType = typeof(IDrawingAdapter);

		protected static readonly IDrawingAdapter[] EmptyAdapters = new IDrawingAdapter[]{};

		protected static DrawingAdapterFactory instance = null;

		/// <summary>
		/// Lazily created singleton that is not thread-safe. The control sub-factory is registered
		/// on first access.
		/// </summary>
		public static DrawingAdapterFactory Instance { 
			get 
			{
				if (instance == null) 
				{
					instance = new DrawingAdapterFactory();
					instance.AddSubFactory( new ControlDrawingAdapterSubFactory());
				}
				return instance;
			}
		}

		protected DrawingAdapterFactory()	 : 
			base( PropertyName, AdapterType )
		{
			subFactories = null;
		}

		protected ArrayList subFactories;
		
		/// <summary>   Adds a sub factory.
		/// </summary>
		/// <param name="factory">  The factory.
		/// </param>

		public void AddSubFactory(DrawingAdapterSubFactory factory)
		{
			if (subFactories == null)
				subFactories = new ArrayList();
			// Duplicate registrations are ignored.
			if (!subFactories.Contains( factory ))
				subFactories.Add( factory );
		}

		/// <summary>   Removes the sub factory described by factory.
		/// </summary>
		/// <param name="factory">  The factory.
		/// </param>

		public void RemoveSubFactory(DrawingAdapterSubFactory factory)
		{
			if (subFactories != null)
				subFactories.Remove( factory );
		}

		/// <summary>   Queries if a given object is parent drawing adaptable.
		/// </summary>
		/// <param name="adaptableObject">  The adaptable object.
		/// </param>
		/// 
		/// <returns>   true if parent drawing adaptable, false if not.
		/// </returns>

		public bool IsParentDrawingAdaptable(object adaptableObject)
		{
						return adaptableObject != null &&		 
				(adaptableObject is BPD_SubProcess ||			
				adaptableObject is BPD_Diagram);
		}

		/// <summary>   Gets the drawing adapter for the given Object.
		/// </summary>
		/// <param name="adaptableObject">  The adaptable object.
		/// <param name="key">              The key.
		/// </param>
		/// 
		/// <returns>   The drawing adapter.
		/// </returns>

		public virtual IDrawingAdapter GetDrawingAdapter(object adaptableObject, object key)
		{
			return GetAdapter( adaptableObject, AdapterType, key ) as IDrawingAdapter;
		}

		/// <summary>   Looks only for an existing drawing adapter for the object.
		/// </summary>
		/// <param name="adaptableObject">  The adaptable object.
		/// <param name="key">              The key.
		/// </param>
		/// 
		/// <returns>   The existing drawing adapter, or null.
		/// </returns>

		public virtual IDrawingAdapter FindDrawingAdapter(object adaptableObject, object key)
		{
			return FindAdapter( adaptableObject, AdapterType, key ) as IDrawingAdapter;
		}

		public override object FindAdapter(object adaptableObject, Type adapterType, object key)
		{
			// An editor opened on a diagram that already had an adapter (made by an export while it
			// was closed) keeps both in the DeDaFactory's collection, which holds them by key.
			ISessionPropertiesHolder holder = adaptableObject as ISessionPropertiesHolder;
			IDrawingAdapterCollection c = holder == null ? null : holder.GetSessionProperty( PropertyName ) as IDrawingAdapterCollection;
			return c != null ? c[key] : base.FindAdapter( adaptableObject, adapterType, key );
		}

		/// <summary>   Queries all registered drawing adapters of the object.
		/// </summary>
		/// <param name="adaptableObject">  The adaptable object.
		/// </param>
		/// 
		/// <returns>   An array of drawing adapters, empty if there are none.
		/// </returns>

		public virtual IDrawingAdapter[] QueryDrawingAdapters(object adaptableObject)
		{
			// The stored property may be a single adapter or an ArrayList. Entries that are not
			// drawing adapters are left out.
			ISessionPropertiesHolder holder = adaptableObject as ISessionPropertiesHolder;
			object obj = holder == null ? null : holder.GetSessionProperty( PropertyName );

			if (obj == null)
				return EmptyAdapters;
			// An editor opened on a diagram that already had an adapter (made by a paste or import
			// while it was closed) keeps both in the DeDaFactory's collection.
			if (obj is IDrawingAdapterCollection)
				return ((IDrawingAdapterCollection) obj).ToArray();

			IDrawingAdapter[] result = EmptyAdapters;

			ArrayList list = obj as ArrayList;
			if (list == null)
			{
				if (AdapterType.IsInstanceOfType( obj ))
					result = new IDrawingAdapter[]
					{
						(IDrawingAdapter) obj
					};
			}
			else
			{
				ArrayList goodones = null;
				int i, size = list.Count;
				for (i = 0; i < size; i++)
				{
					if (AdapterType.IsInstanceOfType( list[i] ))
					{
						if (goodones != null)
							goodones.Add( list[i] );
					}
					else if (goodones == null)
					{
						// The list is copied only when the first bad entry is found. The earlier
						// entries are known to be good, and later ones are added only if they
						// pass.
						goodones = new ArrayList( size );
						int k;
						for (k = 0; k < i; k++)
							goodones.Add( list[k] );
					}
				}
				if (goodones == null)
					goodones = list;
				result = (IDrawingAdapter[]) goodones.ToArray( AdapterType );
			}

			return result;
		}

		protected override object GetKey(object adapterObject, Type adapterType)
		{
			object result = null;

			// Drawing adapters use their parent as their key. Sub-factories are asked only if this
			// gives nothing.
			if (adapterType.Equals( typeof( IDrawingAdapter ) ))
				result = ((IDrawingAdapter) adapterObject).Parent;

			if (result == null && subFactories!=null)
			{
				for (int i=0; i<subFactories.Count; i++)
				{
					result = ((DrawingAdapterSubFactory)subFactories[i]).GetKey( adapterObject, adapterType);
					if (result != null)
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Works out the parent adapter for an object. It starts from the diagram's adapter and
		/// descends through the enclosing subprocesses and diagrams, from outermost to innermost.
		/// </summary>
		protected override object SuggestKey(object adaptableObject, Type adapterType)
		{
			BPD_Object target = adaptableObject as BPD_Object;
			if (target == null || target is BPD_Diagram)
				return null;

			BPD_Diagram diagram = target.ParentDiagram;
			if (diagram == null)
				return null;

			IParentDrawingAdapter parentAdapter = GetAdapter( diagram, typeof( IDrawingAdapter ), null ) as IParentDrawingAdapter;

			if (parentAdapter == null) return null;

			ArrayList ancestors = null;
			BPObject candidate = null;
			BPObject path;

			// Collects the adaptable containers from innermost to outermost. The target's parent
			// chain is assumed to reach the diagram.
			for (path= target.Parent; path!=diagram; path=path.Parent)
			{
				if(IsParentDrawingAdaptable(path))
				{
					if(candidate==null)
						candidate=path;
					else if(ancestors!=null)
						ancestors.Add( path );
					else
					{
						ancestors = new ArrayList();
						ancestors.Add( candidate );
						ancestors.Add( path );
					}
				}
			}

			if (candidate != null)
			{
				if (ancestors == null)
					parentAdapter = GetAdapter( candidate, typeof( IDrawingAdapter ), parentAdapter ) as IParentDrawingAdapter;
				
				else
					for (int i=ancestors.Count-1; i>=0 && parentAdapter!=null; i--)
						parentAdapter = GetAdapter( ancestors[i], typeof(IDrawingAdapter), parentAdapter ) as IParentDrawingAdapter;
			}
			return parentAdapter;
		}

		protected override object CreateAdapter(object adaptableObject, Type adapterType, object key)
		{
			if (!adapterType.Equals( typeof( IDrawingAdapter ) )	|| adaptableObject == null)
				return null;

			// A non-null key that is not persistent goes straight to the sub-factories.
			if (key == null || key is PersistentDrawingAdapter)
			{

				BPD_Diagram diagram = adaptableObject as BPD_Diagram;
				// A diagram gets a diagram adapter only as the root, with no key.
				if (diagram != null && key == null) 
					return new PersistentDiagramDrawingAdapter( diagram );

				IParentDrawingAdapter parent = key as IParentDrawingAdapter;

				BPD_SubProcess process = adaptableObject as BPD_SubProcess;
				if (process != null)
					return new PersistentSubProcessDrawingAdapter( parent, process );
						
				BPD_Object bod = adaptableObject as BPD_Object;
				if (bod != null)
					return new PersistentDrawingAdapter( parent, bod );
			}


			// last resort 
			if(subFactories!=null)
			{
				for (int i=0; i<subFactories.Count; i++)
				{
					object d = ((DrawingAdapterSubFactory) subFactories[i]).CreateAdapter(adaptableObject, adapterType, key);
					if(d!=null)
						return d;
				}
			}
			return null;
		}
	}
}
