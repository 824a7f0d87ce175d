/*
 * Defines a metric node in the process tree. Its default names are numbered from one counter that
 * every metric shares, and it hands opening and moving to the base object.
 */
using System;
using System.Xml.Serialization;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF
{
	[Serializable()]
		public class BP_Metric:BPObject
	{
		private static int fNextSequenceNumber=1;
		#region BPObject Events
		public override string DefaultName()
		{
			return("Metric "+fNextSequenceNumber++);
		}
		public override object OnOpenRequest()
		{
			return base.OnOpenRequest();
		}
		public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
		{
			return base.Move(FromParentObject, ToParentObject);
		}
		#endregion
		public BP_Metric()
		{
		}
	}
}
