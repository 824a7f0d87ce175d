using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{

	/// <summary>
	/// Typed key/value pair for the string-to-activity dictionaries, convertible to and from
	/// DictionaryEntry.
	/// </summary>
	[Serializable]
	public struct stringBPD_ActivityEntry
	{
		#region Constructor(s)
		public stringBPD_ActivityEntry(string key, BPD_Activity value)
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

		public BPD_Activity Value
		{
			get { return _value; }
			set { _value = value; }
		}
		#endregion
		#region Operator overloads
		// Implicit converter from a DictionaryEntry to a stringBPD_ActivityEntry,
		// making it easy to get a stringBPD_ActivityEntry out of a DictionaryEntry
		public static implicit operator stringBPD_ActivityEntry( System.Collections.DictionaryEntry entry )
		{
			stringBPD_ActivityEntry pair = new stringBPD_ActivityEntry();
			// A null key or value stays null in the pair; a non-null entry of the wrong type
			// throws an InvalidCastException.
			if (entry.Key != null)
				pair.Key = (string)entry.Key;
			if (entry.Value != null)
				pair.Value = (BPD_Activity)entry.Value;
			return pair;
		}
		// Implicit converter from a stringBPD_ActivityEntry to a DictionaryEntry,
		// making a stringBPD_ActivityEntry appear to be a DictionaryEntry.
		public static implicit operator System.Collections.DictionaryEntry( stringBPD_ActivityEntry pair )
		{
			return new System.Collections.DictionaryEntry( pair.Key, pair.Value );
		}
		#endregion
		
		#region Implementation
		string _key;
		BPD_Activity _value;
		#endregion
	}

}
