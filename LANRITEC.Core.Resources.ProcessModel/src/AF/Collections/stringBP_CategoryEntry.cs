/*
 * A serializable struct that pairs a string key with a BP_Category value. Implicit conversions to
 * and from the non-generic DictionaryEntry let typed code consume Hashtable-style entries and hand
 * them back.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

using LANRITEC.Core.Runtime;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections {
  [Serializable]
  public struct stringBP_CategoryEntry {
    private string _key;
    private BP_Category _value;

    public stringBP_CategoryEntry(string key, BP_Category value) {
      _key = key;
      _value = value;
    }

    public string Key {
      get { return _key; }
      set { _key = value; }
    }

    public BP_Category Value {
      get { return _value; }
      set { _value = value; }
    }

    public static implicit operator stringBP_CategoryEntry(DictionaryEntry entry) {
      stringBP_CategoryEntry res;
      res = new stringBP_CategoryEntry();
      // A null key or value in the incoming entry leaves that field at its default of null. A
      // non-null one of another type throws InvalidCastException from the cast.
      if (entry.Key != null) res.Key = (string)entry.Key;
      if (entry.Value != null) res.Value = (BP_Category)entry.Value;
      return res;
    }

    public static implicit operator DictionaryEntry(stringBP_CategoryEntry pair) {
      return new DictionaryEntry(pair.Key, pair.Value);
    }

  }
}
