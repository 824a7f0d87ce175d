using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.Impl.Workspace.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.DiagramActions;
using LANRITEC.GUI.Internal.Preferences;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.Editors.BPMN
{
	/// <summary>
	/// Value of DiagramEditor.InsertState when no insert or link tool is active.
	/// </summary>
	public sealed class RubberbandType
	{
		public const int None = -1;

		private RubberbandType()
		{
		}
	}

	/// <summary>
	/// The BPMN diagram editor: shows one BPD_Diagram (from a .model file or a diagram object) on a
	/// DiagramControlBPMN, keeps a drawing adapter per model object, feeds the control's events to
	/// the drawing rules (LayoutManager) and writes the shapes' persistence back on save.
	/// </summary>
	public class DiagramEditor : Editor, ISelectionProvider
	{
		/// <summary>
		/// Session property of a diagram holding the editors open on it.
		/// </summary>
		public const string EditorArrayProperty = "LANRITEC.GUI.Editors.BPMN.DiagramEditorArray";
		public const string PreferencesSection = "LANRITEC.GUI.Editors.Preferences";

		/// <summary>
		/// Image file types of snapshots (values as the diagram control's ImageFileType).
		/// </summary>
		public enum SnapshotFileType
		{
			BMP = 1,
			JPG = 2,
			EMF = 3
		}

		#region Fields
		private DiagramControlBPMN control;
		private BPD_Diagram diagram;
		private DiagramDeDa diagramAdapter;
		private DeDaFactory factory;
		private LayoutManager layoutManager;
		private ISelection selection = new StructuredSelection();
		private PrinterProperties printerProperties;
		private bool printerPropertiesDirty;
		private int insertState = RubberbandType.None;
		private bool loading;
		private IAction[] globalActions;
		#endregion

		public DiagramEditor()
		{
		}

		public event SelectionChangedEventHandler SelectionChanged;

		#region Init and controls
		/// <summary>
		/// Takes the diagram of the input: a BPObjectEditorInput's diagram (or a sub-process's
		/// diagram), or the first diagram of a .model file (opened through its file manager).
		/// </summary>
		public override void Init(IEditorSite editorSite, IEditorInput input)
		{
			base.Init(editorSite, input);
			diagram = DiagramOf(input);
			if (diagram == null)
				throw new ArgumentException("The input holds no BPMN diagram: " + (input == null ? "null" : input.Name));
			if (input is FileEditorInput)
				Title = diagram.Name;
			if (editorSite != null)
				editorSite.SelectionProvider = this;
		}

		private static BPD_Diagram DiagramOf(IEditorInput input)
		{
			ObjectEditorInput objectInput = input as ObjectEditorInput;
			object target = objectInput == null ? null : objectInput.TargetObject;
			if (target is BPD_SubProcess)
				target = (target as BPD_SubProcess).DiagramRef;
			if (target is BPD_Diagram)
				return (BPD_Diagram)target;
			IFile file = target as IFile;
			if (file == null)
				return null;
			BPMNTree tree = ModelFileManager.GetTree(file);
			if (tree == null)
			{
				new ModelFileManager().Open(file, null);
				tree = ModelFileManager.GetTree(file);
			}
			if (tree == null)
				return null;
			foreach (DictionaryEntry entry in tree.BPMN_Diagrams)
				return entry.Value as BPD_Diagram;
			return null;
		}

		public override Control Control
		{
			get { return control; }
		}

		/// <summary>
		/// Creates the control on the diagram's stored settings, the adapters and shapes of every
		/// object, the layout manager (rules) and the editor's action handlers. A diagram never laid
		/// out (no persistence) gets a full layout.
		/// </summary>
		public override void InitializeUIComponents()
		{
			string persistence = diagram.Persistence;
			bool neverLaidOut = persistence == null || persistence.Trim().Length == 0;
			control = new DiagramControlBPMN(neverLaidOut ? string.Empty : persistence);
			control.Dock = DockStyle.Fill;
			printerProperties = new PrinterProperties();
			if (!neverLaidOut)
				printerProperties.Load(persistence);

			factory = new DeDaFactory(this);
			diagramAdapter = DeDaFactory.GetDrawingAdapterStatic(diagram, control) as DiagramDeDa;
			RegisterEditor(true);

			loading = true;
			control.BeginUpdate();
			try
			{
				BPDUtil.LoadAdapters(diagramAdapter.AllChildren);
			}
			finally
			{
				control.EndUpdate(true);
				loading = false;
			}
			ForwardPreferencesToCanvas();

			layoutManager = new LayoutManager(this);
			if (neverLaidOut)
			{
				// The first layout is kept in the diagram, so later layouts are partial ones that
				// keep what the user places.
				layoutManager.Layout(true);
				diagramAdapter.Save();
			}

			control.CanvasSelectionChanged += new EventHandler(OnCanvasSelectionChanged);
			control.CanvasIsDirtyChanged += new EventHandler(OnCanvasDirtyChanged);
			control.RequestChangeLabel += new LabelChangedEventHandler(OnRequestChangeLabel);
			control.OperationCanceled += new OperationCancelEventHandler(OnOperationCanceled);
			control.ExpanderClicked += new SendShapeIDEventHandler(OnExpanderClicked);
			HookTree(true);
			ResourcesPlugin.StructuredFileTypeManager.BeforeSave += new StructuredFileEventHandler(OnFileBeforeSave);
			CreateActions();
			// The canvas's context menu gets the plug-ins' object actions for the editor's selection,
			// the diagram's while nothing was ever selected.
			MenuManager contextMenu = new MenuManager();
			contextMenu.AboutToShow += delegate { if (selection.IsEmpty) OnCanvasSelectionChanged(control, EventArgs.Empty); };
			control.ContextMenuStrip = contextMenu.CreateContextMenu();
			Site.RegisterContextMenu(contextMenu, this);
			IsDirty = neverLaidOut;
		}

		private void CreateActions()
		{
			globalActions = new IAction[]
			{
				new CopyAction(), new CutAction(), new PasteAction(), new DeleteAction(), new RefreshAction(),
				new RenameAction(), new SelectAllAction(), new PrintPreviewAction(), new PrintAction(),
				new PageSetupAction(), new ShowLabelAction()
			};
			IActionBars bars = EditorSite == null ? null : EditorSite.ActionBars;
			if (bars == null)
				return;
			foreach (IAction action in globalActions)
				bars.SetGlobalActionHandler(action.Identifier, action);
			if (GUIPlugin.Workbench != null && GUIPlugin.Workbench.WorkbenchLayout != null)
				CustomShapePropertiesToolbar.Instance.Refresh();
		}

		private void RegisterEditor(bool add)
		{
			ArrayList editors = diagram.GetSessionProperty(EditorArrayProperty) as ArrayList;
			if (editors == null)
			{
				editors = new ArrayList();
				diagram.SetSessionProperty(EditorArrayProperty, editors);
			}
			if (add && !editors.Contains(this))
				editors.Add(this);
			else if (!add)
				editors.Remove(this);
		}

		public override void Dispose()
		{
			if (diagram != null)
			{
				RegisterEditor(false);
				HookTree(false);
				ResourcesPlugin.StructuredFileTypeManager.BeforeSave -= new StructuredFileEventHandler(OnFileBeforeSave);
				// The objects forget this editor's adapters, so later readers (an export, another
				// editor) don't get adapters of a closed canvas.
				if (diagramAdapter != null)
				{
					PurgeAdaptersCache(diagramAdapter.AllChildren);
					diagram.SetSessionProperty(DeDaFactory.PropNameAdapter, null);
				}
			}
			if (layoutManager != null)
				layoutManager.Dispose();
			layoutManager = null;
			base.Dispose();
		}
		#endregion

		#region Properties
		public DiagramControlBPMN DiagramControl
		{
			get { return control; }
		}

		public BPD_Diagram Diagram
		{
			get { return diagram; }
		}

		public DiagramDeDa DiagramAdapter
		{
			get { return diagramAdapter; }
		}

		public PrinterProperties Printer_Properties
		{
			get
			{
				printerPropertiesDirty = true;
				return printerProperties;
			}
		}

		public bool Printer_Properties_IsDirty
		{
			get { return printerPropertiesDirty; }
		}

		/// <summary>
		/// The kind of the active insert/link tool (a BPMNAdapterKind), or RubberbandType.None.
		/// Setting it tells the insert tool buttons; None puts the control's cursor back.
		/// </summary>
		public int InsertState
		{
			get { return insertState; }
			set
			{
				insertState = value;
				if (value == RubberbandType.None && control != null)
					control.Cursor = Cursors.Default;
				DiagramEditorActionContribuitor contributor = EditorSite == null ? null : EditorSite.ActionBarContributor as DiagramEditorActionContribuitor;
				if (contributor != null)
					contributor.UpdateInsertActions(value);
			}
		}

		/// <summary>
		/// Interactive layout (workbench preference LANRITEC.GUI.Editors.Preferences/InteractiveLayout,
		/// off by default, as the AutoLayout action reads it).
		/// </summary>
		public bool AutoLayout
		{
			get { return ((IReadOnlyPreferences)GUIPlugin.Workbench.Preferences).GetValue(PreferencesSection, "InteractiveLayout", false); }
			set { GUIPlugin.Workbench.Preferences.SetValue(PreferencesSection, "InteractiveLayout", value); }
		}

		public bool CanDelete
		{
			get { return SelectionAdapters.Length > 0; }
		}

		/// <summary>
		/// The adapters of the shapes selected on the canvas.
		/// </summary>
		public IDeDa[] SelectionAdapters
		{
			get { return control == null ? new IDeDa[0] : ShapeHandlersToAdapters(control.CanvasSelection); }
		}

		public int[] CanvasSelection
		{
			set { control.CanvasSelection = value; }
		}

		/// <summary>
		/// The selected model objects (or the diagram when nothing is selected); setting a
		/// structured selection of model objects selects their shapes.
		/// </summary>
		public ISelection Selection
		{
			get { return selection; }
			set
			{
				IStructuredSelection ss = value as IStructuredSelection;
				if (ss == null || control == null)
					return;
				ArrayList handles = new ArrayList();
				foreach (object o in ss.ToArray())
				{
					IDeDa deda = (o is BPObject) ? GetDrawingAdapter((BPObject)o) as IDeDa : o as IDeDa;
					if (deda != null && deda.ShapeHandle >= 0)
						handles.Add(deda.ShapeHandle);
				}
				control.CanvasSelection = (int[])handles.ToArray(typeof(int));
			}
		}
		#endregion

		#region Adapters
		/// <summary>
		/// The open editor on a diagram (the first one registered), or null.
		/// </summary>
		public static DiagramEditor GetDiagramEditor(BPD_Diagram diagram)
		{
			ArrayList editors = diagram == null ? null : diagram.GetSessionProperty(EditorArrayProperty) as ArrayList;
			return editors == null || editors.Count == 0 ? null : editors[0] as DiagramEditor;
		}

		/// <summary>
		/// The drawing adapter of an object in this editor: the diagram's adapter for the diagram,
		/// else the child adapter under the adapter of its nearest sub-process (or the diagram); a
		/// sub-process's boundary events and the flows leaving it are, as the load files them, under
		/// the adapter that holds the sub-process.
		/// </summary>
		public IDrawingAdapter GetDrawingAdapter(BPObject obj)
		{
			BPD_Object bpd = obj as BPD_Object;
			if (bpd == null)
				return null;
			if (bpd == diagram)
				return diagramAdapter;
			IParentDrawingAdapter parent = diagramAdapter;
			for (BPObject c = bpd, p = bpd.Parent; p != null && p != diagram; c = p, p = p.Parent)
			{
				if (p is BPD_SubProcess && !BPDUtil.GetBoundaryEvents((BPD_Object)p).Contains(c) && !BPDUtil.GetOutgoingLinks((BPD_Object)p).Contains(c))
				{
					parent = GetDrawingAdapter(p) as IParentDrawingAdapter;
					break;
				}
			}
			return parent == null ? null : parent.GetChild(bpd);
		}

		public IDrawingAdapter GetDrawingAdapter(BPD_Object obj)
		{
			return GetDrawingAdapter((BPObject)obj);
		}

		/// <summary>
		/// The adapter of an object under a given parent adapter of this editor.
		/// </summary>
		public IDrawingAdapter GetDrawingAdapterX(BPD_Object obj, IDrawingAdapter parent)
		{
			IParentDrawingAdapter p = parent as IParentDrawingAdapter;
			return p == null ? null : p.GetChild(obj);
		}

		/// <summary>
		/// The adapter whose shape has the handle, or null.
		/// </summary>
		public IDrawingAdapter FindDrawingAdapter(int shapeHandle)
		{
			if (shapeHandle < 0 || diagramAdapter == null)
				return null;
			foreach (IDrawingAdapter a in diagramAdapter.AllChildren)
			{
				IDeDa deda = a as IDeDa;
				if (deda != null && deda.ShapeHandle == shapeHandle)
					return deda;
			}
			return null;
		}

		public IDeDa[] ShapeHandlersToAdapters(int[] handles)
		{
			ArrayList list = new ArrayList();
			if (handles != null)
				foreach (int h in handles)
				{
					IDeDa deda = FindDrawingAdapter(h) as IDeDa;
					if (deda != null)
						list.Add(deda);
				}
			return (IDeDa[])list.ToArray(typeof(IDeDa));
		}

		public static int[] AdaptersToShapeHandlers(IDeDa[] adapters)
		{
			ArrayList list = new ArrayList();
			if (adapters != null)
				foreach (IDeDa deda in adapters)
					if (deda != null && deda.ShapeHandle >= 0)
						list.Add(deda.ShapeHandle);
			return (int[])list.ToArray(typeof(int));
		}

		/// <summary>
		/// Drops the cached adapters of the objects so they are made again on next use.
		/// </summary>
		public void PurgeAdaptersCache(IDrawingAdapter[] adapters)
		{
			foreach (IDrawingAdapter a in adapters)
			{
				if (a == null || a.Target == null)
					continue;
				a.Target.SetSessionProperty(DeDaFactory.PropNameAdapter, null);
			}
		}

		public static void CollectChildren(BPD_Diagram diagram, ArrayList children, int subProcessLevel)
		{
			BPDUtil.CollectChildren(diagram, children, subProcessLevel);
		}

		/// <summary>
		/// Collects the adapters of the given type below a parent adapter (diagram, pool, lane, ...).
		/// </summary>
		public static void CollectChildrenAdapters(IDrawingAdapter parent, Type adapterType, ArrayList adapters)
		{
			BPDUtil.CollectChildrenAdapters(parent, adapterType, adapters);
		}

		public void CollectChildrenAdapters(BPD_Diagram diagram, Type adapterType, ArrayList adapters)
		{
			IDrawingAdapter adapter = diagram == this.diagram ? diagramAdapter : GetDrawingAdapter(diagram);
			if (adapter != null)
				BPDUtil.CollectChildrenAdapters(adapter, adapterType, adapters);
		}
		#endregion

		#region Kinds and icons
		private static readonly BPMNAdapterKind[] kinds = new BPMNAdapterKind[]
		{
			BPMNAdapterKind.And, BPMNAdapterKind.Complex, BPMNAdapterKind.Or, BPMNAdapterKind.XOR,
			BPMNAdapterKind.Start, BPMNAdapterKind.Intermediate, BPMNAdapterKind.End, BPMNAdapterKind.SubProcess,
			BPMNAdapterKind.Task, BPMNAdapterKind.DataObject, BPMNAdapterKind.TextAnnotation, BPMNAdapterKind.Group,
			BPMNAdapterKind.Pool, BPMNAdapterKind.Lane, BPMNAdapterKind.Sequence, BPMNAdapterKind.Message,
			BPMNAdapterKind.Association
		};
		private static readonly ShapeResourceId[] resIds = new ShapeResourceId[]
		{
			ShapeResourceId.ridGatewayAnd, ShapeResourceId.ridGatewayComplex, ShapeResourceId.ridGatewayOr, ShapeResourceId.ridGatewayXor,
			ShapeResourceId.ridEventStart, ShapeResourceId.ridEventIntermediate, ShapeResourceId.ridEventEnd, ShapeResourceId.ridProcess,
			ShapeResourceId.ridTask, ShapeResourceId.ridDataObject, ShapeResourceId.ridTextAnnotation, ShapeResourceId.ridGroup,
			ShapeResourceId.ridPool, ShapeResourceId.ridLane, ShapeResourceId.ridSequence, ShapeResourceId.ridMessage,
			ShapeResourceId.ridAssociation
		};

		public static BPMNAdapterKind ShapeResIdToBPMNAdapterKind(ShapeResourceId resId)
		{
			int i = Array.IndexOf(resIds, resId);
			return i < 0 ? BPMNAdapterKind.None : kinds[i];
		}

		/// <summary>
		/// The icon id of a kind; the association kinds and exception flow share the association
		/// and sequence icons.
		/// </summary>
		public static ShapeResourceId BPMNAdapterKindToShapeResId(BPMNAdapterKind kind)
		{
			if (kind == BPMNAdapterKind.DirectionalAssociation || kind == BPMNAdapterKind.CompensationAssociation)
				kind = BPMNAdapterKind.Association;
			else if (kind == BPMNAdapterKind.ExceptionFlow)
				kind = BPMNAdapterKind.Sequence;
			int i = Array.IndexOf(kinds, kind);
			return i < 0 ? ShapeResourceId.ridTask : resIds[i];
		}
		#endregion

		#region Layout, view and snapshots
		/// <summary>
		/// Lays the diagram out as one undoable step.
		/// </summary>
		public void ForceLayout()
		{
			new Transactions.AutoLayoutTransaction(this).Do();
		}

		/// <summary>
		/// Lays out every pool and expanded sub-process and stacks the pools.
		/// </summary>
		public void DoForceLayout()
		{
			if (layoutManager != null)
				layoutManager.Layout(true);
		}

		public void ForceLayout(SubProcessDeDa subProcess)
		{
			if (layoutManager != null)
				layoutManager.LayoutSubProcess(subProcess);
		}

		/// <summary>
		/// Updates every shape from its object (labels, decorations) and repaints.
		/// </summary>
		public void Refresh()
		{
			foreach (IDrawingAdapter a in diagramAdapter.AllChildren)
				if (a is IDeDa)
					((IDeDa)a).UpdateShape();
			control.Invalidate();
		}

		public void ScrollToShape(int shapeHandle)
		{
			Rectangle r = control.GetShapeBounds(shapeHandle);
			control.DoZoomToRectangle(Rectangle.Union(r, control.ClientRectangle));
		}

		/// <summary>
		/// Passes the label preferences of the preference page (workbench preferences, section
		/// LANRITEC.GUI.Editors.Preferences, keyed by the page's control names, with its defaults)
		/// to the canvas: orientation, percentage along and distance from a line, the kinds whose
		/// labels show (bits: connecting objects 1, events 2, activities 4, gateways 8, boundary
		/// events 16) and vertical text.
		/// </summary>
		public void ForwardPreferencesToCanvas()
		{
			IReadOnlyPreferences p = GUIPlugin.Workbench.Preferences;
			int orientation = p.GetValue(PreferencesSection, "cmbGraphicalObjectsLabelOrientation", 8);
			int percent = p.GetValue(PreferencesSection, "txtPercentageAlongLine", 50);
			int distance = p.GetValue(PreferencesSection, "txtDistanceFromLine", 20);
			string[] kinds = { "chckConnecting", "chckEvents", "chckActivities", "chckGateways", "chckBoundaryEvents" };
			int[] defaults = { 0, 1, 1, 0, 0 };
			int flags = 0;
			for (int i = 0; i < kinds.Length; i++)
				if (p.GetValue(PreferencesSection, kinds[i], defaults[i]) != 0)
					flags |= 1 << i;
			control.SetPreferenceSettings(orientation, percent, distance, flags);
			control.SetTategaki(p.GetValue(PreferencesSection, "chckTategaki", 0) != 0);
		}

		/// <summary>
		/// An image of part of the canvas (margin around it in pixels).
		/// </summary>
		public Image CreateSnapshotImage(Rectangle bounds, int margin)
		{
			string file = System.IO.Path.GetTempFileName();
			try
			{
				Rectangle imageRect = Rectangle.Empty;
				if (!CreateSnapshotImage(file, SnapshotFileType.BMP, bounds, ref imageRect, margin))
					return null;
				using (Image image = Image.FromFile(file))
					return new Bitmap(image);
			}
			finally
			{
				File.Delete(file);
			}
		}

		/// <summary>
		/// Writes part of the canvas (the whole diagram for an empty rectangle) to an image file.
		/// </summary>
		public bool CreateSnapshotImage(string file, SnapshotFileType type, Rectangle bounds, ref Rectangle imageRect, int margin)
		{
			Rectangle? area = null;
			if (!bounds.IsEmpty)
			{
				bounds.Inflate(margin, margin);
				area = bounds;
			}
			return control.CreateCanvasImage(file, (ImageFileType)(int)type, area, ref imageRect,
				CDiagramWindow.WindowsMetafileEnhancedColorFlags.Default);
		}
		#endregion

		#region Save
		/// <summary>
		/// Writes the diagram's and every shape's persistence into the model and saves the
		/// model's file (whose save has the shapes written first, OnFileBeforeSave).
		/// </summary>
		public override void DoSave(IProgressMonitor monitor)
		{
			IFile file = ModelFileManager.GetFile(diagram.Tree as BPMNTree);
			if (file != null)
				new ModelFileManager().Save(file, monitor);
			else
				SaveShapes();
		}

		/// <summary>
		/// Writes the diagram's and every shape's persistence into the model: the editor holds
		/// nothing unsaved then.
		/// </summary>
		private void SaveShapes()
		{
			diagramAdapter.Save();
			foreach (IDrawingAdapter a in diagramAdapter.AllChildren)
				a.Save();
			printerPropertiesDirty = false;
			IsDirty = false;
		}

		/// <summary>
		/// The model's file is saved elsewhere (the navigator's Save): the shapes go into the model
		/// first, as this editor shows them.
		/// </summary>
		private void OnFileBeforeSave(object source, StructuredFileEventArgs e)
		{
			if (e.File == ModelFileManager.GetFile(diagram.Tree as BPMNTree))
				SaveShapes();
		}
		#endregion

		#region Events
		private void OnCanvasSelectionChanged(object sender, EventArgs e)
		{
			ArrayList objects = new ArrayList();
			foreach (IDeDa deda in SelectionAdapters)
				objects.Add(deda.Target);
			if (objects.Count == 0)
				objects.Add(diagram);
			selection = new StructuredSelection(objects);
			// The diagram editors share their bars, whose handlers (the last opened editor's
			// actions) act on the active editor: they follow its selection.
			foreach (IAction action in globalActions)
				((DiagramAction)EditorSite.ActionBars.GetGlobalActionHandler(action.Identifier)).Update();
			if (SelectionChanged != null)
				SelectionChanged(this, new SelectionChangedEventArgs(selection));
		}

		private void OnCanvasDirtyChanged(object sender, EventArgs e)
		{
			if (!loading)
				IsDirty = true;
		}

		/// <summary>
		/// A label edited on the canvas renames the shape's object.
		/// </summary>
		private void OnRequestChangeLabel(object sender, ChangeShapeLabelEventArgs e)
		{
			IDeDa deda = FindDrawingAdapter(e.ShapeId) as IDeDa;
			if (deda == null || e.ShapeText == null)
				return;
			// As the navigator renames: an undoable property command (an annotation's label is its
			// text), whose change the tree posts, so the shape's label and the views follow.
			BPObject target = (BPObject)deda.Target;
			string property = target is BPD_Artifact && ((BPD_Artifact)target).ArtifactType == BPD_Artifact.ArtifactKind.Annotation ? "Annotation" : "Name";
			if (!Equals(target.GetType().GetProperty(property).GetValue(target, null), e.ShapeText))
				new DiagramEditorCommandWrapper(this, new BPObjectPropertyCommand(target, property, e.ShapeText)).Do();
		}

		private void OnOperationCanceled(object sender, OperationCancelType type)
		{
			InsertState = RubberbandType.None;
		}

		/// <summary>
		/// A sub-process's marker clicked on the canvas expands or collapses it as an undoable step.
		/// </summary>
		private void OnExpanderClicked(object sender, ShapeIDEventArgs e)
		{
			SubProcessDeDa subProcess = FindDrawingAdapter(e.shapeID) as SubProcessDeDa;
			if (subProcess != null)
				new Transactions.ExpandShapeTransaction(subProcess, this, !subProcess.IsExpanded).Do();
		}

		private void HookTree(bool hook)
		{
			BPTree tree = diagram.Tree;
			if (tree == null)
				return;
			if (hook)
			{
				tree.AddEvent += new BPAddEventHandler(OnObjectAdded);
				tree.DeleteEvent += new BPDeletionEventHandler(OnObjectDeleted);
				tree.ModifyEvent += new BPModifyEventHandler(OnObjectModified);
			}
			else
			{
				tree.AddEvent -= new BPAddEventHandler(OnObjectAdded);
				tree.DeleteEvent -= new BPDeletionEventHandler(OnObjectDeleted);
				tree.ModifyEvent -= new BPModifyEventHandler(OnObjectModified);
			}
		}

		private bool InThisDiagram(BPObject obj)
		{
			BPD_Object bpd = obj as BPD_Object;
			return bpd != null && bpd != diagram && bpd.ParentDiagram == diagram;
		}

		/// <summary>
		/// A new object of the diagram gets its adapter and shape, and so do the objects inside it
		/// (a pool's lanes, tasks and flows brought back by an undo).
		/// </summary>
		private void OnObjectAdded(BPEventArgs e)
		{
			if (!InThisDiagram(e.BPObj) || control == null)
				return;
			diagramAdapter.SetModified();
			IDrawingAdapter added = GetDrawingAdapter(e.BPObj);
			IParentDrawingAdapter parent = added == null ? null : added.Parent;
			if (parent != null)
				parent.SetModified();
			ArrayList objects = BPDUtil.GetChildren((BPD_Object)e.BPObj), adapters = new ArrayList();
			objects.Insert(0, e.BPObj);
			foreach (BPD_Object obj in objects)
			{
				IDeDa deda = GetDrawingAdapter(obj) as IDeDa;
				if (deda != null && deda.ShapeHandle < 0)
					adapters.Add(deda);
			}
			BPDUtil.LoadAdapters(adapters);
			// A shape that was hidden (a pool without its boundary) is hidden again.
			foreach (IDeDa deda in adapters)
				if (deda.ShapeHandle >= 0 && !deda.IsShapeVisible)
					control.SetVisible(deda.ShapeHandle, false);
			IsDirty = true;
		}

		/// <summary>
		/// A deleted object's shape leaves the canvas, after the shapes of the objects inside it (a
		/// pool's lanes, tasks and flows); each shape is kept in its object first, so that an undo
		/// draws it again as it was.
		/// </summary>
		private void OnObjectDeleted(BPDeletionEventArgs e)
		{
			BPD_Object bpd = e.BPObj as BPD_Object;
			if (bpd == null || control == null)
				return;
			ArrayList objects = BPDUtil.GetChildren(bpd);
			objects.Reverse();
			objects.Add(bpd);
			foreach (BPD_Object obj in objects)
				foreach (IDrawingAdapter a in DeDaFactory.QueryDrawingAdapters(obj))
				{
					BaseDeDa deda = a as BaseDeDa;
					if (deda != null && deda.Control == control)
					{
						deda.Save();
						deda.IsShapeInitialized = false;
						if (deda.Parent != null)
							deda.Parent.SetModified();
					}
				}
			IsDirty = true;
		}

		private void OnObjectModified(BPEventArgs e)
		{
			// A renamed diagram renames its editor's tab.
			if (e.BPObj == diagram)
				Title = diagram.Name;
			if (!InThisDiagram(e.BPObj) || control == null)
				return;
			IDeDa deda = GetDrawingAdapter(e.BPObj) as IDeDa;
			if (deda != null && deda.ShapeHandle >= 0)
				deda.UpdateShape();
			IsDirty = true;
		}
		#endregion
	}
}
