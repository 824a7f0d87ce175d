namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	/// <summary>
	/// <para>
	/// This interface defines the attributes of the graphical object.
	/// </para>
	/// </summary>
	public interface IGraphicalObjectAttr
	{
		/// <summary>
		/// Id is a settable string, so uniqueness is not enforced here.
		/// </summary>
		string Id {get;set;}

		/// <summary>
		/// Categories is a string array; setting it replaces the whole array.
		/// </summary>
		string[] Categories
		{
			get;
			set;
		}

		string Documentation
		{
			get;
			set;
		}
	}
}
