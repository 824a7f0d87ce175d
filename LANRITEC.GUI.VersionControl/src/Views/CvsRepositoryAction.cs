using LANRITEC.Core.VersionControl.Model;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.VersionControl.Views
{
	/// <summary>
	/// An action of the repository view, on the view's selection.
	/// </summary>
	public abstract class CvsRepositoryAction : Action
	{
		public CvsRepositoryView RepositoryView
		{
			get { return CvsRepositoryView.TheView; }
		}

		/// <summary>
		/// The first selected element of the view, or null.
		/// </summary>
		protected object SelectedElement
		{
			get
			{
				IStructuredSelection selection = RepositoryView == null ? null : RepositoryView.Viewer.Selection as IStructuredSelection;
				return selection == null || selection.IsEmpty ? null : selection.FirstElement;
			}
		}

		/// <summary>
		/// Sets the action's state for the view's selection.
		/// </summary>
		public virtual void UpdateState()
		{
		}
	}

	/// <summary>
	/// Removes the selected repository from the view (and from the known repositories).
	/// </summary>
	public class DeleteActionHandler : CvsRepositoryAction
	{
		public DeleteActionHandler()
		{
			Identifier = "delete";
			Text = CvsGuiPlugin.Message.GetString("CvsRepositoryCvsRepositoryView.Action.Delete.Name");
			Description = CvsGuiPlugin.Message.GetString("CvsRepositoryCvsRepositoryView.Action.Delete.Description");
			Icon = ImageDescriptor.FromXmlAttribute(string.Empty, "ireg:WorkbenchIcons/Delete");
		}

		public override void Run()
		{
			ICvsRemoteFolder folder = SelectedElement as ICvsRemoteFolder;
			if (folder != null && folder.IsCvsRoot)
				RepositoryView.Remove(folder);
		}

		public override void UpdateState()
		{
			ICvsRemoteFolder folder = SelectedElement as ICvsRemoteFolder;
			Enabled = folder != null && folder.IsCvsRoot;
		}
	}

	/// <summary>
	/// Lists the selected repository folder again, or all repositories without a selection.
	/// </summary>
	public class RefreshActionHandler : CvsRepositoryAction
	{
		public RefreshActionHandler()
		{
			Identifier = "refresh";
			Text = CvsGuiPlugin.Message.GetString("CvsRepositoryCvsRepositoryView.Action.Refresh.Name");
			Description = CvsGuiPlugin.Message.GetString("CvsRepositoryCvsRepositoryView.Action.Refresh.Description");
			Icon = ImageDescriptor.FromXmlAttribute(string.Empty, "ireg:WorkbenchIcons/Arrow-refresh");
		}

		public override void Run()
		{
			object element = SelectedElement;
			if (element == null)
				RepositoryView.Refresh(false);
			else
				RepositoryView.Refresh(element);
		}

		public override void UpdateState()
		{
			Enabled = true;
		}
	}
}
