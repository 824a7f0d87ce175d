/*
 * Adapts a sub-process model object for drawing as a parent, building its child adapters through
 * the shared factory and the diagram adapter's collector.
 */
namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
	using LANRITEC.GUI.Editors.BPMN.FlatModel;
	using System.Collections;

	public class PersistentSubProcessDrawingAdapter : PersistentDrawingAdapter, IParentDrawingAdapter
	{
		public PersistentSubProcessDrawingAdapter(IParentDrawingAdapter parentAdapter, BPD_Object target)
            : base(parentAdapter, target)
		{
		}
		public IDrawingAdapter GetChild(BPD_Object obj)
		{
			// Passes this adapter as the parent, so the child adapter is tied to this sub-process.
			return DrawingAdapterFactory.Instance.GetDrawingAdapter(obj, this);
		}
		public IDrawingAdapter[] Children
		{
			get{
				ArrayList list = new ArrayList();
				// Differs from AllChildren only in passing false to the collector, which fills the
				// list in place.
				PersistentDiagramDrawingAdapter.CollectChildrenAdapters(
					new ProcessChildrenEnumerator(Target), this, false, list);
				return (IDrawingAdapter[])list.ToArray(typeof(IDrawingAdapter));
			}
		}
		public IDrawingAdapter[] AllChildren
		{
			get{
				ArrayList list = new ArrayList();
                PersistentDiagramDrawingAdapter.CollectChildrenAdapters(
					new ProcessChildrenEnumerator(Target), this, true, list);
				return (IDrawingAdapter[])list.ToArray(typeof(IDrawingAdapter));
			}
		}
		public void SetModified()
		{
		}
        /// <summary>
        /// Returns null for every key.
        /// </summary>
        public string GetCachedPersistence(string key)
        {
            return null;
        }
	}
}
