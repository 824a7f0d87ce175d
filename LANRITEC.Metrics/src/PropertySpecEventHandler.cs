/*
 * Declares the delegate type for events that carry property spec arguments.
 */
namespace LANRITEC.Metrics
{
	public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);
}
