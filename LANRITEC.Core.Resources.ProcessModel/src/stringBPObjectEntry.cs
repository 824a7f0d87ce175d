using System;
using System.Collections;
using System.Collections.Generic;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects {
    /// <summary>
    ///This struct is necessary to allow the use of Linq's ToDictionary extension
    ///on all IDictionary instances (which all return DictionaryEntry objects when 
    ///enumerated using the foreach construct).
    /// </summary>
    [Serializable]
    public struct stringBPObjectEntry
    {
        private string _key;
        private BPObject _value;

        public stringBPObjectEntry(string key, BPObject value)
        {
            _key = key;
            _value = value;
        }

        public string Key {
            get { return _key; }
            set { _key = value; }
        }

        public BPObject Value {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// A null key or value leaves that field at its default null. A non-string key or a
        /// non-BPObject value throws InvalidCastException.
        /// </summary>
        public static implicit operator stringBPObjectEntry(DictionaryEntry entry)
        {
            stringBPObjectEntry toReturn = new stringBPObjectEntry();
            if (entry.Key != null) toReturn.Key = (string)entry.Key;
            if (entry.Value != null) toReturn.Value = (BPObject)entry.Value;
            return toReturn;
        }

        /// <summary>
        /// Converting back carries the same key and value references into the DictionaryEntry.
        /// </summary>
        public static implicit operator DictionaryEntry(stringBPObjectEntry pair)
        {
            return new DictionaryEntry(pair.Key, pair.Value);
        }
    }
}
