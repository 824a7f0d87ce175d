/*
 * Hosts one workbench view as dockable DockContent. It is set up in three steps that must run in
 * order. The constructor shows the descriptor's name and image. SetViewInstance attaches the view
 * once and fills a menu manager and a toolbar manager from the view's action extension.
 * InitializeUI places the view control in a panel with an optional command strip and starts
 * tracking the view's Title, Icon and ToolTip changes. Title, tooltip and icon come from the view
 * once it is set and from the descriptor before that.
 */
using LANRITEC.Core.Runtime;
using System;
using System.Windows.Forms;

using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

using LANRITEC.GUI.Internal.Registry;

using LANRITEC.GUI.Actions;

using LANRITEC.GUI.Resources;

using LANRITEC.Util;

namespace LANRITEC.GUI.Workbench
{
	internal class ViewContentWrapper : DockContent, IDisposable
	{
		IView view;
		IViewDescriptor viewDescriptor;
		Panel panel;
		Control viewControl;
		/// <summary>
		/// Set only by SetViewInstance, which asserts it is still false, so a wrapper accepts only
		/// one view.
		/// </summary>
		bool isInitialized = false;

        ToolStrip commandManager;

        ToolBarManager toolbarManager;

        MenuManager menuManager;

        public ViewContentWrapper(IViewDescriptor viewDescriptor)
        {
            Assert.IsNotNull(viewDescriptor, "Trying to create a view content with a null descriptor.");

            this.viewDescriptor = viewDescriptor;
            this.DockAreas = DockAreas.Float | DockAreas.DockBottom | DockAreas.DockRight | DockAreas.DockLeft | DockAreas.DockTop;
            UpdateTitle();
            UpdateIcon();
        }

		public bool IsInitialized
		{
			get
			{
				return isInitialized;
			}
		}

        public void SetViewInstance(IView view)
        {
            Assert.IsValid(!isInitialized, "ViewContentent already is initialized");
            Assert.IsNotNull(view, "Trying to initialize a content with a null view.");

            this.view = view;

            // InitializeUI dereferences view and both managers, so SetViewInstance must run before
            // it.
            toolbarManager = new ToolBarManager(view.Site.Identifier, "");
            menuManager = new MenuManager(view.Site.Identifier, "");

            ViewActionBuilder vab = new ViewActionBuilder();
            vab.ReadActionExtension(view);
            vab.Contribute(menuManager, toolbarManager, true);

            isInitialized = true;
        }

        public void InitializeUI()
        {
            panel = new Panel();
            panel.SuspendLayout();

            viewControl = view.Control;
            if (viewControl != null)
            {
                viewControl.Dock = DockStyle.Fill;
                panel.Controls.Add(viewControl);
            }
            
            // The command strip is built from the toolbar manager when either manager has items.
            // The view's menu then goes first, followed by a separator, e.g. strip [Save] becomes
            // [menu, separator, Save].
            if (!menuManager.IsEmpty || !toolbarManager.IsEmpty)
            {
                
                commandManager = toolbarManager.CreateControl();
                commandManager.Dock = DockStyle.Top;
                panel.Controls.Add(commandManager);
                ToolStripMenuItem menu = menuManager.CreateMenu();
                if ((menu != null) && !menuManager.IsEmpty)
                {
                    commandManager.Items.Insert(0, new ToolStripSeparator());
                    if ((view.Icon != null) && (view.Icon != ImageDescriptor.Empty))
                        menu.Image = view.Icon.CreateImage();
                    commandManager.Items.Insert(0, menu);
                }
            }

            panel.Dock = DockStyle.Fill;

            panel.ResumeLayout(false);


            // Property tracking starts only here; changes made before this are picked up by the
            // UpdateContentDisplay call at the end.
            view.PropertyChanged += new PropertyChangedHandler(OnPropertyChanged);

            SuspendLayout();

            Controls.Add(panel);
            this.DockAreas = DockAreas.Float | DockAreas.DockBottom | DockAreas.DockRight | DockAreas.DockLeft | DockAreas.DockTop;
            this.DockPadding.Bottom = 2;
            this.DockPadding.Top = 2;
            // With HideOnClose, closing the content hides it instead of disposing it, so the same
            // wrapper can be shown again.
            this.HideOnClose = true;
            ResumeLayout(true);

            UpdateContentDisplay();
        }

        public IView WrappedView
		{
			get
			{
				return view;
			}
		}
		public override string ToString()
		{
			return viewDescriptor.Identifier;
		}

		public void UpdateContentDisplay()
		{
			UpdateTitle();
			UpdateIcon();
		}

		internal IToolBarManager ToolBarManager
		{
			get
			{
				return toolbarManager;
			}
		}

		internal IMenuManager MenuManager
		{
			get
			{
				return menuManager;
			}
		}
		internal void UpdateActionBars()
		{
			if (toolbarManager != null)
				toolbarManager.Update(false);

			if (menuManager != null)
				menuManager.Update(false);
		}

		/// <summary>
		/// The view control is taken out of the panel before base disposal, so disposing the
		/// panel's children leaves the view's control alone. The managers and the command strip are
		/// disposed here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (viewControl != null)
				{
					this.panel.Controls.Remove(viewControl);
					viewControl = null;
				}

				if (toolbarManager != null)
					toolbarManager.Dispose();
				toolbarManager = null;

				if (menuManager != null)
					menuManager.Dispose();
				menuManager = null;

                if (commandManager != null)
                    commandManager.Dispose();
                commandManager = null;

			}
			base.Dispose(disposing);
		}


		private void OnPropertyChanged(object sender, PropertyChangedArgs pca)
		{
			// Property names other than Title, Icon and ToolTip are ignored.
			switch (pca.Name)
			{
				case "Title":
					UpdateTitle();
					break;
				case "Icon":
					UpdateIcon();
					break;
				case "ToolTip":
					UpdateToolTip();
					break;
			}
		}

		private void UpdateTitle()
		{
			if (view != null)
			{
				// Once a view is attached its title is used even when null, which shows as an
				// empty caption; the descriptor name is used only before that.
				this.Text = (view.Title != null) ? view.Title : String.Empty;
			}
			else 
			{
				this.Text = (viewDescriptor != null) ? viewDescriptor.Name : String.Empty;
			}
			UpdateToolTip();
		}

		private void UpdateIcon()
		{
			// Both branches copy the image into a 32-bit ImageList and build the Icon from that
			// bitmap's HICON; the ImageList itself is disposed at the end of the using block.
			if ((view != null) && (view.Icon != null) && (view.Icon != ImageDescriptor.Empty))
			{
                using (ImageList il = new ImageList())
                {
                    il.ColorDepth = ColorDepth.Depth32Bit;
                    il.TransparentColor = System.Drawing.Color.Transparent;
                    il.Images.Add(view.Icon.CreateImage(true));
                    Icon = System.Drawing.Icon.FromHandle(((Bitmap)il.Images[0]).GetHicon());

                }
			}
			else
			{
				// Falls back to the descriptor image while no view is attached, or when the view
				// has no icon or an empty one.
				if ((viewDescriptor != null) && (viewDescriptor.Image != ImageDescriptor.Empty))
				{
                    using (ImageList il = new ImageList())
                    {
                        il.ColorDepth = ColorDepth.Depth32Bit;
                        il.TransparentColor = System.Drawing.Color.Transparent;
                        il.Images.Add(viewDescriptor.Image.CreateImage());
                        Icon = System.Drawing.Icon.FromHandle(((Bitmap)il.Images[0]).GetHicon());
                    }
				}
			}
		}

		private void UpdateToolTip()
		{
			if (view != null)
			{
				// An empty view tooltip falls back to the title; if the title is also null, the
				// previous tooltip text stays.
				if (view.ToolTip != null && view.ToolTip != String.Empty)
					this.ToolTipText = view.ToolTip;
				else if (view.Title != null)
					this.ToolTipText = view.Title;
			}
			else 
			{
				this.ToolTipText = (viewDescriptor != null) ? viewDescriptor.Description : String.Empty;
			}
		}

		/// <summary>
		/// The descriptor identifier is what the dock layout saves for this content.
		/// </summary>
		protected override string GetPersistString()
		{
			return ToString();
		}

		public IViewDescriptor Descriptor
		{
			get
			{
				return viewDescriptor;
			}
		}
	}
}
