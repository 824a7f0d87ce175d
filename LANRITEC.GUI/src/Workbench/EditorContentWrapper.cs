/*
 * Hosts an editor's control as a document tab in the docking panel and mirrors the editor's title,
 * icon and tooltip onto the tab. The constructor only stores the editor and limits docking to the
 * document area. Initialize must be called afterwards: it adds the editor's control, subscribes to
 * the editor's property changes and sets the first title and icon. Each later change is routed by
 * name to its matching update method.
 */
#region Namespace Imports

using LANRITEC.Core.Runtime;
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

using LANRITEC.Util;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;

#endregion

namespace LANRITEC.GUI.Workbench
{
	/// <summary>
	/// This is a "fake" Content that behaves quite like a live content.
	/// This is a hack mode to get the content to be shown with the right color.  Using Form
	/// and not setting the DockableArea.Document clearly leave the form black when showing
	/// on the designer.
	/// </summary>
	internal class EditorContentWrapper : DockContent
	{
		#region Private Fields

		/// <summary>
		/// GetPersistString returns this same value for every wrapper, so saved layouts cannot tell
		/// one editor tab from another.
		/// </summary>
		public const string EditorPersistString = "None";

		private IEditor editor;
		private Control editorControl;
		private bool isClosing = false;

		#endregion

		#region Constructors

		public EditorContentWrapper( IEditor editor)
		{
			// A null editor fails here, before any docking state is set.
			Assert.IsNotNull(editor);
			this.editor = editor;
			DockAreas = DockAreas.Document;
		}

		#endregion

		#region Public Properties

		public IEditor WrappedEditor
		{
			get
			{
				return editor;
			}
		}

		#endregion

		#region Public Method

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detaches the editor's control before the base dispose runs. If Initialize was
				// never called, editorControl is still null here.
				Controls.Remove(editorControl);
			}
			base.Dispose(disposing);
		}

		public void UpdateContent()
		{
			UpdateTitle();
			UpdateIsDirty();
		}

		public bool IsClosing
		{
			get{ return isClosing; }
			set { isClosing = value; }
		}

		#endregion

		#region Private Method

		public void Initialize()
		{
			// Until this line runs, editorControl is null and the editor's control is not shown.
			editorControl = editor.Control;
			Assert.IsNotNull(editorControl);
			editorControl.Dock = DockStyle.Fill;
			this.Controls.Add(editorControl);

			editor.PropertyChanged += new PropertyChangedHandler(OnPropertyChanged);
			UpdateTitle();
			UpdateIcon();
		}

		private void OnPropertyChanged(object sender, PropertyChangedArgs pca)
		{
			// Property names other than these four are ignored.
			switch (pca.Name)
			{
				case "IsDirty":
					UpdateIsDirty();
					break;
				case "Title":
					UpdateTitle();
					break;
				case "Icon":
					UpdateIcon();
					break;
				case "ToolTip":
					UpdateToolTip();
					break;
			} // End switch
		}

		private void UpdateTitle()
		{
			// A null title shows as an empty tab caption rather than keeping the previous one.
			if (editor.Title != null)
				Text = editor.Title;
			else
				Text = string.Empty;
		}

		private void UpdateIcon()
		{
			// When the icon is null or Empty, the current Icon is left unchanged.
			if( editor.Icon != null && editor.Icon != Resources.ImageDescriptor.Empty )
			{
                ImageList il = new ImageList();
                il.ColorDepth = ColorDepth.Depth32Bit;
                il.TransparentColor = Color.Transparent;
                il.Images.Add(editor.Icon.CreateImage(true));

                // The image is put in a 32-bit ImageList first, and the icon is then built from
                // the bitmap's handle.
                Icon = Icon.FromHandle( ((Bitmap)il.Images[0]).GetHicon() );
			}
		}

		private void UpdateToolTip()
		{
            if( editor.ToolTip != null )
                ToolTipText = editor.ToolTip;
            else
                ToolTipText = string.Empty;
		}

		private void UpdateIsDirty()
		{
		}

        public void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(312, 270);
            this.Name = "EditorContentWrapper";
        }

        private void UpdateEditorInput() { }
		#endregion

        protected override String GetPersistString()
        {
            return EditorPersistString;
        }
    }
}
