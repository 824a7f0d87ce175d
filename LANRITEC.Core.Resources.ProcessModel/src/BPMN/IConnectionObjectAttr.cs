namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	/// <summary>
	/// <para>
	/// This interface defines the attributes of the connection object.
	/// </para>
	/// </summary>
	public interface IConnectionObjectAttr
	{
		string Name{get;set;}
		/// <summary>
		/// Source and Target are typed as BPD_Base, so any base element can be an end of the
		/// connection.
		/// </summary>
		BPD_Base Source{get;set;}
		BPD_Base Target{get;set;}
	}
}
