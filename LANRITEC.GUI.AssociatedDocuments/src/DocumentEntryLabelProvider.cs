/*
 * Supplies the text and icons for each DocumentEntry row in a documents table. Column text comes
 * from the entry's document, its tag and its parent object, and only column 0 carries an icon.
 * Icons are chosen by a key from GetDocumentInternalType. Web and mail prefixes map to fixed keys
 * whose images are loaded up front. Any other key gets a shell icon, which is added to a private
 * ImageList and cached in imageHash under that key.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.Util;

namespace LANRITEC.GUI.AssociatedDocuments
{
	/// <summary>
	/// Summary description for DocumentEntryLabelProvider.
	/// </summary>
	public class DocumentEntryLabelProvider : LabelProvider, ITableLabelProvider
	{
		private const string emailExt = ".email";
		private const string linkExt = ".url";
		
		private static readonly string[] webStart = {"http://", "ftp://", "https://", "ftps://", "ftp.", "www.", "mailto:"};
		private static readonly string[] webExtensions = {linkExt, linkExt, linkExt, linkExt, linkExt, linkExt, emailExt};
		private DocumentsView theView;
		private ImageList imageList = new ImageList();
		/// <summary>
		/// Maps an internal type key to its index in imageList; this class only adds entries to it.
		/// </summary>
		protected Hashtable imageHash = new Hashtable();

		public DocumentEntryLabelProvider(DocumentsView theView)
		{
			imageList.ColorDepth = ColorDepth.Depth32Bit;
			imageList.TransparentColor = Color.Transparent;
			
			ImageDescriptor descriptor = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("World-link");
			imageList.Images.Add(descriptor.CreateImage());
			// The link and email images take indices 0 and 1, matching the order in which they are
			// added here.
			imageHash[linkExt] = 0;
			descriptor = GUIPlugin.Instance.GetImageRegistry("WorkbenchIcons").GetImageDescriptor("Email");
			imageList.Images.Add(descriptor.CreateImage());
			imageHash[emailExt] = 1;

			this.theView = theView;
		}
		
		/// <summary>
		/// Returns the key used for icon lookup. A web or mail prefix on Name gives its fixed key;
		/// otherwise the key is the file extension from Path, or the whole Name when there is no
		/// extension. A null document gives null, and an empty Name is returned as it is.
		/// </summary>
		protected static string GetDocumentInternalType(IAssociatedDocument document)
		{
			if (document == null)
				return null;
			string path = document.Name;
			string ext = null;

			int count = webExtensions.Length;
			if (!string.IsNullOrEmpty(path))
			{
				// Prefixes are tested in array order, and the first match wins.
				for (int i = 0; i < count; i++)
					if (path.StartsWith(webStart[i]))
						return webExtensions[i];
				
				Path thePath = new Path(path);
				ext = thePath.FileExtension;
			}
			if (string.IsNullOrEmpty(ext))
				ext = path;
			
			return ext;
		}
		
		public override void Dispose()
		{
			imageList.Dispose();
			base.Dispose();
		}
		
		public string GetColumnText(Object element, int columnIndex) {
			
			DocumentEntry entry = element as DocumentEntry;
			string text = "";
			
			if (entry != null)
				switch (columnIndex) {
					case 1:
						text = entry.Document.ShortName;
						break;
					case 2:
					DocumentTag tag = entry.Tag;
					// Container managers label every row with the manager's own tag instead of the
					// entry's tag.
					if (theView.Manager != null && theView.Manager.IsDocumentContainer)
						text = string.Format("[{0}]", AssociatedDocumentsResourcePlugin.Message.GetString(string.Format("Messages.ContainerTag.{0}.Name", theView.Manager.Tag)));
					else
						text = string.Format("[{0}]", AssociatedDocumentsResourcePlugin.Message.GetString(string.Format("Messages.Tag.{0}.Name", tag)));
					break;
					case 3:
						text = "";
						BPD_Base parent = entry.Parent.Target as BPD_Base;
						if (parent != null)
							text = parent.Name;
					break;
					case 4:
						text = entry.Document.FullName;
					break;
				}
			// Line breaks are flattened so each cell stays on one line. Column 0 and unknown
			// columns yield an empty string.
			text = text.Replace("\n", " ");
			return text;
		}

		public ImageDescriptor GetColumnImage(object element, int columnIndex) {
			
			DocumentEntry entry = element as DocumentEntry;
			ImageDescriptor descriptor = ImageDescriptor.MissingImageDescriptor;

			if (columnIndex == 0 && entry != null)
			{
				IAssociatedDocument document = entry.Document;
				string path = GetDocumentInternalType(document);
				if (!string.IsNullOrEmpty(path))
				{
					int imageIndex = -1;
					// A key seen before reuses its cached index. A new key tries the object's
					// workbench adapter first, then the shell icon for the file name.
					if (imageHash[path] == null)
					{
						object internalObject = document.XPathObject;
						IWorkbenchAdapter adapter = (internalObject as IAdaptable) != null ? (internalObject as IAdaptable).GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter : null;
						// Images supplied by the adapter are not cached, so this lookup repeats on
						// every call for that key.
						if (adapter != null)
							descriptor = adapter.GetImageDescriptor(internalObject);
						else
						{
							Icon icon = IconExtractor.IconFromExtensionShell(document.Name, IconExtractor.IconSize.Small);
							if (icon != null)
							{
								imageList.Images.Add(icon);
								// The new image's index is the last slot. Caching it means that,
								// for example, a second file with the same extension reuses that
								// index without another shell call.
								imageHash[path] = imageIndex = imageList.Images.Count - 1;
								icon.Dispose();
							}
						}
					}
					else
					{
						imageIndex = (int)imageHash[path];
					}
					// If no icon was found, imageIndex stays -1 and MissingImageDescriptor, or the
					// adapter's descriptor, is returned.
					if (imageIndex >= 0)
						descriptor = new ImageListImageDescriptor(imageList, imageIndex);
				}
			}
			return descriptor;
		}
	}
}
