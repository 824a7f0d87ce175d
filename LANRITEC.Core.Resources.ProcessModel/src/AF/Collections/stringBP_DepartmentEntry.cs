/*
 * Pairs a string key with a BP_Department and converts implicitly to and from
 * System.Collections.DictionaryEntry, so typed entries can pass through code that works with
 * non-generic dictionaries. Converting from a DictionaryEntry casts each part to its typed field;
 * converting back wraps the key and value in a new DictionaryEntry.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
    /// <summary>
    /// A key/value pair of a string key and a BP_Department
    /// </summary>
    [Serializable]	
    public struct stringBP_DepartmentEntry
	{
		private string   _key;
		private BP_Department _value;

		//--------------------------------------------------
		public stringBP_DepartmentEntry( string key , BP_Department value )
		{
			_key = key;
			_value = value;
		}
		//--------------------------------------------------
		public string Key
		{
			get{ return _key; }
			set{ _key = value; }
		}
		//--------------------------------------------------
		public BP_Department Value
		{
			get{ return _value; }
			set{ _value = value; }
		}
		//--------------------------------------------------
		public static implicit operator stringBP_DepartmentEntry( System.Collections.DictionaryEntry entry )
		{
			stringBP_DepartmentEntry dictionaryEntry = new stringBP_DepartmentEntry();

			// A null key or value is skipped, which leaves that field at its default of null; a
			// non-null part of any other type makes the cast throw InvalidCastException.
			if( entry.Key != null )
				dictionaryEntry.Key = (string)entry.Key;

			if( entry.Value != null )
				dictionaryEntry.Value = (BP_Department)entry.Value;

			return dictionaryEntry;
		}
		//--------------------------------------------------
		public static implicit operator System.Collections.DictionaryEntry( stringBP_DepartmentEntry pair )
		{
			// Round trip: an entry with key "a" and a department converts to a DictionaryEntry
			// holding the same key and department reference.
			return new System.Collections.DictionaryEntry( pair.Key, pair.Value );
		}
	}//end of struct stringBP_DepartmentEntry
}
