/*
 * Pairs a string key with a BPD_Gate value as a serializable struct and converts implicitly to and
 * from a non-generic DictionaryEntry, so entries of an untyped dictionary can be read and written
 * as typed pairs.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections
{
	using System;
	using System.Collections;
	using System.Security.Permissions;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
	

    /*
     * BPObjects.BPMN.BPMN_Collections.BPD_Collections.cs
     * 
     * BPD_Class {stringBPD_GateEntry}
	 * 
	*/ 

	#region enumarators

	[Serializable]
	public struct  stringBPD_GateEntry
	{
		string   	_key;
		Gateway.BPD_Gate  _value;

		public stringBPD_GateEntry(string key, Gateway.BPD_Gate value)
		{
			this._key = key;
			this._value = value;
		}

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

		public BPD_Gate Value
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

		public static implicit operator stringBPD_GateEntry (  DictionaryEntry entry )
		{
			stringBPD_GateEntry typedEntry = new stringBPD_GateEntry(); 

			// A null key or value is skipped and left at its default, so a null DictionaryEntry
			// member gives a null member here; a non-null member of the wrong type throws
			// InvalidCastException from the cast.
			if ( entry.Key != null ) typedEntry.Key = (string) entry.Key;
			if ( entry.Value != null ) typedEntry.Value = (BPD_Gate) entry.Value;
			return typedEntry;
		}

		public static implicit operator DictionaryEntry(  stringBPD_GateEntry pair )
		{
			return new DictionaryEntry( pair.Key, pair.Value );
		}
	}

    
    #endregion

} // end namespace
