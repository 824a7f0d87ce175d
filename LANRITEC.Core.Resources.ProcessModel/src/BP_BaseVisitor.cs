using System;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
	/// <summary>
	/// The base of every visitor. A visitor takes part for a type T by implementing BP_Visitor&lt;T&gt;;
	/// BPObject.Accept dispatches to that interface.
	/// </summary>
	public abstract class BP_BaseVisitor
	{
	}
}
