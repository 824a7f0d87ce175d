/*
 * Provides the page setup action. When no active editor supplies a handler for this action's
 * identifier, it shows its own page setup dialog, backed by printer settings stored in the
 * workbench preferences; otherwise it defers to the inherited Run. Part activation, opening,
 * deactivation and closing events keep ActiveEditor in step with the layout. Each editor change
 * installs that editor's global handler or clears it.
 */
using System;
using System.Windows.Forms;
using LANRITEC.Util;
using LANRITEC.GUI;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal.Preferences;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Plugin;
using System.Drawing.Printing;

namespace LANRITEC.GUI.Internal.Actions
{
    public class PageSetupAction : RetargetAction
    {
        private IEditor activeEditor = null;
        
        /// <summary>
        /// Enabled is set only when a printer is present; otherwise it keeps the base class's
        /// initial value.
        /// </summary>
        public PageSetupAction (string id, IWorkbench workbench) : base (id, workbench)
        {
            PrinterProperties pProps = new PrinterProperties();
            
            if (pProps.Printer_Exists)
            {
                Enabled = true;
            }            
        }

        public override void Run()
        {
            if (this.ActionHandler == null) // use our own dialog
            {
                // Printer presence is checked both before and after loading preferences. With no
                // printer at all nothing happens, and a stored printer that no longer exists is
                // cleared.
                PrinterProperties pProps = new PrinterProperties();
                if (!pProps.Printer_Exists)
                    return;

                pProps.LoadFromPreferences(GUIPlugin.Workbench.Preferences);
                if (!pProps.Printer_Exists)
                    pProps.ClearPrinter();

                // When no saved settings were found, landscape becomes the default and is written
                // straight back to the preferences.
                if (pProps.Settings_Not_Found)
                {
                    pProps.Print_Document.DefaultPageSettings.Landscape = true;
                    pProps.SaveToPreferences(GUIPlugin.Workbench.Preferences);
                }

                PageSetupDialog dlg = new PageSetupDialog();
                dlg.Document = pProps.Print_Document;
                
                //Convert margins to metric if necessary
                Margins m = dlg.Document.DefaultPageSettings.Margins;
                
                // In metric regions the margins are converted from hundredths of an inch to tenths
                // of a millimetre before the dialog shows them; for example, a 100 margin (one
                // inch) becomes 254.
                if (System.Globalization.RegionInfo.CurrentRegion.IsMetric)
                    dlg.Document.DefaultPageSettings.Margins = PrinterUnitConvert.Convert(dlg.Document.DefaultPageSettings.Margins, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter);

                // Only OK saves the settings; on cancel, the margins read before the conversion
                // are put back.
                if (dlg.ShowDialog(GUIPlugin.Workbench) == DialogResult.OK) // if user hit cancel, don't save!
                    pProps.SaveToPreferences(GUIPlugin.Workbench.Preferences);
                else //Reset to what it was
                    dlg.Document.DefaultPageSettings.Margins = m;
            }
            else
                base.Run ();
        }
        protected override void OnPartActivated (object sender, PartEventArgs args) {
            UpdateActiveEditor();
        }
        
        protected override void OnPartClosed(object sender, PartEventArgs args) {
            // Closing the tracked editor clears it, which runs OnEditorDeactivated and drops the
            // handler.
            if (ActiveEditor == args.WorkbenchPart)
                ActiveEditor = null;
        }

        protected override void OnPartOpened(object sender, PartEventArgs args) {
            UpdateActiveEditor();
        }
        
        protected override void OnPartDeactivated (object sender, PartEventArgs args) {
            UpdateActiveEditor();
        }

        protected virtual void OnEditorActivated(IEditor editor)
        {
            Assert.IsNotNull(editor);
            // The handler is the one the editor's action bars register under this action's
            // Identifier, or null when the site has no ActionBars of that type.
            ActionBars bars = (editor.Site as WorkbenchPartSite).ActionBars as ActionBars;
            UpdateActionHandler(bars != null ? bars.GetGlobalActionHandler(Identifier) : null);
        }

        protected virtual void OnEditorDeactivated(IEditor editor)
        {
            Assert.IsNotNull(editor);
            UpdateActionHandler (null);
        }
        
        public IEditor ActiveEditor
        {
            get { return activeEditor; }
            // Does nothing when the editor is unchanged. Otherwise the old editor is deactivated
            // before the new one is activated, and the enabled state is refreshed last.
            set 
            {
                if (this.activeEditor == value)
                    return;

                if (this.activeEditor != null)
                    OnEditorDeactivated(this.activeEditor);

                this.activeEditor = value;

                if (this.activeEditor != null)
                    OnEditorActivated(this.activeEditor);

                UpdateState();
            }
        }
        
        protected virtual void UpdateState()
        {
            Enabled = true;
        }

        private void UpdateActiveEditor()
        {
            // layout is an inherited member, and its current active editor becomes ActiveEditor.
            ActiveEditor = layout.ActiveEditor;
        }
        
        protected override void UpdateActionHandler (IAction handler)
        {
            base.UpdateActionHandler (handler);
            // Clearing the handler re-enables the action, so the built-in dialog path in Run stays
            // available.
            if (handler == null)
                UpdateState();
        }
    }
}
