using System.Xml.Serialization;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF
{
	/// <summary>
	/// Summary description for BP_Model.
	/// </summary>
	public class BP_Model : BPObject
	{

		/// <summary>
		/// Shared by all models, so default names keep counting across trees for the life of the
		/// process.
		/// </summary>
		static int fNextSequenceNumber = 1;

		/// <summary>
		/// BPObject
		/// </summary>
		public override string DefaultName()
		{
			// Each call consumes a number, e.g. "Model 1" then "Model 2", even if the name is
			// discarded.
			return "Model "+fNextSequenceNumber++;
		}


		/// <summary>
		/// BPObject
		/// </summary>
		public override bool IsMoveable()
		{
			// A model cannot be moved to another parent.
			return false;
		}

		/// <summary>
		/// BPObject
		/// </summary>
		public override bool IsCopyable()
		{
			return true;
		}

		/// <summary>
		/// BPObject
		/// </summary>
		public override object OnOpenRequest()
		{
			return base.OnOpenRequest();
		}


		/// <summary>
		/// BPObject
		/// </summary>
		public override bool DeleteFromStore()
		{
			// Reports success without touching any storage.
			return true;
		}

		/// <summary>
		/// BPObject
		/// </summary>
		public override BPTree.TreeIconIndex IconIndex()
		{
			return BPTree.TreeIconIndex.Model;
		}


		/// <summary>
		/// Constructor
		/// </summary>
		public BP_Model(
			)
		{
		}
	}
}
