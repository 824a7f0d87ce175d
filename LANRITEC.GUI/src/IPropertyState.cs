using System;

namespace LANRITEC.GUI
{
	/// <summary>
	/// Tests if the target has a property equals to the given value.
	/// </summary>
	public interface IPropertyState 
	{
		/// <summary>
		/// Tests the target and attribute.  Return <code>true</code> if the target has the attribute with an identical value.
		/// </summary>
		/// <param name="target">The target being tested for the attribute value.</param>
		/// <param name="name">The name of the attribute being tested.</param>
		/// <param name="value">The value of the attribute being tested.</param>
		/// <returns><code>true</code> if the Object has the attribute and matches the value, 
		/// <code>false</code> otherwise.
		/// </returns>
		bool TestAttribute(Object target, String name, String value);
	}
}
