namespace LANRITEC.Core.Runtime.Registry
{
	/// <summary>
	/// An XML element inside an extension of a plug-in manifest. Attribute and text values of the
	/// form "pr:key" are looked up in the plug-in's resources; the ...AsIs members give the raw
	/// value.
	/// </summary>
	public interface IConfigurationElement
	{
		string Name { get; }
		IExtension Extension { get; }
		object Parent { get; }
		string[] AttributeNames { get; }
		string GetAttribute(string name);
		string GetAttributeAsIs(string name);
		IConfigurationElement[] Children { get; }
		IConfigurationElement[] GetChildren(string name);
		string Value { get; }
		string ValueAsIs { get; }
		/// <summary>
		/// Returns the text (<see cref="Value"/>) of the first child element of the given name, or
		/// null when there is none.
		/// </summary>
		string GetText(string childName);
		/// <summary>
		/// Creates the object of the class named by the attribute ("[plugin/]Class[:data]" or a
		/// child element of that name with plugin, class and parameter children).
		/// </summary>
		object InstantiateExtension(string attributeName);
	}
}
