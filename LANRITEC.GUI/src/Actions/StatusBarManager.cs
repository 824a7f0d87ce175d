using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI;
using LANRITEC.Core.Runtime;
using LANRITEC.Util;

namespace LANRITEC.GUI.Actions
{
	/// <summary>
	/// Keeps the status bar controls in step with the contribution items; the control is created on
	/// first access.
	/// </summary>
	public class StatusBarManager : ContributionManager, IStatusBarManager
	{
		private StatusManager control;

		public StatusBarManager() 
		{
		}

		public StatusManager Control 
		{
			get 
			{
				if (!StatusBarExist) 
				{
					control = new StatusManager();
					Update (true);
				}
				return control;
			}
		}

		public virtual void Dispose() 
		{
			if (StatusBarExist) 
				control.Dispose();

			control = null;
				
			// dispose contribution items
			IContributionItem[] items = Items;
			foreach (IContributionItem item in items) 
				item.Dispose();
		}

		public IProgressMonitor ProgressMonitor 
		{
			get 
			{
				if (StatusBarExist)
					return control.ProgressMonitor;
				
				// Without a status bar a monitor for null is returned, so callers never receive
				// null.
				return LANRITEC.Core.Runtime.ProgressMonitor.MonitorFor (null);
			}
		}

		public bool IsCancelEnabled 
		{ 
			get { return false; }
			set { /*no op*/ }
		}

		public void SetErrorMessage (string message)
		{
			if (StatusBarExist)
				control.ShowErrorMessage (message);
		}

		void IStatusBarManager.SetErrorMessage (Image image, string message)
		{
			if (StatusBarExist)
				control.ShowErrorMessage (image, message);
		}

		public void SetMessage (string message)
		{
			if (StatusBarExist)
				control.ShowMessage (message);
		}

		void IStatusBarManager.SetMessage (Image image, string message)
		{
			if (StatusBarExist)
				control.ShowMessage (image, message);
		}
		
		public override void Update(bool force) 
		{
			if (Dirty || force) 
			{
				if (StatusBarExist) 
				{
					control.SuspendLayout();
					
					IContributionItem[] items = Items;
					Hashtable needed = new Hashtable();
					
					// Compute what items are needed
					foreach (IContributionItem item in items) 
					{
						if (item.Visible)
							needed[item] = item;
					}
					
					// Dispose what isn't needed
					foreach (Control c in new ArrayList (control.Controls))
					{
						// Only controls tagged with an item are managed; the untagged fixed
						// controls stay.
						if (c.Tag != null && c.Tag is IContributionItem) 
						{
							IContributionItem item = c.Tag as IContributionItem;
							if (needed[item] == null) 
							{
								control.Controls.Remove (c);
								c.Dispose();							
							}
						}
					}
					
					// Add or move the needed main menus 
					// no main menus are visible at this point
					// index 0 = menu button
					// index 1 = separator
					int i = 2;
					int cnt = 0;
					Control prev = control.Controls[i - 1];

					for (int j = 0; j < items.Length; j++) 
					{
						IContributionItem ci = items[j];

						if (ci.Visible == false)
							continue;

						// get the menu at i.
						IContributionItem ciAtI;
						if (i < control.Controls.Count)
							ciAtI = control.Controls[i].Tag as IContributionItem;
						else
							ciAtI = null;

						// If the item is in position then leave it
						if (ciAtI != null && ci.Equals(ciAtI)) 
						{
							prev = control.Controls[i];
							i++;
						} 
						else 
						{
							// Create the Control for item ci
							int before = control.Controls.Count;
							ci.FillStatusBar (control.Items, i);	
							int added = control.Controls.Count - before;
							// Only the controls just added are tagged with the new item.
							for (int k = i; k < i + added; k++) 
							{
								control.Controls[k].Tag = ci;
								prev = control.Controls[k];
							}
							i += added;
						}
						cnt++;
					}
					
					// Dispose of old controls after the position we last added to			
					for (; i < control.Controls.Count; ) 
					{
						Control old = control.Controls[i];
						control.Controls.RemoveAt (i);
						old.Dispose();
					}					
					
					Dirty = false;
					control.ResumeLayout();
				}
			}
		}
		private bool StatusBarExist 
		{
			get{ return ((control != null) && (!control.IsDisposed));}
		}
	}
}
