namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF
{
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
    using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;

    /// <summary>
    /// A BPD Product is a class that stores information
    /// which can be associated to the parent process.
    /// </summary>
    public class BP_Product : BPObject
    {
        /// <summary>
        /// Shared by every product in the process, so numbers keep rising across documents and
        /// reset only when the process restarts. The increment is not atomic.
        /// </summary>
        private static int fNextSequenceNumber = 1;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public BP_Product()
        {
        }

        /// <summary>
        /// Provides the default name for the product.
        /// </summary>
        /// <returns></returns>
        public override string DefaultName()
        {
            // Each call takes a new number even if the name is never used: the first call gives
            // "Product 1", the next "Product 2".
            return "Product " + fNextSequenceNumber++;
        }

        /// <summary>
        /// Renames the object.
        /// </summary>
        /// <param name="newName">The new name for the object.</param>
        /// <returns></returns>
        public override BPObject Rename(string newName)
        {
            return null;
        }
        
        /// <summary>
        /// Provides a unique ID for the product.
        /// </summary>
        /// <returns></returns>
        public override string UniqueID()
        {
            // The "P" prefix keeps product IDs apart from IDs that other BPObject types produce
            // from the same base value.
            return "P" + base.UniqueID();
        }

        /// <summary>
        /// Is this object moveable?
        /// </summary>
        /// <returns></returns>
        public override bool IsMoveable()
        {
            return true;
        }
    }
}
