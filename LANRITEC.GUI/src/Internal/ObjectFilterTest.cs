/*
 * Gathers name/value pairs from configuration elements and tests objects against all of them. The
 * object, or its IPropertyState adapter, must pass TestAttribute for every pair. A test that has
 * no pairs matches any object, so AddFilterElement calls decide how strict Matches is.
 */
using System.Collections;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.GUI.Internal
{
	/// <summary>
	/// Summary description for ObjectFilterTest.
	/// </summary>
	public class ObjectFilterTest
	{
		private const string attName = "name";
		private const string attValue = "value";

		private Hashtable filterElements;
		
		public ObjectFilterTest()
		{
		}

		/// <summary>
		/// Add a filter.
		/// </summary>
		public bool AddFilterElement(IConfigurationElement element)
		{
			string name = element.GetAttribute(attName);
			if (name == null)
				return false;
			string value = element.GetAttribute(attValue);
			if (value == null)
				return false;
			if (filterElements == null)
				filterElements = new Hashtable();
			// Adding a second element with the same name replaces the earlier value, so each name
			// is checked once.
			filterElements[name] = value;
			return true;
		}
		
		public bool Matches(object obj)
		{
			if (filterElements == null)
				return true;
			if (PreciselyMatches(obj))
				return true;
			return false;
		}
		
		private bool PreciselyMatches(object obj)
		{
			IPropertyState adapter = null;
			// A direct IPropertyState implementation is used first. Otherwise the object is asked
			// for an adapter, and without one nothing matches.
			if (obj is IPropertyState)
				adapter = obj as IPropertyState;
			else if (obj is IAdaptable)
				adapter = (obj as IAdaptable).GetAdapter(typeof(IPropertyState)) as IPropertyState;	
			if (adapter == null)
				return false;
			
			foreach(DictionaryEntry entry in filterElements)
			{
				string name = entry.Key as string;
				string value = entry.Value as string;
				// Pairs combine with AND, and the first failing pair ends the test.
				if (!adapter.TestAttribute(obj, name, value))
					return false;
			}
			
			return true;
		}
	}
}
