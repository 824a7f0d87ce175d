/*
 * Navigator action that opens the editor for the diagram element selected when the action was
 * built. The constructor stores that selection and calls UpdateState. UpdateState shows and
 * enables the action only for a diagram or an element inside one, and takes its text from the
 * element's name. Run then opens the editor unless one of two trial configurations reports expiry.
 */
using System.Windows.Forms;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Views.Registration;

namespace LANRITEC.GUI.Views.Navigator
{
	public class OpenDiagramAction : NavigatorAction
	{
		/// <summary>
		/// Fixed at construction: both Run and this class's UpdateState read this field, not the
		/// navigator's live selection.
		/// </summary>
		protected IStructuredSelection selection = null;

		public OpenDiagramAction( ISelection selection )
		{
			Identifier = "LANRITEC.GUI.Views.Navigator.OpenDiagramAction";
			Icon = OverlayImageDescriptor.AddOverlay( GUIPlugin.Instance.GetImageRegistry( "BPIcons" ).GetImageDescriptor( "Diagram" ),
					OverlayLocation.BOTTOM_LEFT, GUIPlugin.Instance.GetImageRegistry( "SilkOverlays10" ).GetImageDescriptor( "Go" ) );

			this.selection = selection as IStructuredSelection;

			UpdateState();
		}

		public override void Run()
		{
			if ( ( selection != null ) && !selection.IsEmpty )
			{
				object selectedObject = selection.FirstElement;

				if ( ( selectedObject != null ) && ( selectedObject is BPObject ) )
				{
					// Only configurations C and H check expiry; an expired one shows a message and
					// opens nothing.
					if ( TrialMonitor.Configuration() == TrialMonitor.RTCfg.C || TrialMonitor.Configuration() == TrialMonitor.RTCfg.H )
					{
						if ( TrialMonitor.IsExpired() )
						{
							MessageBox.Show( ViewsPlugin.Message.GetString( "Eval.Expired.Msg" ), ViewsPlugin.Message.GetString( "Eval.Expired.Caption" ),
								MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
						}
						else
						{
							EditorHelper.OpenEditor( selectedObject as BPObject );
						}
					}
					else
					{
						EditorHelper.OpenEditor( selectedObject as BPObject );
					}
				}
			}
		}

		public override void UpdateState()
		{
			BPD_Base bpobject = ( ( selection != null ) && !selection.IsEmpty ) ? selection.FirstElement as BPD_Base : null;

			this.Visible = ( bpobject != null ) && ( ( bpobject.ParentDiagram != null ) || ( bpobject is BPD_Diagram ) );
			this.Enabled = Visible;

			// A diagram gets one resource format string and an element inside a diagram gets the
			// other; the element's Name fills its placeholder.
			string noDiagram = ( bpobject is BPD_Diagram ) ? ViewsPlugin.Plugin.GetResourceString( "Messages.OpenDiagram" ):
												   ViewsPlugin.Plugin.GetResourceString( "Messages.OpenInDiagram" );

			if ( bpobject != null )   Text = string.Format( noDiagram, ( ( BPObject ) bpobject ).Name );
		}
	}
}
