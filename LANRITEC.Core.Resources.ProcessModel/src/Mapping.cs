using System;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{

	// Maps a BP Object in an import file to a new cloned BP object created for import
	public class Mapping
	{
		/// <summary>
		/// original is the object read from the import file; cloned is its copy created in the
		/// target tree.
		/// </summary>
		public BPObject original;
		public BPObject cloned;

		public Mapping()
		{
			original = null;
			cloned = null;
		}
		
		public Mapping(BPObject orig, BPObject clone)
		{
			original = orig;
			cloned = clone;
		}
	}

}
