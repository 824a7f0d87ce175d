/*
 * Pairs a string key with a BPD_Expression and converts implicitly to and from the non-generic
 * DictionaryEntry, so typed code can move entries in and out of untyped dictionary enumeration.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
    using System;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

    [Serializable()]
    public struct stringBPD_ExpressionEntry
    {
        private string _key;
        private BPD_Expression _value;


        public stringBPD_ExpressionEntry(string key, BPD_Expression value)
        {
            _key = key;
            _value = value;
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public BPD_Expression Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public static implicit operator stringBPD_ExpressionEntry(System.Collections.DictionaryEntry entry)
        {
            stringBPD_ExpressionEntry pair = new stringBPD_ExpressionEntry();
            // A null key or value in the DictionaryEntry leaves that field at its default null; a
            // non-null value of the wrong type throws InvalidCastException at the cast.
            if (entry.Key != null)
                pair.Key = (string)entry.Key;
            if (entry.Value != null)
                pair.Value = (BPD_Expression)entry.Value;

            return pair;
        }

        public static implicit operator System.Collections.DictionaryEntry(stringBPD_ExpressionEntry pair)
        {
            return new System.Collections.DictionaryEntry(pair.Key, pair.Value);
        }
    }
}
