/*
 * Keeps a list of drawing adapters whose first entry is the main one, and acts as a drawing
 * adapter itself. Target, Parent, Bounds, MinSize and Save all forward to that main entry. The
 * object-keyed indexer finds, replaces, appends or removes the other entries.
 */
namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	using System;
	using System.Collections;
	using System.Drawing;
	using LANRITEC.Util;
	
	using LANRITEC.Core.Resources.ProcessModel.BPObjects;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
	using LANRITEC.GUI.Editors.BPMN.Layout;

	public class DeDaCollection : DrawingAdapter, IDrawingAdapterCollection
	{
		private ArrayList adapters;
		
		public DeDaCollection( IDrawingAdapter main ) 
			: base( null, null )
		{
			adapters = new ArrayList( );
			adapters.Add( main );
		}


		/// <summary>
		/// Linear scan that returns the first entry whose Parent is the key, compared by reference.
		/// An IDeDa entry also matches when its Control is the key, and any other entry matches a
		/// null key. When nothing matches it returns Count, not -1.
		/// </summary>
		private int FindAdapterIndex( object key )
		{
			for ( int i = 0, n = this.adapters.Count; i < n; ++i )
			{
				IDeDa _deda = this.adapters[i] as IDeDa;
				IDrawingAdapter _adapter = _deda as IDrawingAdapter ?? this.adapters[i] as IDrawingAdapter;
				if ( _adapter != null && (key == _adapter.Parent || (_deda != null ? _deda.Control == key : key == null)) )
					return i;
			}
			return this.adapters.Count;
		}
		 
		public virtual IDrawingAdapter this[ object key ]
		{
			get
			{
				int n = FindAdapterIndex( key );
				return n == this.adapters.Count ? null : this.adapters[ n ] as IDrawingAdapter;
			}
			set
			{
				// A null value removes the found entry, so removing the entry at index 0 makes the
				// next one Main. A non-null value replaces the found entry, or is appended when
				// there is none.
				int n = FindAdapterIndex( key );
				if ( n < this.adapters.Count )
				{
					if ( value != null )
						this.adapters[n] = value;
					else this.adapters.RemoveAt( n );
				}
				else if ( value != null )
					this.adapters.Add( value );
			}
		}

		public virtual IDrawingAdapter[] ToArray()
		{
			return (IDrawingAdapter[]) this.adapters.ToArray( typeof(IDrawingAdapter) );
		}
		 
		public virtual IDrawingAdapter Main
		{
			get { return this.adapters.Count > 0 ? (IDrawingAdapter) this.adapters[ 0 ] : null; }
		}
		 
		public override BPD_Object Target
		{
			get { return this.Main.Target; }
		}

		public override IParentDrawingAdapter Parent
		{
			get { return this.Main.Parent; }
		}
		public override Rectangle Bounds
		{
			get
			{ return this.Main.Bounds; }
			set
			{ this.Main.Bounds = value; }
		}

		
		public override Size MinSize
		{
			get { return this.Main.MinSize; }
		}

	 
		public override void Save()
		{
			this.Main.Save();
		}

	}

}
