/*
 * Wraps a diagram object and exposes its bounds and persistence text to the editor, raising
 * PropertyChanged with old and new values when either changes. Persistence edits stay local until
 * Save copies them into the target, and until then the target's own text shows through. Each
 * persistence access casts the target to BPObject, so the target must be one.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	/// <summary>
	/// Class that provides access to DrawingStructure properties and model manipulation.
	///
	/// The base class provides the following functionality:
	///    - notify subscribers about changes of the shape properties
	///    - save the persistence data to the diagram model
	/// </summary>
	public abstract class DrawingAdapter : MarshalByRefObject, IDrawingAdapter, IPropertyPublisher
	{
		public const string PropTarget = "Target";
		public const string PropBounds = "Bounds";
		public const string PropPersistence = "Persistence";

		public static readonly Rectangle EmptyBounds = new Rectangle(0, 0, 0, 0);
		/// <summary>
		/// Same value as EmptyBounds, so an unset shape and a zero-sized shape at the origin cannot
		/// be told apart.
		/// </summary>
		public static readonly Rectangle BoundsNotInitialized = EmptyBounds;

		#region source data
		protected IParentDrawingAdapter parent;
		protected BPD_Object target;
		#endregion

		#region model data
		protected Rectangle bounds;
		/// <summary>
		/// Null means no local edit, and the Persistence getter then falls back to the target's own
		/// value.
		/// </summary>
		protected string persistence;

		#endregion


		#region construction
		public DrawingAdapter(IParentDrawingAdapter parent, BPD_Object target)
		{
			this.parent = parent;
			this.target = target;
			this.bounds = EmptyBounds;
			this.persistence = null;
		}
		#endregion

		#region IDrawingAdapter Members

		public virtual BPD_Object Target
		{
			get
			{
				return this.target;
			}
		}


		public virtual IParentDrawingAdapter Parent
		{
			get
			{
				return this.parent;
			}
		}

		public virtual Rectangle Bounds
		{
			get
			{
				return this.bounds;
			}
			set
			{
				Rectangle oldValue = this.bounds;
				// Equal rectangles raise no event, so assigning the same bounds again stays
				// silent.
				if (!value.Equals(oldValue))
				{
					this.bounds = value;
					OnPropertyChanged(PropBounds, oldValue, value);
				}
			}
		}
		#endregion

		#region virtual properties
		public virtual BPMNAdapterKind ShapeType
		{
			get
			{
				return BPMNAdapterKind.None;
			}
		}

		public virtual string Persistence
		{
			get
			{
				return this.persistence ?? ((BPObject)target).Persistence;
			}
			set
			{
				// Compares with the effective value, target fallback included, so assigning the
				// target's current text while nothing is stored locally neither stores it nor
				// notifies.
				string oldValue = Persistence;
				if (value != oldValue)
				{
					this.persistence = value;
					OnPropertyChanged(PropPersistence, oldValue, value);
				}
			}
		}

		#endregion virtual properties

		#region public interface
		public virtual void Save()
		{
			// Writes only when the text differs, leaving the target untouched if nothing was
			// edited.
			string newValue = Persistence;
			if (((BPObject)Target).Persistence != newValue)
				((BPObject)Target).Persistence = newValue;
		}

		public abstract Size MinSize
		{
			get;
		}

		#endregion

		#region IPropertyPublisher Members
		public event PropertyChangedHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string name, object oldValue, object newValue)
		{
			// Handler failures come back as a status and are logged rather than propagated to the
			// setter that raised the change.
			IStatus status = EventInvocationHelper<PropertyChangedHandler>.Invoke(
				PropertyChanged, this, new PropertyChangedArgs(name, oldValue, newValue));
			if (!status.IsOK)
				EditorsPlugin.Log(status);
		}
		#endregion
	}
}
