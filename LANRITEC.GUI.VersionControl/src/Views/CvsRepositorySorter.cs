using LANRITEC.Core.VersionControl.Model;
using LANRITEC.GUI.Viewers;
using System.Collections;

namespace LANRITEC.GUI.VersionControl.Views
{
	/// <summary>
	/// 
	/// </summary>
	internal class CvsRepositorySorter : ViewerSorter
	{
		/// <summary>
		/// 
		/// </summary>
		public static Hashtable hash = null;
		/// <summary>
		/// 
		/// </summary>
		public static int MaxValue = 1000;

		/// <summary>
		/// 
		/// </summary>
		static CvsRepositorySorter()
		{
			// Built once per process. The values set the order of types in the repository tree.
			hash = new Hashtable();
			// sorting method
			hash[typeof(CvsRemoteFolder)] = 1;
			// Folders (1) sort before files (2), and any other type gets MaxValue (1000) and sorts
			// last.
			hash[typeof(CvsRemoteFile)] = 2;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static int GetTreeIndex( object obj )
		{
			// if is null
			if( null == obj ) return MaxValue;
			// get index list
			object index = hash[obj.GetType()];
			// return
			return null == index ? MaxValue : ( int )index;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="viewer"></param>
		/// <param name="element1"></param>
		/// <param name="element2"></param>
		/// <returns></returns>
		public override int Compare( Viewer viewer, object element1, object element2 )
		{
			// get index
			int ind = GetTreeIndex(element1)-GetTreeIndex(element2);
			// The index difference is small, so subtracting cannot overflow. For example, folder
			// against file gives 1 - 2 = -1. Elements of the same rank fall back to the base
			// comparison.
			return 0 == ind ? base.Compare (viewer, element1, element2) : ind;
		}
	}
}
