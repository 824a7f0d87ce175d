/*
 * Declares how editor descriptors are looked up by editor identifier or by type (a type name or a
 * runtime Type), along with per-type images, default editors and the type mapping table.
 */
using System;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI
{
	public interface IEditorRegistry
    {
        #region Properties
        ITypeEditorMapping[] TypeMapping { get;}
		#endregion

		#region Methods
		IEditorDescriptor FindEditor( String editorId );
		IEditorDescriptor GetDefaultEditor( String type );
        IEditorDescriptor GetDefaultEditor(Type targetType);
        IEditorDescriptor[] GetEditors( String type );
		ImageDescriptor GetImage(String type);
		void SetDefaultEditor(String type, String editorId);
		#endregion
	}
}
