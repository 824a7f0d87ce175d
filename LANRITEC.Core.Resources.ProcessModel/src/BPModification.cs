/*
 * Records one pending change to a BPObject, pairing the object with whether it was changed,
 * removed or added.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
	/// <summary>
	/// Summary description for BPModification.
	/// </summary>
	public class BPModification
	{
	
        
        public enum ModificationKind
        {
            Change,
            Remove,
            Add
        }



        public BPModification(BPObject theObject, ModificationKind theKind)
        {
            BPObject = theObject;
            fKind = theKind;
        }

        private BPObject fBPObject = null;
        public BPObject BPObject
        {
            get { return fBPObject; }
            set { fBPObject = value; }
        }




        /// <summary>
        /// The Change initializer is always overwritten by the constructor's kind argument.
        /// </summary>
        private ModificationKind fKind = ModificationKind.Change;
        public ModificationKind Kind
        {
            get { return fKind; }
            set { fKind = value; }
        }
    }
}
