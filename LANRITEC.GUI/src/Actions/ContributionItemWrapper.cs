/*
 * Wraps another contribution item and forwards its identity, state, Update, events and disposal to
 * it. A local visibility flag, false until Visible is set, decides whether the three Fill calls
 * reach the wrapped item, and it also narrows what Visible reports.
 */
using LANRITEC.Core.Runtime;
using System;
using System.Windows.Forms;

namespace LANRITEC.GUI.Actions
{
	public class ContributionItemWrapper : IContributionItem, IDisposable
	{
		/// <summary>
		/// Starts false, so the wrapper adds nothing to a status bar, menu or tool bar until
		/// Visible is set to true.
		/// </summary>
		private bool visible;
		private IContributionItem wrappedItem;

		public ContributionItemWrapper(IContributionItem wrappedItem)
		{
			this.wrappedItem = wrappedItem;
		}

		public virtual void FillStatusBar(ToolStripItemCollection items, int index) 
		{
			if (visible)
				wrappedItem.FillStatusBar(items, index);
		}

		public virtual void FillMenu(ToolStripItemCollection items, int index) 
		{
			if (visible) 
				wrappedItem.FillMenu(items, index);
		}

		public virtual void FillToolBar(ToolStripItemCollection items, int index) 
		{
			if (visible)
				wrappedItem.FillToolBar(items, index);
		}

		public virtual string Identifier 
		{
			get 
			{
				return wrappedItem.Identifier;
			}
		}

		public virtual bool Visible 
		{
			get 
			{
				// Both flags must be true, so the setter can hide a visible wrapped item but
				// cannot show one the wrapped item reports as hidden.
				return wrappedItem.Visible && visible;
			}
			set 
			{
				visible = value;
			}
		}

		public virtual bool Enabled 
		{
			get 
			{
				return wrappedItem.Enabled;
			}
		}

		public virtual bool Dirty
		{
			get 
			{
				return wrappedItem.Dirty;
			}
		}

		public virtual bool IsDynamic 
		{
			get 
			{
				return wrappedItem.IsDynamic;
			}
		}

		public virtual bool IsGroupMarker 
		{
			get 
			{
				return wrappedItem.IsGroupMarker;
			}
		}

		public virtual bool Separator 
		{
			get 
			{
				return wrappedItem.Separator;
			}
		}

		public virtual IContributionManager Parent
		{
			get
			{
				// The wrapper keeps no parent: reads always give null and writes have no effect.
				return null;
				
			}
			set
			{
			}
		}

		public virtual void Update() 
		{
			wrappedItem.Update();
		}

		public virtual event PropertyChangedHandler PropertyChanged 
		{
			add 
			{
				wrappedItem.PropertyChanged += value;
			}
			remove 
			{
				wrappedItem.PropertyChanged -= value;
			}
		}

		/// <summary>
		/// Disposing the wrapper also disposes the wrapped item, so the wrapper owns it.
		/// </summary>
		public virtual void Dispose() 
		{
			wrappedItem.Dispose();
		}

		public IContributionItem WrappedItem
		{
			get 
			{
				return wrappedItem;
			}
		}
	}
}
