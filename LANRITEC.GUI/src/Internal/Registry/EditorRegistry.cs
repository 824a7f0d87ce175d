using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using WinForms=System.Windows.Forms;
using LANRITEC.Util;

namespace LANRITEC.GUI.Internal.Registry {
	/// <summary>
	/// Onwards the registry consist of editor information entries.
	/// </summary>
	/// <remarks>
	/// <p> The registry itself provides information about all known
	/// editors. It also allows to query for the default editor for a
	/// given platform.</p>
	/// <p>At the same time it is a list of editor descriptions each
	/// of wich provides a unique identifier, a label a set of target OS
	/// and an image off in that order. </p> 
	/// </remarks>
	internal class EditorRegistry : IEditorRegistry
	{
		#region Methods
		
		/// <summary>
		/// Create a new EditorRegistry 
		/// </summary>
		public EditorRegistry()
		{
            EditorRegistryReader regReader = new EditorRegistryReader(this);
        }
		

		/// <summary>
		/// Returns all additional types of the type
		/// </summary>
		/// <param name="type">Class <c>Type</c></param>
		/// <returns>All types for a given type</returns>
		/// <remarks>For every interface type all base interface types will 
		/// also returned.</remarks>
		public Type[] GetAllTypes(Type type) {
			List<Type> list = new List<Type>();
			list.Add (type);
			type = type.BaseType;
			while (type != null) {
				list.Add (type);
				type = type.BaseType;
			}
			 
			List<Type> iList = new List<Type>();
			for (int i=list.Count-1; i>=0; i--) {
				Type[] tArr = list[i].GetInterfaces();
				for (int j=0, len=tArr.Length; j<len; j++) {
					if (!iList.Contains(tArr[j])) {
						iList.Add (tArr[j]);
					}
				}
				if (!iList.Contains (list[i])) {
					iList.Add (list[i]);
				}
			}

			return iList.ToArray();
		}

		/// <summary>
		/// Returns the editor descriptor for a given identifier
		/// </summary>
		/// <param name="editorId">Identifier from editor descriptor</param>
		/// <returns> Editor Descripor, <c>IEditorDescriptor</c></returns>
		public IEditorDescriptor FindEditor(string editorId) {
			// Returns null for an unknown identifier; a null identifier makes the Hashtable
			// indexer throw.
			return hashIdToEditor[editorId] as IEditorDescriptor;
		}

		/// <summary>
		/// Returns the default editor for a type string
		/// </summary>
		/// <param name="editorType">Identifier from editor descriptor</param>
		/// <returns> Editor Descripor, <c>IEditorDescriptor</c></returns>
		public IEditorDescriptor GetDefaultEditor(string editorType) {
            if (editorType == null || editorType == string.Empty)
                return null;
            // A type starting with a dot is a file extension and is stored upper-cased, so ".txt"
            // and ".TXT" both find ".TXT". Other type strings must match exactly. Every lookup and
            // AddEditorFromPlugin must build the key the same way.
            string key = editorType.StartsWith(dotExtension) ? editorType.ToUpper() : editorType;
			TypeEditorMapping mapping = hashTypeMapping[key] as TypeEditorMapping;
			if (mapping != null)
				return mapping.DefaultEditor;
			return null;
		}

		

		/// <summary>
		/// Returns the default editor for a type
		/// </summary>
		/// <param name="targetType">Editor target type</param>
		/// <returns> Editor Descripor, <c>IEditorDescriptor</c></returns>
		public IEditorDescriptor GetDefaultEditor(Type targetType) {
			if (targetType == null) return null;
			Type[] types = GetAllTypes(targetType);
			// Scans from the end so the most specific type with a mapping wins. Mappings for types
			// are keyed by the full type name.
			for (int i=types.Length-1; i>=0; i--) {
				TypeEditorMapping mapping =hashTypeMapping[types[i].FullName] as TypeEditorMapping;
				if (mapping!=null)
					return mapping.DefaultEditor;
			}
			return null;
		}

		/// <summary>
		/// Returns wich editors are found for a type
		/// </summary>
		/// <param name="editorType">Editor target type</param>
		/// <returns> Editor Descripor, <c>IEditorDescriptor</c></returns>
		public IEditorDescriptor[] GetEditors(string editorType) {
            if (editorType == null || editorType == string.Empty)
                return new IEditorDescriptor[0];
			string key = editorType.StartsWith(dotExtension) ? editorType.ToUpper() : editorType;
			TypeEditorMapping mapping = hashTypeMapping[key] as TypeEditorMapping;
			if (mapping != null)
				return mapping.Editors;
			return new IEditorDescriptor[0];
		}

		/// <summary>
		/// Adds an editor for an type
		/// </summary>
		/// <param name="editor">Editor descriptor</param>
		/// <param name="types">list of types where editor is going to be added</param>
		/// <param name="bDefault">Is this editor default for its a given type?</param>
		public void AddEditorFromPlugin(EditorDescriptor editor, string[] types, bool bDefault) {
			// The editor is listed even when none of the types is usable, and a repeated
			// registration is not checked.
			editors.Add (editor);
			foreach(string type in types) {
				if (type == null || type == String.Empty)
					continue;
				string key = type.StartsWith(dotExtension) ? type.ToUpper() : type;
				TypeEditorMapping mapping = hashTypeMapping[key] as TypeEditorMapping;
				if (mapping == null) {
					mapping = new TypeEditorMapping(key);
					hashTypeMapping [key] = mapping;
				}
				mapping.AddEditor (editor);
				// When several editors are registered as default for one type, the last one
				// registered wins.
				if (bDefault)
					mapping.DefaultEditor = editor;
			}
			// A later editor with the same identifier replaces the earlier one for FindEditor.
			hashIdToEditor [editor.Identifier] = editor;
		}

		/// <summary>
		/// Returns an Image descriptor for an editor with a given type
		/// </summary>
		/// <param name="editorType">Editor target image</param>
		/// <returns> Image Descriptor, <c>ImageDescriptor</c></returns>
		public ImageDescriptor GetImage(string editorType) {
			if (editorType == null || editorType == String.Empty)
				return DefaultImage;
			// Fallback order is the default editor's image, then the shell icon for an extension,
			// then DefaultImage.
			ImageDescriptor imageDesc = null;
			IEditorDescriptor defaultEditor = null;
			string key = editorType.StartsWith(dotExtension) ? editorType.ToUpper() : editorType;
			TypeEditorMapping mapping = hashTypeMapping[key] as TypeEditorMapping;
			if (mapping != null) {
				defaultEditor = mapping.DefaultEditor;
				if (defaultEditor != null) {
					imageDesc = defaultEditor.Image;
				}
			}
			if (imageDesc == null && editorType.StartsWith(dotExtension)) {
				// Uses the type as given, not the upper-cased key, so the icon cache holds one
				// entry per spelling of an extension.
				int idx = GetImageIndex(editorType);
				if (idx > -1) {
					imageDesc = new ImageListImageDescriptor(imageList, idx);
				}
			}
			if (imageDesc== null) 
				return DefaultImage;
			return imageDesc;
		}

		/// <summary>
		/// Sets an editor for a type to default
		/// </summary>
		/// <param name="editorType">Editor target type</param>
		/// <param name="editorId">New default editor</param>
		public void SetDefaultEditor(string editorType, string editorId) {
			if (editorType == null || editorType == String.Empty)
				return;
			string key = editorType.StartsWith(dotExtension) ? editorType.ToUpper() : editorType;
			// Nothing changes when the type has no mapping yet or the editor is unknown; no
			// mapping is created here.
			IEditorDescriptor edDesc = FindEditor(editorId);
			TypeEditorMapping mapping = hashTypeMapping[key] as TypeEditorMapping;
			if (mapping != null && edDesc != null) 
				mapping.DefaultEditor = edDesc;
		}
		#endregion Methods

		#region Properties

		/// <summary>
		/// Returns all known type mappings.
		/// </summary>
		/// <value>An array of type editor mappings</value>
		public ITypeEditorMapping [] TypeMapping {
			get {   
				// Returns a copy, so changing the array does not change the registry. It follows
				// Hashtable order, so no order is promised.
				ITypeEditorMapping[] result = new ITypeEditorMapping [hashTypeMapping.Count];
				hashTypeMapping.Values.CopyTo(result, 0);
				return result;
			}
		}
		/// <summary>
		/// Default ImageDescriptor
		/// </summary>
		/// <value>Class <c>ImageDescriptor</c></value>
		public static ImageDescriptor DefaultImage { 
			// Looked up on every access, not cached.
			get { return GUIPlugin.Instance.GetImageRegistry ("WorkspaceIcons").
					GetImageDescriptor ("File"); }
		}
		#endregion Properties
		/// <summary>
		/// Returns the index of the imagelist for a given extension.
		/// <param name="strExtension">The extension for the file.</param>
		/// </summary>
		private static int GetImageIndex(string strExtension) {
			if (strExtension == null || strExtension == string.Empty)
				return -1;
			int index = -1;
			// Only found icons are cached. A miss returns -1 and asks the shell again on the next
			// call. A found icon's index is its position at the end of the list.
			if (imageHash[strExtension] == null) {
				using(Icon icon = IconExtractor.IconFromExtensionShell(strExtension, IconExtractor.IconSize.Large)){
					if (icon != null) {
						imageList.Images.Add (icon);
						imageHash[strExtension] = index = imageList.Images.Count-1;
					}
				}
			}
			else {
				index = (int)imageHash[strExtension];
			}
			return index;
		}

		#region Constants
		public const string dotExtension = ".";		
		#endregion Constants
		#region Fields 
		private Hashtable hashIdToEditor = new Hashtable();
		private Hashtable hashTypeMapping = new Hashtable();
		private ArrayList editors = new ArrayList();		
		/// <summary>
		/// Shared by all registry instances and filled without locking.
		/// </summary>
		private static ImageList imageList = new ImageList();
		protected static Hashtable imageHash = new Hashtable();

		#endregion Fields
	}
}
