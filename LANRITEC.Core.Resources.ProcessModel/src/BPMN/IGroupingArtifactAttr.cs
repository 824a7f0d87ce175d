namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	/// <summary>
	/// <para>
	/// This interface defines the attributes of the grouping object.
	/// </para>
	/// </summary>
	public interface IGroupingArtifactAttr
	{
		/// <summary>
		/// A group has only a settable name here.
		/// </summary>
		string Name{get;set;}
	}
}
