using System;
using System.Resources;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
	/// <summary>
	/// Represents a strongly typed key/value pair.
	/// </summary>
	[Serializable()]
	public struct stringBPD_ConnectionEntry
	{
		private string _key;
		private BPD_Connection _value;
		/// <summary>
		/// Initializes a new instance of the <see cref="stringBPD_ConnectionEntry"/> class.
		/// </summary>
		/// <param name="key">The object defined in each key/value pair.</param>
		/// <param name="value">The definition associated with key.</param>
		public stringBPD_ConnectionEntry(string key, BPD_Connection value)
		{
			// A key is always required when constructing the entry, unlike the message entry,
			// which accepts null.
			if (key == null)
				throw new ArgumentNullException("key");
			_key = key;
			_value = value;
		}
		public string Key
		{
			get { return _key; }
			set { 
					if (value == null)
						throw new ArgumentNullException("value");
				_key = value; 
			}
		}
		public BPD_Connection Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public static implicit operator stringBPD_ConnectionEntry(DictionaryEntry entry)
		{
			stringBPD_ConnectionEntry pair;
			// The default struct skips the constructor's null check, so a DictionaryEntry with a
			// null key yields an entry whose Key is null.
			pair = new stringBPD_ConnectionEntry();
			if (entry.Key != null)
				pair.Key = (string)(entry.Key);
			if (entry.Value != null)
				pair.Value = (BPD_Connection)(entry.Value);
			return pair;
		}
		public static implicit operator DictionaryEntry(stringBPD_ConnectionEntry pair)
		{
			DictionaryEntry entry;
			entry = new DictionaryEntry();
			// The null check is redundant with the DictionaryEntry default, but keeps a null key
			// from going through the setter's checks.
			if (pair.Key != null)
				entry.Key = pair.Key;
			entry.Value = pair.Value;
			return entry;
		}
	}
}
