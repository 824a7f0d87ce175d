using System;
using System.Collections.Generic;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// ShortNameType entry.
	/// </summary>
	public class ShortNameType : IComparable<ShortNameType>
	{
		public string Id;
		public string Label;
		public string Type;

		private static readonly ShortNameType[] EmptyShortNameList = new ShortNameType[0];

		public ShortNameType(string id, string label, string type)
			: this(id, label, type, EmptyShortNameList, EmptyShortNameList)
		{
		}

		private readonly List<ShortNameType> ancestors = null;
		private readonly List<ShortNameType> children = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id">Identifier</param>
		/// <param name="label">a short name for the article</param>
		/// <param name="type">Action Class</param>
		/// <param name="ancestors">Ancestors Types</param>
		/// <param name="children">Child Types</param>
		public ShortNameType(string id, string label, string type, ShortNameType[] ancestors, ShortNameType[] children)
		{
			this.Id = id;
			this.Label = label;
			this.Type = type;

			// Arrays are copied into private lists, so later changes to the caller's arrays do not
			// affect this entry; null is treated as empty.
			this.ancestors = new List<ShortNameType>(ancestors ?? EmptyShortNameList);
			this.children = new List<ShortNameType>(children ?? EmptyShortNameList);
		}

		/// <summary>
		/// Gets an array view of the list of ancestors.
		/// Use AddAncestor to change list.
		/// </summary>
		public ShortNameType[] Ancestors
		{
			get
			{
				// Returns a copy, so changing the array has no effect; assign the property or call
				// AddAncestor to make changes.
				return ancestors.ToArray();
			}
			set
			{
				// Clear runs before AddRange, so assigning the entry's own array still works,
				// because the getter returns a copy.
				ancestors.Clear();
				ancestors.AddRange(value);
			}
		}

		/// <summary>
		/// Gets an array view of child nodes
		/// </summary>
		public ShortNameType[] Children
		{
			get
			{
				return children.ToArray();
			}
			set
			{
				children.Clear();
				children.AddRange(value);
			}
		}

		/// <summary>
		/// Add ancestor
		/// </summary>
		/// <param name="ancestor">ShortNameType ancestor</param>
		public void AddAncestor(ShortNameType ancestor)
		{
			ancestors.Add(ancestor);
		}

		/// <summary>
		/// Add child
		/// </summary>
		/// <param name="child">ShortNameType child</param>
		public void AddChild(ShortNameType child)
		{
			children.Add(child);
		}

		public int CompareTo(ShortNameType other)
		{
			// Orders by label only; a null label throws here, and entries with the same label
			// compare as equal.
			return Label.CompareTo(other.Label);
		}
	}
}
