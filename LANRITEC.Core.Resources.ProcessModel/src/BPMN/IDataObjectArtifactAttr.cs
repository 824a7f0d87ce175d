namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
	
	/// <summary>
	/// <para>
	/// This interface defines the attributes of the data object artifact.
	/// </para>
	/// </summary>
	public interface IDataObjectArtifactAttr
	{
		/// <summary>
		/// State is free text; Properties can only be read.
		/// </summary>
		string State{get;set;}
		BPD_PropertyCollection Properties{get;}
		/// <summary>
		/// These two flags mark input needed at start and output made at completion.
		/// </summary>
		bool RequiredForStart{get;set;}
		bool ProducedAtCompletion{get;set;}
	}
}
