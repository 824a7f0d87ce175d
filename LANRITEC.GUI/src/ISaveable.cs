/*
 * Declares saving through a progress monitor or through Save As, plus the dirty, read-only and
 * permission flags that govern saving.
 */
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI
{
	public interface ISaveable
	{
		#region Methods
		void DoSave(IProgressMonitor monitor);
		void DoSaveAs();
		#endregion

		#region Properties
		bool IsDirty { get; }
		bool IsReadOnly { get; }
        bool IsSaveOnCloseNeeded { get; }
        bool IsSaveAsAllowed { get; }
		#endregion
	}
}
