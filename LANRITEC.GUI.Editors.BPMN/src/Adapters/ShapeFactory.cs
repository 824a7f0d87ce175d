using System.Drawing;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors.BPMN.ColorScheme;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.GUI.Editors.BPMN.Rules;
using LANRITEC.GUI.Editors.BPMN.Transactions;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	/// <summary>
	/// Creates the shape of a model object on the control of its parent adapter: from the
	/// object's stored persistence when it has one, else a new shape (or link between the shapes
	/// of its ends) of the adapter's kind, coloured by the default colour scheme's entry for that
	/// kind and placed in its parent apart from the shapes there. Returns the shape handle.
	/// </summary>
	public sealed class ShapeFactory
	{
		private static readonly ShapeFactory instance = new ShapeFactory();

		/// <summary>Sub-process shapes start collapsed (activity flag 2).</summary>
		private const int CollapsedSubProcessFlags = 2;

		private ShapeFactory()
		{
		}

		public static ShapeFactory Instance
		{
			get { return instance; }
		}

		public int CreateShapeForObject(BPD_Object target, IParentDrawingAdapter parent)
		{
			IDeDa parentDeDa = parent as IDeDa;
			DiagramControlBPMN control = parentDeDa == null ? null : parentDeDa.Control;
			if (control == null)
				return BaseDeDa.HandleNotInitialized;

			IDrawingAdapter adapter = DrawingAdapterFactory.Instance.FindDrawingAdapter(target, parent);
			BPMNAdapterKind kind = adapter == null ? BPMNAdapterKind.None : adapter.ShapeType;
			string name = ((BPObject)target).Name ?? string.Empty;
			// A shape shown again by an expanded sub-process takes the place kept when it collapsed.
			string persistence = null;
			for (IParentDrawingAdapter p = parent; p != null && persistence == null; p = p.Parent)
				persistence = p.GetCachedPersistence(((BPObject)target).ID);
			if (persistence == null)
				persistence = ((BPObject)target).Persistence;
			bool stored = persistence != null && persistence.Trim().Length > 0;

			BPD_Connection link = target as BPD_Connection;
			if (link != null)
			{
				int source = HandleOf(parent, link.SourceObject);
				int targetHandle = HandleOf(parent, link.TargetObject);
				int linkType = kind == BPMNAdapterKind.None ? (int)BPMNAdapterKind.Sequence : (int)kind;
				if (stored)
					return control.CreateLinkShapeFromPersistence(persistence, name, linkType, 0, source, targetHandle);
				return Coloured(control, control.CreateLink(linkType, 0, source, targetHandle, name, true), kind);
			}

			ShapeResourceId resId = DiagramEditor.BPMNAdapterKindToShapeResId(kind);
			int flags = kind == BPMNAdapterKind.SubProcess ? CollapsedSubProcessFlags : 0;
			if (stored)
				return control.CreateShapeFromPersistence(persistence, name, name, (int)resId, flags);
			int handle = Coloured(control, control.CreateShape(resId, name, name, flags), kind);
			PlaceInParent(adapter as IDeDa, kind, control.GetShapeOnlyBounds(handle).Size);
			return handle;
		}

		/// <summary>
		/// Places a new shape inside its parent (pool, lane, expanded sub-process or the diagram)
		/// apart from the shapes there, unless the insert tool places it: from where the insert tool
		/// would put it at the parent's padded top left, a pool or lane steps below any shape it
		/// would cover, any other shape below a pool or lane and right of the rest (below it, from
		/// the left, where the row reaches the parent's right edge); the parents grow to hold it.
		/// </summary>
		private static void PlaceInParent(IDeDa deda, BPMNAdapterKind kind, Size size)
		{
			DiagramEditor editor = deda == null ? null : DiagramEditor.GetDiagramEditor(deda.Target.ParentDiagram);
			IDeDa parent = editor == null ? null : editor.GetDrawingAdapter(deda.Target.Parent) as IDeDa;
			if (!(parent is GroupingDeDa || parent is DiagramDeDa || DefaultInsertingRule.IsValidInsertParent(parent)) || editor.InsertState != RubberbandType.None)
				return;
			int padding = RulesUtil.GetInteriorPaddingFor(parent);
			Rectangle interior = RulesUtil.GetInteriorBounds(parent, true);
			Rectangle bounds = DefaultInsertingRule.GetInsertRect(parent.Control, parent, kind, interior.Location, size);
			int left = bounds.X;
			for (bool moved = true; moved; )
			{
				moved = false;
				DrawingAdapterEnumerator children = new DrawingAdapterEnumerator(parent, new DirectChildrenEnumerator(parent.Target));
				while (children.MoveNext())
				{
					IDeDa child = children.Current as IDeDa;
					if (child == null || child.ShapeHandle < 0 || child is ConnectionDeDa || !Rectangle.Inflate(child.Bounds, padding, padding).IntersectsWith(bounds))
						continue;
					Point next = deda is GroupingDeDa || child is GroupingDeDa ? new Point(bounds.X, child.Bounds.Bottom + padding) : new Point(child.Bounds.Right + padding, bounds.Y);
					if (next.X + bounds.Width > interior.Right)
						next = new Point(left, child.Bounds.Bottom + padding);
					bounds.Location = RulesUtil.GetFWGridPoint(parent.Control, next);
					moved = true;
				}
			}
			new EnlargeInsertTransaction(editor, parent, deda, bounds).Execute();
		}

		/// <summary>
		/// Gives a new shape the default colour scheme's entry for its kind (a stored shape keeps
		/// the colours of its persistence).
		/// </summary>
		private static int Coloured(DiagramControlBPMN control, int handle, BPMNAdapterKind kind)
		{
			control.ApplyShapeColorScheme(handle, BPMNColorScheme.DefaultColorScheme.GetSchemeFor(kind));
			return handle;
		}

		private static int HandleOf(IParentDrawingAdapter parent, BPD_Base end)
		{
			IDeDa deda = end == null ? null : parent.GetChild(end) as IDeDa;
			return deda == null ? BaseDeDa.HandleNotInitialized : deda.ShapeHandle;
		}
	}
}
