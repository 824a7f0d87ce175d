using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
    /// <summary>
    /// A strongly typed pair of a string key and a BPD_Assignment value.
    /// </summary>
    [Serializable]
	public struct stringBPD_AssignmentEntry
	{
		/// <summary>
		/// As a struct, an entry is copied by value. Setting Key or Value on a copy changes only
		/// that copy.
		/// </summary>
		private string _key;
		private BPD_Assignment _value;

		public stringBPD_AssignmentEntry(string key, BPD_Assignment value)
		{
			_key = key;
			_value = value;
		}

		/// <summary>
		/// Gets or sets the key of the entry.
		/// </summary>
		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		/// <summary>
		/// Gets or sets the BPD_Assignment of the entry.
		/// </summary>
		public BPD_Assignment Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public static implicit operator stringBPD_AssignmentEntry(DictionaryEntry entry)
		{
			stringBPD_AssignmentEntry pair = new stringBPD_AssignmentEntry();
			// A null key or value leaves the field null. Any other type throws
			// InvalidCastException.
			if (entry.Key != null) pair.Key = (string) entry.Key;
			if (entry.Value != null) pair.Value = (BPD_Assignment) entry.Value;
			return pair;
		}

		public static implicit operator DictionaryEntry(stringBPD_AssignmentEntry pair)
		{
			return new DictionaryEntry(pair.Key, pair.Value);
		}
	}
}
