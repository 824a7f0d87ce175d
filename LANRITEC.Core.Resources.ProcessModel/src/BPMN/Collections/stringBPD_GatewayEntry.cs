using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{

	/// <summary>
	/// Typed key/value pair for the string-to-entry dictionaries, convertible to and from
	/// DictionaryEntry.
	/// </summary>
	[Serializable]
	public struct stringBPD_GatewayEntry
	{
		#region Constructor(s)
		public stringBPD_GatewayEntry(string key, BPD_Gateway value)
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

		public BPD_Gateway Value
		{
			get { return _value; }
			set { _value = value; }
		}
		#endregion
		#region Operator overloads
		// Implicit converter from a DictionaryEntry to a stringBPD_GatewayEntry,
		// making it easy to get a stringBPD_GatewayEntry out of a DictionaryEntry
		public static implicit operator stringBPD_GatewayEntry( System.Collections.DictionaryEntry entry )
		{
			stringBPD_GatewayEntry pair = new stringBPD_GatewayEntry();
			// A null key or value stays null in the pair; a non-null entry of the wrong type
			// throws an InvalidCastException.
			if (entry.Key != null)
				pair.Key = (string)entry.Key;
			if (entry.Value != null)
				pair.Value = (BPD_Gateway)entry.Value;
			return pair;
		}
		// Implicit converter from a stringBPD_GatewayEntry to a DictionaryEntry,
		// making a stringBPD_GatewayEntry appear to be a DictionaryEntry.
		public static implicit operator System.Collections.DictionaryEntry( stringBPD_GatewayEntry pair )
		{
			return new System.Collections.DictionaryEntry( pair.Key, pair.Value );
		}
		#endregion
		
		#region Implementation
		string _key;
		BPD_Gateway _value;
		#endregion
	}

}
