using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.VersionControl.Diff
{
	/// <summary>
	/// A project as the top of a comparison of its files.
	/// </summary>
	public class DiffProjectNode : IDiffNode
	{
		private IProject project;

		public DiffProjectNode(IProject project)
		{
			this.project = project;
		}

		public IProject Project
		{
			get { return project; }
		}

		public string Label
		{
			get { return project.Name; }
		}

		public DiffNodeType DiffType
		{
			get { return DiffNodeType.Tree; }
		}
	}
}
