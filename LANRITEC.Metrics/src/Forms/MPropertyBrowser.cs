/*
 * Hosts a property grid that fills the form and hands it to a metrics viewer, which first gets an
 * operations object and then the selection to show. Disposing clears the viewer's selection before
 * the designer components and the form are released.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using LANRITEC.GUI.Editors;
using System.Windows.Forms;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.GUI.Viewers;
namespace LANRITEC.Metrics.Forms {
	public class MPropertyBrowser : System.Windows.Forms.Form {
		private System.Windows.Forms.PropertyGrid propertyBrowser;
		private System.ComponentModel.Container components = null;
		private LANRITEC.Metrics.Views.MetricsInspector.MetricsPropertyGrid viewer;

		/// <summary>
		/// Shows the metrics of the selection in the designer-built grid, through the inspector's
		/// viewer (which recalculates them as it does for the Metrics Inspector).
		/// </summary>
		public MPropertyBrowser(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base itsSource, System.Type itsType, ISelection sel) {
			// Must run first: it creates propertyBrowser, which the viewer below wraps, so calling
			// it later would hand the viewer null.
			InitializeComponent();
			viewer = new LANRITEC.Metrics.Views.MetricsInspector.MetricsPropertyGrid(propertyBrowser);
			viewer.SetManagerOperations(new LANRITEC.Metrics.Calculate.ManagerOperations());
			viewer.CurrentSelection = sel;
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				// The viewer leaves the selection's tree events.
				viewer.CurrentSelection = null;
				// Nothing in InitializeComponent creates components, so it stays null here and the
				// check prevents a null call.
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código gerado pelo Windows Form Designer
		/// <summary>
		/// Designer-maintained layout: a single property grid docked to fill the 376 by 350 client
		/// area.
		/// </summary>
		private void InitializeComponent() {
			this.propertyBrowser = new LANRITEC.Metrics.Views.MetricsInspector.MetricsPropertyGrid.PropertyGridViewerControl();
			this.SuspendLayout();
			// 
			// propertyBrowser
			// 
			this.propertyBrowser.CommandsVisibleIfAvailable = true;
			this.propertyBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyBrowser.LargeButtons = false;
			this.propertyBrowser.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyBrowser.Location = new System.Drawing.Point(0, 0);
			this.propertyBrowser.Name = "propertyBrowser";
			this.propertyBrowser.Size = new System.Drawing.Size(376, 350);
			this.propertyBrowser.TabIndex = 0;
			this.propertyBrowser.Text = "PropertyGrid";
			this.propertyBrowser.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyBrowser.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// MPropertyBrowser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(376, 350);
			this.Controls.Add(this.propertyBrowser);
			this.Name = "MPropertyBrowser";
			this.Text = "MPropertyBrowser";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
