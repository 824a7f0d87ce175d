using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Metrics
{
	/// <summary>
	/// A configuration node with attributes, a text value and child elements, tied to a registry
	/// extension.
	/// </summary>
	public interface IPropertyElement
	{
		/// <summary>
		/// instantiates an executable extension.
		/// </summary>
		object InstantiateExtension(string attributeName);
		
		/// <summary>
		/// Returns the extension associated with this element.
		/// </summary>
		IExtension Extension { get;}
		
		/// <summary>
		/// returns tag name
		/// </summary>
		string Name { get;}
			
		/// <summary>
		/// returns an array of the attribute names of this element
		/// </summary>
		string[] AttributeNames { get;}
			
		/// <summary>
		/// Returns the value of the specified attribute.
		/// </summary>
		/// <returns>the value or <code>null</code> if none</returns>
		string GetAttribute(string name);
		string GetAttributeAsIs(string name);

		/// <summary>
		/// returns an array of configuration elements that are children
		/// </summary>
		IPropertyElement[] Children { get;}
	
		/// <summary>
		/// Returns the children with the given tag name.
		/// </summary>
		IPropertyElement[] GetChildren( string name);

		/// <summary>
		/// Returns the value of this node (i.e. for a node like
		/// &lt;Tag&gt;Value&lt;/Tag&gt; it returns Value).
		/// </summary>
		/// <returns>the value or <code>nul</code> if none</returns>
		string Value { get;}
		string ValueAsIs { get;}

		/// <summary>
		/// The parent is typed as object, so callers must check what kind of parent they get.
		/// </summary>
		object Parent {get;}
	}
}
