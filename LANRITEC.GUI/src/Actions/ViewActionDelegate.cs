namespace LANRITEC.GUI.Actions
{
	/// <summary>
	/// Simplest possible implementation for an action delegate.
	/// </summary>	
	
	public abstract class ViewActionDelegate:ActionDelegate, IViewActionDelegate
	{
		/// <summary>
		/// The view of this delegate.
		/// </summary>
		private IView view=null;
		protected ViewActionDelegate()
		{
		}
		
		/// <summary>
		/// Gets or sets the view for this view action delegate
		/// </summary>
		public virtual IView View
		{
			get
			{
				return view;
			}
			
			set
			{
				view=value;
			}
			
		}

		
		/// <summary>
		/// This implementation simply stores a reference to the view in
		/// this delegate.
		/// </summary>
		/// <param name="view">The view</param>
		public void Init(IView view)
		{
			this.View=view;
		}
		
		/// <summary>
		/// Cleans up any references.
		/// </summary>
		public override void Dispose()
		{
			// The view reference is cleared before base disposal, so the delegate does not keep
			// the view alive.
			view=null;
			base.Dispose();
		}
	}
}
