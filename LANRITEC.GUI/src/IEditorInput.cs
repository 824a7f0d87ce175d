/*
 * Declares the adaptable input an editor opens: its icon, name, tooltip, existence flag,
 * persistence hook and storage object.
 */
using System;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI
{
	public interface IEditorInput : IAdaptable
	{
		ImageDescriptor Icon { get; }
		String Name { get; }
		IPersistableObject Persistable { get; }
		String ToolTip { get; }
        bool Exists { get; }
		Object Storage { get; }
	}
}
