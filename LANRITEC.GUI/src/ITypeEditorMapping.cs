/*
 * Declares one type's entry in the editor table: its name, image, default editor and available
 * editors.
 */
using System;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI
{
	public interface ITypeEditorMapping
    {
        #region Properties
        IEditorDescriptor DefaultEditor { get;}
		IEditorDescriptor[] Editors { get;	}
		String TypeName { get;}
		ImageDescriptor Image { get; }
		#endregion
	}

}
