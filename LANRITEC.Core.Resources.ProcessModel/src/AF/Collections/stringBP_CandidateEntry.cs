using System;
using System.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	#region stringBP_CandidateEntry
	/// <summary>
	/// Key/value entry of a dictionary of candidates keyed by string.
	/// </summary>
	[Serializable]
	public struct stringBP_CandidateEntry
	{
		#region private members
		private string _key;
		private BP_Candidate _value;
		#endregion

		/// <summary>
		///		<p>Constructor that sets the key and value for the struct.</p>
		/// </summary>
		public stringBP_CandidateEntry( string key, BP_Candidate value )
		{
			_key = key;
			_value = value;
		}

		/// <summary>
		///		<p>Gets or sets the key of the entry.</p>
		/// </summary>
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

		/// <summary>
		///		<p>Gets or sets the value of the entry.</p>
		/// </summary>
		public BP_Candidate Value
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

		///<summary>
		///<p>Converts a <see cref="System.Collections.DictionaryEntry"/> to the struct.</p>
		///</summary>
		public static implicit operator stringBP_CandidateEntry( DictionaryEntry entry )
		{
			// A null key or value leaves that field null. A non-null entry of the wrong type
			// throws InvalidCastException.
			stringBP_CandidateEntry BP_CandidateEntry;
			BP_CandidateEntry = new stringBP_CandidateEntry();
			if ( entry.Key != null )
				BP_CandidateEntry.Key = (string)(entry.Key);

			if ( entry.Value != null )
				BP_CandidateEntry.Value = (BP_Candidate)(entry.Value);

			return BP_CandidateEntry;
		}

		///<summary>
		///<p>Converts the struct back to a <see cref="DictionaryEntry"/>.</p>
		///</summary>
		public static implicit operator DictionaryEntry( stringBP_CandidateEntry pair )
		{
			// Key and value are passed through unchecked, so nulls are kept.
			return new DictionaryEntry( pair.Key, pair.Value );
		}
	}
	#endregion
}
