/*
 * Declares the identifier, display name and image describing one editor.
 */
using System;
using LANRITEC.GUI.Resources;
namespace LANRITEC.GUI
{
	public interface IEditorDescriptor
	{
		#region Properties
        String Identifier { get; }
        String Name { get; }
        ImageDescriptor Image { get; }
		#endregion
	}
}
