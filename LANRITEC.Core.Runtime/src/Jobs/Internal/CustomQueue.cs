using System;
using System.Collections;

namespace LANRITEC.Core.Runtime.Jobs.Internal 
{
	/// <summary>
	/// Custom queue that doesn't provide synchronization.
	/// </summary>
	public class CustomQueue 
	{
		/// <summary>
		/// The circular array.
		/// </summary>
		protected object[] elements;

		/// <summary>
		/// The index of the head of this queue.
		/// </summary>
		protected int head;

		/// <summary>
		/// True, if the objects should be reused. 
		/// </summary>
		protected bool reuse;
			
		/// <summary>
		/// The index of the tail of this queue.
		/// </summary>
		protected int tail;

		/// <summary>
		/// Creates a new CustomQueue with an initial size of twenty. Objects
		/// are not reused in this queue.
		/// </summary>
		public CustomQueue() : this(20, false) {}

		/// <summary>
		/// Creates a new CustomQueue with the given initial size, and specifies
		/// whether the objects in this queue should be reused (as opposed to always
		/// setting the array locations to null.
		/// </summary>
		/// <param name="size">Initial size of this queue.</param>
		/// <param name="reuse">Whether the objects in this queue should be reused.</param>
		public CustomQueue(int size, bool reuse) 
		{
			// One slot always stays empty so that head == tail can mean empty; a size of 20 holds
			// at most 19 elements before Grow.
			this.elements = new object[size];
			this.head = this.tail = 0;
			this.reuse = reuse;
		}

		/// <summary>
		/// Find the next available object in this queue.
		/// </summary>
		/// <returns>Returns null if the queue is empty, or one of the objects in
		/// the queue.</returns>
		public virtual object NextAvailableObject 
		{
			get 
			{
				// Scans from tail around to head, the slots outside the live range, and hands out
				// a leftover object kept when reuse is true, clearing its slot.
				for (int i = this.tail; i != this.head; i = Increment(i)) 
				{
					if (this.elements[i] != null) 
					{
						object o = this.elements[i];
						this.elements[i] = null;
						return o;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Checks whether this container is empty.
		/// </summary>
		/// <returns>Returns true, if it is empty, false otherwise.</returns>
		public virtual bool IsEmpty 
		{
			get { return this.tail == this.head; }
		}

		/// <summary>
		/// Adds an element to the tail of the container.
		/// </summary>
		/// <param name="element">The element to enqueue</param>
		public virtual void Enqueue(object element) 
		{
			// When the next tail would reach head the array is full in the one-slot-empty sense,
			// so it grows before storing.
			int newTail = Increment(this.tail);

			if (newTail == this.head) 
			{
				Grow();
				// After Grow, tail never sits at the last index of the larger array, so a plain +1
				// is enough here.
				newTail =this.tail + 1;
			}

			this.elements[this.tail] = element;
			this.tail = newTail;
		}

		/// <summary>
		/// Clears the container.
		/// </summary>
		public virtual void Clear() 
		{
			int i;
			// A wrapped queue has live slots from head to the end and from 0 to tail, so both
			// ranges are cleared.
			if (this.tail < this.head) 
			{
				for (i = this.head; i < this.elements.Length; i++) 
				{
					this.elements[i] = null;
				}
				for (i = 0; i < this.tail; i++) 
				{
					this.elements[i] = null;
				}
			}
			else 
			{
				for (i = this.head; i < this.tail; i++) 
				{
					this.elements[i] = null;
				}
			}

			this.tail = this.head = 0;
		}

		/// <summary>
		/// Checks whether this queue holds an element that equals the given object.
		/// </summary>
		/// <param name="o">The object to search for.</param>
		/// <returns>Returns true if found, and false otherwise.</returns>
		public virtual bool Contains(object o) 
		{
			return this[o] != null;
		}

		/// <summary>
		/// Decrements the given index for this queue.
		/// </summary>
		/// <param name="index">The index to decrement.</param>
		/// <returns>The index minus one.</returns>
		public virtual int Decrement(int index) 
		{
			// Wraps 0 to the last index, e.g. with Length 20, Decrement(0) is 19.
			return (index == 0 ? this.elements.Length : index) - 1;
		}

		/// <summary>
		/// Returns the element at the specified queue index.
		/// 
		/// <remarks> IndexOutOfBounds causes an exception</remarks>
		/// </summary>
		/// <param name="index">The index to look for.</param>
		/// <returns>The element at that index.</returns>
		public virtual object ElementAt(int index) 
		{
			return elements[index];
		}

		/// <summary>
		/// Returns an enumeration of the elements in this queue.
		/// </summary>
		public virtual IEnumerator Elements 
		{
			get 
			{
				if (IsEmpty) 
					return new ArrayList(0).GetEnumerator();
				else if (this.head <= this.tail) 
					return new ArrayList(this.elements).GetRange(this.head, this.tail - this.head).GetEnumerator();
				// Wrapped case: copy head..end, then 0..tail, into one array in queue order. With
				// Length 10, head 8, tail 2, Count is 4 and toCopy is 2.
				object[] tmpArray = new object[Count];
				int toCopy = this.elements.Length - this.head;
				Array.Copy(this.elements, this.head, tmpArray, 0, toCopy);
				Array.Copy(this.elements, 0, tmpArray, toCopy, this.tail);
				return new ArrayList(tmpArray).GetEnumerator();
			}
		}

		/// <summary>
		/// Returns the first element that equals the given object.
		/// </summary>
		/// <param name="o">The object to search for.</param>
		/// <returns>Returns the element if found, and null otherwise.</returns>
		virtual public object this[object o] 
		{
			get 
			{
				for (int i = this.head; i != this.tail; i = Increment(i)) 
				{
					// Calls Equals on the stored element, so live slots are expected to be
					// non-null.
					if (this.elements[i].Equals(o))
						return this.elements[i];
				}
				return null;
			}
		}

		/// <summary>
		/// Finds and removes the given object in this queue, if it exists.
		/// </summary>
		/// <param name="o">The object to remove.</param>
		/// <returns>True if the object was found in this queue, false otherwise.</returns>
		public virtual bool Remove(object o) 
		{
			int current;

			// Lookup the object to remove
			for (current = this.head; current != this.tail && !(this.elements[current].Equals(o)); current = Increment(current))
				;

			// Didn't find it, quick abort
			if (current == this.tail) return false;

			object currentElement = this.elements[current];

			// Move all objects after the to remove object down by one
			for (int next = -1; current != this.tail; current = next) 
			{
				next = Increment(current);
				if (next != this.tail)
					this.elements[current] = this.elements[next];
			}

			// Update state
			this.tail = Decrement(this.tail);
			// The freed last slot keeps the removed object only when reuse is true.
			this.elements[this.tail] = this.reuse ? currentElement : null;

			return true; // removed it
		}

		/// <summary>
		/// Grows the queue array to new size.
		/// </summary>
		internal virtual void Grow() 
		{
			// Grows by half, e.g. 20 becomes 30; a size below 2 gives the same length.
			int newSize = (int)(this.elements.Length * 1.5);
			object[] newElements = new object[newSize];
			if (this.tail >= this.head) 
			{
				Array.Copy(this.elements, this.head, newElements, this.head, Count);
			} 
			else /* rotated */		
			{
				// In the rotated case the head segment moves to the end of the new array so the
				// gap opens between tail and head. With Length 20 to 30 and head 15, the five head
				// elements move to start at 25.
				int wrapSize = newSize - (this.elements.Length - this.head);
				Array.Copy(this.elements, 0, newElements, 0, this.tail + 1);	
				Array.Copy(this.elements, this.head, newElements, wrapSize, newSize - wrapSize);
				this.head = wrapSize;
			}
			this.elements = newElements;
		}
		
		/// <summary>
		/// Increments the given index for this queue.
		/// </summary>
		/// <param name="index">The index to increment.</param>
		/// <returns>The index plus one.</returns>
		public virtual int Increment(int index) 
		{	
			return index == this.elements.Length-1 ? 0 : index + 1;
		}
		
		/// <summary>
		/// Returns the index in the underlying circular array of the
		/// first occurrence of the object.
		/// </summary>
		/// <param name="target">The target to locate.</param>
		/// <returns>The index of the target, -1 if it is not found.</returns>
		public virtual int IndexOf(object target) 
		{
			// Scans the live range only, splitting it in two when it wraps past the array end.
			if (this.tail >= this.head) 
			{
				for(int i = this.head; i < this.tail; i++)
					if (target.Equals(this.elements[i]))
						return i;
			}
			else 
			{ 
				for (int i = this.head; i < this.elements.Length; i++)
					if (target.Equals(this.elements[i]))
						return i;
				for (int i = 0; i < tail; i++)
					if (target.Equals(this.elements[i]))
						return i;
			}
			return -1;
		}
		
		/// <summary>
		/// Returns the head.
		/// </summary>
		/// <returns>The head of the queue.</returns>
		public virtual object Peek() 
		{
			// Reads the head slot without checking IsEmpty.
			return this.elements[this.head];
		}

		/// <summary>
		/// Returns the tail of the queue without removing it.
		/// </summary>
		/// <returns>Returns the tail of the queue.</returns>
		public virtual object PeekTail() 
		{
			// Reads the slot just before tail, the most recently enqueued element.
			return this.elements[Decrement(this.tail)];
		}

		/// <summary>
		/// Returns and removes the head of the queue
		/// </summary>
		/// <returns>The head of the queue, or null if the queue is empty.</returns>
		public virtual object Dequeue() 
		{
			if (IsEmpty)
				return null;
			object headObject = Peek();
			if (!this.reuse)
				this.elements[this.head] = null;

			this.head = Increment(this.head);
			return headObject;
		}

		/// <summary>
		/// Returns and removes the tail of this queue.
		/// </summary>
		/// <returns>The tail of this queue.</returns>
		public virtual Object RemoveTail() 
		{
			// Unlike Dequeue there is no empty check, so tail would wrap backwards past head.
			Object tailObject = PeekTail();
			this.tail = Decrement(this.tail);
			if (!this.reuse) 
				this.elements[this.tail] = null;
			return tailObject;
		}
		
		/// <summary>
		/// Resets this queue. Does not check elements of the array, so if they were not
		/// released properly they are lost.
		/// </summary>
		public virtual void Reset() 
		{
			this.tail = this.head = 0;
		}

		/// <summary>
		/// Returns the number of objects in this queue.
		/// </summary>
		/// <returns>Returns the number of objects in this queue.</returns>
		public virtual int Count 
		{
			get 
			{
				// In the wrapped case, with Length 10, head 8 and tail 2, Count is 10 - 8 + 2 = 4.
				return this.tail >= this.head ? this.tail - this.head : elements.Length - this.head + this.tail;
			}
		}

		/// <summary>
		/// Returns the string representation of this pool.
		/// </summary>
		/// <returns>String of the form [a, b, c]</returns>
		public override string ToString() 
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("[");
			if (!IsEmpty) 
			{
				IEnumerator enumer = Elements;
				bool first = true;
				while (enumer.MoveNext()) 
				{
					if (!first)
						sb.Append(", ");
					sb.Append(enumer.Current);
					first = false;
				}
			}

			sb.Append("]");
			return sb.ToString();
		}
	}
}
