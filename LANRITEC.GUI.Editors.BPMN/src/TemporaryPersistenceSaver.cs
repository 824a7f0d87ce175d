using System;
using System.Collections;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN
{
	/// <summary>
	/// Writes the current shape persistence of objects shown in a (dirty) editor into the model
	/// for as long as it lives, so that the model can be copied with its layout; Dispose puts the
	/// old persistence back.
	/// </summary>
	public class TemporaryPersistenceSaver : IDisposable
	{
		private Hashtable oldPersistence = new Hashtable();

		public TemporaryPersistenceSaver(ArrayList objects, DiagramEditor editor)
		{
			foreach (object o in objects)
				Save(o as BPObject, editor);
		}

		public TemporaryPersistenceSaver(BPObject obj, DiagramEditor editor)
		{
			Save(obj, editor);
		}

		private void Save(BPObject obj, DiagramEditor editor)
		{
			if (obj == null || editor == null)
				return;
			IDrawingAdapter adapter = editor.GetDrawingAdapter(obj);
			if (adapter == null)
				return;
			Swap(obj, adapter);
			IParentDrawingAdapter parent = adapter as IParentDrawingAdapter;
			if (parent != null)
				foreach (IDrawingAdapter child in parent.AllChildren)
					Swap((BPObject)child.Target, child);
		}

		/// <summary>
		/// Keeps an object's persistence (once) and puts its adapter's in its place.
		/// </summary>
		private void Swap(BPObject obj, IDrawingAdapter adapter)
		{
			if (oldPersistence.ContainsKey(obj))
				return;
			oldPersistence[obj] = obj.Persistence;
			obj.Persistence = adapter.Persistence;
		}

		public void Dispose()
		{
			foreach (DictionaryEntry entry in oldPersistence)
				((BPObject)entry.Key).Persistence = entry.Value as string;
			oldPersistence.Clear();
		}
	}
}
