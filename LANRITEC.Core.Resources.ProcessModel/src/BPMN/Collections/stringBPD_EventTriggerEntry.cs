/*
 * Pairs a string key with a BPD_EventTrigger value as one typed entry, with implicit conversions
 * to and from the non-generic DictionaryEntry so Hashtable entries can be read and written as
 * typed pairs. Being a struct, each copy holds its own key and value references, so setting Key or
 * Value on a copy does not change the entry it came from.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1035:ICollectionImplementationsHaveStronglyTypedMembers", Justification = "This is a generic collection implementation, strong typed collection naming convention does not apply.")]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "This is a generic collection implementation, strong typed collection naming convention does not apply.")]
    public struct stringBPD_EventTriggerEntry
    {

        private string _key;
        private BPD_EventTrigger _value;

        public stringBPD_EventTriggerEntry(string key, BPD_EventTrigger value)
        {
            _key = key;
            _value = value;
        }

        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "The type refers to a collection of all objects related to the class this struct is wrapping, which is usually an index.")]
        public string Key
        {
            get
            {
                return _key;
            }

            set
            {
                _key = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "The value parameter is used, but a included only in a conditional build. This action is not optional, and is included here for clarity and consistency with the rest of the class.")]
        public BPD_EventTrigger Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "This custom collection replaces the default BCL HashTable that defines the same two operators. For consistency alternate methods that these two operators wrap are not provided.")]
        public static implicit operator stringBPD_EventTriggerEntry(DictionaryEntry entry)
        {
            stringBPD_EventTriggerEntry pair;
            // Starts from a default entry so a null key or value in the source leaves that field
            // null instead of being cast.
            pair = new stringBPD_EventTriggerEntry();
            if (entry.Key != null)
            {
                // The cast throws InvalidCastException when the key is not a string.
                pair.Key = (string)entry.Key;
            }

            if (entry.Value != null)
            {
                // Likewise throws InvalidCastException when a non-null value is not a
                // BPD_EventTrigger.
                pair.Value = (BPD_EventTrigger)entry.Value;
            }

            return pair;
        }

        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "This custom collection replaces the default BCL HashTable that defines the same two operator. For consistency alternate methods that these two operators wrap are not provided.")]
        public static implicit operator DictionaryEntry(stringBPD_EventTriggerEntry pair)
        {
            // This direction needs no checks: the typed fields are stored as object, and a null
            // key or value passes straight through to the DictionaryEntry.
            return new DictionaryEntry(pair.Key, pair.Value);
        }
    }
}
