// The Purchase and Apply-for-Home actions led to the maker's shop pages, a billing service that
// is not part of this build. Their stand-in tells the user so; nothing is bought and the licence
// stays unpaid.
using System;
using System.Windows.Forms;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Internal.Actions
{
	/// <summary>
	/// Makes the workbench actions that lead to the shop: Purchase and Apply for Home.
	/// </summary>
	public sealed class ActionFactory
	{
		private ActionFactory()
		{
		}

		public static IWorkbenchAction CreatePurchaseAction(IWorkbench workbench)
		{
			return new ShopAction(workbench, "Purchase");
		}

		public static IWorkbenchAction CreateApplyForHomeAction(IWorkbench workbench)
		{
			return new ShopAction(workbench, "ApplyForHome");
		}

		/// <summary>
		/// An action for a shop page (stand-in: the page is not available).
		/// </summary>
		private class ShopAction : LANRITEC.GUI.Actions.Action, IWorkbenchAction
		{
			private IWorkbench workbench;

			public ShopAction(IWorkbench workbench, string name)
			{
				if (workbench == null)
					throw new ArgumentNullException("workbench");
				this.workbench = workbench;
				Identifier = name;
				Text = GUIPlugin.Plugin.GetResourceString("Actions." + name + ".Name");
				Description = GUIPlugin.Plugin.GetResourceString("Actions." + name + ".Description");
			}

			public override void Run()
			{
				if (workbench == null)
					return;
				MessageBox.Show(workbench, GUIPlugin.Plugin.GetResourceString("Actions.Shop.NotAvailable"), Text.Replace("&", ""),
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			public void Dispose()
			{
				workbench = null;
			}
		}
	}
}
