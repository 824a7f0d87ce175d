/*
 * Base of every workspace node: it keeps the parent link, finds the workspace by walking up the
 * parents, stores persistable string properties in a holder made on first write, and raises
 * PropertyChanged for subclasses.
 */
using System;
using System.ComponentModel;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.Impl.Workspace
{
	/// <summary>
	/// Base of the workspace's nodes: session and persistent properties, the parent link and the
	/// PropertyChanged event.
	/// </summary>
	public abstract class WorkspaceNode : PropertiesPlatformObject, IWorkspaceNode
	{
		private IWorkspaceNode parent;
		/// <summary>
		/// Null until the first SetPersistableProperty, so reads on a node that never set one
		/// return null.
		/// </summary>
		private PersistablePropertiesHolderImpl persistableProperties = null;

		protected WorkspaceNode(IWorkspaceNode parent)
		{
			this.parent = parent;
		}

		#region IWorkspaceNode

		[Browsable(false)]
		public abstract string URI { get; }

		public abstract string Name { get; set; }

		[Browsable(false)]
		public virtual IWorkspaceNode Parent
		{
			get { return parent; }
		}

		[Browsable(false)]
		public virtual IWorkspace Workspace
		{
			// Asked of the parent recursively; a node without a parent gives null.
			get { return parent == null ? null : parent.Workspace; }
		}

		[Browsable(false)]
		public virtual ResourceFlags Flags
		{
			get { return ResourceFlags.None; }
		}

		public event PropertyChangedHandler PropertyChanged;

		public string GetPersistableProperty(string propertyName)
		{
			return persistableProperties == null ? null : persistableProperties.GetPersistableProperty(propertyName);
		}

		public void SetPersistableProperty(string propertyName, string value)
		{
			if (persistableProperties == null)
				persistableProperties = new PersistablePropertiesHolderImpl();
			persistableProperties.SetPersistableProperty(propertyName, value);
		}

		#endregion

		/// <summary>
		/// Reassigned when a folder takes the node through AddChild.
		/// </summary>
		internal void SetParent(IWorkspaceNode parent)
		{
			this.parent = parent;
		}

		protected virtual void OnPropertyChanged(string name, object oldValue, object newValue)
		{
			// Read into a local so a handler removed between the check and the call cannot cause a
			// call on null.
			PropertyChangedHandler handler = PropertyChanged;
			if (handler == null)
				return;
			IStatus status = EventInvocationHelper<PropertyChangedHandler>.Invoke<object, PropertyChangedArgs>(handler, this, new PropertyChangedArgs(name, oldValue, newValue));
			// A failing status from the handlers is logged, and the code that changed the property
			// gets no error back.
			if (!status.IsOK)
				ResourcesPlugin.Instance.Log(status);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
