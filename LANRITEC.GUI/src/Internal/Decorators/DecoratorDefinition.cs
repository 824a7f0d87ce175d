/*
 * Holds a decorator's identifier, label, enablement expression and on/off state, and leaves it to
 * subclasses to supply the label provider and refresh it. Setting Enabled to a new value calls
 * RefreshDecorator. If that throws CoreException, the status is logged and the decorator is
 * switched off.
 */
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Internal.Decorators {
	/// <summary/>
	public abstract class DecoratorDefinition {
		protected IConfigurationElement configElement;
		protected internal bool labelProviderCreationFailed = false;
		protected bool enabled;

		private string name;
		private ActionExpression enablement;
		private bool defaultEnabled;
		private string identifier;

		/// <summary/>
		public DecoratorDefinition(string identifier, string label, ActionExpression expression, bool enabled, IConfigurationElement element) {
			this.identifier = identifier;
			this.name = label;
			this.enablement = expression;
			this.enabled = enabled;
			// Records the starting state apart from enabled, which the Enabled setter can change
			// later.
			this.defaultEnabled = enabled;
			this.configElement = element;
		}

		/// <summary/>
		public virtual string Identifier {
			get { return identifier; }
		}

		/// <summary/>
		public virtual string Name {
			get { return name; }
		}

		/// <summary/>
		public virtual bool Enabled {
			get { return enabled; }
			set {
				// Only a real change triggers a refresh, so assigning the current value does
				// nothing.
				if (enabled != value) {
					enabled = value;
					try {
						RefreshDecorator();
					} catch (CoreException e) {
						HandleCoreException(e);
					}
				}
			}
		}

		/// <summary/>
		public virtual ActionExpression Enablement {
			get { return enablement; }
		}

		/// <summary/>
		protected abstract void RefreshDecorator();

		/// <summary/>
		protected abstract IBaseLabelProvider LabelProvider {
			get;
		}

		/// <summary/>
		public abstract bool IsFull {
			get;
		}

		/// <summary/>
		protected virtual void DisposeCachedDecorator(IBaseLabelProvider disposedDecorator) {
			disposedDecorator.Dispose();
		}

		/// <summary/>
		protected virtual void HandleCoreException(CoreException exception) {
			GUIPlugin.Log(exception.Status);
			// This writes the field directly instead of going through Enabled, so no further
			// refresh runs after a failure.
			enabled = false;
		}
	}
}
