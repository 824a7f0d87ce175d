/*
 * Adapters bind a model object, the Target, to its drawn shape; parent adapters find a child's
 * adapter by model object, and a collection indexes adapters by key.
 */
using System.Drawing;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	public interface IDrawingAdapter
	{
		BPD_Object Target { get; }

		BPMNAdapterKind ShapeType { get; }

		IParentDrawingAdapter Parent { get; }

		Rectangle Bounds { get; set; }

		Size MinSize { get; }

		string Persistence { get; set; }

		void Save();
	}

	public interface IDrawingAdapterCollection
	{
		IDrawingAdapter this[object key] { get; set; }

		IDrawingAdapter[] ToArray();

		IDrawingAdapter Main { get; }
	}

	public interface IParentDrawingAdapter : IDrawingAdapter
	{
		/// <summary>
		/// GroupingDeDa casts the result with as and checks for null before subscribing to its
		/// pool's property changes.
		/// </summary>
		IDrawingAdapter GetChild( BPD_Object obj );

		IDrawingAdapter[] Children { get; }

		IDrawingAdapter[] AllChildren { get; }

		void SetModified();

		string GetCachedPersistence( string key );
	}
}
