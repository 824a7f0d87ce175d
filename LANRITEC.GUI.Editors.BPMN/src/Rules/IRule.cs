/*
 * Rule evaluated against a keyed context that reports a status, with cleanup on cancel.
 */
using System.Collections;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI.Editors.BPMN.Rules
{
	public interface IRule
	{
		IStatus Accept( Hashtable context );

		IStatus CleanOnCancel();
	}
}
