/*
 * A workbench view that shows the known CVS repositories as a tree. The constructor sets up the
 * viewer with a content provider, a filter that hides ".amproject" files, decorated labels and a
 * sorter, and stores itself in a static field so other code can reach it through TheView. Init
 * makes the viewer the site's selection provider and sets its root. InitializeUIComponents builds
 * the context menu and the toolbar actions (add, delete, refresh) and re-checks those actions on
 * every selection change. AddNew and Remove update RepositorySettings and then refresh, clearing
 * cached children so the tree loads them again.
 */
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;

using LANRITEC.Util;
using LANRITEC.Core.VersionControl;
using LANRITEC.Core.VersionControl.Model;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Model;

using LANRITEC.GUI.Resources;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.VersionControl.Actions;
using LANRITEC.GUI.VersionControl.Dialogs;

using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.VersionControl.Adapters;

using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.VersionControl.Views
{
    public class CvsRepositoryView : LANRITEC.GUI.View
    {
        private CvsRepositoryViewer viewer;
        /// <summary>
        /// This root is the viewer's input, and a full refresh clears its children.
        /// </summary>
        private CvsInputRootAdapter theRoot = new CvsInputRootAdapter();

        #region Theview
        public static CvsRepositoryView TheView
        {
            get
            {
                return instance;
            }
        }
        /// <summary>
        /// Holds the most recently constructed view; each new instance replaces it.
        /// </summary>
        private static CvsRepositoryView instance = null;
        #endregion

        #region Viewer
        public LANRITEC.GUI.Viewers.TreeViewer Viewer
        {
            get
            {
                return viewer;
            }
        }
        #endregion

        #region CvsRepositoryViewer Constructor
        public CvsRepositoryView()
        {
            viewer = new CvsRepositoryViewer();
            viewer.ContentProvider = new BaseWorkbenchContentProvider();
            viewer.AddFilter(new RepositoryViewFilter());
            viewer.LabelProvider = new DecoratingLabelProvider(new WorkbenchImageListLabelProvider(), GUIPlugin.Workbench.DecoratorManager as ILabelDecorator);
            // Sorter section
            viewer.Sorter = new CvsRepositorySorter();

            instance = this;
        }
        #endregion

        #region Refresh

        private delegate void RefreshDelegate();

        /// <summary>
        /// Both branches call InternalRefresh synchronously on the calling thread.
        /// </summary>
        public void Refresh(bool newThread)
        {
            RefreshDelegate aDelegate = new RefreshDelegate(InternalRefresh);
            if (newThread)
            {
                aDelegate.Invoke();
            }
            else
            {
                aDelegate.Invoke();
            }
        }

        private void InternalRefresh()
        {
            // The wait operation is disposed when the block ends, including on error; exceptions
            // are logged rather than passed to the caller.
            using (WaitOperation anOp = new WaitOperation())
            {
                try
                {
                    // Children are cleared before the viewer refreshes, so the content provider
                    // has to fetch them again instead of showing cached entries.
                    if (theRoot != null)
                        theRoot.RemoveAllChildren();
                    viewer.Refresh();
                }
                catch (System.Exception ex)
                {
                    Platform.Log(new LANRITEC.Core.Runtime.Status(LANRITEC.Core.Runtime.StatusSeverities.Error, "LANRITEC.GUI.VersionControl", 0, ex.Message, ex));
                }
            }
        }

        private delegate void RefreshElementDelegate(object element);

        public void Refresh(object element)
        {
            // Unlike the full refresh, an exception here is caught without being logged.
            using (WaitOperation anOp = new WaitOperation())
            {
                try
                {
                    RefreshElementDelegate aDelegate = new RefreshElementDelegate(InternalRefresh);
                    aDelegate.Invoke(element);
                }
                catch (System.Exception)
                {
                }
            }
        }

        private void InternalRefresh(object element)
        {
            // A null element is ignored. A remote folder loses its cached children before the
            // refresh, while any other element is only redrawn.
            if (element == null)
                return;
            if (element is ICvsRemoteFolder)
            {
                ((element as ICvsRemoteFolder)).RemoveAllChildren();
            }
            viewer.Refresh(element);
        }
        #endregion

        #region Control override
        public override System.Windows.Forms.Control Control
        {
            get
            {
                return viewer.Control;
            }
        }
        #endregion

        #region Init override
        public override void Init(LANRITEC.GUI.IViewSite viewSite, System.Xml.XmlElement memento)
        {
            base.Init(viewSite, memento);
            (viewSite as IWorkbenchPartSite).SelectionProvider = viewer;
            viewer.Input = theRoot;
        }
        #endregion

        #region SaveState override
        public override void SaveState(XmlElement memento)
        {
            base.SaveState(memento);
        }
        #endregion

        #region InitializeUIComponents override
        public override void InitializeUIComponents()
        {
            MenuManager aMenuMgr = new MenuManager();
            // Control returns viewer.Control, so the context menu is attached to the tree itself.
            Control.ContextMenuStrip = aMenuMgr.CreateContextMenu();
            // Each time the menu opens, ContextMenu_AboutToShow adds the repository actions to it.
            aMenuMgr.AboutToShow += new MenuAboutToShowHandler(ContextMenu_AboutToShow);
            ViewSite.RegisterContextMenu(aMenuMgr, viewer);
            AddActionHandlers();
            IWorkbenchPartSite PartSite = ViewSite as IWorkbenchPartSite;
            PartSite.SelectionProvider.SelectionChanged += new SelectionChangedEventHandler(SelectionProvider_SelectionChanged);

            base.InitializeUIComponents();
        }

        private void OnCvsRepositoryViewTreeSelectionChanged(object sender, PartSelectionChangedEventArgs args)
        {
            IStructuredSelection aSelection = (args as SelectionChangedEventArgs).Selection as IStructuredSelection;

            if (aSelection != null)
            {
                RefreshRetargetedActions();
            }
        }
        #endregion

        /// <summary>
        /// Filled by AddActionHandlers in this order: add, delete, refresh.
        /// </summary>
        List<IAction> repositoryActions = new List<IAction>(3);
        #region ContextMenu_AboutToShow
        private void ContextMenu_AboutToShow(object sender, IMenuManager menu)
        {
            int nCount = repositoryActions.Count;
            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                IAction anAction = repositoryActions[nIndex] as IAction;
                menu.Add(new ActionItem(anAction));
            }
        }
        #endregion

        #region AddActionHandlers
        private void AddActionHandlers()
        {
            //Contex Menu Section
            AddNewRepository addAction = new AddNewRepository();
            repositoryActions.Add(addAction);
            // The toolbar gets its own AddNewRepository instance. Delete and refresh, by contrast,
            // each use one instance for the menu, the toolbar and the global handler.
            ViewSite.ActionBars.ToolBarManager.Add(new ActionItem(new AddNewRepository()));

            DeleteActionHandler aDelAction = new DeleteActionHandler();
            // Delete and refresh start out disabled and are enabled later through UpdateState.
            aDelAction.Enabled = false;
            (ViewSite.ActionBars as ActionBars).SetGlobalActionHandler("delete", aDelAction);
            repositoryActions.Add(aDelAction);
            ViewSite.ActionBars.ToolBarManager.Add(new ActionItem(aDelAction));
            
            RefreshActionHandler refreshAction = new RefreshActionHandler();
            refreshAction.Enabled = false;
            (ViewSite.ActionBars as ActionBars).SetGlobalActionHandler("refresh", refreshAction);
            repositoryActions.Add(refreshAction);
            ViewSite.ActionBars.ToolBarManager.Add(new ActionItem(refreshAction));
        }
        #endregion

        #region RefreshRetargetedActions
        private void RefreshRetargetedActions()
        {
            int nCount = repositoryActions.Count;
            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                // Every entry is expected to be a CvsRepositoryAction; UpdateState is called on
                // each entry in turn.
                CvsRepositoryAction anAction = repositoryActions[nIndex] as CvsRepositoryAction;
                anAction.UpdateState();
            }
        }
        #endregion

        #region AddNew
        internal void AddNew(LANRITEC.Core.VersionControl.CvsConnectionString conn)
        {
            if (conn != null)
            {
                string repositoryPath = conn.ToString();
                // Repositories are stored under the text form of the connection string, and one
                // that is already known is not added a second time.
                if (!RepositorySettings.HasKnownRepository(repositoryPath))
                    RepositorySettings.AddKnownRepository(repositoryPath);
            }
            Refresh(false);
        }
        #endregion

        #region Remove
        internal void Remove(ICvsRemoteFolder folder)
        {
            // Only repository-root folders are removed from the settings; for any other folder, or
            // for null, the method only refreshes.
            if ((folder != null) && folder.IsCvsRoot)
                RepositorySettings.RemoveConnectionString(folder.ConnectionString.ToString(), false);
            Refresh(false);
        }
        #endregion


        #region SelectionProvider_SelectionChanged
        private void SelectionProvider_SelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // Every selection change re-checks all three actions.
            RefreshRetargetedActions();
        }

        #endregion
    }
}
