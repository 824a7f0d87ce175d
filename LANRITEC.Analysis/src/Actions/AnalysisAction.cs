/*
 * Base for workbench actions that work on the active analysis editor. Each action starts disabled,
 * and UpdateState enables it only while the active editor is an AnalysisEditor. Update makes that
 * check available to outside callers.
 */
using LANRITEC.GUI.Internal.Actions;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.Analysis.Core.Actions
{
    public abstract class AnalysisAction : ActiveEditorAction
    {
        public AnalysisAction (string identifier): base(GUIPlugin.Workbench)
        {
            Identifier = identifier;
            // standardwert.
            Enabled = false;
        }
       
        public AnalysisEditor AnalysisEditor
        {
            get { return ActiveEditor as AnalysisEditor; }
        }

        protected override void UpdateState()
        {
            Enabled = AnalysisEditor != null;
        }

        public void Update()
        {
            UpdateState();
        }
    }
}
