/*
 * Builds one shape-properties toolbar on the workbench and keeps its actions in step with
 * whichever diagram editor is active. The constructor registers the toolbar, hooks the layout's
 * part events, fills the toolbar with grouped actions and picks up the current editor. Every part
 * event ends in UpdateActiveEditor. The ActiveEditor setter moves the SelectionChanged
 * subscription from the old editor to the new one and calls UpdateState. UpdateState hides the
 * toolbar when no diagram editor is active and hands the current selection to each registered
 * action, which then sets its own enabled state and shown value.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Editors.BPMN.DiagramActions
{
	/// <summary>
	/// Toolbar holding the shape property actions for the active diagram editor.
	/// </summary>
	internal class CustomShapePropertiesToolbar
	{
    /// <summary>
    /// ID under which the toolbar is added to the action bar configurer.
    /// </summary>
    private const string ShapePropertiesToolbarId = "LANRITEC.GUI.Editors.BPMN.DiagramEditor.ShapePropertiesToolbar";

	  /// <summary>
	  /// Created lazily by Instance; the constructor is private, so this field holds the only
	  /// instance.
	  /// </summary>
	  private static CustomShapePropertiesToolbar instance;

    private IWorkbenchLayout layout;
    private IToolBarManager toolbarManager;
    /// <summary>
    /// Set on part activation, cleared on deactivation or when that same part closes; the active
    /// editor itself is always re-read from the layout.
    /// </summary>
    private IWorkbenchPart activePart = null;
    private DiagramEditor activeEditor = null;

		/// <summary>
		/// Each action put on the toolbar is also kept here, so UpdateState can pass it the editor
		/// and the selection.
		/// </summary>
		private List<ShapePropertyAction> shapeActions = new List<ShapePropertyAction>();
		
    private CustomShapePropertiesToolbar()
		{
      layout = GUIPlugin.Workbench.WorkbenchLayout;

      toolbarManager = layout.ActionBarConfigurer.AddToolBar(ShapePropertiesToolbarId);

      layout.PartActivated +=new PartEventHandler(OnPartActivated);
      layout.PartClosed +=new PartEventHandler(OnPartClosed);
      layout.PartDeactivated +=new PartEventHandler(OnPartDeactivated);
      layout.PartOpened +=new PartEventHandler(OnPartOpened);

      // The actions must exist before ActiveEditor is assigned, because the setter's UpdateState
      // walks shapeActions and gives each one the editor.
      InitShapePropertiesActions();
		
      // If the active editor is not a DiagramEditor, the cast yields null, which equals the null
      // field, so the setter returns early and UpdateState does not run here.
      ActiveEditor = layout.ActiveEditor as DiagramEditor;

      ((ContributionManager)layout.ActionBarConfigurer.ToolManager).Update(true);
    }

    public static CustomShapePropertiesToolbar Instance
    {
      get
      {
        // The first access builds the toolbar against the workbench layout as it is at that
        // moment.
        if (instance == null)
          instance = new CustomShapePropertiesToolbar();
        return instance;
      }
    }

    public void Refresh()
    {
    }

    public DiagramEditor ActiveEditor
    {
      get { return activeEditor; }
      set
      {
        // Re-activating the same editor is ignored, which also keeps OnSelectionChanged from being
        // subscribed twice.
        if (activeEditor == value)
          return;

        // The old editor is unsubscribed before the field changes, so its selection events no
        // longer refresh the toolbar.
        if (activeEditor != null)
          OnEditorDeactivated(activeEditor);

        activeEditor = value;

        if (activeEditor != null)
          OnEditorActivated(activeEditor);

        // EditorChanged makes UpdateState hand the new editor, or null, to every action.
        UpdateState(DiagramEditorState.EditorChanged);
      }
    }

    /// <summary>
    /// Each group is added as a marker and then filled through AppendToGroup, so the call order
    /// sets the toolbar order: label, font name and size, bold/italic/underline, text colour, then
    /// fill colour. An action left out of shapeActions would show on the toolbar but get no editor
    /// or selection updates.
    /// </summary>
    private void InitShapePropertiesActions()
		{
      ShapeShowLabel showLabelPropertyAction = new ShapeShowLabel();
      toolbarManager.Add(new GroupMarkerItem("showLabel", true));
      toolbarManager.AppendToGroup("showLabel", new ShapePropertyActionItem(showLabelPropertyAction)); 
      shapeActions.Add(showLabelPropertyAction);
      toolbarManager.AppendToGroup("showLabel", new SeparatorItem());

      //
      // Fonts Group
      //
      FontNameAction fontNameAction = new FontNameAction();
      toolbarManager.Add(new GroupMarkerItem("font", true));
      toolbarManager.AppendToGroup("font", new FontNameActionItem(fontNameAction));
			shapeActions.Add(fontNameAction);
			toolbarManager.AppendToGroup("font", new SeparatorItem());
			FontSizeAction fontSizeAction = new FontSizeAction();
      toolbarManager.AppendToGroup("font", new FontSizeActionItem(fontSizeAction));
			shapeActions.Add(fontSizeAction);
			toolbarManager.AppendToGroup("font", new SeparatorItem());

      //
      // Fonts Style (Boldface, Italics, Underline)
      //
      toolbarManager.Add(new GroupMarkerItem("font-styles", true));
      toolbarManager.AppendToGroup("font-styles", new SeparatorItem());

			FontStyleBold fontStyleBoldAction = new FontStyleBold();
			toolbarManager.AppendToGroup("font-styles", new ShapePropertyActionItem(fontStyleBoldAction));
			shapeActions.Add(fontStyleBoldAction);

			FontStyleItalic fontStyleItalicAction = new FontStyleItalic();
			toolbarManager.AppendToGroup("font-styles", new ShapePropertyActionItem(fontStyleItalicAction));
			shapeActions.Add(fontStyleItalicAction);

			FontStyleUnderline fontStyleUnderlineAction = new FontStyleUnderline();
			toolbarManager.AppendToGroup("font-styles", new ShapePropertyActionItem(fontStyleUnderlineAction));
			shapeActions.Add(fontStyleUnderlineAction);

      toolbarManager.AppendToGroup("font-styles", new SeparatorItem());

      //
      // TextColour Group
      //
      toolbarManager.Add(new GroupMarkerItem("font-color", true));
      FontColorAction fontColorAction = new FontColorAction();
      toolbarManager.AppendToGroup("font-color", new FontColorActionItem(fontColorAction));
      shapeActions.Add(fontColorAction);

      //
      // FillColor Group
      //
      toolbarManager.Add(new GroupMarkerItem("fill-color", true));
      FillColorAction fillColorAction = new FillColorAction();
      toolbarManager.AppendToGroup("fill-color", new FillColorActionItem(fillColorAction));
      shapeActions.Add(fillColorAction);
		}

    protected virtual void UpdateState(DiagramEditorState state)
    {
      // The toolbar is shown only while a DiagramEditor is active.
      toolbarManager.Visible = (ActiveEditor != null);

      // With no editor the actions receive a null selection; FillColorAction, for one, disables
      // itself on that.
      IDeDa[] selectedAdapters = (ActiveEditor != null) ? 
				ActiveEditor.SelectionAdapters : null;


      foreach (ShapePropertyAction action in shapeActions)
      {
        // The editor reference is reassigned only when the editor changes; a selection change only
        // refreshes each action's state.
        if (state == DiagramEditorState.EditorChanged)
          action.DiagramEditor = ActiveEditor;
        action.UpdateState(state, selectedAdapters);
      }
    }

    protected virtual void OnEditorActivated(DiagramEditor editor)
    {
      if (editor != null)
        editor.SelectionChanged +=new SelectionChangedEventHandler(OnSelectionChanged);
    }

    protected virtual void OnEditorDeactivated(DiagramEditor editor)
    {
      if (editor != null)
        editor.SelectionChanged -= new SelectionChangedEventHandler(OnSelectionChanged);
    }

    protected virtual void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
    {
      UpdateState(DiagramEditorState.SelectionChanged);
    }

    protected virtual void OnPartActivated(object sender, PartEventArgs args)
    {
      activePart = args.WorkbenchPart;
      UpdateActiveEditor();
    }

    protected virtual void OnPartClosed(object sender, PartEventArgs args)
    {
      // activePart is cleared only when the closed part is the active one; the editor is re-read
      // from the layout in every case.
      if (args.WorkbenchPart == activePart)
        activePart = null;
      UpdateActiveEditor();
    }

    protected virtual void OnPartDeactivated(object sender, PartEventArgs args)
    {
      activePart = null;
      UpdateActiveEditor();
    }

    protected virtual void OnPartOpened(object sender, PartEventArgs args)
    {
      UpdateActiveEditor();
    }

    protected virtual void UpdateActiveEditor()
    {
      // Any editor that is not a DiagramEditor casts to null, which hides the toolbar and detaches
      // the actions from the editor.
      ActiveEditor = layout.ActiveEditor as DiagramEditor;
    }
  }

  /// <summary>
  /// Applies a fill colour to the selected shapes through a ShapePropertyTransaction and shows the
  /// fill colour the selection has in common.
  /// </summary>
  internal class FillColorAction : ShapePropertyAction
  {
    private Color selectedColor;

    public FillColorAction() : base("fill-color")
    {
      Text = EditorsPlugin.Message.GetString("Action.Diagram.FillColor.Name");
      Description = EditorsPlugin.Message.GetString("Action.Diagram.FillColor.Name");
      // Black is shown until the first UpdateState replaces it.
      SelectedColor = Color.Black;
    }

    public override void Run()
    {
      Run(SelectedColor);
    }

    public void Run(Color fillColor)
    {
      // Color.Empty stands for a mixed selection (see UpdateState) and is never applied;
      // IsUpdating blocks runs that happen while the action is being refreshed.
      if (fillColor == Color.Empty || IsUpdating)
        return;

      IDeDa[] selection = DiagramEditor.SelectionAdapters;

      if (selection == null || selection.Length == 0)
        return;

      // One transaction sets the "FillColor" property on all selected adapters together.
      ShapePropertyTransaction transaction = new ShapePropertyTransaction("FillColor", selection,
        DiagramEditor, "FillColor", fillColor);

      transaction.Do();

      text = fillColor.ToString();
    }

    public Color SelectedColor
    {
      get { return selectedColor; }
      private set { selectedColor = value; }
    }

    public override void UpdateState(DiagramEditorState state, IDeDa[] selectedAdapters)
    {
      using (ActionUpdate update = new ActionUpdate(this))
      {
        // Disabled with no editor or with a null or empty selection; the early return then leaves
        // SelectedColor as it was.
        Enabled = DiagramEditor != null && selectedAdapters != null && selectedAdapters.Length > 0;

        if (!Enabled)
          return;

        int length = selectedAdapters.Length;
        // Example: fills Red, Red, Blue give match true at i=1 and false at i=2, so the loop stops
        // and SelectedColor becomes Color.Empty; three Reds give Red.
        Color fillColor = selectedAdapters[0].FillColor;
        bool match = true;
        for (int i = 1; i < length && match; i++)
          match = (fillColor == selectedAdapters[i].FillColor);

        SelectedColor = match ? fillColor : Color.Empty;
        Text = SelectedColor.ToString();
      }
    }
  }

}
