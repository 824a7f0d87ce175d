/*
 * Declares a workbench view that is initialized through its view site, either fresh or from a
 * saved XML memento, and that writes its own state back to XML.
 */
using System.Xml;
using LANRITEC.GUI.Resources;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI
{
	/// <summary>
	/// Interface to a workbench view.
	/// </summary>
	public interface IView : IWorkbenchPart
	{
        #region Properties
        IViewSite ViewSite { get; }
        #endregion

        #region Methods
        void Init(IViewSite viewSite);
		void Init(IViewSite viewSite, XmlElement memento);
		void SaveState(XmlElement memento);
		#endregion
	}
}
