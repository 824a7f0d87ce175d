using System;
using System.Windows.Forms;
using LANRITEC.GUI.Resources;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Actions {
	public class ActionItem : ContributionItem {
        private ToolStripItem   stripItem = null;
        private bool            isMenuItem = true;

        // tied action
        protected IAction       action = null;


        /// <summary>
        /// An item built this way has no action, so Enabled and Visible report false and Fill
        /// methods would fail on the null action.
        /// </summary>
        public ActionItem(String identifier)
        {
            this.Identifier = identifier;
        }

        public ActionItem(IAction action)
        {
            if (action == null)
                throw new CoreException(
                    new Status(StatusSeverities.Error, "LANRITEC.GUI", 0,
                        "Atempting to create an ActionItem with a null IAction argument.", null));
            //
            // Must have an action
            //
            this.action = action;
        }

        public override void FillMenu(ToolStripItemCollection items, int index)
        {
            //
            // Create a MenuItem
            //
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            // Check and radio styles toggle on click, and the CheckedChanged handler then pushes
            // the new state back to the action.
            switch(this.action.Style)
            {
                case ActionStyles.DropDownMenu:
                    throw new NotImplementedException();
                case ActionStyles.PushButton:
                    menuItem.CheckOnClick = false;
                    break;
                case ActionStyles.CheckBox:
                case ActionStyles.RadioButton:
                    menuItem.CheckOnClick = true;
                    break;
                default:
                    throw new CoreException(
                        new Status(StatusSeverities.Error, "LANRITEC.GUI", 0,
                            " Attempting to fill a menu with an invalid action style - action id: " + this.action.Identifier, null));
            }
            //
            // Give it a pointer back to ourself
            //
            menuItem.Tag = this;
            //
            // Add listeners    
            //
            menuItem.Disposed += new EventHandler(CommandItemDisposed);
            // catch menu action events
            menuItem.Click += new EventHandler(ActionItemClick);
            // catch menu item checked events as well:
            menuItem.CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            //
            // Give it an update before it joins the menu: Mono takes up a menu item's shortcut
            // key only when the item has it on joining a menu (or is shown).
            //
            this.stripItem = menuItem;
            this.Update();

            // A negative index appends; any other index inserts at that position.
            if (index < 0)
                items.Add(menuItem);
            else
                items.Insert(index, menuItem);

            //
            // add property change listener:
            //
            this.action.PropertyChanged += new PropertyChangedHandler(this.ActionPropertyChanged);
        }

        public override void FillToolBar(ToolStripItemCollection items, int index)
        {
            //
            // Create a ToolBarButton
            //
            ToolStripButton barButton = new ToolStripButton();
            switch(this.action.Style)
            {
                case ActionStyles.DropDownMenu:
                    throw new NotImplementedException();
                case ActionStyles.PushButton:
                    barButton.CheckOnClick = false;
                    break;
                case ActionStyles.CheckBox:
                case ActionStyles.RadioButton:
                    barButton.CheckOnClick = true;
                    break;
                default:
                    throw new CoreException(
                        new Status(StatusSeverities.Error, "LANRITEC.GUI", 0,
                            " Attempting to fill a menu with an invalid action style - action id: " + this.action.Identifier, null));
            }
            //
            // keep it clean - no caption since we don't display text in a toolbar - that's the purpose o' the ToolTip.
            //
            barButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            //
            // Give it a pointer back to ourself
            //
            barButton.Tag = this;
            //
            // Add listeners
            //
            barButton.Disposed += new EventHandler(CommandItemDisposed);
            // catch toolbar action events
            barButton.Click += new EventHandler(ActionItemClick);
            // catch toolbar check events as well: 
            barButton.CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            if (index < 0)
                items.Add(barButton);
            else
                items.Insert(index, barButton);
            this.stripItem = barButton;

            //
            // add property change listener:
            //
            this.action.PropertyChanged += new PropertyChangedHandler(this.ActionPropertyChanged);

            //
            // Give it an update
            //
            this.Update();

            //
            // mark as a toolbar button:
            //
            this.isMenuItem = false;
        }

		public override void FillStatusBar(ToolStripItemCollection items, int index)
		{
			throw new NotImplementedException();
		}

        public override String Identifier {
            get {
                if (this.action != null)
                    return this.action.Identifier;
                return base.Identifier;
            }
        }

		public override void Update()
		{
			if (this.stripItem == null || this.stripItem.IsDisposed)
				return;

            // set Text
            if(!this.isMenuItem && this.action.Description != null && this.action.Description != String.Empty)
                this.stripItem.Text = this.action.Description;
            else
                this.stripItem.Text = this.action.Text;
			// set tool tip
            this.stripItem.ToolTipText = String.IsNullOrEmpty(this.action.Description) ? stripItem.Text : this.action.Description;
			// set image:
            if (this.action.Icon != null && this.action.Icon != ImageDescriptor.Empty)
				this.stripItem.Image = this.action.Icon.CreateImage();
            // set enabled state:
            this.stripItem.Enabled = this.Enabled && this.IsEnabledAllowed;
			// set visiablility:
			this.stripItem.Visible = this.Visible;

            //
            // set accelerator key
            //
            if(this.stripItem is ToolStripMenuItem)
            {
                ToolStripMenuItem menuItem = this.stripItem as ToolStripMenuItem;
                try
                {
                    // Setting an accelerator that menu items reject throws, so the exception is
                    // swallowed and the shortcut left unchanged.
                    menuItem.ShortcutKeys = this.action.Accelerator;
                }
                catch (Exception)
                {
                    // eat the exception - dialog boxes (like font) use Ctrl+F etc as
                    // accelerators which is not valid for toolstrips.
                }
            }

            // set checkbox state:
            if (this.stripItem is ToolStripMenuItem)
            {
                ToolStripMenuItem menuItem = this.stripItem as ToolStripMenuItem;
                // Writing Checked here raises CheckedChanged, which writes the same value back to
                // the action.
                menuItem.Checked = this.action.Checked;
            }

            if (this.stripItem is ToolStripButton)
            {
                ToolStripButton toolbarItem = this.stripItem as ToolStripButton;
                toolbarItem.Checked = this.action.Checked;
            }
		}

        private void CommandItemDisposed(object sender, EventArgs e)
        {
        }

        private void ActionPropertyChanged(object sender, PropertyChangedArgs pca)
        {
            if (this.action != null)
            {
                //
                // simply call update - ActionItem.Update will sort out the mess
                // for us
                //
                this.Update();
            }
        }

        private void ActionItemClick(object sender, EventArgs e)
        {
            if (this.action == null)
            {
                return;
            }

            // Failures in an action are logged as warnings against the plugin owning the action's
            // assembly, so one faulty action cannot bring down the UI event loop.
            try
            {
                this.action.Run();
            }
            catch(Exception exp)
            {
                LANRITEC.Core.Runtime.Plugin p = Platform.GetParentPlugin(this.action.GetType().Assembly);
                String pluginId = (p == null || p.Descriptor == null) ? "LANRITEC.GUI" : p.Descriptor.Identifier;
                //
                String actionText = String.IsNullOrEmpty(this.action.Text) ? "unknown" : this.action.Text;
                actionText = String.Format("An exception was thrown while running {0} : {1} action",
                    actionText, this.action.GetType().Name);

                //
                GUIPlugin.Log(new Status(StatusSeverities.Warning, pluginId, 0, actionText, exp));
            }
        }

        public override Boolean Enabled {
            get {
                return (this.action == null) ? false : this.action.Enabled;
            }
            set {
                base.Enabled = value;
            }
        }

        public override Boolean Visible {
            set {
                base.Visible = value;
            }
            get {
                return  (this.action == null) ? false : this.action.Visible;
            }
        }

        /// <summary>
        /// Return true if the menu item may be enabled,
        /// taking the entire heirarchy into account for enabling.
        /// </summary>
        protected virtual Boolean IsEnabledAllowed {
            get {
                 // Without a parent nothing overrides, so only the action's own state counts.
                 if (this.Parent == null) //Assume all is normal when not set
                     return true;

                return !(this.Parent.Overrides.GetEnabledState(this) ==
                    OverridesEnableState.Disabled);
            }
        }

        public virtual IAction WrappedAction {
            get {
                return this.action;
            }
        }

        void ToolStripItem_CheckedChanged(object sender, EventArgs e)
        {
            if (this.action != null)
            {
                //
                // Identify the control type
                //
                if (sender is ToolStripButton)
                    this.action.Checked = ((ToolStripButton)sender).Checked;
                if (sender is ToolStripMenuItem)
                    this.action.Checked = ((ToolStripMenuItem)sender).Checked;
            }
        }
	}
}
