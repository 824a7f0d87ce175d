using System;

using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
	/// <summary>
	/// ObjectActionDelegate for a new metrics set; it performs no operation.
	/// </summary>
	public class NewMetricsSet : ObjectActionDelegate
	{
		/// <summary>
		/// Action is called to execute
		/// </summary>
		/// <param name="action">The action proxy that we are running for</param>
		public override void Run(IAction action)
		{
		}
	}
}
