using System.Windows.Forms;
using System.Xml;
using LANRITEC.GUI;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Metrics.Views.MetricsInspector;
using LANRITEC.Metrics.Calculate;
using LANRITEC.Metrics;

namespace LANRITEC.Metrics.Views.MetricsInspector
{
	/// <summary>
	/// View resposnsável por exibir as informações de custo, capacidade, frequência e tempo de cada tarefa.
	/// </summary>
	public class MetricsInspector : LANRITEC.GUI.View
	{
		#region Fields
		/// <summary>
		/// View id; it has to match the id the view is registered under in the workbench.
		/// </summary>
		protected readonly string id = "LANRITEC.Metrics.Views.MetricsInspector.MetricsInspector";
		protected readonly string name = "Metrics Inspector View";
		public MetricsPropertyGrid viewer = null;
        protected ManagerOperations managerOperations = null;
		protected TreeEventListener treeEventListener = null;
		#endregion
		
		
		#region Construtor
		/// <summary>Construtor </summary>
		public MetricsInspector()
		{
			this.viewer = new MetricsPropertyGrid();
			this.managerOperations = new ManagerOperations();
            this.viewer.SetManagerOperations( this.managerOperations );

			Title = MetricsPlugin.Message.GetString("MetricsInspector.Title");
			ToolTip = MetricsPlugin.Message.GetString("MetricsInspector.Tooltip");
        }
		#endregion
		
		#region IViewerPart Membros
		public override Control Control
		{
			get { return viewer != null ? viewer.Control : null; }
		}
		
		/// <summary>
		/// Subscribes to workbench selection changes and then shows the current selection right
		/// away, so the panel is not empty until the first change.
		/// </summary>
		public override void Init(IViewSite viewSite, XmlElement memento)
		{
			base.Init(viewSite, memento);
			
			// The listener is given the layout and this view; Dispose releases it.
			treeEventListener = new TreeEventListener(viewSite.WorkbenchLayout, this);
			
			viewSite.WorkbenchLayout.SelectionChanged += new PartSelectionChangedEventHandler(WorkbenchLayout_SelectionChanged);
			viewer.CurrentSelection = viewSite.WorkbenchLayout.GetCurrentSelection();
		}
		
		//não está sendo utilizado
		public override void InitializeUIComponents()
		{
		}
		
        public override void SaveState(XmlElement memento)
        {
            base.SaveState (memento);
        }
        
        /// <summary>
        /// Removes the selection handler and releases the tree event listener added in Init.
        /// Without this the layout keeps the view alive and keeps updating a disposed grid.
        /// </summary>
        public override void Dispose()
        {
            this.Site.WorkbenchLayout.SelectionChanged -= new PartSelectionChangedEventHandler(WorkbenchLayout_SelectionChanged);
            treeEventListener.Dispose();
            base.Dispose();
        }
        #endregion
        private void WorkbenchLayout_SelectionChanged(object sender, PartSelectionChangedEventArgs args)
        {
            viewer.CurrentSelection = args.Selection;
        }
    }//------------------- Fim Classe MetricsInspector -------------------
}
