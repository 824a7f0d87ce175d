/*
 * Maps each key to an ArrayList holding every value added under it, so one key can carry several
 * values. Add creates the list on first use and appends after that, and Get_List returns that same
 * list object, not a copy.
 */
using System;
using System.Collections;
namespace LANRITEC.Util.DynamicUI
{
	public class Hashlist
	{
		Hashtable hashtable;
		public Hashlist()
		{
			hashtable = new Hashtable();
		}
		/// <summary>
		/// Adding under an existing key appends, e.g. Add("a",1) then Add("a",2) makes
		/// Get_List("a") return [1,2]; a null key makes the Hashtable throw.
		/// </summary>
		public void Add(object key, object value)
		{
			ArrayList valueList;
			if (this.hashtable.Contains(key))
			{
				valueList = this.hashtable[key] as ArrayList;
				valueList.Add(value);
			}
			else
			{
				valueList = new ArrayList();
				valueList.Add(value);
				this.hashtable.Add(key, valueList);
			}
		}
		public void Clear()
		{
			this.hashtable.Clear();
		}
		public ICollection Keys
		{
			get
			{
				return this.hashtable.Keys;
			}
		}
		public bool Contains(object key)
		{
			return this.hashtable.Contains(key);
		}
		/// <summary>
		/// Each entry is a key's ArrayList, not one of the values passed to Add.
		/// </summary>
		public ICollection Values
		{
			get
			{
				return this.hashtable.Values;
			}
		}
		/// <summary>
		/// Returns null for a key never added, because the Hashtable indexer yields null for a
		/// missing key.
		/// </summary>
		public ArrayList Get_List(object key)
		{
			return this.hashtable[key] as ArrayList;
		}
	}
}
