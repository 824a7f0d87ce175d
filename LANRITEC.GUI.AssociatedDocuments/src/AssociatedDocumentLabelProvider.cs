using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;
using LANRITEC.Util;

namespace LANRITEC.GUI.AssociatedDocuments
{
	/// <summary>
	/// AssociatedDocumentLabelProvider. ImageList for associated documents and 
	/// web pages.
	/// </summary>
	public class AssociatedDocumentLabelProvider
		: BaseImageListLabelProvider, IColorProvider
	{
		/// <summary>
		/// Icon cache key for e-mail links; the leading dot keeps it apart from any real file
		/// extension returned by Path.
		/// </summary>
		private const string emailExt = ".email";
		private const string linkExt = ".url";
		private static readonly string[] webStart =
			{ "http://", "ftp://", "ftp.", "www.", "mailto:" };
		/// <summary>
		/// Must have the same length and order as webStart: entry i is the cache key for names that
		/// start with webStart[i], so four web prefixes map to ".url" and "mailto:" maps to
		/// ".email".
		/// </summary>
		private static readonly string[] webExtensions =
			{ linkExt, linkExt, linkExt, linkExt, emailExt };
		protected Hashtable imageHash = new Hashtable();
		
		public AssociatedDocumentLabelProvider()
		{
			//init the image list
			ImageList.ColorDepth = ColorDepth.Depth32Bit;
			ImageList.TransparentColor = Color.Transparent;

			//init web browser icon
			ImageDescriptor imgd =
				GUIPlugin.Instance.GetImageRegistry(
				"WorkbenchIcons").GetImageDescriptor("World-link");
			ImageList.Images.Add(imgd.CreateImage());
			// The indexes 0 and 1 stored here rely on these two images being the first ones added
			// to the empty image list.
			imageHash[linkExt] = 0;

			imgd = GUIPlugin.Instance.GetImageRegistry(
				 "WorkbenchIcons").GetImageDescriptor("Email");
			ImageList.Images.Add(imgd.CreateImage());
			imageHash[emailExt] = 1;
		}

		/// <summary>
		/// Get the document type string for a document.
		/// <seealso cref="IAssociatedDocument.Type"/>
		/// </summary>
		/// <param name="document">IAssociatedDocument</param>
		/// <returns>
		/// Document type string. The document file extension or a type identifier
		/// copied from <see cref="webExtensions"/>.
		/// </returns>
		protected static string GetDocumentInternalType(IAssociatedDocument document)
		{
			if(document == null) return null;

			string docPath = document.Name;
			string extension = null;

			// The loop bound comes from webExtensions, so webStart must have at least as many
			// entries.
			int stringCount = webExtensions.Length;
			if(!string.IsNullOrEmpty(docPath))
			{
				for(int i = 0; i < stringCount; ++i)
					if(docPath.StartsWith(webStart[i]))
						return webExtensions[i];

				Path file = new Path(docPath);
				extension = file.FileExtension;
			}
			// A name with no extension is its own key, so "README" and "LICENSE" each get their
			// own cache entry and icon.
			if(string.IsNullOrEmpty(extension))
				extension = docPath;
			return extension;
		}

		/// <summary>
		/// Gets the image index for an associated document element.
		/// </summary>
		/// <param name="element">Tag element.</param>
		/// <returns>image list element index, -1 for invalid image.</returns>
		protected override int GetImageIndex(object element)
		{
			IAssociatedDocument document = element as IAssociatedDocument;
			String type = GetDocumentInternalType(document);

			// A null element, a non-document element or an empty name gets no icon.
			if(string.IsNullOrEmpty(type)) return -1;

			// determine the icon type descriptor
			int imageIndex = -1;
			// One shell lookup per type; later documents of the same type reuse the cached index.
			object image = imageHash[type];
			if(image == null)
			{
				Icon icon = IconExtractor.IconFromExtensionShell(
					document.Name, IconExtractor.IconSize.Small);

				// When the shell gives no icon nothing is cached, so the same type is looked up
				// again on the next call.
				if(icon != null)
				{
					ImageList.Images.Add(icon);
					// The new icon is the last one in the list, so Count - 1 is its index: after
					// the two built-in images, the first extension gets 2.
					imageHash[type] = imageIndex = ImageList.Images.Count - 1;
					// ImageList.Images.Add copies the icon into its own bitmap, so the Icon handle
					// can be released at once.
					icon.Dispose();
				}
			}
			else
			{
				imageIndex = (int)image;
			}
			return imageIndex;
		}

		#region implement ITableLabelProvider
		/// <summary>
		/// Gets text for an associated document element
		/// </summary>
		/// <param name="element">element to get text for.</param>
		/// <returns>Requested string.</returns>
		public override string GetText(object element)
		{
			IAssociatedDocument document = element as IAssociatedDocument;
			if(document != null) return document.Name;
			return base.GetText (element);
		}
		#endregion

		#region implement IColorProvider
		/// <summary>
		/// Get foreground color for an element.
		/// </summary>
		/// <param name="element">Element to get the value for.</param>
		/// <returns>color or Color.Empty if default color should be used</returns>
		public Color GetForeColor(object element)
		{
			return Color.Empty;
		}
		
		/// <summary>
		/// Get background color for an element.
		/// </summary>
		/// <param name="element">Element to get the value for.</param>
		/// <returns>color or Color.Empty if default color should be used</returns>
		public Color GetBackColor(object element)
		{
			return Color.Empty;
		}
		#endregion

		/// <summary>
		/// Release the provider resources.
		/// </summary>
		/// <see cref="IDisposable"/>
		public override void Dispose()
		{
			this.imageHash.Clear();
			// After this the provider can't be used again: GetImageIndex would read from a null
			// table.
			this.imageHash = null;
		}
	}
}
