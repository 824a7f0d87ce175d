using System;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// A property of an object changed: its name, old and new value.
	/// </summary>
	public class PropertyChangedArgs : EventArgs
	{
		private string name;
		private object oldValue;
		public object newValue;

		public PropertyChangedArgs(string name, object oldValue, object newValue)
		{
			this.name = name;
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		public string Name
		{
			get { return name; }
		}
	}

	/// <summary>
	/// Handler of a PropertyChanged event.
	/// </summary>
	public delegate void PropertyChangedHandler(object sender, PropertyChangedArgs pca);

	/// <summary>
	/// An object that tells when one of its properties changes.
	/// </summary>
	public interface IPropertyPublisher
	{
		event PropertyChangedHandler PropertyChanged;
	}

	/// <summary>
	/// An object that loads from and saves to XML.
	/// </summary>
	public interface IXmlDocument
	{
		void Load(System.Xml.XmlReader reader);
		void Save(System.Xml.XmlWriter writer);
	}
}
