/*
 * Walks every descendant of a parent BPObject depth-first, yielding each child before its own
 * children. A stack of child-collection enumerators holds the path from the parent down to the
 * current object. Each MoveNext either goes down into the current object's children or moves to
 * the next sibling, popping finished levels. The optional skip delegate drops a child, and because
 * a skipped child never becomes Current, its whole subtree is dropped too.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using System.Collections.Generic;


namespace LANRITEC.GUI.Editors.BPMN.FlatModel{
	public class ChildrenEnumerator: IEnumerator{

		#region Fields

		/// <summary>
		/// Root of the walk; it is never yielded itself, only its descendants are.
		/// </summary>
		protected BPObject parent;
        /// <summary>
        /// Stack of enumerators over Children collections, with the top entry positioned on
        /// Current; empty before the first MoveNext and null once the walk has ended.
        /// </summary>
        protected ArrayList enumerators;
		/// <summary>
		/// decides which childs should be enumerated and which not
		/// </summary>
		protected ChildrenEnumeratorSkipDelegate skipDelegate;
		#endregion Fields


		#region Constructors

		public ChildrenEnumerator(BPObject parent){
			this.parent = parent;

			this.enumerators = new ArrayList();
			this.skipDelegate = null;
		}
		#endregion Constructors

		#region Properties
		public virtual BPObject Parent{ 
			get{
				return this.parent;
			}
			set{
				this.parent = value;
			}
		}

		/// <summary>
		/// decides which childs should be enumerated and which not
		/// </summary>
		public virtual ChildrenEnumeratorSkipDelegate SkipDelegate {
			get{
				return this.skipDelegate;
			}
			set{
				this.skipDelegate = value;
			}
		}
		#endregion Properties

		#region Method
		/// <summary>
		/// Recreates or empties the stack so the next MoveNext starts again from the parent, even
		/// after the walk ended and the stack was set to null.
		/// </summary>
		public virtual void Reset(){
            if (this.enumerators != null)
                this.enumerators.Clear();
            else
			    this.enumerators = new ArrayList();
		}

        /// <summary>
        /// Gets the current element in the collection.
        /// </summary>
        public virtual object Current{
            get{
                if (this.enumerators == null || this.enumerators.Count==0)
                    throw new InvalidOperationException("The enumerator is on an invalid position. Use Reset() or MoveNext() to advance it to a valid position.");
                // Children enumerators yield DictionaryEntry items, so the BPObject is the entry's
                // Value at the top of the stack.
                return ((DictionaryEntry)((IEnumerator)this.enumerators[this.enumerators.Count-1]).Current).Value;
            }
        }

        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        public virtual bool MoveNext(){
            if (this.enumerators == null)
                return false;
            bool result = false;
            // An empty stack means the first call: open the parent's children and stop at the
            // first one not skipped, or end the walk if there is none.
            if (this.enumerators.Count==0){
                IEnumerator e = (IEnumerator)((BPObjectCollection)BPObjectCollection.Synchronized(this.parent.Children)).GetEnumerator();;
                result = e.MoveNext();
				if (this.skipDelegate != null)
					for (;result && this.skipDelegate(((DictionaryEntry)e.Current).Value); result = e.MoveNext());
                if (result)
                    this.enumerators.Add(e);
                else
                    this.enumerators = null;
            }else{
                // Example: A has child A1, B has none. The calls yield A, then A1 (pushed), then B
                // (A's level is exhausted and popped, and the root moves on), then false.
                while (!result && this.enumerators.Count > 0){
                    IEnumerator e = (IEnumerator)this.enumerators[this.enumerators.Count-1];
                    // Reads the object at the top of the stack before anything is pushed, so the
                    // descent starts from the element last returned.
                    BPObject child = (BPObject)this.Current;
                    IEnumerator newChildEnumerator = (IEnumerator)((BPObjectCollection)BPObjectCollection.Synchronized(child.Children)).GetEnumerator();
                    result = newChildEnumerator.MoveNext();
					if (result && this.skipDelegate != null)
						for (;result && this.skipDelegate(((DictionaryEntry)newChildEnumerator.Current).Value); result = newChildEnumerator.MoveNext());
                    if (result){ // the child has childs, too
                        this.enumerators.Add(newChildEnumerator);
                    }else{ // the child hasn't childs, try the next child
                        // Advances the top level to its next unskipped sibling, popping each level
                        // that runs out until one advances or the stack empties.
                        while (!result && this.enumerators.Count > 0){
                            result = e.MoveNext();
							if (this.skipDelegate != null)
								for (;result && this.skipDelegate(((DictionaryEntry)e.Current).Value); result = e.MoveNext());
                            if (!result){	// hasn't childs
                                this.enumerators.RemoveAt(this.enumerators.Count-1);	// so this child has been iterated, move to the next parent child
                                e = this.enumerators.Count > 0 ? (IEnumerator)this.enumerators[this.enumerators.Count-1] : null;
                            }
                        }
                    }
                }
                // An emptied stack marks the end; null makes later MoveNext calls return false
                // until Reset.
                if (this.enumerators.Count == 0)
                    this.enumerators = null;
            }
            return result;
        }
		#endregion Methods
	}
}
