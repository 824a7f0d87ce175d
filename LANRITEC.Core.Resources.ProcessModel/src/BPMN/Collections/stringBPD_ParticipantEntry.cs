/*
 * Pairs a string key with a BPD_Participant and converts implicitly to and from DictionaryEntry,
 * so the pair can pass through non-generic dictionary code and come back typed.
 */
using System;
using System.Collections;
using System.Security.Permissions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
  [Serializable]
public  struct stringBPD_ParticipantEntry
{
    private string _key;
    private BPD_Participant _value;

    public stringBPD_ParticipantEntry(string key, BPD_Participant value)
    {
        _key = key;
        _value = value;
    }

    public string Key
    {
        get { return _key; }
        set { _key = value; }
    }

    public BPD_Participant Value
    {
        get { return _value; }
        set { _value = value; }
    }

    public static implicit operator stringBPD_ParticipantEntry(DictionaryEntry entry)
    {
        stringBPD_ParticipantEntry pair = new stringBPD_ParticipantEntry();

        // A null key or value in the DictionaryEntry leaves that field null; a non-null value of
        // another type throws InvalidCastException.
        if (entry.Key != null)
            pair.Key = (string)entry.Key;
        if (entry.Value != null)
            pair.Value = (BPD_Participant)entry.Value;

        return pair;
    }

    public static implicit operator DictionaryEntry(stringBPD_ParticipantEntry pair)
    {
        return new DictionaryEntry(pair.Key, pair.Value);
    }
}
}
