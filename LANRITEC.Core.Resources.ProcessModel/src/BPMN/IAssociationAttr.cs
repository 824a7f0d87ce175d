namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

	/// <summary>
	/// <para>
	/// This interface defines the attributes of the Association.
	/// </para>
	/// </summary>
	public interface IAssociationAttr
	{
		/// <summary>
		/// Direction uses the enum nested in BPD_Association.
		/// </summary>
		BPD_Association.AssociationDirection Direction{get;set;}
	}
}
