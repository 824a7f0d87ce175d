/*
 * A plugin action that remembers the workbench part it acts in and hands that part to its delegate
 * when the delegate is an IObjectActionDelegate. It also exposes the overrideActionId read from
 * its configuration element.
 */
using System;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;

using LANRITEC.GUI.Actions;

namespace LANRITEC.GUI.Internal
{
	/// <summary>
	/// Summary description for ObjectPluginAction.
	/// </summary>
	public class ObjectPluginAction : PluginAction
	{
		private const string attOverrideActionId = "overrideActionId";
		private IWorkbenchPart activePart;
		private string overrideActionId;

		public ObjectPluginAction(IConfigurationElement configElement) : base(configElement)
		{
			overrideActionId = configElement.GetAttribute(attOverrideActionId);
		}
		
		protected override void InitDelegate()
		{
			base.InitDelegate ();
			// Covers a delegate created after SetActivePart ran. A delegate created earlier gets
			// the part directly in SetActivePart.
			if (Delegate != null && Delegate is IObjectActionDelegate && activePart != null)
                ((IObjectActionDelegate)Delegate).SetActivePart(this, activePart);
		}
		
		public void SetActivePart(IWorkbenchPart targetPart)
		{
			activePart = targetPart;
			if(null != Delegate && Delegate is IObjectActionDelegate)
				((IObjectActionDelegate)Delegate).SetActivePart(this, activePart);
		}
		
		public override string OverrideActionId
		{
			get
			{
				return overrideActionId;
			}
		}
	}
}
