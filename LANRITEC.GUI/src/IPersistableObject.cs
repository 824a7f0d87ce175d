using System;
using System.Xml;

namespace LANRITEC.GUI
{
	/// <summary>
	/// Interface to a persistable object, meaning that this object will be saved
	/// to the .layout file.
	/// </summary>
	public interface IPersistableObject
	{
		#region Properties
		/// <summary>
		/// Identifies the object factory that recreates this object from its saved memento.
		/// </summary>
		String FactoryId { get; }
		#endregion

		#region Methods
		void SaveState( XmlElement memento );
		#endregion
	} 
}
