namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

	/// <summary>
	/// <para>
	/// This interface defines the attributes of the artifact object.
	/// </para>
	/// </summary>
	public interface IArtifactObjectAttr
	{
		/// <summary>
		/// ArtifactType is read-only, fixed for the object.
		/// </summary>
		BPD_Artifact.ArtifactKind ArtifactType{get;}
		/// <summary>
		/// Pool and Lanes are get-only.
		/// </summary>
		BPD_Pool Pool{get;}
		BPD_GroupingCollection Lanes{get;}
	}
}
