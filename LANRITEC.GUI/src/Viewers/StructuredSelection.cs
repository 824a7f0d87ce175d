/*
 * Holds the selected objects in one array, where a null array (the parameterless constructor and
 * Empty) and a zero-length array both count as empty. Constructors copy their input into that
 * array, and the accessors below return copies or null rather than the array itself. Instance
 * equality compares elements in order, and the static Equals lets null stand for any empty
 * selection.
 */
using LANRITEC.GUI;
using LANRITEC.GUI.Viewers;
using System;
namespace LANRITEC.GUI.Viewers {
	using System;
	using System.Diagnostics;
	using System.Collections;
	public class StructuredSelection:IStructuredSelection {
		public StructuredSelection() {
		}

		/// <summary>
		/// The input is copied, so later changes to the caller's array leave the selection alone; a
		/// null array throws when its Length is read.
		/// </summary>
		public StructuredSelection(object[] elements) {
			this.elements = new object[elements.Length];
			Array.Copy(elements, 0, this.elements, 0, elements.Length);
		}

		public StructuredSelection(object element) {
			System.Diagnostics.Debug.Assert(element != null);
			elements = new object[] { element };
		}

		public StructuredSelection(ArrayList elements) {
			System.Diagnostics.Debug.Assert(elements != null);
			this.elements = elements.ToArray();
		}
		/// <summary>
		/// Two empty selections are equal whether their arrays are null or zero-length. Otherwise
		/// lengths must match and elements are compared pairwise in order, so [a, b] differs from
		/// [b, a].
		/// </summary>
		public override bool Equals(object o) {
			if(this == o) {
				return true;
			}
			if(!(o is StructuredSelection)) {
				return false;
			}
			StructuredSelection other = (StructuredSelection)o;
			if(IsEmpty) {
				return other.IsEmpty;
			} else {
				if(other.IsEmpty) {
					return false;
				}
				int length = elements.Length;
				if(length != other.elements.Length) {
					return false;
				}
				for(int i = 0;i < length;i++) {
					if(!elements[i].Equals(other.elements[i])) {
						return false;
					}
				}
				return true;
			}
		}
		/**
* Returns whether the given selections are equal.
*
* @param s1 one structured selection to compare, or <code>null</code>
* @param s2 another structured selection to compare, or <code>null</code>
* @return <code>true</code> if the selection are equal,
*   and <code>false</code> otherwise
*/
		public static bool Equals(ISelection s1, ISelection s2) {
			// With s1 null and s2 an empty selection the result is true; with both non-null, s1's
			// own Equals decides.
			bool retVal = false;
			if(s1 == null) {
				retVal = s2 == null || s2.IsEmpty;
			} else {
				if(s2 == null) retVal = s1.IsEmpty;
				else retVal = s1.Equals(s2);
			}
			return retVal;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public override string ToString() {
			return IsEmpty ? "<empty_selection>" : ToArrayList().ToString();
		}

		public static readonly StructuredSelection Empty = new StructuredSelection();

		private object[] elements;

		/// <summary>
		/// An empty selection gives null here rather than an empty enumerator, so callers must
		/// check before iterating.
		/// </summary>
		public System.Collections.IEnumerator Enumerator {
			get {
				return IsEmpty ? null : elements.GetEnumerator();
			}
		}

		public virtual object FirstElement {
			get {
				return IsEmpty ? null : elements[0];
			}
		}

		public int Count {
			get {
				return elements == null ? 0 : elements.Length;
			}
		}

		public bool IsEmpty {
			get {
				return elements == null || elements.Length == 0;
			}
		}

		/// <summary>
		/// Always a new array: zero-length when empty, otherwise a copy of the elements.
		/// </summary>
		public object[] ToArray() {
			if(IsEmpty)
				return new object[0];
			object[] retVal = new object[elements.Length];
			elements.CopyTo(retVal, 0);
			return retVal;
		}

		public ArrayList ToArrayList() {
			ArrayList retVal = new ArrayList();
			if(!IsEmpty)
				retVal.AddRange(elements);
			return retVal;
		}
	}
}
