using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF
{
	public class BP_Candidate : BPObject
	{
		/** Sequence number for this kind of object, used by DefaultName */
		private static int fNextSequenceNumber = 1;

		/** Use this method to get a name which is likely to be unique within the
		 *	project in which this object will be created from now on */
		public override string DefaultName()
		{
			// The counter is static and shared by every BP_Candidate in the process, so numbers
			// keep rising across projects and restart at 1 on each run. The post-increment is not
			// thread-safe, so two concurrent callers can get the same number.
			return "Candidate " + fNextSequenceNumber++;
		}

		/** Call this when object is to be copied.  If a subclass has fields that refer
		 *	to copyable objects (as opposed to simple values like strings & int's) it
		 *	should override this method in order to call CopyObject (inherited from
		 *	BPObject) for the referred-to objects.
		 *	DO NOT use Object.clone - make a constructor with argument BP_Activity y and make all
		 *	assignments explicit.
		 *	A subclass that overrides this method should call its superclass's method with
		 *	the same arguments, so the name can be adjusted accordingly here.
		 *	The order of copying is important due to cross-referencing.
		 *		this = to copy to - never referred to in this method
		 *		x = to refer to - only consulted for DefaultName, if necessary
		 *		y = to copy from - refer to this here for assignment */
		public virtual void Copy( BP_Candidate x, BP_Candidate y )
		{
			// Passes both arguments up so the base can set the name and copy the inherited state.
			// Subclass overrides must call this method.
			base.Copy( x, y );
		}

		/** Handle OPEN request depending on our BO Type */
		public override Object OnOpenRequest()
		{
			return base.OnOpenRequest();
		}

		/** Answer true because BO's can/should be deleted when user requests it
		 *  - easy to override if you don't want to do this or to do something
		 *	else instead. */
		public override Boolean DeleteFromStore()
		{
			// Always true: deleting is allowed whenever the user asks for it.
			return true;
		}

		/** Answer IconIndex used to tag this in a tree control */
		public override BPTree.TreeIconIndex IconIndex()
		{
			return BPTree.TreeIconIndex.Candidate;
		}
	}
}
