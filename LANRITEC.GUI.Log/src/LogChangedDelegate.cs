/*
 * Declares a void callback type that takes one integer index.
 */
namespace LANRITEC.GUI.Log
{
	delegate void LogChangedDelegate(int index);
}
