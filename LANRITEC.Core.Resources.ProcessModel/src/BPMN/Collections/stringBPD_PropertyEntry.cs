using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{

	/// <summary>
	/// Typed key/value pair for the string-to-entry dictionaries, convertible to and from
	/// DictionaryEntry.
	/// </summary>
	[Serializable]
	public struct stringBPD_PropertyEntry
	{
		#region Constructor(s)
		public stringBPD_PropertyEntry(string key, BPD_Property value)
		{
			_key = key;
			_value = value;
		}
		#endregion
		#region Properties
		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		public BPD_Property Value
		{
			get { return _value; }
			set { _value = value; }
		}
		#endregion
		#region Operator overloads
		// Implicit converter from a DictionaryEntry to a stringBPD_PropertyEntry,
		// making it easy to get a stringBPD_PropertyEntry out of a DictionaryEntry
		public static implicit operator stringBPD_PropertyEntry( System.Collections.DictionaryEntry entry )
		{
			stringBPD_PropertyEntry pair = new stringBPD_PropertyEntry();
			// A null key or value stays null in the pair; a non-null entry of the wrong type
			// throws an InvalidCastException.
			if (entry.Key != null)
				pair.Key = (string)entry.Key;
			if (entry.Value != null)
				pair.Value = (BPD_Property)entry.Value;
			return pair;
		}
		// Implicit converter from a stringBPD_PropertyEntry to a DictionaryEntry,
		// making a stringBPD_PropertyEntry appear to be a DictionaryEntry.
		public static implicit operator System.Collections.DictionaryEntry( stringBPD_PropertyEntry pair )
		{
			return new System.Collections.DictionaryEntry( pair.Key, pair.Value );
		}
		#endregion
		
		#region Implementation
		string _key;
		BPD_Property _value;
		#endregion
	}

}
