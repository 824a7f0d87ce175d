using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{

	/// <summary>
	/// Typed key/value pair for the string-to-entry dictionaries, convertible to and from
	/// DictionaryEntry.
	/// </summary>
	[Serializable]
	public struct stringBPD_RuleEntry
	{
		#region Constructor(s)
		public stringBPD_RuleEntry(string key, BPD_Rule value)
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

		public BPD_Rule Value
		{
			get { return _value; }
			set { _value = value; }
		}
		#endregion
		#region Operator overloads
		// Implicit converter from a DictionaryEntry to a stringBPD_RuleEntry,
		// making it easy to get a stringBPD_RuleEntry out of a DictionaryEntry
		public static implicit operator stringBPD_RuleEntry( System.Collections.DictionaryEntry entry )
		{
			stringBPD_RuleEntry pair = new stringBPD_RuleEntry();
			// A null key or value stays null in the pair; a non-null entry of the wrong type
			// throws an InvalidCastException.
			if (entry.Key != null)
				pair.Key = (string)entry.Key;
			if (entry.Value != null)
				pair.Value = (BPD_Rule)entry.Value;
			return pair;
		}
		// Implicit converter from a stringBPD_RuleEntry to a DictionaryEntry,
		// making a stringBPD_RuleEntry appear to be a DictionaryEntry.
		public static implicit operator System.Collections.DictionaryEntry( stringBPD_RuleEntry pair )
		{
			return new System.Collections.DictionaryEntry( pair.Key, pair.Value );
		}
		#endregion
		
		#region Implementation
		string _key;
		BPD_Rule _value;
		#endregion
	}

}
