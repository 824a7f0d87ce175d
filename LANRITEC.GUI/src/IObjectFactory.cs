using System.Xml;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI
{
	/// <summary>
	/// Interface for a factory capable of creating objects.
	/// </summary>
	public interface IObjectFactory
	{
		/// <summary>
		/// Creates an object and restore its state from the memento.
		/// </summary>
		/// <param name="memento">The memento.</param>
		/// <returns>The created instance, or null if creation failed.</returns>
		IAdaptable CreateElement( XmlElement memento );
	}
}
