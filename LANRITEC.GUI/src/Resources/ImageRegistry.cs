/*
 * Keeps a lazily created table from string keys to entries that hold an image, a descriptor able
 * to produce one, or both. Lookups prefer the stored image and fall back to the descriptor. The
 * registry disposes a held image when it is replaced by a different one or its key is removed.
 */
namespace LANRITEC.GUI.Resources
{
	using System.Drawing;
	using System.Collections;

	public class ImageRegistry
	{
		public ImageRegistry()
		{
		}

		private Hashtable table = null;

		private Hashtable GetTable()
		{
			// The table is created on first write or lookup, so an unused registry allocates
			// nothing.
			if(table == null) table = new Hashtable(10);
			return table;
		}

		private class Entry
		{
			public System.Drawing.Image image = null;
			public ImageDescriptor descriptor = null;

			public Entry()
			{
			}
		}

		private Entry GetEntry(string key)
		{
			return GetTable()[key] as Entry;
		}

		private void SetEntry(string key, Entry entry)
		{
			GetTable()[key] = entry;
		}

		public virtual Image GetImage(string key)
		{
			if(key == null) return null;
			Entry entry = GetEntry(key);
			if(entry == null) return null;
			// A descriptor-only entry gets a new CreateImage call on every lookup, and the result
			// is not stored in the entry.
			return(entry.image != null ? entry.image : (entry.descriptor != null ? entry.descriptor.CreateImage() : null));
		}

		public virtual ImageDescriptor GetImageDescriptor(string key)
		{
			Entry entry = GetEntry(key);
			// An unknown key yields ImageDescriptor.Empty rather than null, while an entry holding
			// only an image yields a descriptor that refers back to this registry and key.
			if(entry == null) return ImageDescriptor.Empty;
			return(entry.descriptor != null ? entry.descriptor : new ImageRegistryImageDescriptor(this, key));
		}

		public virtual void SetImage(string key, Image image)
		{
			Entry entry = GetEntry(key);
			if(entry == null)
			{
				entry = new Entry();
				SetEntry(key, entry);
			}
			// Storing the same image again keeps it alive, and only a different predecessor is
			// disposed.
			if(entry.image != null && entry.image != image) 
			{
				entry.image.Dispose();
				entry.image = null;
			}
			entry.image = image;
		}

		public virtual void SetImageDescriptor(string key, ImageDescriptor descriptor)
		{
			Entry entry = GetEntry(key);
			if(entry == null)
			{
				entry = new Entry();
				SetEntry(key, entry);
			}
			entry.descriptor = descriptor;
		}

		public virtual void Remove(string key)
		{
			if(table == null) return;
			Entry entry = GetEntry(key);
			if(entry != null) 
			{
				if(entry.image != null) 
				{
					entry.image.Dispose();
					entry.image = null;
				}
			}
			GetTable().Remove(key);
		}
	}
}
