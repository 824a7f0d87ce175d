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
			if (adapter != null && !oldPersistence.ContainsKey(obj))
			{
				oldPersistence[obj] = obj.Persistence;
				obj.Persistence = adapter.Persistence;
			}
			IParentDrawingAdapter parent = adapter as IParentDrawingAdapter;
			if (parent != null)
				foreach (IDrawingAdapter child in parent.AllChildren)
					if (!oldPersistence.ContainsKey(child.Target))
					{
						oldPersistence[child.Target] = ((BPObject)child.Target).Persistence;
						((BPObject)child.Target).Persistence = child.Persistence;
					}
		}

		public void Dispose()
		{
			foreach (DictionaryEntry entry in oldPersistence)
				((BPObject)entry.Key).Persistence = entry.Value as string;
			oldPersistence.Clear();
		}
	}
}
