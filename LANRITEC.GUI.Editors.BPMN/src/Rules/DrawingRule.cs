using System.Drawing.Drawing2D;
using System.Collections;

using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Editors;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;


namespace LANRITEC.GUI.Editors.BPMN.Rules
{
	/// <summary>
	/// Regla base de dibujo que delega la validacion segun el momento del dibujo.
	/// </summary>
	public class DrawingRule : IRule
	{
		/// <summary>
		/// Valida la regla de acuerdo al momento indicado en el contexto.
		/// </summary>
		/// <param name="context">Contexto del dibujo.</param>
		public virtual IStatus Accept(Hashtable context) {
			IStatus status = Status.OK_STATUS;
			// Each drawing stage is sent to its own hook. The combined Before|During value and any
			// unlisted moment do nothing and return OK.
			switch (DrawingRuleContext.GetMoment(context)) {
				case Moment.Before:
					status = AcceptBefore(context);
					break;
				case Moment.During:
					status = AcceptDuring(context);
					break;
				case Moment.After:
					status = AcceptAfter(context);
					break;
				case Moment.Cancel:
					// Cancel takes no context; subclasses override CleanOnCancel to undo any state
					// built up in the earlier stages.
					status = CleanOnCancel();
					break;
				case Moment.Before | Moment.During:
					break;
			}
			return status;
		}

		/// <summary>
		/// Acciones a tomar durante la validacion de una regla en un 
		/// momento determinado que esta antes de que ocurra el dibujo.
		/// </summary>
		/// <param name="context">Contexto que se utiliza, en el que se encuentran los 
		/// valores actuales (Current Values) del objeto a utilizar en la regla, 
		/// ademas del momento en el que esta dandose la ocurrencia del dibujo.</param>
		public virtual IStatus AcceptBefore(Hashtable context) {
			// The default accepts every stage, so subclasses override only the moments they need
			// to validate.
			return Status.OK_STATUS;
		}

		/// <summary>
		/// Acciones a tomar durante la validacion de una regla en un 
		/// momento determinado que esta durante la ocurrencia del dibujo.
		/// </summary>
		/// <param name="context">Contexto que se utiliza, en el que se encuentran los 
		/// valores actuales (Current Values) del objeto a utilizar en la regla, 
		/// ademas del momento en el que esta dandose la ocurrencia del dibujo.</param>
		public virtual IStatus AcceptDuring(Hashtable context) {
			return Status.OK_STATUS;
		}

		/// <summary>
		/// Acciones a tomar durante la validacion de una regla en un 
		/// momento determinado que esta despues de que ocurra el dibujo.
		/// </summary>
		/// <param name="context">Contexto que se utiliza, en el que se encuentran los 
		/// valores actuales (Current Values) del objeto a utilizar en la regla, 
		/// ademas del momento en el que esta dandose la ocurrencia del dibujo.</param>
		public virtual IStatus AcceptAfter(Hashtable context) {
			return Status.OK_STATUS;
		}

		public virtual IStatus CleanOnCancel(){
			return Status.OK_STATUS;
		}
	}
}
