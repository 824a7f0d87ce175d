using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.GUI.Controls.BPMN;

namespace LANRITEC.GUI.Editors.BPMN.ColorScheme
{
	/// <summary>
	/// This form is used for editing the BPMN color scheme.
	/// </summary>
	public partial class SchemeEditor : Form 
	{
		/// <summary>
		/// Creates a new scheme editor form
		/// </summary>
		public SchemeEditor() : this(null) { }

		/// <summary>
		/// Various font sizes offered by the text size combo
		/// </summary>
		static int[] fontSizes = new int[] {8,9,10,11,12,14,16,18,20,22,24,26,28,36,48};

		/// <summary>
		/// The margin around diagram elements
		/// </summary>
		const int padding = 10;

		/// <summary>
		/// The color scheme which will be edited
		/// </summary>
		private BPMNColorScheme colorScheme;

		/// <summary>
		/// The diagram control used for live preview
		/// </summary>
		private DiagramControlBPMN diagramControl;

		/// <summary>
		/// A flag for updating the interface without event handling
		/// </summary>
		private bool updating;

		/// <summary>
		/// Tells if the color scheme has been modified or not
		/// </summary>
		private bool dirty;

		/// <summary>
		/// True if the scheme has been changed and needs saving
		/// </summary>
		public bool IsDirty {
			get { return dirty; }
			private set { dirty = value; }
		}

		/// <summary>
		/// The current tree node's data
		/// </summary>
		private SchemeTreeData currentTreeData;

		/// <summary>
		/// The current shape's id
		/// </summary>
		private int shapeId = -1;

		/// <summary>
		/// Shape ids correspond to each data shape
		/// </summary>
		Dictionary<SchemeTreeData, int> shapeIds = new Dictionary<SchemeTreeData, int>();

		/// <summary>
		/// Creates a new scheme editor for the given color scheme.
		/// </summary>
		/// <param name="colorScheme">A color scheme, or null for a new color scheme</param>
		public SchemeEditor(BPMNColorScheme colorScheme) {
			// A null argument edits the default scheme. The title suffix below is added only when
			// a scheme is passed in, checking the parameter and not the field.
			this.colorScheme = (colorScheme == null ? BPMNColorScheme.DefaultColorScheme : colorScheme);
			InitializeComponent();

			//Titlebar
			if (colorScheme != null && !String.IsNullOrEmpty(colorScheme.SchemeName))
				this.Text += ": " + colorScheme.SchemeName;

			comboBoxFillFore.Initialize();
			comboBoxFillBack.Initialize();
			comboBoxLineColor.Initialize();
			comboBoxTextColor.Initialize();
			comboBoxTextFont.Initialize();
			
			InitializeTree();
			InitializeFontSizeCombo();

			// Preview shapes are laid out against this canvas size, which is taken from the panel
			// when the form is built.
			diagramControl = new DiagramControlBPMN(string.Empty) { 
				Dock = DockStyle.Fill,
				RulersVisible = false,
				CanvasSize = panelPreview.ClientSize,
				ContextMenuStrip = new ContextMenuStrip(),
			};
			diagramControl.SetPreferenceSettings(8, 50, 20, 31);
			diagramControl.LockSelection(true);
			
			panelPreview.SuspendLayout();
			panelPreview.Controls.Add(diagramControl);
			panelPreview.ResumeLayout();

			// Selecting the first node fires TreeShapes_AfterSelect, which loads that entry. This
			// must come after the diagram control exists.
			treeShapes.SelectedNode = treeShapes.Nodes[0];
		}

		/// <summary>
		/// Initializes the Text Size combo
		/// </summary>
		private void InitializeFontSizeCombo()
		{
			// These strings mirror the fontSizes values and must be kept in step with them.
			comboBoxTextSize.AutoCompleteCustomSource.AddRange(
				new string[] {"8", "9", "10", "11", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36", "48"}
			);

			comboBoxTextSize.AutoCompleteMode = AutoCompleteMode.Append;
			comboBoxTextSize.AutoCompleteSource = AutoCompleteSource.CustomSource;
			comboBoxTextSize.DataSource = fontSizes;
		}

		/// <summary>
		/// Iniaitlizes the treeview of shape prototypes
		/// </summary>
		private void InitializeTree() {
			var task = new SchemeTreeData("Task", BPMNAdapterKind.Task, colorScheme.GetSchemeFor(BPMNAdapterKind.Task));
			imageListShapes.Images.Add(task.CreateImage());
			// The node's image index is the index of the image just added to the list. The same
			// pattern repeats for every entry.
			treeShapes.Nodes.Add(new TreeNode(task.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = task });

			var sub = new SchemeTreeData("BPMNSubProcess", BPMNAdapterKind.SubProcess, colorScheme.GetSchemeFor(BPMNAdapterKind.SubProcess));
			imageListShapes.Images.Add(sub.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(sub.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = sub });

			var xor = new SchemeTreeData("GatewayXOR", BPMNAdapterKind.XOR, colorScheme.GetSchemeFor(BPMNAdapterKind.XOR));
			imageListShapes.Images.Add(xor.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(xor.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = xor });

			var or = new SchemeTreeData("GatewayOR", BPMNAdapterKind.Or, colorScheme.GetSchemeFor(BPMNAdapterKind.Or));
			imageListShapes.Images.Add(or.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(or.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = or });

			var and = new SchemeTreeData("GatewayAND", BPMNAdapterKind.And, colorScheme.GetSchemeFor(BPMNAdapterKind.And));
			imageListShapes.Images.Add(and.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(and.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = and });

			var complex = new SchemeTreeData("GatewayComplex", BPMNAdapterKind.Complex, colorScheme.GetSchemeFor(BPMNAdapterKind.Complex));
			imageListShapes.Images.Add(complex.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(complex.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = complex });

			var start = new SchemeTreeData("StartEvent", BPMNAdapterKind.Start, colorScheme.GetSchemeFor(BPMNAdapterKind.Start));
			imageListShapes.Images.Add(start.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(start.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = start });

			var intermediate = new SchemeTreeData("IntermediateEvent", BPMNAdapterKind.Intermediate, colorScheme.GetSchemeFor(BPMNAdapterKind.Intermediate));
			imageListShapes.Images.Add(intermediate.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(intermediate.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = intermediate });

			var end = new SchemeTreeData("EndEvent", BPMNAdapterKind.End, colorScheme.GetSchemeFor(BPMNAdapterKind.End));
			imageListShapes.Images.Add(end.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(end.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = end });

			var lane = new SchemeTreeData("Lane", BPMNAdapterKind.Lane, colorScheme.GetSchemeFor(BPMNAdapterKind.Lane));
			imageListShapes.Images.Add(lane.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(lane.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = lane });

			var pool = new SchemeTreeData("Pool", BPMNAdapterKind.Pool, colorScheme.GetSchemeFor(BPMNAdapterKind.Pool));
			imageListShapes.Images.Add(pool.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(pool.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = pool });

			var dataObject = new SchemeTreeData("DataObjectArtifact", BPMNAdapterKind.DataObject, colorScheme.GetSchemeFor(BPMNAdapterKind.DataObject));
			imageListShapes.Images.Add(dataObject.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(dataObject.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = dataObject });

			var annotation = new SchemeTreeData("AnnotationArtifact", BPMNAdapterKind.TextAnnotation, colorScheme.GetSchemeFor(BPMNAdapterKind.TextAnnotation));
			imageListShapes.Images.Add(annotation.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(annotation.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = annotation });

			var group = new SchemeTreeData("GroupArtifact", BPMNAdapterKind.Group, colorScheme.GetSchemeFor(BPMNAdapterKind.Group));
			imageListShapes.Images.Add(group.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(group.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = group });

			var sequence = new SchemeTreeData("SequenceFlow", BPMNAdapterKind.Sequence, colorScheme.GetSchemeFor(BPMNAdapterKind.Sequence));
			imageListShapes.Images.Add(sequence.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(sequence.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = sequence });

			var flowMessage = new SchemeTreeData("MessageFlow", BPMNAdapterKind.Message, colorScheme.GetSchemeFor(BPMNAdapterKind.Message));
			imageListShapes.Images.Add(flowMessage.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(flowMessage.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = flowMessage });

			var association = new SchemeTreeData("Association", BPMNAdapterKind.Association, colorScheme.GetSchemeFor(BPMNAdapterKind.Association));
			imageListShapes.Images.Add(association.CreateImage());
			treeShapes.Nodes.Add(new TreeNode(association.Label, imageListShapes.Images.Count - 1, imageListShapes.Images.Count - 1) { Tag = association });
		}

		/// <summary>
		/// Updates the color scheme with the current fill foreground
		/// </summary>
		private void trackBarFillFore_Scroll(object sender, EventArgs e) {
			UpdateFillFore();
		}

		/// <summary>
		/// Updates the color scheme with the current fill foreground
		/// </summary>
		private void UpdateFillFore() {
			labelFillForePercent.Text = String.Format("{0}%", trackBarFillFore.Value);
			// Maps the transparency slider (0 to 100 percent) to an alpha value. For example, 0%
			// gives 255 (opaque), 25% gives 75 * 255 / 100 = 191, and 100% gives 0. Integer
			// division truncates the result.
			int alpha = (100 - trackBarFillFore.Value) * 255 / 100;
			// The combo supplies only RGB, so the slider alone decides the alpha.
			Color fore = Color.FromArgb(alpha, comboBoxFillFore.Color);
			listBoxFillStyle.FillForeColor = fore;

			// The fill style swatches are recoloured even while a shape is being loaded, so the
			// list always matches the shown colors. Only writes to the diagram and the dirty flag
			// are skipped during loading.
			if (updating) return;
			diagramControl.SetFillForeColor(shapeId, fore, true);
			diagramControl.InvalidateShape(shapeId);
			dirty = true;
		}

		/// <summary>
		/// Updates the color scheme with the current fill background
		/// </summary>
		private void trackBarFillBack_Scroll(object sender, EventArgs e) {
			UpdateFillBack();
		}

		/// <summary>
		/// Updates the color scheme with the current fill background
		/// </summary>
		private void UpdateFillBack() {
			labelFillBackPercent.Text = String.Format("{0}%", trackBarFillBack.Value);
			int alpha = (100 - trackBarFillBack.Value) * 255 / 100;
			Color back = Color.FromArgb(alpha, comboBoxFillBack.Color);
			listBoxFillStyle.FillBackColor = back;

			if (updating) return;
			diagramControl.SetFillBackColor(shapeId, back, true);
			diagramControl.InvalidateShape(shapeId);
			dirty = true;
		}

		/// <summary>
		/// Updates the color scheme with the current line color
		/// </summary>
		private void trackBarLine_Scroll(object sender, EventArgs e) {
			UpdateLineColor();
		}

		/// <summary>
		/// Updates the color scheme with the current line color
		/// </summary>
		private void UpdateLineColor() {
			labelLinePercent.Text = String.Format("{0}%", trackBarLine.Value);
			int alpha = (100 - trackBarLine.Value) * 255 / 100;
			Color line = Color.FromArgb(alpha, comboBoxLineColor.Color);
			comboBoxLineStyle.LineColor = line;
			comboBoxLineWidth.LineColor = line;

			if (updating) return;
			diagramControl.SetLineColor(shapeId, line, true);
			diagramControl.InvalidateShape(shapeId);
			dirty = true;
		}

		/// <summary>
		/// Updates the color scheme with the current text color
		/// </summary>
		private void trackBarText_Scroll(object sender, EventArgs e) {
			UpdateTextColor();
		}

		/// <summary>
		/// Updates the color scheme with the current text color
		/// </summary>
		private void UpdateTextColor() {
			labelTextPercent.Text = String.Format("{0}%", trackBarText.Value);
			int alpha = (100 - trackBarText.Value) * 255 / 100;
			Color text = Color.FromArgb(alpha, comboBoxTextColor.Color);

			if (updating) return;
			diagramControl.SetFontColor(shapeId, text, true);
			diagramControl.InvalidateShape(shapeId);
			dirty = true;
		}

		/// <summary>
		/// Updates the color scheme with the current fill style
		/// </summary>
		private void ListBoxFillStyle_SelectedIndexChanged(object sender, EventArgs e) {
			var fill = listBoxFillStyle.SelectedItem as FillStyleData;
			if (fill == null) return;
			if (updating) return;
			diagramControl.SetFillStyle(shapeId, fill.FillStyle);
			diagramControl.InvalidateShape(shapeId);
			dirty = true;
		}

		/// <summary>
		/// Updates the color scheme with the current fill foreground
		/// </summary>
		private void ComboBoxFillFore_SelectedColorChanged(object sender, EventArgs e) {
			UpdateFillFore();
		}

		/// <summary>
		/// Updates the color scheme with the current fill background
		/// </summary>
		private void ComboBoxFillBack_SelectedColorChanged(object sender, EventArgs e) {
			UpdateFillBack();
		}

		/// <summary>
		/// Updates the color scheme with the current line color
		/// </summary>
		private void ComboBoxLineColor_SelectedColorChanged(object sender, EventArgs e) {
			UpdateLineColor();
		}
		
		/// <summary>
		/// Updates the color scheme with the current text color
		/// </summary>
		private void ComboBoxTextColor_SelectedColorChanged(object sender, EventArgs e) {
			UpdateTextColor();
		}

		/// <summary>
		/// Notifies the editor that the selected shape is changing
		/// </summary>
		private void TreeShapes_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
			// Hides the preview shape of the entry being left. Nothing is hidden before the first
			// selection.
			if (treeShapes.SelectedNode == null) return;
			var treeData = treeShapes.SelectedNode.Tag as SchemeTreeData;
			if (treeData == null) return;
			diagramControl.SetVisible(shapeId, false);
			diagramControl.InvalidateShape(shapeId);
			// Switching entries marks the scheme dirty even when nothing was edited, so OK then
			// saves all visited entries.
			dirty = true;
		}

		/// <summary>
		/// Persists all of the cached shapes to the color scheme
		/// </summary>
		private void SaveTreeData() {
			// Only entries that have been selected at least once have a preview shape. Those are
			// read back from the diagram, and all other kinds keep their values in the scheme
			// untouched.
			foreach (var kvp in shapeIds) {
				kvp.Key.Preferences = diagramControl.GetShapePersistence(kvp.Value);
				colorScheme.SetSchemeFor(kvp.Key.ShapeType, kvp.Key.Preferences);
			}
		}

		/// <summary>
		/// Notifies the editor that the selected shape has changed
		/// </summary>
		private void TreeShapes_AfterSelect(object sender, TreeViewEventArgs e) {
			var treeData = e.Node.Tag as SchemeTreeData;
			if (treeData == null) return;
			LoadTreeData(treeData);
		}

		/// <summary>
		/// Loads data from a tree data into the scheme editor
		/// </summary>
		/// <param name="data">The SchemeTreeData to be loaded</param>
		private void LoadTreeData(SchemeTreeData data) {
			// While this flag is set, the change handlers fired by filling the controls below
			// neither write back to the diagram nor mark the scheme dirty. It must stay set until
			// all three Update calls finish.
			updating = true;
			// Creating, showing and relabelling the shape are grouped in one freezer scope.
			using (new DiagramFreezer(diagramControl)) {
				shapeId = CreateShape(data);
				diagramControl.SetVisible(shapeId, true);
				diagramControl.ChangeLabel(shapeId, data.Label);
			}
			
			UpdateFill(data);
			UpdateLine(data);
			UpdateText(data);
			
			// This is assigned only after the controls are filled. The text handlers also refuse
			// to act while it is null, which covers the first load.
			currentTreeData = data;
			updating = false;
		}

		/// <summary>
		/// Updates the text settings of the current shape
		/// </summary>
		/// <param name="data">The SchemeTreeData to be loaded</param>
		private void UpdateText(SchemeTreeData data) {
			bool supportsText = (data.SchemeProperties & SchemeColorProperties.Text) == SchemeColorProperties.Text;
			// Kinds without text support lose the Text tab. It is put back at index 0 when a kind
			// that supports text is selected.
			if (!supportsText && tabControl.TabPages.Contains(tabPageText))
				tabControl.TabPages.Remove(tabPageText);
			if (!supportsText) return;
			if (!tabControl.TabPages.Contains(tabPageText))
				tabControl.TabPages.Insert(0, tabPageText);

			string fn = diagramControl.GetFontName(shapeId);
			fn = string.IsNullOrEmpty(fn) ? String.Empty : fn;
			comboBoxTextFont.SelectedIndex = comboBoxTextFont.FindString(fn);
			
			int fs = diagramControl.GetFontSize(shapeId);
			// Sizes outside the 8 to 48 range offered by the combo fall back to 10.
			fs = (fs >= 8 && fs <= 48) ? fs : 10;
			comboBoxTextSize.Text = fs.ToString();

			Color fc = diagramControl.GetFontColor(shapeId, true);
			// This is the reverse of the alpha mapping in UpdateTextColor, giving a percent for
			// the slider. For example, A = 191 gives 100 * 64 / 255 = 25.09, truncated to 25, so a
			// value saved from 25% reads back as 25%.
			trackBarText.Value = (int)(100.0 * (255 - fc.A) / 255);
			// The alpha is dropped here because the slider, not the color picker, holds the
			// transparency.
			comboBoxTextColor.Color = Color.FromArgb(fc.R, fc.G, fc.B);

			checkBoxTextBold.Checked = diagramControl.GetFontBold(shapeId);
			checkBoxTextItalic.Checked = diagramControl.GetFontItalic(shapeId);
			checkBoxTextUnderline.Checked = diagramControl.GetFontUnderline(shapeId);
		}

		/// <summary>
		/// Updates the line settings of the current shape
		/// </summary>
		/// <param name="data">The SchemeTreeData to be loaded</param>
		private void UpdateLine(SchemeTreeData data) {
			bool restrictedLine = (data.SchemeProperties & SchemeColorProperties.RestrictedLine) == SchemeColorProperties.RestrictedLine;

			Color c = diagramControl.GetLineColor(shapeId, true);
			// Uses the same alpha-to-percent mapping as the text slider. A = 255 gives 0% and A =
			// 0 gives 100%.
			trackBarLine.Value = (int)(100.0 * (255 - c.A) / 255);
			comboBoxLineColor.Color = Color.FromArgb(c.R, c.G, c.B);
			comboBoxLineWidth.Select(diagramControl.GetLineWidth(shapeId));
			comboBoxLineStyle.Select(diagramControl.GetLineStyle(shapeId));
			// When a kind restricts its line, the pattern cannot be changed, but color and width
			// can.
			comboBoxLineStyle.Enabled = !restrictedLine;
			labelLinePattern.Enabled = !restrictedLine;
		}

		/// <summary>
		/// Updates the fill settings of the current shape
		/// </summary>
		/// <param name="data">The SchemeTreeData to be loaded</param>
		private void UpdateFill(SchemeTreeData data) {
			bool supportsFill = (data.SchemeProperties & SchemeColorProperties.Fill) == SchemeColorProperties.Fill;
			// Kinds without fill support lose the Fill tab. It is restored at index 0 later.
			if (!supportsFill && tabControl.TabPages.Contains(tabPageFill)) {
				tabControl.TabPages.Remove(tabPageFill);
			}
			
			if (!supportsFill) return;
			if (!tabControl.TabPages.Contains(tabPageFill))
				tabControl.TabPages.Insert(0, tabPageFill);

			Color c = diagramControl.GetFillForeColor(shapeId, true);
			// Uses the same alpha-to-percent mapping. Each of the fore and back colors keeps its
			// own transparency.
			trackBarFillFore.Value = (int)(100.0 * (255 - c.A) / 255);
			comboBoxFillFore.Color = Color.FromArgb(c.R, c.G, c.B);

			c = diagramControl.GetFillBackColor(shapeId, true);
			trackBarFillBack.Value = (int)(100.0 * (255 - c.A) / 255);
			comboBoxFillBack.Color = Color.FromArgb(c.R, c.G, c.B);
			
			listBoxFillStyle.Select(diagramControl.GetFillStyle(shapeId));
		}

		/// <summary>
		/// Creates a shape for a SchemeTreeData prototype, using caching
		/// </summary>
		/// <param name="data">The SchemeTreeData to be prototyped</param>
		/// <returns>The shape id of the created shape</returns>
		private int CreateShape(SchemeTreeData data) {
			// Each tree entry gets a single preview shape, created on first selection and reused
			// afterwards. Switching entries only toggles visibility, so edits made to an entry
			// survive moving to another one.
			if (shapeIds.ContainsKey(data))
				return shapeIds[data];

			// Kinds whose enum value is 2 or less are built as a link between two helper shapes
			// rather than as a single shape.
			if ((int)data.ShapeType <= (int)BPMNAdapterKind.Association) {
				//Link setup is a bit complicated
				int sourceId = diagramControl.CreateShape(ShapeResourceId.TaskSmallDark, "", "", 0);
				int targetId = diagramControl.CreateShape(ShapeResourceId.TaskSmallDark, "", "", 0);

				var size = diagramControl.CanvasSize;
				var height = size.Height/3;
				// Each endpoint is one eighth of the canvas width and one third of its height. For
				// example, on a 400x300 canvas each endpoint is 50x100. The source sits at (0,
				// 200) in the lower left, and the target at (350, 100) on the right.
				var width = size.Width/8;
				var htaskbounds = new Rectangle(0, 0, width, height);

				htaskbounds.Location = new Point(0, size.Height - htaskbounds.Height);
				diagramControl.SetShapeOnlyBounds(sourceId, htaskbounds);
				htaskbounds.Location = new Point(size.Width - htaskbounds.Width, height);
				diagramControl.SetShapeOnlyBounds(targetId, htaskbounds);

				// Association is the only link kind created with argument 2 rather than 0.
				shapeId = diagramControl.CreateLink((int)data.ShapeType, 
					data.ShapeType == BPMNAdapterKind.Association ? 2 : 0, 
					sourceId, targetId, data.Label, true);
				diagramControl.ChangeLabel(shapeId, data.Label);
				// The stored scheme is applied before the label is measured, since it may change
				// the text size.
				diagramControl.ApplyShapeColorScheme(shapeId, data.Preferences);
				var labelbounds = diagramControl.GetLabelBounds(shapeId);
				// Centers the label horizontally and within the top third of the canvas, offset
				// down by the padding. For example, on a 400x300 canvas an 80x20 label lands at
				// (160, 50).
				var locationPoint = new Point((size.Width - labelbounds.Width)/2, (height - labelbounds.Height)/2 + padding);
				diagramControl.SetLabelLocation(shapeId, locationPoint);
				diagramControl.LockSelectionOnShape(sourceId, true);
				diagramControl.LockSelectionOnShape(targetId, true);
				// Only the link should appear in the preview, so its endpoints stay hidden for
				// good.
				diagramControl.SetVisible(sourceId, false);
				diagramControl.SetVisible(targetId, false);
			} else {
				//Regular shapes are simple
				shapeId = diagramControl.CreateShape(DiagramEditor.BPMNAdapterKindToShapeResId(data.ShapeType), data.Label, data.Label, 
					data.ShapeType == BPMNAdapterKind.SubProcess ? 2 : 0);
				
				//Shrink the shape to fit the canvas and center it
				var size = diagramControl.CanvasSize;
				// This leaves a padding margin on every side. For example, a 300x200 canvas leaves
				// 280x180 to work with.
				size.Height -= padding * 2;
				size.Width -= padding * 2;
				var rect = diagramControl.GetShapeBounds(shapeId);
				diagramControl.ChangeLabel(shapeId, data.Label);
				diagramControl.ApplyShapeColorScheme(shapeId, data.Preferences);
				// Shapes are only ever shrunk, never grown. For example, a 400x100 shape on that
				// 280x180 area becomes 280x100 and is placed at (10, 50).
				rect.Width = Math.Min(rect.Width, size.Width);
				rect.Height = Math.Min(rect.Height, size.Height);
				rect.Location = new Point(padding + (size.Width - rect.Width)/2, padding + (size.Height - rect.Height)/2);
				diagramControl.SetShapeOnlyBounds(shapeId, rect);
			}

			//All shapes should have the same settings regardless
			diagramControl.LockSelectionOnShape(shapeId, true);
			// A new shape starts hidden. LoadTreeData makes it visible, and
			// TreeShapes_BeforeSelect hides it again when another entry is picked.
			diagramControl.SetVisible(shapeId, false);
			// A shape is cached only after it has been fully set up.
			shapeIds[data] = shapeId;
			return shapeId;
		}

		/// <summary>
		/// Saves all of the changes to the color scheme
		/// </summary>
		private void ButtonOK_Click(object sender, EventArgs e) {
			// Nothing is written to the scheme unless an edit or a selection change set the dirty
			// flag.
			if (IsDirty)
				SaveTreeData();
			//Prevents disposing the images as well
			treeShapes.Nodes.Clear();
		}

		/// <summary>
		/// Updates the line width on the diagram
		/// </summary>
		private void ComboBoxLineWidth_SelectedIndexChanged(object sender, EventArgs e) {
			var lineWidth = (int)comboBoxLineWidth.SelectedItem;
			
			if (updating) return;
			diagramControl.SetLineWidth(shapeId, lineWidth);
			diagramControl.InvalidateShape(shapeId);
			dirty = true;
		}

		/// <summary>
		/// Updates the line style on the diagram
		/// </summary>
		private void ComboBoxLineStyle_SelectedIndexChanged(object sender, EventArgs e) {
			if (updating) return;
			// The style is sent to the diagram as the combo's index, so the item order must match
			// the diagram's style numbering.
			int lineStyle = comboBoxLineStyle.SelectedIndex;
			diagramControl.SetLineStyle(shapeId, lineStyle);
			diagramControl.InvalidateShape(shapeId);
			dirty = true;
		}

		/// <summary>
		/// Updates the text font on the diagram
		/// </summary>
		private void ComboBoxTextFont_SelectedIndexChanged(object sender, EventArgs e) {
			if (updating || currentTreeData == null) return;
			int fontIndex = comboBoxTextFont.SelectedIndex;
			if (fontIndex < 0) return;
			// The font combo's items are Font objects, and only the family name is sent to the
			// diagram.
			string fontName = ((Font)comboBoxTextFont.Items[fontIndex]).Name;
			diagramControl.SetFontName(shapeId, fontName);
			// After each text setting change the label is reapplied instead of calling
			// InvalidateShape.
			diagramControl.ChangeLabel(shapeId, currentTreeData.Label);
			dirty = true;
		}

		/// <summary>
		/// Updates the text size on the diagram
		/// </summary>
		private void ComboBoxTextSize_SelectedIndexChanged(object sender, EventArgs e) {
			if (updating || currentTreeData == null) return;
			int size;
			if (!int.TryParse(comboBoxTextSize.Text, out size)) return;
			// Typed sizes are accepted only within the same 8 to 48 range that UpdateText
			// enforces.
			if (size < 8 || size > 48) return;
			diagramControl.SetFontSize(shapeId, size);
			diagramControl.ChangeLabel(shapeId, currentTreeData.Label);
			dirty = true;
		}

		/// <summary>
		/// Updates the text bold on the diagram
		/// </summary>
		private void CheckBoxTextBold_CheckedChanged(object sender, EventArgs e) {
			if (updating || currentTreeData == null) return;
			diagramControl.SetFontBold(shapeId, checkBoxTextBold.Checked);
			diagramControl.ChangeLabel(shapeId, currentTreeData.Label);
			dirty = true;
		}

		/// <summary>
		/// Updates the text italic on the diagram
		/// </summary>
		private void CheckBoxTextItalic_CheckedChanged(object sender, EventArgs e) {
			if (updating || currentTreeData == null) return;
			diagramControl.SetFontItalic(shapeId, checkBoxTextItalic.Checked);
			diagramControl.ChangeLabel(shapeId, currentTreeData.Label);
			dirty = true;
		}

		/// <summary>
		/// Updates the text underline on the diagram
		/// </summary>
		private void CheckBoxTextUnderline_CheckedChanged(object sender, EventArgs e) {
			if (updating || currentTreeData == null) return;
			diagramControl.SetFontUnderline(shapeId, checkBoxTextUnderline.Checked);
			diagramControl.ChangeLabel(shapeId, currentTreeData.Label);
			dirty = true;
		}
	}
}
