/*
 * Pairs an untyped ODComponent object and its integer ShapeID with a BPObject inside an
 * IProcessModel, and also carries a persistence string and an ArrayList of rules.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Adapter 
{
	using System.Collections;
	using LANRITEC.Core;


	public interface IODComponentAdapter 
	{
		ArrayList Rules
		{
			get;
		}

		object ODComponent
		{
			get;
			set;
		}

		int ShapeID
		{
			get;
			set;
		}

		BPObject BPComponent
		{
			get;
			set;
		}


		string Persistence
		{
			get;
			set;
		}

		IProcessModel Model
		{
			get;
		}

		void PushNotifyDamaged();
		
	}
}
