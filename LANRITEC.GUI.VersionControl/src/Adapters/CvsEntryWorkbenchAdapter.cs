using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Core.VersionControl.Model;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.VersionControl.Adapters
{
	/// <summary>
	/// Label, image, parent and children of a repository entry: a folder lists its children from
	/// the repository the first time they are asked for.
	/// </summary>
	public class CvsEntryWorkbenchAdapter : WorkbenchAdapter
	{
		public override object[] GetChildren(object adapted)
		{
			ICvsRemoteFolder folder = adapted as ICvsRemoteFolder;
			if (folder == null)
				return new object[0];
			CvsRemoteFolder listed = folder as CvsRemoteFolder;
			return listed != null && listed.HasCachedChildren ? listed.CachedChildren : folder.RetrieveChildren(new NullProgressMonitor());
		}

		public override bool HasChildren(object adapted)
		{
			ICvsRemoteEntry entry = adapted as ICvsRemoteEntry;
			return entry != null && entry.HasChildren;
		}

		public override object GetParent(object adapted)
		{
			ICvsRemoteEntry entry = adapted as ICvsRemoteEntry;
			return entry == null ? null : entry.Parent;
		}

		public override string GetLabel(object adapted)
		{
			ICvsRemoteEntry entry = adapted as ICvsRemoteEntry;
			return entry == null ? string.Empty : entry.Name;
		}

		/// <summary>
		/// A repository, a project folder (it holds a .amproject file), a folder or a file.
		/// </summary>
		public override ImageDescriptor GetImageDescriptor(object adapted)
		{
			ICvsRemoteFolder folder = adapted as ICvsRemoteFolder;
			string image = folder == null ? "ireg:WorkspaceIcons/3"
				: folder.IsCvsRoot ? "ireg:CvsActions/Repository"
				: folder.IsProjectFolder ? "ireg:WorkspaceIcons/1"
				: "ireg:WorkspaceIcons/2";
			return ImageDescriptor.FromXmlAttribute(CvsGuiPlugin.Identifier, image);
		}
	}

	/// <summary>
	/// Label and image of a project compared with the repository.
	/// </summary>
	public class DiffProjectNodeWorkbenchAdapter : WorkbenchAdapter
	{
		public override string GetLabel(object adapted)
		{
			return ((LANRITEC.Core.VersionControl.Diff.DiffProjectNode)adapted).Label;
		}

		public override ImageDescriptor GetImageDescriptor(object adapted)
		{
			return ImageDescriptor.FromXmlAttribute(CvsGuiPlugin.Identifier, "ireg:WorkspaceIcons/1");
		}
	}
}
