namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	/// <summary>
	/// <para>
	/// This interface defines the attributes of the Annotation artifact.
	/// </para>
	/// </summary>
	public interface IAnnotationArtifactAttr
	{
		/// <summary>
		/// Text and Template are both settable strings.
		/// </summary>
		string Text{get;set;}
		string Template{get;set;}
	}
}
