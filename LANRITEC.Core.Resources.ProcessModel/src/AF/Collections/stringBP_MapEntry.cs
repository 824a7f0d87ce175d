/*
 * A serializable struct that pairs a string key with a BP_Map value. Implicit conversions to and
 * from the non-generic DictionaryEntry let Hashtable entries be assigned to it and back.
 */
using System;
using System.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
    [Serializable()]
    public struct stringBP_MapEntry
    {
        private string _key;
        private BP_Map _value;

        public stringBP_MapEntry(string key, BP_Map value)
        {
            _key = key;
            _value = value;
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public BP_Map Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// A null key or value stays at the struct default of null. A non-null key that is not a
        /// string, or value that is not a BP_Map, throws InvalidCastException.
        /// </summary>
        public static implicit operator stringBP_MapEntry(DictionaryEntry entry)
        {
            stringBP_MapEntry pair = new stringBP_MapEntry();

            if (entry.Key != null)
                pair.Key = (string) entry.Key;

            if (entry.Value != null)
                pair.Value = (BP_Map) entry.Value;

            return pair;
        }

        public static implicit operator DictionaryEntry(stringBP_MapEntry pair)
        {
            return new DictionaryEntry(pair.Key, pair.Value);
        }
    }
}
