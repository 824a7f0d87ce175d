/*
 * Asks the active analysis editor to refresh itself, and does nothing while no analysis editor is
 * active.
 */
using LANRITEC.GUI.Plugin;

namespace LANRITEC.Analysis.Core.Actions
{
    class RefreshAction : AnalysisAction 
    {
        public RefreshAction() : base("refresh")
        {
        }

        public override void Run()
        {
            AnalysisEditor editor = AnalysisEditor;
            if (editor != null) editor.Refresh() ;
        }
    }
}
