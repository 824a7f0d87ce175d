/*
 * Pairs a string key with a BPD_Grouping value and converts implicitly to and from the non-generic
 * DictionaryEntry, so typed code can read entries of Hashtable-based collections.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using System;
using System.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
	[Serializable]
	public struct stringBPD_GroupingEntry
	{
		private string _key;

        private BPD_Grouping _value;

        public stringBPD_GroupingEntry(string key, BPD_Grouping value)
		{
			_key = key;
			_value = value;
		}

		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

        public BPD_Grouping Value
		{
			get { return _value; }
			set { _value = value; }
		}

        /// <summary>
        /// A null key or value in the entry is skipped and leaves that field null; a non-null item
        /// of another type throws InvalidCastException.
        /// </summary>
        public static implicit operator stringBPD_GroupingEntry(DictionaryEntry entry)
		{
            stringBPD_GroupingEntry pair = new stringBPD_GroupingEntry();
			if (entry.Key != null)
				pair.Key = (string)entry.Key;
			if (entry.Value != null)
                pair.Value = (BPD_Grouping)entry.Value;
			return pair;
		}

        public static implicit operator DictionaryEntry(stringBPD_GroupingEntry pair)
		{
			return new DictionaryEntry(pair.Key, pair.Value);
		}
	}
}
