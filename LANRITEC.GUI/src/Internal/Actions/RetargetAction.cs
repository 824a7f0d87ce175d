/*
 * Forwards one global action id to whatever handler the active part's action bars register for it.
 * Activating a part subscribes to that part's ActionHandlersChanged and looks up the handler;
 * deactivating unsubscribes. UpdateActionHandler swaps handlers, copying Enabled and Checked and
 * listening to the handler's property changes so checked, enabled, text, description and icon
 * follow it. Run forwards to the handler and logs any exception instead of letting it escape.
 */
using System;

using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Workbench;

namespace LANRITEC.GUI.Internal.Actions
{
    /// <summary>
    /// A RetargetAction can be reused in several places (different menus, toolbars, and
    /// popups for instance). A retargetable action is most useful as a global action whose
    /// destination handler changes as the active page changes.
    /// </summary>
    public class RetargetAction : PartEventAction
	{
        //
        // Methods
        //
        public RetargetAction(String id, IWorkbench workbench)
            : base(workbench) {
            // A null or empty id is rejected with an ArgumentNullException naming "identifier".
            if ((id == null) || (id == String.Empty))
                throw new ArgumentNullException("identifier");
            this.Identifier = id;
            // The action starts disabled; if a part is already active, its activation is replayed
            // so the handler is picked up at once. That replay reaches virtual
            // UpdateActionHandler, so a subclass override runs before the subclass constructor
            // body.
            this.Enabled = false;
            if (workbench.WorkbenchLayout.ActivePart != null)
                this.OnPartActivated(this, new PartEventArgs(workbench.WorkbenchLayout.ActivePart));
        }
        //
        // Properties
        //
        public virtual Boolean EnableAccelerator {
            get {
                return this.enableAccelerator;
            }
            set {
                this.enableAccelerator = value;
            }
        }
        /// <summary>
        /// When EnableAccelerator is false the getter reports Keys.None, so ActionItem.Update gives
        /// the menu item no shortcut; the stored key stays in the base and returns once the flag is
        /// set again.
        /// </summary>
        public override System.Windows.Forms.Keys Accelerator {
            get {
                if (this.EnableAccelerator)
                    return base.Accelerator;
                return System.Windows.Forms.Keys.None;
            }
            set {
                base.Accelerator = value;
            }
        }
        public override void Dispose() {
            // Unsubscribing stops the handler from pushing its property changes into this disposed
            // action.
            base.Dispose();
            if (this.actionHandler != null) {
                // Removing through a new delegate works because delegates compare equal by target
                // and method.
                this.actionHandler.PropertyChanged -= new PropertyChangedHandler(this.OnActionHandlerPropertyChanged);
                this.actionHandler = null;
            }
        }
        protected override void OnPartActivated(Object sender, PartEventArgs args) {
            base.OnPartActivated(sender, args);
            IWorkbenchPart part = args.WorkbenchPart;
            Util.Assert.IsNotNull(part);
            // Both casts assume the part's site is a WorkbenchPartSite whose action bars are an
            // ActionBars; any other type yields null and a NullReferenceException on the next
            // line.
            ActionBars actionsBars = (part.Site as WorkbenchPartSite).ActionBars as ActionBars;
            // Subscribing lets a handler registered after activation still be found, through
            // Bars_ActionHandlersChanged.
            actionsBars.ActionHandlersChanged += new EventHandler(this.Bars_ActionHandlersChanged);
            this.UpdateActionHandler(actionsBars.GetGlobalActionHandler(this.Identifier));
        }
        protected override void OnPartDeactivated(Object sender, PartEventArgs args) {
            base.OnPartDeactivated(sender, args);
            IWorkbenchPart part = args.WorkbenchPart;
            Util.Assert.IsNotNull(part);
            ActionBars actionsBars = (part.Site as WorkbenchPartSite).ActionBars as ActionBars;
            actionsBars.ActionHandlersChanged -= new EventHandler(this.Bars_ActionHandlersChanged);
            // If another part is still active the current handler is kept; only with no active
            // part is it cleared.
            IWorkbenchPart active = this.ActivePart;
            if (active != null)
                return;
            this.UpdateActionHandler(null);
        }
        protected override void OnPartClosed(Object sender, PartEventArgs args) {
            // Here the handler is cleared before the base runs, the reverse of the activation and
            // deactivation handlers.
            IWorkbenchPart active = this.ActivePart;
            if (active != null)
                return;
            this.UpdateActionHandler(null);
            base.OnPartClosed(sender, args);
        }
        protected virtual void UpdateActionHandler(IAction handler) {
            // Re-setting the same handler returns early, which also avoids subscribing to it
            // twice.
            if (this.actionHandler == handler)
                return;
            if (this.actionHandler != null) {
                this.actionHandler.PropertyChanged -= new PropertyChangedHandler(this.OnActionHandlerPropertyChanged);
                this.actionHandler = null;
            }
            this.actionHandler = handler;
            if (this.actionHandler == null) {
                // With no handler the action is disabled and unchecked; the Checked override
                // pushes nothing because actionHandler is already null.
                this.Enabled = false;
                this.Checked = false;
            }
            else {
                this.Enabled = this.actionHandler.Enabled;
                // The handler is stored before this assignment, so the Checked override writes the
                // handler's own value back to it.
                this.Checked = this.actionHandler.Checked;
                // Subscribing after the copy means the copy itself raises nothing back into this
                // action.
                this.actionHandler.PropertyChanged += new PropertyChangedHandler(this.OnActionHandlerPropertyChanged);
            }
        }
        //
        // Fields
        //
        private IAction actionHandler;
        private Boolean enableAccelerator = true;
        //
        // Properties
        //
        public override Boolean Checked {
            // Mirroring the value to the handler lets a checked menu item or toolbar button drive
            // the real handler.
            set {
                base.Checked = value;
                if(this.actionHandler != null)
                    this.actionHandler.Checked = value;
            }
        }
        public virtual IAction ActionHandler {
            get {
                return this.actionHandler;
            }
        }

        public override void Run()
        {
            if (this.actionHandler == null)
                return;

            try
            {
                this.actionHandler.Run();
            }
            catch (Exception exp)
            {
                // The warning is logged under the id of the plugin whose assembly defines the
                // handler type, falling back to "LANRITEC.GUI" when no plugin or descriptor is
                // found.
                LANRITEC.Core.Runtime.Plugin p = Platform.GetParentPlugin(this.actionHandler.GetType().Assembly);
                String pluginId = (p == null || p.Descriptor == null) ? "LANRITEC.GUI" : p.Descriptor.Identifier;

                String actionText = String.IsNullOrEmpty(this.actionHandler.Text) ? "unknown" : this.actionHandler.Text;
                actionText = String.Format("An exception was thrown while running {0} : {1} action",
                    actionText, this.actionHandler.GetType().Name);

                GUIPlugin.Log(new Status(StatusSeverities.Warning, pluginId, 0, actionText, exp));
            }
        }

        protected virtual void OnActionHandlerPropertyChanged(System.Object sender, PropertyChangedArgs pca)
        {
            // Each property name is tested on its own; the casts assume checked and enabled carry
            // Boolean values and text and description carry strings, while a non-descriptor icon
            // becomes null through "as".
            if (pca.Name.Equals(CHECKED))
            {
                // Going through the Checked override also writes the value back to the handler
                // that raised the change.
                this.Checked = (Boolean)pca.newValue;
            }

            if (pca.Name.Equals(ENABLED))
            {
                this.Enabled = (Boolean)pca.newValue;
            }

            if (pca.Name.Equals(TEXT))
            {
                this.Text = (String)pca.newValue;
            }

            if (pca.Name.Equals(DESCRIPTION))
            {
                this.Description = (String)pca.newValue;
            }

            if (pca.Name.Equals(ICON))
            {
                this.Icon = pca.newValue as Resources.ImageDescriptor;
            }
        }

        private void Bars_ActionHandlersChanged(object sender, EventArgs e)
        {
            // A sender that is not IActionBars is ignored; bars of deactivated parts are
            // unsubscribed, so normally only the active part's bars reach here.
            IActionBars actionBars = sender as IActionBars;
            if (actionBars != null)
                this.UpdateActionHandler(actionBars.GetGlobalActionHandler(this.Identifier));
        }
	}
}
