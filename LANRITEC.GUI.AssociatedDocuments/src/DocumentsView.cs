/*
 * A workbench view that lists the associated documents of whatever selected element adapts to an
 * IAssociatedDocumentManager. On each selection change, UpdateViewerInput saves and unhooks the
 * previous manager's adapters. It then loads the new manager's base, reference, input and output
 * adapters, subscribes to their add, change and remove events, and records each adapter's
 * DocumentTag in allAdapters. Those events become DocumentEntry objects tagged from that table and
 * are pushed into the DocumentsViewer. Init must run before InitializeUIComponents, which builds
 * the actions, context menu, key handlers and toolbar and then loads the current selection.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.AssociatedDocuments.Actions;

namespace LANRITEC.GUI.AssociatedDocuments
{
	public class DocumentsView : View
	{
		// Operations
		public DocumentsView()
		{
			// The viewer is created here so Control is available before Init. Control returns null
			// only once Dispose has cleared the viewer.
			viewer = new DocumentsViewer(this);
		}

		public override Control Control 
		{
			get
			{
				return (viewer != null ? viewer.Control : null);
			}
		}

		public override void Init(IViewSite viewSite, XmlElement memento)
		{
			base.Init(viewSite, memento);
			// The viewer's state is read from the memento here and written back in SaveState,
			// ahead of the base state.
			viewer.Init(memento);
			viewer.ContentProvider = new DocumentContentProvider();
			viewer.LabelProvider = new DocumentEntryLabelProvider(this);
		}

		public override void InitializeUIComponents() 
		{
			base.InitializeUIComponents ();
			// This handler is removed again in Dispose.
			Site.WorkbenchLayout.SelectionChanged += new PartSelectionChangedEventHandler(WorkbenchLayout_SelectionChanged);

			// Create all the action
			openAction = new OpenDocument(viewer);
			newAction = new AddNewDocument(viewer);
			editPathAction = new EditDocumentPath(viewer);
			editNameAction = new EditDocumentName(viewer);
			deleteAction = new DeleteDocument(viewer);

			// Create the context menu
			MenuManager menuMgr = new MenuManager();
			Control.ContextMenuStrip = menuMgr.CreateContextMenu();

			ViewSite.RegisterContextMenu(menuMgr, viewer);
			menuMgr.AboutToShow += new MenuAboutToShowHandler(ContextMenu_AboutToShow);
			viewer.Open += new OpenEventHandler(Viewer_Open);

			// Register the action handlers so that when selected, 
			// actions can be triggered by using the corresponding key
			// sequence
			ViewSite.ActionBars.SetGlobalActionHandler("delete",
				deleteAction);
			ViewSite.ActionBars.SetGlobalActionHandler("copy",
				new CopyDocument(viewer));
			ViewSite.ActionBars.SetGlobalActionHandler("cut",
				new CutDocument(viewer));
			ViewSite.ActionBars.SetGlobalActionHandler("paste",
				new PasteDocument(viewer));

			// Build up the toolbars
			ViewSite.ActionBars.ToolBarManager.Add(new ActionItem(newAction));
			ViewSite.ActionBars.ToolBarManager.Add(new SeparatorItem());
			ViewSite.ActionBars.ToolBarManager.Add(new ActionItem(openAction));
			ViewSite.ActionBars.ToolBarManager.Add(new SeparatorItem());
			ViewSite.ActionBars.ToolBarManager.Add(new ActionItem(editPathAction));
			ViewSite.ActionBars.ToolBarManager.Add(new ActionItem(editNameAction));
			ViewSite.ActionBars.ToolBarManager.Add(new SeparatorItem());
			ViewSite.ActionBars.ToolBarManager.Add(new ActionItem(deleteAction));

			// initialize viewer with current selection
			UpdateViewerInput(ViewSite.WorkbenchLayout.GetCurrentSelection() as IStructuredSelection);
		}

		public override void SaveState(XmlElement memento)
		{
			viewer.SaveState(memento);
			base.SaveState (memento);
		}

		public override void Dispose()
		{
			Site.WorkbenchLayout.SelectionChanged -= new PartSelectionChangedEventHandler(WorkbenchLayout_SelectionChanged);
			// Each adapter is detached from the three document events, so it no longer calls into
			// this view once it is disposed.
			foreach (DictionaryEntry entry in allAdapters)
			{
				IAssociatedDocumentsAdapter adapter = entry.Key as IAssociatedDocumentsAdapter;
				if (adapter == null)
					continue;
				adapter.DocumentAdded -= new AssociatedDocumentsEvent(AssociatedDocuments_DocumentAdded);
				adapter.DocumentChanged -= new AssociatedDocumentsEvent(AssociatedDocuments_DocumentChanged);
				adapter.DocumentRemoved -= new AssociatedDocumentsEvent(AssociatedDocuments_DocumentRemoved);
			}
			allAdapters.Clear();
			viewer.Dispose();
			viewer = null;
			base.Dispose();
		}

		public void Refresh() 
		{
			viewer.Refresh();
		}

		protected void UpdateViewerInput(IStructuredSelection selection)
		{
			IAssociatedDocumentManager documentManager = null;
			// Only the first selected element is consulted. A null, empty or non-adaptable
			// selection yields a null manager, and the view is emptied.
			if (selection != null && !selection.IsEmpty)
			{
				IAdaptable element = selection.FirstElement as IAdaptable;
				if (element != null)
				{
					documentManager = element.GetAdapter(typeof(IAssociatedDocumentManager)) 
						as IAssociatedDocumentManager;
				}
			}

			// The same manager, including null followed by null, returns early, so adapters stay
			// loaded and the viewer's selection is kept.
			if (this.documentManager == documentManager)
				return;

			// Save and release all the previous documentManager.
			if (this.documentManager != null && allAdapters.Count > 0)
			{
				foreach (DictionaryEntry entry in allAdapters)
				{
					IAssociatedDocumentsAdapter adapter = entry.Key 
						as IAssociatedDocumentsAdapter;
					if (adapter == null)
						continue;

					adapter.Save();
					
					adapter.DocumentAdded -= new AssociatedDocumentsEvent(AssociatedDocuments_DocumentAdded);
					adapter.DocumentChanged -= new AssociatedDocumentsEvent(AssociatedDocuments_DocumentChanged);
					adapter.DocumentRemoved -= new AssociatedDocumentsEvent(AssociatedDocuments_DocumentRemoved);
				}
			}
			// Clear adapter references
			allAdapters.Clear();

			this.documentManager = documentManager;

			if (this.documentManager != null)
			{
				this.documentManager.RefreshAdapters();
				baseAdapter = documentManager.BaseReference;
				if (baseAdapter != null)
				{
					// The base adapter is added first and tagged Base. It is also kept in
					// baseAdapter for the BaseAdapter property.
					AddAdapters(new IAssociatedDocumentsAdapter[] {baseAdapter}, DocumentTag.Base);
				}
				
				AddAdapters(documentManager.ReferenceAdapters, DocumentTag.Reference);
				
				AddAdapters(documentManager.InputAdapters, DocumentTag.Input);

				AddAdapters(documentManager.OutputAdapters, DocumentTag.Output);
			}
			
			// The input is set only after every adapter is loaded and hooked, and the viewer's
			// selection is then reset to empty.
			viewer.Input = documentManager;
			viewer.Selection = new StructuredSelection();
		}

		private void AddAdapters(IAssociatedDocumentsAdapter[] adapters, DocumentTag tag) 
		{
			foreach(IAssociatedDocumentsAdapter adapter in adapters) 
			{
				// Load runs before the handlers are attached, so any document events raised while
				// loading do not reach this view.
				adapter.Load();
								
				adapter.DocumentAdded += new AssociatedDocumentsEvent(AssociatedDocuments_DocumentAdded);
				adapter.DocumentChanged += new AssociatedDocumentsEvent(AssociatedDocuments_DocumentChanged);
				adapter.DocumentRemoved += new AssociatedDocumentsEvent(AssociatedDocuments_DocumentRemoved);

				// Assignment through the indexer keeps one entry per adapter. An adapter listed
				// under two tags ends up with the later one, in the order Base, Reference, Input,
				// Output.
				allAdapters[adapter] = tag;
			}
		}

		private void WorkbenchLayout_SelectionChanged(object sender, PartSelectionChangedEventArgs args)
		{
			UpdateViewerInput(args.Selection as IStructuredSelection);
		}

		private void ContextMenu_AboutToShow(object sender, IMenuManager menu)
		{
			menu.Add(new GroupMarkerItem("Open", true));
			menu.Add(new GroupMarkerItem("New", true));
			menu.Add(new GroupMarkerItem("Edit", true));
			menu.Add(new GroupMarkerItem("Additions", true));

			menu.AppendToGroup("Open", new ActionItem(openAction));
			menu.AppendToGroup("New", new ActionItem(newAction));
			menu.AppendToGroup("Edit", new ActionItem(editPathAction));
			menu.AppendToGroup("Edit", new ActionItem(editNameAction));
			menu.AppendToGroup("Additions", new ActionItem(deleteAction));
		}

		private void AssociatedDocuments_DocumentAdded(IAssociatedDocumentsAdapter sender, IAssociatedDocument document, int index)
		{
			// The sender must be a registered adapter. Its tag comes from allAdapters, and an
			// unknown sender yields null, which the unboxing cast rejects.
			DocumentEntry entry = new DocumentEntry(document, (DocumentTag) allAdapters[sender], sender);
			viewer.Add(entry);
		}

		private void AssociatedDocuments_DocumentChanged(IAssociatedDocumentsAdapter sender, IAssociatedDocument document, int index)
		{
			DocumentEntry entry = new DocumentEntry(document, (DocumentTag) allAdapters[sender], sender);
			viewer.Update(entry);
		}

		private void AssociatedDocuments_DocumentRemoved(IAssociatedDocumentsAdapter sender, IAssociatedDocument document, int index)
		{
			DocumentEntry entry = new DocumentEntry(document, (DocumentTag) allAdapters[sender], sender);
			viewer.Remove(entry);
		}
		
		private void Viewer_Open(object source, OpenEventArgs args)
		{
			// An open request from the viewer runs the same action as the toolbar and context menu
			// Open item.
			openAction.Run();
		}

		/// <summary>
		/// Scans the whole table comparing boxed tags with Equals. The result follows Hashtable
		/// enumeration order, not the order the adapters were added.
		/// </summary>
		private ArrayList GetAdapters(DocumentTag tag) 
		{
			ArrayList adapters = new ArrayList();
			IDictionaryEnumerator it = allAdapters.GetEnumerator();
			while(it.MoveNext()) 
			{
				if(tag.Equals(it.Value)) adapters.Add(it.Key);
			}
			return adapters;
		}

		// Properties
		internal IAssociatedDocumentManager Manager
		{
			get { return documentManager; }
		}

		internal IAssociatedDocumentsAdapter BaseAdapter
		{
			get { return baseAdapter; }
		}

		/// <summary>
		/// Each read builds a new list, so callers may change it without affecting allAdapters.
		/// </summary>
		internal ArrayList ReferenceAdapters
		{
			get { return GetAdapters(DocumentTag.Reference); }
		}

		internal ArrayList InputAdapters
		{
			get { return GetAdapters(DocumentTag.Input); }
		}

		internal ArrayList OutputAdapters
		{
			get { return GetAdapters(DocumentTag.Output); }
		}

		// Fields
		private IAssociatedDocumentManager	documentManager = null;
		private IAssociatedDocumentsAdapter baseAdapter = null;
		
		// (IAssociatedDocumentsAdapter object -> DocumentTag)
		private Hashtable					allAdapters = new Hashtable();

		// Actions
		private AddNewDocument newAction = null;
		private EditDocumentPath editPathAction = null;
		private EditDocumentName editNameAction = null;
		private DeleteDocument deleteAction = null;
		private OpenDocument openAction = null;

		public DocumentsViewer viewer = null;
	}
}
