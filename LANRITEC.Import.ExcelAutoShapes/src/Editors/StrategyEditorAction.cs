/*
 * Base for actions that work on the active strategy editor: each starts disabled and is enabled
 * only while the workbench's active editor is a StrategyEditor.
 */
using LANRITEC.GUI.Internal.Actions;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.Import.ExcelAutoShapes.Editors
{
    public abstract class StrategyEditorAction : ActiveEditorAction
    {
        public StrategyEditorAction(string identifier) : base (GUIPlugin.Workbench)
        {
            Identifier = identifier;
            Enabled = false;
        }
        
        /// <summary>
        /// StrategyEditor returns the active <see cref="StrategyEditor" /> if there is one.
        /// </summary>
        public StrategyEditor StrategyEditor 
        {
            get { return base.ActiveEditor as StrategyEditor; }
        }

        protected override void UpdateState()
        {
            Enabled = (StrategyEditor != null);
        }

        /// <summary>
        /// Exposes the protected state refresh so that callers can recompute Enabled after the
        /// active editor changes.
        /// </summary>
        public void Update()
        {
            this.UpdateState();
        }
    }
}
