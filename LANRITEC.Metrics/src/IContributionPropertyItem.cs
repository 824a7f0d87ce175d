using System;

using LANRITEC.Core.Runtime;
using LANRITEC.GUI;

namespace LANRITEC.Metrics
{
	/// <summary>
	/// Item which is managed by IContributionPropertyManager, i.e.
	/// item for instance for ContextMenu or ToolBar
	/// </summary>
	public interface IContributionPropertyItem : IDisposable
	{		
		/// <summary>
		/// identifier
		/// </summary>
		string Identifier { get;}
	
		/// <summary>
		/// available/visible
		/// </summary>
		bool Visible { set; get;}
		
		/// <summary>
		/// enabled
		/// </summary>
		bool Enabled  { get;}
		
		/// <summary>
		/// parent, i.e. menu, submenu, toolbar
		/// </summary>
		IContributionPropertyManager Parent { set; get;}
		
		/// <summary>
		/// PropertyChanged Event 
		/// </summary>      
		event PropertyChangedHandler PropertyChanged;
	}
}
