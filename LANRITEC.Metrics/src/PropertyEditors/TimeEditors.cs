namespace LANRITEC.Metrics.PropertyEditors.Time
{
	using System.Drawing.Design;

	/// <summary>
	/// Editor base type under which the time metrics (TotalTime) name their editor.
	/// </summary>
	public class TotalTimeEditor : UITypeEditor
	{
	}

	/// <summary>
	/// The time metrics' editor: typed text, as the grid edits it.
	/// </summary>
	public class MetricsTypeEditor : TotalTimeEditor
	{
	}

	/// <summary>
	/// Editor base type under which WaitPerUnit names its editor.
	/// </summary>
	public class WaitPerUnitEditor : UITypeEditor
	{
	}

	/// <summary>
	/// WaitPerUnit's editor: a true/false value, as the grid edits it.
	/// </summary>
	public class CheckBoxTypeEditor : WaitPerUnitEditor
	{
	}
}
