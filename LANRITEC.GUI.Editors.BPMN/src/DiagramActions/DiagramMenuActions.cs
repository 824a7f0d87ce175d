/*
 * Menu and toolbar action delegates for the BPMN diagram editor. Each class resolves the active
 * editor through the inherited Editor property as a DiagramEditor, and when that cast fails its
 * Run does nothing. Simple commands and view toggles forward to the editor's DiagramControlBPMN.
 * Toggles mirror the control's flag into action.Checked both on editor activation and after each
 * run. Alignment, spacing, sizing and nudging build a shape transaction from the current selection
 * adapters and wrap it in an enlarge transaction, whose Do runs the change. Auto-layout keeps its
 * on/off state in workbench preferences rather than in the control.
 */
namespace LANRITEC.GUI.Editors.BPMN.DiagramActions
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using LANRITEC.Core.Resources.ProcessModel;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
    using LANRITEC.Core.Runtime.Command;
    using LANRITEC.Core.Runtime.Preferences;
    using LANRITEC.GUI.Actions;
    using LANRITEC.GUI.Controls.BPMN;
    using LANRITEC.GUI.Editors.BPMN.Adapters;
    using LANRITEC.GUI.Editors.BPMN.Transactions;
    using LANRITEC.GUI.Plugin;
    using LANRITEC.GUI.Viewers;
    using LANRITEC.Util;

    // ShapePropertyActionItem
    //
    internal class ShapePropertyActionItem : ActionItem
    {
        /// <summary>
        /// This states that the action is used to manipulate the property at hand
        /// </summary>
        /// <param name="action">Represents the custom action</param>
        public ShapePropertyActionItem(IAction action)
            : base(action)
        {
        }

        /// <summary>
        /// This states that the action is used to manipulate the property at hand
        /// </summary>
        /// <param name="id">Represents the action's ID property</param>
        public ShapePropertyActionItem(string id)
            : base(id)
        {
        }
    }

    // PageBounds
    //
    public class PageBounds : EditorActionDelegate
    {
        /// <summary>
        /// Runs the base first and only then reads Editor, so the check mark shows the page-bounds
        /// state of the editor just activated; for a non-diagram editor Checked is left as it was.
        /// </summary>
        public override void SetActiveEditor(IAction action, IEditor editor)
        {
            base.SetActiveEditor(action, editor);
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                // Syncing here matters because each editor has its own control, and switching
                // editors would otherwise leave the previous editor's state on the menu.
                action.Checked = dcBpmn.PagesVisible;
            }
        }

        /// <summary>
        /// Flips the control's flag, then reads it back rather than reusing the negated local, so
        /// the check mark shows what the control actually holds after the assignment.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.PagesVisible = !dcBpmn.PagesVisible;
                action.Checked = dcBpmn.PagesVisible;
            }
        }
    }

    // MeasurementsAndSize
    //
    public class MeasurementsAndSize : EditorActionDelegate
    {
        /// <summary>
        /// Forwards to the control's measurements-and-size command; any dialog or result handling
        /// happens inside DoMeasurementsAndSize.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.DoMeasurementsAndSize();
            }
        }
    }

    // DefaultProperties
    //
    public class DefaultProperties : EditorActionDelegate
    {
        /// <summary>
        /// Starts true, so a Run before any SelectionChanged opens the diagram default properties
        /// rather than shape properties.
        /// </summary>
        private bool bDefault=true;

        /// <summary>
        /// Runs on every selection change and sets both the mode flag used by Run and the menu
        /// caption, so the two always agree.
        /// </summary>
        public override void SelectionChanged(IAction action, ISelection selection)
        {
            base.SelectionChanged(action, selection);
            // Passing a null selection counts as empty, and so does the diagram alone (the editor's
            // selection when no shape is selected). The menu then shows and runs diagram
            // default properties rather than shape properties.
            bDefault = (selection == null || selection.IsEmpty || ((IStructuredSelection)selection).FirstElement is BPD_Diagram);
            // Only the resource key is chosen here; the displayed text comes from the plugin's
            // resource lookup.
            string key = bDefault ? "Actions.Diagram.DefaultProperties.Name" : "Actions.Diagram.ShapeProperties.Name";
            action.Text = EditorsPlugin.Instance.GetResourceString(key);
        }

        /// <summary>
        /// Uses the mode left by the most recent SelectionChanged; it does not look at the
        /// selection again at run time.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                if (bDefault)
                    dcBpmn.DoDefaultProperties();
                else
                    dcBpmn.DoShapeProperties();
            }
        }
    }

    // DiagramColor
    //
    public class DiagramColor : EditorActionDelegate
    {
        /// <summary>
        /// Forwards to the control, which does all colour selection and application itself.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.SetDiagramColor();
            }
        }
    }

    // SnapToGrid
    //
    public class SnapToGrid : EditorActionDelegate
    {
        /// <summary>
        /// Same activation sync as PageBounds, for the snap-to-grid flag.
        /// </summary>
        public override void SetActiveEditor(IAction action, IEditor editor)
        {
            base.SetActiveEditor(action, editor);
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                action.Checked = dcBpmn.SnapToGrid;
            }
        }

        /// <summary>
        /// Toggles snapping on the control and reads the result back into the check mark.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.SnapToGrid = !dcBpmn.SnapToGrid;
                action.Checked = dcBpmn.SnapToGrid;
            }
        }
    }

    // AngleSnap
    //
    public class AngleSnap : EditorActionDelegate
    {
        /// <summary>
        /// Same activation sync as PageBounds, for the angle-snap flag.
        /// </summary>
        public override void SetActiveEditor(IAction action, IEditor editor)
        {
            base.SetActiveEditor(action, editor);
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                action.Checked = dcBpmn.AngleSnap;
            }
        }

        /// <summary>
        /// Toggles angle snapping and mirrors the control's resulting value.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.AngleSnap = !dcBpmn.AngleSnap;
                action.Checked = dcBpmn.AngleSnap;
            }
        }
    }

    // ViewGrid
    //
    public class ViewGrid : EditorActionDelegate
    {
        /// <summary>
        /// Same activation sync as PageBounds, for grid visibility.
        /// </summary>
        public override void SetActiveEditor(IAction action, IEditor editor)
        {
            base.SetActiveEditor(action, editor);
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                action.Checked = dcBpmn.GridVisible;
            }
        }

        /// <summary>
        /// Toggles grid display and mirrors the control's resulting value.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.GridVisible = !dcBpmn.GridVisible;
                action.Checked = dcBpmn.GridVisible;
            }
        }
    }

    // GridProperties
    //
    public class GridProperties : EditorActionDelegate
    {

        /// <summary>
        /// Forwards to the control's grid settings command.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.DoGridProperties();
            }
        }
    }

    // ZoomToFit
    //
    public class ZoomToFit : EditorActionDelegate
    {
        /// <summary>
        /// Enables the action only when the diagram has at least one child adapter of type
        /// IDrawingAdapter, so zoom-to-fit is greyed out on a diagram with nothing to fit.
        /// </summary>
        public override void SetActiveEditor(IAction action, IEditor editor)
        {
            base.SetActiveEditor(action, editor);
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                // A new collector is built on each activation, so the count reflects the diagram
                // at activation time only; later additions do not re-enable the action from this
                // file.
                System.Collections.ArrayList collector = new System.Collections.ArrayList();
                diagramEditor.CollectChildrenAdapters(diagramEditor.Diagram, typeof(IDrawingAdapter), collector);
                action.Enabled = collector.Count > 0;
            }
        }

        /// <summary>
        /// Forwards to the control; the enabled check above is not repeated here.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.DoZoomToFit();
            }
        }
    }

    // ZoomToSelection
    //
    public class ZoomToSelection : EditorActionDelegate
    {
        /// <summary>
        /// Forwards to the control, which works out the selection bounds.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.DoZoomToSelection();
            }
        }
    }

    // ZoomCustom
    //
    public class ZoomCustom : EditorActionDelegate
    {
        /// <summary>
        /// Forwards to the control's custom zoom command, which does not use the ZoomConstants
        /// limits in this file.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.DoCustomZoom();
            }
        }
    }

    // Zoom Constants
    //
    internal class ZoomConstants
    {
        /// <summary>
        /// Percent bounds used only by ZoomIn and ZoomOut below, as a ceiling and a floor
        /// respectively.
        /// </summary>
        public const int MinZoomPercent = 25;
        public const int MaxZoomPercent = 1600;
    }

    // ZoomIn
    //
    public class ZoomIn : EditorActionDelegate
    {
        /// <summary>
        /// Scales the current zoom by 1.2, caps it at MaxZoomPercent and truncates to int. For
        /// example 100 gives 120, 33 gives 39.6 and then 39, and 1500 gives 1800, which is capped
        /// to 1600.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                // Get the Zoom Percentage
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                // Held as a double so the multiplication and the clamp work before truncation;
                // only the final assignment converts back to int.
                double iZoomPercent = dcBpmn.ZoomPercent;

                // Increment the percentage
                iZoomPercent = iZoomPercent * 1.2;
                // Only the upper bound is applied here, so a zoom that starts below MinZoomPercent
                // stays below it after one step if 1.2 times it is still under 25.
                if (iZoomPercent > ZoomConstants.MaxZoomPercent)
                    iZoomPercent = ZoomConstants.MaxZoomPercent;

                // Set the new zoom percentage
                dcBpmn.ZoomPercent = (int)iZoomPercent;
            }
        }
    }

    // ZoomOut
    //
    public class ZoomOut : EditorActionDelegate
    {
        /// <summary>
        /// Divides the current zoom by 1.2, raises it to MinZoomPercent if lower, and truncates.
        /// For example 100 gives 83.33 and then 83, and 28 gives 23.33, which is raised to 25.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                // Get the Zoom Percentage
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                // Because each step truncates, zooming in and then out does not always return to
                // the start. For example 83 zooms in to 99, and 99 zooms out to 82.
                double iZoomPercent = dcBpmn.ZoomPercent;

                // Decrement the percentage
                iZoomPercent = iZoomPercent / 1.2;
                // Only the lower bound is applied, mirroring ZoomIn, which applies only the upper
                // one.
                if (iZoomPercent < ZoomConstants.MinZoomPercent)
                    iZoomPercent = ZoomConstants.MinZoomPercent;

                // Set the new zoom percentage
                dcBpmn.ZoomPercent = (int)iZoomPercent;
            }
        }
    }

    // ViewRulers
    //
    public class ViewRulers : EditorActionDelegate
    {
        /// <summary>
        /// Same activation sync as PageBounds, for ruler visibility.
        /// </summary>
        public override void SetActiveEditor(IAction action, IEditor editor)
        {
            base.SetActiveEditor(action, editor);
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                action.Checked = dcBpmn.RulersVisible;
            }
        }

        /// <summary>
        /// Toggles rulers and mirrors the control's resulting value; this does not touch the
        /// enabled state of RulerTracking's action.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.RulersVisible = !dcBpmn.RulersVisible;
                action.Checked = dcBpmn.RulersVisible;
            }
        }
    }

    // RulerTracking
    //
    public class RulerTracking : EditorActionDelegate
    {
        /// <summary>
        /// Besides the check mark, enables tracking only while rulers are visible, so tracking
        /// cannot be toggled on a diagram with hidden rulers.
        /// </summary>
        public override void SetActiveEditor(IAction action, IEditor editor)
        {
            base.SetActiveEditor(action, editor);
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                action.Checked = dcBpmn.RulerTracking;
                action.Enabled = dcBpmn.RulersVisible;
            }
        }

        /// <summary>
        /// Flips tracking and mirrors the control's value; the enabled state is not changed here.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.RulerTracking = !dcBpmn.RulerTracking;
                action.Checked = dcBpmn.RulerTracking;
            }
        }

        /// <summary>
        /// Repeats the activation sync at action initialisation, so the item starts correct if an
        /// editor is already set; with no DiagramEditor yet it only runs the base.
        /// </summary>
        public override void Init(IAction action)
        {
            base.Init(action);
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                action.Checked = dcBpmn.RulerTracking;
                action.Enabled = dcBpmn.RulersVisible;
            }
        }
    }

    // AlignTop
    //
    // We want to operate only on the top graphical editor, hence the
    // diagramEditor.SelectionAdapters property.
    //
    public class AlignTop : EditorActionDelegate
    {
        /// <summary>
        /// Reads the selection adapters, returns with no transaction when none are selected, and
        /// otherwise wraps an AlignShapesTransaction in an EnlargeMoveTransaction. Only the outer
        /// transaction's Do is called; the alignment runs through it.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                // With an empty selection nothing is created or executed, so no empty transaction
                // is recorded.
                if (adapters.Length == 0)
                    return;

                AlignShapesTransaction alignShapes = new AlignShapesTransaction(adapters, diagramEditor,
                    AlignShapesTransaction.ShapeAlign.alignTop);

                // The editor and the same adapter array go to both transactions, so the enlarge
                // step works on exactly the shapes being aligned.
                new EnlargeMoveTransaction(diagramEditor, adapters, alignShapes).Do(); ;
            }
        }
    }

    // AlignMiddle
    //
    public class AlignMiddle : EditorActionDelegate
    {
        /// <summary>
        /// Same flow as AlignTop, using alignMiddle.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                AlignShapesTransaction alignShapes = new AlignShapesTransaction(adapters, diagramEditor,
                    AlignShapesTransaction.ShapeAlign.alignMiddle);

                new EnlargeMoveTransaction(diagramEditor, adapters, alignShapes).Do(); ;
            }
        }
    }

    // AlignBottom
    //
    public class AlignBottom : EditorActionDelegate
    {
        /// <summary>
        /// Same flow as AlignTop, using alignBottom.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                AlignShapesTransaction alignShapes = new AlignShapesTransaction( adapters, diagramEditor,
                    AlignShapesTransaction.ShapeAlign.alignBottom);

                new EnlargeMoveTransaction(diagramEditor, adapters, alignShapes).Do(); ;
            }
        }
    }

    // AlignLeft
    //
    public class AlignLeft : EditorActionDelegate
    {
        /// <summary>
        /// Same flow as AlignTop, using alignLeft.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                AlignShapesTransaction alignShapes = new AlignShapesTransaction(adapters, diagramEditor,
                    AlignShapesTransaction.ShapeAlign.alignLeft);

                new EnlargeMoveTransaction(diagramEditor, adapters, alignShapes).Do(); ;
            }
        }
    }

    // AlignCenter
    //
    public class AlignCenter : EditorActionDelegate
    {
        /// <summary>
        /// Same flow as AlignTop, using alignCenter.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                AlignShapesTransaction alignShapes = new AlignShapesTransaction(adapters, diagramEditor,
                    AlignShapesTransaction.ShapeAlign.alignCenter);

                new EnlargeMoveTransaction(diagramEditor, adapters, alignShapes).Do(); ;
            }
        }
    }

    // AlignRight
    //
    public class AlignRight : EditorActionDelegate
    {
        /// <summary>
        /// Same flow as AlignTop, using alignRight.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                AlignShapesTransaction alignShapes = new AlignShapesTransaction(adapters, diagramEditor,
                    AlignShapesTransaction.ShapeAlign.alignRight);

                new EnlargeMoveTransaction(diagramEditor, adapters, alignShapes).Do(); ;
            }
        }
    }

    // EqualizeHorizontalSpaces
    //
    public class EqualizeHorizontalSpaces : EditorActionDelegate
    {
        /// <summary>
        /// Same flow as the align actions, but the inner transaction is an EqualizeSpaceTransaction
        /// in horizontal mode. Any minimum selection size beyond one adapter is enforced, if at
        /// all, inside that transaction.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                EqualizeSpaceTransaction equalizeShapeSpace = new EqualizeSpaceTransaction(adapters, diagramEditor,
                    EqualizeSpaceTransaction.EqualizeSpace.equalizeHorizontal);

                new EnlargeMoveTransaction(diagramEditor, adapters, equalizeShapeSpace).Do(); ;
            }
        }
    }

    // EqualizeVerticalSpaces
    //
    public class EqualizeVerticalSpaces : EditorActionDelegate
    {
        /// <summary>
        /// Same flow as EqualizeHorizontalSpaces, in vertical mode.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                EqualizeSpaceTransaction equalizeShapeSpace = new EqualizeSpaceTransaction(adapters, diagramEditor,
                    EqualizeSpaceTransaction.EqualizeSpace.equalizeVertical);

                new EnlargeMoveTransaction(diagramEditor, adapters, equalizeShapeSpace).Do(); ;
            }
        }
    }

    // MakeSameHeight
    //
    public class MakeSameHeight : EditorActionDelegate
    {
        /// <summary>
        /// Builds a MakeSameSizeTransaction for height. Unlike the move-type actions, it wraps it
        /// in an EnlargeScaleTransaction, because this operation changes shape sizes rather than
        /// positions.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                // Here the resize type is the first constructor argument, an order that differs
                // from the align and equalize transactions.
                MakeSameSizeTransaction makeShapeSameSize = new MakeSameSizeTransaction(
                    MakeSameSizeTransaction.ShapeResizeType.makeSameHeight,
                    adapters, diagramEditor);

                new EnlargeScaleTransaction(diagramEditor, adapters, makeShapeSameSize).Do(); ;
            }
        }
    }

    // MakeSameWidth
    //
    public class MakeSameWidth : EditorActionDelegate
    {
        /// <summary>
        /// Same flow as MakeSameHeight, resizing widths.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                MakeSameSizeTransaction makeShapeSameSize = new MakeSameSizeTransaction(
                    MakeSameSizeTransaction.ShapeResizeType.makeSameWidth,
                    adapters, diagramEditor);

                new EnlargeScaleTransaction(diagramEditor, adapters, makeShapeSameSize).Do(); ;
            }
        }
    }

    // MakeSameSize
    //
    public class MakeSameSize : EditorActionDelegate
    {
        /// <summary>
        /// Same flow as MakeSameHeight, matching both dimensions.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                MakeSameSizeTransaction makeShapeSameSize = new MakeSameSizeTransaction(
                    MakeSameSizeTransaction.ShapeResizeType.makeSameSize,
                    adapters, diagramEditor);

                new EnlargeScaleTransaction(diagramEditor, adapters, makeShapeSameSize).Do(); ;
            }
        }
    }

    // AutoLayout
    //
    public class AutoLayout : EditorActionDelegate
    {
        /// <summary>
        /// The check mark comes from the InteractiveLayout preference, defaulting to false when
        /// unset. It does not depend on which editor is active, so it is set even for a non-diagram
        /// editor.
        /// </summary>
        public override void SetActiveEditor(IAction action, IEditor editor)
        {
            base.SetActiveEditor(action, editor);
            // Get Preferences
            bool isInteractiveLayout = ((IReadOnlyPreferences)GUIPlugin.Workbench.Preferences).GetValue("LANRITEC.GUI.Editors.Preferences",
                "InteractiveLayout", false);
            action.Checked = isInteractiveLayout;
        }

        /// <summary>
        /// Reads the preference, inverts it, then updates the check mark, saves the preference,
        /// sets the editor's AutoLayout flag and, only when turning on, runs a layout at once.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                // Get Preferences
                bool isInteractiveLayout = ((IReadOnlyPreferences)GUIPlugin.Workbench.Preferences).GetValue("LANRITEC.GUI.Editors.Preferences",
                    "InteractiveLayout", false);

                // The toggle starts from the stored preference, not from the editor's AutoLayout,
                // so the preference is the state shared across editors.
                isInteractiveLayout = !isInteractiveLayout;

                // Update the Action
                action.Checked = isInteractiveLayout;

                // Save Preferences
                GUIPlugin.Workbench.Preferences.SetValue("LANRITEC.GUI.Editors.Preferences",
                    "InteractiveLayout", isInteractiveLayout);

                // Update the Editor
                diagramEditor.AutoLayout = isInteractiveLayout;
                // Turning auto-layout off leaves the current shape positions as they are; no
                // transaction runs in that case.
                if (isInteractiveLayout) { new AutoLayoutTransaction(diagramEditor).Do(); }
            }
        }
    }

    // ForceAutoLayout
    //
    public class ForceAutoLayout : EditorActionDelegate
    {
        /// <summary>
        /// Runs one layout regardless of the auto-layout setting, inside a WaitOperation scope,
        /// then marks the editor dirty and restores its previous AutoLayout value.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                bool prevState;
                using (new WaitOperation())
                {
                    // Do as if auto-layout was True, then return to prev value
                    prevState = diagramEditor.AutoLayout;
                    // AutoLayoutTransaction is run with the flag forced true. For example, with
                    // AutoLayout false it is set true, the layout runs, and it is set back to
                    // false; the stored preference is never touched.
                    diagramEditor.AutoLayout = true;
                    new AutoLayoutTransaction(diagramEditor).Do();
                    // The editor is marked dirty explicitly after the layout, so a save is offered
                    // even when the editor's AutoLayout was false before the call.
                    diagramEditor.IsDirty = true;
                    diagramEditor.AutoLayout = prevState;
                }
            }
        }
    }

    // NudgeUp
    //
    public class NudgeUp : EditorActionDelegate
    {
        /// <summary>
        /// Delegates to the static overload, which also handles a null editor from a failed cast.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            NudgeUp.Run(diagramEditor);
        }

        /// <summary>
        /// Static so it can be called with a DiagramEditor directly, without an IAction. It moves
        /// the selected shapes up by 1 unit, or 5 while Shift is held.
        /// </summary>
        public static void Run(DiagramEditor diagramEditor)
        {
            // Both an empty Selection and an empty adapter array below stop the nudge, since a
            // selection can be non-empty yet map to no adapters.
            if ((diagramEditor != null) && !diagramEditor.Selection.IsEmpty)
            {
                // Masks the current modifier keys with the Shift bit, so Shift combined with other
                // modifiers still gives 5. With Shift held this produces Size(0, -5).
                int nudgeAmt = ((int)Control.ModifierKeys & (int)Keys.Shift) > 0 ? 5 : 1;

                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                MoveShapesTransaction moveShape = new MoveShapesTransaction(adapters, 
                    diagramEditor, new Size(0, -nudgeAmt));

                // Unlike the align actions, this passes a fourth argument of true to
                // EnlargeMoveTransaction; the move itself is done by the wrapped
                // MoveShapesTransaction.
                new EnlargeMoveTransaction(diagramEditor, adapters, moveShape, true).Do();
            }
        }
    }

    // NudgeDown
    //
    public class NudgeDown : EditorActionDelegate
    {
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            NudgeDown.Run(diagramEditor);
        }

        /// <summary>
        /// Same as NudgeUp with a positive vertical offset, so shapes move down as y grows downward
        /// in WinForms coordinates.
        /// </summary>
        public static void Run(DiagramEditor diagramEditor)
        {
            if ((diagramEditor != null) && !diagramEditor.Selection.IsEmpty)
            {
                int nudgeAmt = ((int)Control.ModifierKeys & (int)Keys.Shift) > 0 ? 5 : 1;

                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                MoveShapesTransaction moveShape = new MoveShapesTransaction(adapters, 
                    diagramEditor, new Size(0, nudgeAmt));

                new EnlargeMoveTransaction(diagramEditor, adapters, moveShape, true).Do();
            }
        }
    }

    // NudgeLeft
    //
    public class NudgeLeft : EditorActionDelegate
    {
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            NudgeLeft.Run(diagramEditor);
        }

        /// <summary>
        /// Same as NudgeUp with a negative horizontal offset. For example Shift gives Size(-5, 0).
        /// </summary>
        public static void Run(DiagramEditor diagramEditor)
        {
            if ((diagramEditor != null) && !diagramEditor.Selection.IsEmpty)
            {
                int nudgeAmt = ((int)Control.ModifierKeys & (int)Keys.Shift) > 0 ? 5 : 1;

                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                MoveShapesTransaction moveShape = new MoveShapesTransaction(adapters,
                    diagramEditor, new Size(-nudgeAmt, 0));

                new EnlargeMoveTransaction(diagramEditor, adapters, moveShape, true).Do();
            }
        }
    }

    // NudgeRight
    //
    public class NudgeRight : EditorActionDelegate
    {
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            NudgeRight.Run(diagramEditor);
        }

        /// <summary>
        /// Same as NudgeUp with a positive horizontal offset, giving Size(1, 0) or Size(5, 0).
        /// </summary>
        public static void Run(DiagramEditor diagramEditor)
        {
            if ((diagramEditor != null) && !diagramEditor.Selection.IsEmpty)
            {
                int nudgeAmt = ((int)Control.ModifierKeys & (int)Keys.Shift) > 0 ? 5 : 1;

                IDeDa[] adapters = diagramEditor.SelectionAdapters;
                if (adapters.Length == 0)
                    return;

                MoveShapesTransaction moveShape = new MoveShapesTransaction(adapters,
                    diagramEditor, new Size(nudgeAmt, 0));

                new EnlargeMoveTransaction(diagramEditor, adapters, moveShape, true).Do();
            }
        }
    }

    // BringToFront
    //
    public class BringToFront : EditorActionDelegate
    {
        /// <summary>
        /// Forwards to the control, which changes the drawing order of the selected shapes.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.DoBringToFront();
            }
        }
    }

    // BringForward
    //
    public class BringForward : EditorActionDelegate
    {
        /// <summary>
        /// Forwards to the control's one-step forward reordering.
        /// </summary>
        public override void Run(IAction action)
        {
            DiagramEditor diagramEditor = Editor as DiagramEditor;
            if (diagramEditor != null)
            {
                DiagramControlBPMN dcBpmn = diagramEditor.DiagramControl;
                dcBpmn.DoBringForward();
            }
        }
    }
}
