/*
 * Wraps another ChildrenEnumerator and passes on only the elements the skip delegate does not
 * reject. Unlike the base class's own skipping, a rejected element's descendants are still
 * visited, since the wrapped enumerator keeps walking below it.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.GUI.Editors.BPMN.FlatModel{
	public class FilterEnumerator: ChildrenEnumerator{

		#region Fields
		protected ChildrenEnumerator child;
		#endregion Fields


		#region Constructors

		public FilterEnumerator(ChildrenEnumerator child)
			:this(child, null){ }

		/// <summary>
		/// The wrapped enumerator must not be null, because its Parent is read here.
		/// </summary>
		public FilterEnumerator(ChildrenEnumerator child, ChildrenEnumeratorSkipDelegate skipDelegate)
            :base(child.Parent){
			this.child = child;
			this.skipDelegate = skipDelegate;
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Only the wrapped enumerator holds traversal state, so resetting it restarts the walk.
		/// </summary>
		public override void Reset(){
            this.child.Reset();
		}

        /// <summary>
        /// Gets the current element in the collection.
        /// </summary>
        public override object Current{
            get{
                return this.child.Current;
            }
        }

        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        public override bool MoveNext(){
			bool result = this.child.MoveNext();
			// Keeps advancing the wrapped enumerator past rejected elements; with no delegate
			// every element is passed through.
			if (this.skipDelegate != null)
				for (;result && this.skipDelegate(this.child.Current); result = this.child.MoveNext());
            return result;
		}
		#endregion Methods
	}
}
