/*
 * Shape property actions and the tool bar controls that show them. An action reads the selected
 * adapters in UpdateState, inside an ActionUpdate scope, to set its Checked or Text. On Run it
 * applies the value to the whole selection as one ShapePropertyTransaction, and it does nothing
 * while IsUpdating is set. A control item builds its control in FillToolBar and listens to the
 * action's PropertyChanged to refresh it. Edits in the control go back through the action's Run,
 * so the action stays the single place where values are applied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.Transactions;

namespace LANRITEC.GUI.Editors.BPMN.DiagramActions
{
	/// <summary>
	/// Shows or hides the labels of the selected shapes (checked when all show theirs).
	/// </summary>
	internal class ShapeShowLabel : ShapePropertyAction
	{
		public ShapeShowLabel() : base("shape-show-label")
		{
			Text = EditorsPlugin.Plugin.GetResourceString("Actions.ShowLabel.Name");
			Description = EditorsPlugin.Plugin.GetResourceString("Actions.ShowLabel.Description");
			Style = ActionStyles.CheckBox;
		}

		public override void Run()
		{
			// Returns while IsUpdating is set, as well as when no editor is bound.
			if (DiagramEditor == null || IsUpdating)
				return;
			IDeDa[] adapters = DiagramEditor.SelectionAdapters;
			// An empty selection gives nothing to change, so no transaction is made.
			if (adapters.Length == 0)
				return;
			// The action's current Checked value becomes the new LabelVisible of every selected
			// shape.
			new ShapePropertyTransaction("LabelVisible", adapters, DiagramEditor, "LabelVisible", Checked).Do();
		}

		public override void UpdateState(DiagramEditorState state, IDeDa[] selectedAdapters)
		{
			using (new ActionUpdate(this))
			{
				// Disabled without an editor or a selection; Checked is then left as it was.
				Enabled = DiagramEditor != null && selectedAdapters != null && selectedAdapters.Length > 0;
				if (!Enabled)
					return;
				bool visible = true;
				// The loop stops at the first hidden label: with three shapes whose second label
				// is hidden, Checked ends up false.
				for (int i = 0; i < selectedAdapters.Length && visible; i++)
					visible = selectedAdapters[i].LabelVisible;
				Checked = visible;
			}
		}
	}

	/// <summary>
	/// Sets the font of the selected shapes; its text is their common font name (empty when they
	/// differ).
	/// </summary>
	internal class FontNameAction : ShapePropertyAction
	{
		public FontNameAction() : base("font-name")
		{
		}

		public override void Run()
		{
			// Reapplies the current Text; when the selection has mixed fonts Text is empty, so the
			// call does nothing.
			Run(Text);
		}

		public void Run(string fontName)
		{
			if (string.IsNullOrEmpty(fontName) || IsUpdating || DiagramEditor == null)
				return;
			IDeDa[] adapters = DiagramEditor.SelectionAdapters;
			if (adapters.Length == 0)
				return;
			new ShapePropertyTransaction("FontName", adapters, DiagramEditor, "FontName", fontName).Do();
			// Text takes the applied name at once, so the combo box shows it even before the next
			// UpdateState.
			Text = fontName;
		}

		public override void UpdateState(DiagramEditorState state, IDeDa[] selectedAdapters)
		{
			using (new ActionUpdate(this))
			{
				Enabled = DiagramEditor != null && selectedAdapters != null && selectedAdapters.Length > 0;
				if (!Enabled)
					return;
				// With fonts "Arial", "Arial", "Tahoma" the name turns null at the third shape and
				// Text becomes empty; if the first shape's font is null, the loop never runs and
				// Text is also empty.
				string name = selectedAdapters[0].FontName;
				for (int i = 1; i < selectedAdapters.Length && name != null; i++)
					if (selectedAdapters[i].FontName != name)
						name = null;
				Text = name ?? string.Empty;
			}
		}
	}

	/// <summary>
	/// Base of the tool bar items that show a shape property action in a control of their own:
	/// the control follows the action's text and enabled state.
	/// </summary>
	internal abstract class ShapePropertyControlItem : ContributionItem
	{
		protected readonly ShapePropertyAction action;
		/// <summary>
		/// Null before FillToolBar and after Dispose; Update checks for this and skips.
		/// </summary>
		private ToolStripItem item;

		protected ShapePropertyControlItem(ShapePropertyAction action) : base(action.Identifier)
		{
			this.action = action;
			// Every change to the action's properties reaches Update, which keeps the control in
			// step with the action.
			action.PropertyChanged += new PropertyChangedHandler(OnActionChanged);
		}

		/// <summary>
		/// Makes the item's control.
		/// </summary>
		protected abstract ToolStripItem CreateItem();

		/// <summary>
		/// Shows the action's state in the control.
		/// </summary>
		protected abstract void ShowState(ToolStripItem item);

		public override void FillToolBar(ToolStripItemCollection items, int index)
		{
			item = CreateItem();
			item.ToolTipText = action.Description;
			items.Insert(index, item);
			// Updates right after inserting, so the new control shows the action's current enabled
			// state and value.
			Update();
		}

		public override void Update()
		{
			if (item == null)
				return;
			item.Enabled = action.Enabled;
			ShowState(item);
		}

		private void OnActionChanged(object sender, PropertyChangedArgs args)
		{
			Update();
		}

		public override void Dispose()
		{
			// Delegates compare by target and method, so this new delegate removes the one added
			// in the constructor.
			action.PropertyChanged -= new PropertyChangedHandler(OnActionChanged);
			if (item != null)
				item.Dispose();
			item = null;
		}
	}

	/// <summary>
	/// A combo box of the installed font families.
	/// </summary>
	internal class FontNameActionItem : ShapePropertyControlItem
	{
		public FontNameActionItem(FontNameAction action) : base(action)
		{
		}

		protected override ToolStripItem CreateItem()
		{
			ToolStripComboBox combo = new ToolStripComboBox();
			// DropDownList allows only the listed installed families to be chosen.
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Width = 140;
			foreach (FontFamily family in FontFamily.Families)
				combo.Items.Add(family.Name);
			// A selection index of -1 gives a null SelectedItem, and Run ignores null names.
			combo.SelectedIndexChanged += delegate { ((FontNameAction)action).Run(combo.SelectedItem as string); };
			return combo;
		}

		protected override void ShowState(ToolStripItem item)
		{
			ToolStripComboBox combo = (ToolStripComboBox)item;
			// A name that is empty or not installed gives -1, which clears the selection.
			int index = action.Text == null ? -1 : combo.Items.IndexOf(action.Text);
			// The index is assigned only when it differs, so an unchanged state does not raise
			// SelectedIndexChanged and run the action again.
			if (combo.SelectedIndex != index)
				combo.SelectedIndex = index;
		}
	}

	/// <summary>
	/// A combo box of font sizes 8 to 48; a size typed in is applied on Enter.
	/// </summary>
	internal class FontSizeActionItem : ShapePropertyControlItem
	{
		/// <summary>
		/// The listed sizes are offered; any other size can still be typed in.
		/// </summary>
		private static readonly int[] sizes = new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 32, 36, 40, 48 };

		public FontSizeActionItem(FontSizeAction action) : base(action)
		{
		}

		protected override ToolStripItem CreateItem()
		{
			ToolStripComboBox combo = new ToolStripComboBox();
			combo.Width = 50;
			foreach (int size in sizes)
				combo.Items.Add(size.ToString());
			// Picking from the list and pressing Enter both go through Apply.
			combo.SelectedIndexChanged += delegate { Apply(combo.Text); };
			combo.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
					Apply(combo.Text);
			};
			return combo;
		}

		private void Apply(string text)
		{
			int size;
			// Text that int.TryParse accepts, such as "13", reaches Run; text such as "12pt" is
			// ignored.
			if (int.TryParse(text, out size))
				((FontSizeAction)action).Run(size);
		}

		protected override void ShowState(ToolStripItem item)
		{
			// Text is set only on a change, which leaves typing in progress alone while the state
			// is unchanged.
			if (item.Text != action.Text)
				item.Text = action.Text;
		}
	}

	/// <summary>
	/// Base of the colour buttons: the button shows the colour; clicking it asks for a colour
	/// and applies it.
	/// </summary>
	internal abstract class ColorActionItem : ShapePropertyControlItem
	{
		protected ColorActionItem(ShapePropertyAction action) : base(action)
		{
		}

		protected abstract Color SelectedColor { get; }

		protected abstract void Apply(Color color);

		protected override ToolStripItem CreateItem()
		{
			ToolStripButton button = new ToolStripButton();
			button.Text = action.Text;
			button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			// A blank 16-by-16 bitmap that ShowState paints with the current colour.
			button.Image = new Bitmap(16, 16);
			// The dialog opens on the current colour; Cancel applies nothing.
			button.Click += delegate
			{
				using (ColorDialog dialog = new ColorDialog())
				{
					dialog.Color = SelectedColor;
					if (dialog.ShowDialog() == DialogResult.OK)
						Apply(dialog.Color);
				}
			};
			return button;
		}

		protected override void ShowState(ToolStripItem item)
		{
			// Fills the bitmap with the colour, draws a grey frame on its outer pixels (0 to 15)
			// and invalidates the item so the tool bar repaints it.
			using (Graphics g = Graphics.FromImage(item.Image))
			{
				g.Clear(SelectedColor);
				g.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
			}
			item.Invalidate();
		}
	}

	/// <summary>
	/// Links the colour button to FontColorAction's SelectedColor and Run(Color).
	/// </summary>
	internal class FontColorActionItem : ColorActionItem
	{
		public FontColorActionItem(FontColorAction action) : base(action)
		{
		}

		protected override Color SelectedColor
		{
			get { return ((FontColorAction)action).SelectedColor; }
		}

		protected override void Apply(Color color)
		{
			((FontColorAction)action).Run(color);
		}
	}

	/// <summary>
	/// Links the colour button to FillColorAction's SelectedColor and Run(Color).
	/// </summary>
	internal class FillColorActionItem : ColorActionItem
	{
		public FillColorActionItem(FillColorAction action) : base(action)
		{
		}

		protected override Color SelectedColor
		{
			get { return ((FillColorAction)action).SelectedColor; }
		}

		protected override void Apply(Color color)
		{
			((FillColorAction)action).Run(color);
		}
	}
}
