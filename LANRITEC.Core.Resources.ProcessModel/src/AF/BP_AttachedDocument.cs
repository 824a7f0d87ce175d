/*
 * Tree node for an attached document: it shows the attachment icon, names new instances from a
 * class-wide counter, and passes opening and moving to BPObject unchanged.
 */
using System;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF
{
	/// <summary>
	/// Summary description for BP_AttachedDocument.
	/// </summary>
	public class BP_AttachedDocument : BPObject
	{
		private static int fNextSequenceNumber = 1;

		/// <summary>
		/// Each call uses up one counter value, so successive defaults read "Attachment 1",
		/// "Attachment 2", and so on.
		/// </summary>
		public override string DefaultName() {
			return "Attachment "+ fNextSequenceNumber++;
		}
		public override Object OnOpenRequest() {
			return base.OnOpenRequest ();
		}

		public override bool Move(BPObject FromParentObject,BPObject ToParentObject) {
			return base.Move( FromParentObject , ToParentObject );
		}

		public override BPTree.TreeIconIndex IconIndex() {return BPTree.TreeIconIndex.Attachment; }
        
		public BP_AttachedDocument() {
		}
	}
}
