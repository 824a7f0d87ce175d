using System;
using System.Collections;
using System.Drawing;

using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.FlatModel;
using LANRITEC.Util;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;


namespace LANRITEC.GUI.Editors.BPMN.Transactions {
	
	/// <summary>
	/// Base class for all commands that import sections.
	/// </summary>
	public class ImportSectionTransaction : LANRITEC.Core.Runtime.Command.CommandBase {
		
		//	Instance variables.
		/// <summary>
		/// The section to import into another diagram and/or parent.
		/// </summary>
		protected BP_ClipboardSection section = null;
		
		/// <summary>
		/// The BPMN parent diagram.
		/// </summary>
		protected BPD_Diagram parentDiagram = null;
		
		/// <summary>
		/// The BPMN parent of the imported section.
		/// </summary>
		protected BPD_Base parentObject = null;

		/// <summary>
		/// The parent diagram adapter of the imported section.
		/// </summary>
		protected IParentDrawingAdapter diagramAdapter = null;
		
		/// <summary>
		/// The drawing adapter of the parentObject.
		/// </summary>
		protected IDrawingAdapter parentAdapter = null;

		/// <summary>
		/// Paste point.
		/// </summary>
		protected Point pastePoint = new Point(0, 0);

		/// <summary>
		/// Drawing adapters to revert.
		/// </summary>
		protected IDrawingAdapter[] adapters = null;
		
		/// <summary>
		/// Stores the initial/old bounds of the shape adapters in imported section.
		/// </summary>
		protected Rectangle[] oldBounds = null;
		
		/// <summary>
		/// Used to store the new bounds of all drawing adapters in the new state.
		/// </summary>
		protected Hashtable newState = null;

		/// <summary>
		/// The DiagramEditor of the target object if it is available.
		/// </summary>
		protected DiagramEditor diagramEditor = null;

		/// <summary>
		/// The initial/old size of the parent diagram adapter.
		/// </summary>
		protected Size oldDiagramSize = new Size(0, 0);

		/// <summary>
		/// The new size of the parent diagram adapter.
		/// </summary>
		protected Size newDiagramSize = new Size(0, 0);

		/// <summary>
		/// Used to defer some work on the first transaction command method.
		/// </summary>
		protected bool fistTime = true;
		
		//	Layout variables
		private EnlargeLayoutTransaction elTrans = null;

		
		//	Constructors


		/// <summary>
		/// Creates an instance of the ImportSectionTransaction class.
		/// </summary>
		/// <param name="section">The section to import.</param>.
		/// <param name="parentObject">.The object that will claim the imported section.</param>.
		public ImportSectionTransaction(String commandName, BP_ClipboardSection section,
		                                BPD_Base parentObject) : base(commandName) {
			this.section = section;
			this.parentObject = parentObject;
			// A parent that is not a diagram is cast to BPD_Object, so it must be one; the diagram
			// itself serves as its own parent diagram.
			parentDiagram = (parentObject is BPD_Diagram)
				? parentObject as BPD_Diagram : ((BPD_Object) parentObject).ParentDiagram;
		}
		
		
		/// <summary>
		/// Creates an instance of the ImportSectionTransaction class.
		/// </summary>
		/// <param name="section">The section to import.</param>.
		/// <param name="parentObject">The object that will claim the imported section.</param>
		/// <param name="pastePoint">The position to import the section into.</param>
		public ImportSectionTransaction(String commandName, BP_ClipboardSection section,
		                                BPD_Base parentObject, Point pastePoint)
			: this(commandName, section, parentObject) {
			this.pastePoint = pastePoint;
		}
		
		
		#region "Methods"
		/// <summary>
		/// Initialize the transaction.
		/// </summary>
		protected virtual void InitialUpdate() {
			// Runs only once, so the old bounds and the computed layout are captured on the first
			// Execute and reused by every redo.
			if (!fistTime) return;
			fistTime = false;
			// Any failure, including a failed assertion, is swallowed here, leaving the adapters
			// and newState as they were when the exception was thrown.
			try {
				diagramEditor = EditorHelper.GetEditor(parentObject) as DiagramEditor;
				diagramAdapter = (diagramEditor != null)
					? diagramEditor.DiagramAdapter
					: parentDiagram.GetAdapter(typeof(IDrawingAdapter)) as IParentDrawingAdapter;
				Assert.IsNotNull(diagramAdapter, "Invalid diagram.");
				IParentDrawingAdapter parentParentAdapter =
					(parentObject is BPD_Diagram) ? diagramAdapter : BPDUtil.GetExpandedDirectDrawingParent((BPD_Object) parentObject, diagramAdapter);
				Assert.IsNotNull(parentParentAdapter, "Invalid parent.");
				parentAdapter = (parentObject is BPD_Diagram) ? diagramAdapter : parentParentAdapter.GetChild(parentObject);
				Assert.IsNotNull(parentAdapter, "Invalid parent.");
				// The old state must be saved before CalculateNewState, because the layout moves
				// the imported shapes' adapters in place.
				SaveOldState();
				CalculateNewState();
			} catch (Exception) { }
		}
		
		
		/// <summary>
		/// Executes the command or, if a DiagramEditor is available, lets the 
		/// DiagramEditorCommandWrapper execute the command.
		/// </summary>
		public override bool Do() {
			// With an open editor, the wrapper runs this command inside the editor; without one,
			// the plain command base runs it.
			InitialUpdate();
			if (diagramEditor != null) {
				// Let the DiagramEditorCommandWrapper command do its work.
				return new DiagramEditorCommandWrapper(diagramEditor, this).Do();
			} else {
				return base.Do();
			}
		}
		
		
		/// <summary>
		/// Executes the transaction.
		/// </summary>
		public override bool Execute() {
			InitialUpdate();

			if (diagramEditor == null) {
				// Adapters are resized before the section is copied into the tree, so the new
				// shapes arrive at their laid-out positions.
				SetNewState();
				section.TreeCopyTo(parentDiagram.Tree, parentObject);
			} else {
				// Freeze the target diagram editor while adding the section.
				using (new DiagramFreezer(diagramEditor)) {
					SetNewState();
					
					// Insert the section into the new parent.
					section.TreeCopyTo(parentObject.Tree, parentObject);
					
					// Fix the new size of everything
					if (elTrans == null)
						elTrans =
							new EnlargeLayoutTransaction(diagramEditor, section.GetRootItems(),
							                             parentAdapter as IDeDa, null);
					// The enlarge layout is created once and reused on redo, so Unexecute reverts
					// the same instance.
					if (elTrans != null) elTrans.Execute();
				}
			}
			
			// The change is queued on the parent and posted so that views refresh, and the tree is
			// marked as needing a save.
			parentObject.Tree.EnqueueModification(parentObject);
			parentObject.Tree.PostChanges();
			parentObject.Tree.Dirty = true;
			
			// Selects the copies that were inserted, not the clipboard originals, and only when an
			// editor is open.
			SelectInEditor(section.GetCopiedRootItems());
			
			return base.Execute();
		}
		
		
		/// <summary>
		/// Unexecutes the transaction.
		/// </summary>
		public override bool Unexecute() {
			// The section is detached before the bounds are restored, mirroring Execute in reverse
			// order.
			if (diagramEditor == null) {
				// Remove the section from the new parent.
				section.DetachFromParent();
				
				RestoreState();
			} else {
				// Freeze the target diagram editor while removing the section.
				using (new DiagramFreezer(diagramEditor)) {
					// The enlarge layout is undone first, before the old bounds are restored.
					if (elTrans != null) elTrans.Unexecute();

					// Remove the section from the new parent.
					section.DetachFromParent();
					
					RestoreState();
				}
			}
			
			parentObject.Tree.EnqueueModification(parentObject);
			parentObject.Tree.PostChanges();
			parentObject.Tree.Dirty = true;
			
			return base.Unexecute();
		}
		
		/// <summary>
		/// Moves the shape by cx, cy. When recursive, its direct children move too, except
		/// connections and boundary events; grandchildren are not visited.
		/// </summary>
		protected virtual void TranslateShape(IDrawingAdapter shapeAdapter, int cx, int cy, bool recursive) {
			if (shapeAdapter == null) return;
			Rectangle bounds = shapeAdapter.Bounds;
			bounds.X += cx;
			bounds.Y += cy;
			shapeAdapter.Bounds = bounds;
			if (!recursive) return;
			ProcessChildrenEnumerator children = new ProcessChildrenEnumerator(shapeAdapter.Target);
			while (children.MoveNext()) {
				BPD_Base child = children.Current as BPD_Base;
				if (child == null) continue;
				IDrawingAdapter childAdapter = child.GetAdapter(typeof(IDrawingAdapter)) as IDrawingAdapter;
				if (childAdapter == null ||
				    childAdapter is ConnectionDeDa || BPDUtil.IsBoundaryEvent(childAdapter.Target)) continue;
				
				bounds = childAdapter.Bounds;
				bounds.X += cx;
				bounds.Y += cy;
				childAdapter.Bounds = bounds;
			}
		}


		/// <summary>
		/// Saves the initial/old/current state of all adapters.
		/// </summary>
		protected virtual void SaveOldState() {
			// Covers every adapter present when the command first runs, including ones that are
			// not imported.
			oldDiagramSize = diagramAdapter.Bounds.Size;
			adapters = diagramAdapter.AllChildren;

			int i = 0, n = adapters.Length;

			oldBounds = new Rectangle[n];
			for (i = 0; i < n; i++) {
				oldBounds[i] = adapters[i].Bounds;
			}
		}

		
		/// <summary>
		/// Restores the stored initial/old state of the adapters.
		/// </summary>
		protected virtual void RestoreState() {
			int i = 0, n = adapters.Length;
			for (i = 0; i < n; i++) {
				// Connections and boundary events are skipped, matching SetNewState, so their
				// bounds are left to their owners.
				if (adapters[i] == null || adapters[i] is ConnectionDeDa || BPDUtil.IsBoundaryEvent(adapters[i].Target)) continue;
				adapters[i].Bounds = oldBounds[i];
			}

			// Restore the old size of the parent diagram adapter if a change was made
			if (!oldDiagramSize.IsEmpty && !newDiagramSize.IsEmpty)
				diagramAdapter.Bounds = new Rectangle(new Point(0, 0), oldDiagramSize);
		}


		/// <summary>
		/// Sets the drawing adapters to the new state.
		/// </summary>
		protected virtual void SetNewState() {
			// Set new diagram parent size if needed
			if (!oldDiagramSize.IsEmpty && !newDiagramSize.IsEmpty)
				diagramAdapter.Bounds = new Rectangle(new Point(0, 0), newDiagramSize);

			foreach (DictionaryEntry entry in newState) {
				IDrawingAdapter adapter = entry.Key as IDrawingAdapter;
				Rectangle bounds = (Rectangle) entry.Value;
				
				if (adapter == null ||
				    adapter is ConnectionDeDa || BPDUtil.IsBoundaryEvent(adapter.Target)) continue;
				
				adapter.Bounds = bounds;
			}
		}
		
		
		/// <summary>
		/// Calculates the new state of the shapes to be layed out and the new state of the parent diagram
		/// </summary>
		protected virtual void CalculateNewState() {
			// Key is an IDrawingAdapter, value is its target Rectangle. Only an enlarged
			// non-diagram parent is stored here; the imported shapes are moved directly.
			newState = new Hashtable();	// key = IDrawingAdapter; value = Rectangle
			
			// Gets the imported adapters for those that applicable to the layout algorithm
			BPObject[] objects = section.GetRootItems();
			ArrayList adapters = new ArrayList(objects.Length);
			for (int i = 0, n = objects.Length; i < n; i++) {
				// Connections and boundary events follow their endpoints or hosts, so they take no
				// part in the layout.
				if (objects[i] is BPD_Connection || BPDUtil.IsBoundaryEvent(objects[i])) continue;
				IDrawingAdapter adapter = objects[i].GetAdapter(typeof(IDrawingAdapter)) as IDrawingAdapter;
				if (adapter != null) adapters.Add(adapter);
			}
			int count = adapters.Count;
			// Handle case when rootItems.length == 0
			if (count == 0) return;
			
			
			// Early returns leave newDiagramSize empty, so neither SetNewState nor RestoreState
			// will touch the diagram size.
			Rectangle parentBounds = parentAdapter.Bounds;
			Rectangle newBounds = CalculateAllBounds(adapters);
			// Handle case when newBounds.IsEmpty
			if (newBounds.IsEmpty) return;
			
			// Handle case when adapter != DiagramAdapter && parentBounds.IsEmpty
			if (!(parentObject is BPD_Diagram) && parentBounds.IsEmpty) return;

			//	Handle special case were we're pasting shapes into a parent
			//	and parent ID == ParentObject.ID.  When this case is true,
			//	just offset the shape by 30,30.  Otherwise, layout new shapes
			//	adding some padding
			if (!pastePoint.IsEmpty || TestSpecialCase(adapters) == false)
				LayoutNewShapes(adapters);
			
			// Check for the size and calculate the new size of the parent diagram
			Rectangle diagramBounds = diagramAdapter.Bounds;
			Rectangle allBounds = CalculateNewBounds(adapters);
			// The diagram grows only when the new content leaves it. For example, diagram
			// 0,0,800,600 and content ending at 900,650 give a size of 900,650.
			if (!diagramBounds.IsEmpty && !allBounds.IsEmpty && !diagramBounds.Contains(allBounds)) {
				newDiagramSize = Rectangle.Union(diagramBounds, allBounds).Size;
			}
		}
		
		/// <summary>
		/// Tests whether all shapes already belong to the parent object and, if so, offsets them by 30,30.
		/// </summary>
		/// <param name="adapters"></param>
		/// <returns></returns>
		private Boolean TestSpecialCase(ArrayList adapters) {

			// Shapes are offset only when every imported root already has the target parent as its
			// parent; one mismatch stops the check and no shape moves.
			Boolean fact = true;
			
			for (Int32 idx=0, count=adapters.Count; idx<count && fact==true; idx++)
				fact = ((BPObject) (adapters[idx] as IDrawingAdapter).Target).ParentID == parentObject.ID;
			
			for (Int32 idx=0, count=adapters.Count; idx<count && fact==true; idx++)
				TranslateShape((adapters[idx] as IDrawingAdapter), 30, 30, true);
			
			return fact;
		
		}
		
		/// <summary>
		/// Calculates the area bounds of all drawing adapters.
		/// </summary>
		/// <param name="adapters"></param>
		/// <returns></returns>
		private Rectangle CalculateAllBounds(ArrayList adapters) {
			// Returns the union of all adapter bounds, or an empty rectangle when the list is
			// empty.
			int i, n = adapters.Count;
			if (n == 0) return new Rectangle(0, 0, 0, 0);
			
			Rectangle allBounds = (adapters[0] as IDrawingAdapter).Bounds;
			for (i = 1; i < n; i++) {
				allBounds = Rectangle.Union(allBounds, (adapters[i] as IDrawingAdapter).Bounds);
			}
			return allBounds;
		}

		
		/// <summary>
		/// Layout the selected and the new shapes adding a padding. Returns a Size with the padding added.
		/// </summary>
		/// <param name="adapters"></param>
		/// <returns></returns>
		private Size LayoutNewShapes(ArrayList adapters) {
			Rectangle parentBounds = parentAdapter.Bounds;
			Rectangle allBounds = CalculateAllBounds(adapters);
			int cx = 0, cy = 0;
			// Without a paste point, the content's top-left moves to the parent's corner plus
			// padding. For example, a parent at 100,50, content at 10,10 and a left padding of 20
			// give cx = 110. With a paste point, the content's corner lands on that point.
			if (!parentBounds.IsEmpty) {
				cx = (pastePoint.IsEmpty)
					? LayoutManagerConstants.PoolLeftPadding + parentBounds.X - allBounds.X
					: pastePoint.X - allBounds.X;
				cy = (pastePoint.IsEmpty)
					? LayoutManagerConstants.PoolPadding + parentBounds.Y - allBounds.Y
					: pastePoint.Y - allBounds.Y;
			}
			
			int i, n = adapters.Count;
			for (i = 0; i < n; i++) {
				IDrawingAdapter adapter = adapters[i] as IDrawingAdapter;
				TranslateShape(adapter, cx, cy, true);
			}
			return new Size(cx, cy);
		}
		
		/// <summary>
		/// Calculates the new bounds for the diagram parent diagram.
		/// </summary>
		/// <param name="adapters"></param>
		/// <returns></returns>
		private Rectangle CalculateNewBounds(ArrayList adapters) {
			Rectangle parentBounds = parentAdapter.Bounds;
			Rectangle allBounds = CalculateAllBounds(adapters);
			// A diagram parent is never enlarged here; its growth is handled by the caller through
			// newDiagramSize.
			if (parentBounds.IsEmpty || parentObject is BPD_Diagram) return allBounds;
			if (parentBounds.Contains(allBounds)) return allBounds;
			// Grows the parent by the overhang plus a 10 pixel margin. For example, a parent right
			// edge of 500 and content ending at 540 give a width increase of 50.
			int dx = allBounds.Right - parentBounds.Right + 10, dy = allBounds.Bottom - parentBounds.Bottom + 10;
			if (dx > 0) parentBounds.Width += dx;
			if (dy > 0) parentBounds.Height += dy;
			// Store the enlarged bounds of the parent adapter.
			newState[parentAdapter] = parentBounds;
			
			Size size = parentBounds.Size;
			size.Width += 10;
			size.Height += 10;
			// The diagram must reach 10 past the enlarged parent, measured from the origin.
			return new Rectangle(0, 0, parentBounds.Right + 10, parentBounds.Bottom + 10);
		}
		
		private void SelectInEditor(object[] array) {
			if (diagramEditor == null) return;
			ArrayList arraylist = new ArrayList();
			for (int i = 0, n = array.Length; i < n; i++) {
				BPD_Base obj = array[i] as BPD_Base;
				if (obj == null || obj is BPD_Connection) continue;
				arraylist.Add(obj);
			}
			diagramEditor.Selection = new LANRITEC.GUI.Viewers.StructuredSelection(arraylist);
		}
		#endregion
	}
}
