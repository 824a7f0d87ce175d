using System.Windows.Forms;
using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.OrgStructure
{
	/// <summary>
	/// The hidden editor of an organisation structure file: its manager's id names it, so the
	/// navigator opens it with the file. It shows nothing; it is dirty while the file has changes
	/// that are not saved (so the save prompts name the file), and saving saves the file.
	/// </summary>
	public class OrgStructureEditor : Editor
	{
		/// <summary>
		/// The edited file.
		/// </summary>
		public IFile File
		{
			get { return (EditorInput as ObjectEditorInput).TargetObject as IFile; }
		}

		public override Control Control
		{
			get { return null; }
		}

		public override bool IsDirty
		{
			get { return OrgStructureFileManager.Instance.IsDirty(File); }
		}

		public override void DoSave(IProgressMonitor monitor)
		{
			OrgStructureFileManager.Instance.Save(File, monitor);
		}
	}
}
