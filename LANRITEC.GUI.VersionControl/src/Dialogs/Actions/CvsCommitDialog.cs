/*
 * Shows the entries of a CheckForUpdateList in a fixed-size dialog that is closed with OK. Each
 * entry becomes one row with the node's name, its current revision, its server revision and its
 * folder path relative to the project root. The rows are filled once, in the constructor, after
 * InitializeComponent has created the list view and image list.
 */
using System;
using System.Windows.Forms;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl.Commands;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.VersionControl.Util;

namespace LANRITEC.GUI.VersionControl.Dialogs.Actions {
  public partial class CvsCommitDialog : Form {
    public CvsCommitDialog() : this(new CheckForUpdateList()) {}
    public CvsCommitDialog(CheckForUpdateList theList) {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      Icon = DialogHelper.WorkbenchForm.Icon;
      FillTheList(theList);
    }

    protected void FillTheList(CheckForUpdateList theList) {
      foreach (WorkspaceNodeStatus nodeStatus in theList) {
        // Nodes that give no IWorkbenchAdapter are skipped entirely, so they add neither an icon
        // nor a row.
        IWorkbenchAdapter adapter = nodeStatus.TheWorkspaceNode.GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;

        if (adapter == null)
          continue;

        smallImageList.Images.Add(adapter.GetImageDescriptor(nodeStatus.TheWorkspaceNode).CreateImage());


        // Each icon is appended just before its row is built, so Count - 1 is the index of this
        // node's icon even after the ascending sort reorders the rows.
        ListViewItem lvi = new ListViewItem(nodeStatus.TheWorkspaceNode.Name, smallImageList.Images.Count - 1);
        lvi.SubItems.Add(nodeStatus.ThisRevision);
        lvi.SubItems.Add(nodeStatus.CvsRevision);
        lvi.SubItems.Add(GetPath(nodeStatus.TheWorkspaceNode as IFile));

        listViewNodesToUpdate.Items.Add(lvi);
      }
    }

    private string GetPath(IFile file) {
      // A node that is not an IFile, or whose project or root folder is null, gets an empty path
      // column.
      if (file == null || file.Project == null || file.Project.RootFolder == null)
        return String.Empty;
      Path rootFolderURI = new Path(file.Project.RootFolder.URI);
      return new Path(file.Parent.URI).RelativeTo(rootFolderURI).ToOSString();
    }
  }
}
