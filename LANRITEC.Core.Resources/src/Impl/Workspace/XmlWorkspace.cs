using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.Impl.Workspace
{
	/// <summary>
	/// The workspace: the list of projects, kept in an XML file of the plug-in's state folder
	/// (<c>&lt;workspace&gt;&lt;project uri="..." open="true|false"/&gt;...&lt;/workspace&gt;</c>), and the
	/// change queue that turns additions, modifications and removals into events.
	/// </summary>
	public class XmlWorkspace : WorkspaceNode, IWorkspace
	{
		public const string XmlElemWorkspace = "workspace";
		public const string XmlElemProject = "project";
		public const string XmlAttrUri = "uri";
		public const string XmlAttrOpen = "open";

		private enum Change { Addition, Modification, Removal }

		private string uri;
		private List<XmlProject> projects = new List<XmlProject>();
		private List<KeyValuePair<Change, IWorkspaceNode>> queue = new List<KeyValuePair<Change, IWorkspaceNode>>();

		public XmlWorkspace(string uri) : base(null)
		{
			this.uri = uri;
		}

		#region Properties

		/// <summary>
		/// The location of the workspace file.
		/// </summary>
		public override string URI
		{
			get { return uri; }
		}

		public override string Name
		{
			get { return ResourcesPlugin.Message.GetString("Workspace.Name"); }
			set { }
		}

		[Browsable(false)]
		public override IWorkspace Workspace
		{
			get { return this; }
		}

		[Browsable(false)]
		public IProject[] Projects
		{
			get { return projects.ConvertAll(p => (IProject)p).ToArray(); }
		}

		#endregion

		#region Load and save

		/// <summary>
		/// Reads the list of projects and opens those that were open. A project whose file cannot be
		/// read is logged and left out.
		/// </summary>
		public void Load(IProgressMonitor monitor)
		{
			projects.Clear();
			if (!File.Exists(uri))
				return;
			XmlDocument document = new XmlDocument();
			document.Load(uri);
			foreach (XmlNode node in document.DocumentElement.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null || element.Name != XmlElemProject)
					continue;
				XmlProject project = new XmlProject(this);
				try
				{
					project.Load(element.GetAttribute(XmlAttrUri), monitor);
					if (element.GetAttribute(XmlAttrOpen) == "false")
						project.Close(monitor, false);
					projects.Add(project);
				}
				catch (CoreException e)
				{
					ResourcesPlugin.Instance.Log(e.Status);
				}
			}
		}

		/// <summary>
		/// Writes the list of projects to <paramref name="path"/> and saves every open project.
		/// </summary>
		public void Save(string path, IProgressMonitor monitor)
		{
			WriteList(path);
			foreach (XmlProject project in projects)
				project.Save(monitor);
		}

		/// <summary>
		/// Writes the list of projects to the workspace file.
		/// </summary>
		internal void SaveList()
		{
			WriteList(uri);
		}

		private void WriteList(string path)
		{
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
			XmlTextWriter writer = new XmlTextWriter(path, Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			try
			{
				writer.WriteStartDocument();
				writer.WriteStartElement(XmlElemWorkspace);
				foreach (XmlProject project in projects)
				{
					writer.WriteStartElement(XmlElemProject);
					writer.WriteAttributeString(XmlAttrUri, project.URI);
					writer.WriteAttributeString(XmlAttrOpen, project.IsOpen ? "true" : "false");
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			finally
			{
				writer.Close();
			}
		}

		#endregion

		#region Projects

		public IProject CreateProject(string uri)
		{
			XmlProject project = new XmlProject(this);
			project.Create(uri);
			return project;
		}

		/// <summary>
		/// Reads the project at a location (its folder or .amproject file), or finds it when it is
		/// already in the workspace.
		/// </summary>
		internal XmlProject OpenProject(string uri, IProgressMonitor monitor)
		{
			XmlProject found = FindProject(XmlProject.ProjectFile(uri)) as XmlProject;
			if (found != null)
				return found;
			XmlProject project = new XmlProject(this);
			project.Load(uri, monitor);
			return project;
		}

		internal int AddProject(XmlProject project, int index)
		{
			if (projects.Contains(project))
				return projects.IndexOf(project);
			project.SetParent(this);
			if (index < 0 || index > projects.Count)
				index = projects.Count;
			projects.Insert(index, project);
			return index;
		}

		internal int RemoveProject(XmlProject project)
		{
			int index = projects.IndexOf(project);
			if (index >= 0)
				projects.RemoveAt(index);
			return index;
		}

		/// <summary>
		/// The project of a location (its file, its folder or anything below), of a workspace node or
		/// of an object whose tree adapters lead up to a node of a project.
		/// </summary>
		public IProject FindProject(object target)
		{
			if (target is IPath)
				target = ((IPath)target).ToOSString();
			string location = target as string;
			if (location != null)
			{
				if (location.Length == 0)
					return null;
				string full = ResourcePaths.Full(location);
				XmlProject best = null;
				foreach (XmlProject project in projects)
				{
					if (ResourcePaths.Same(full, project.URI))
						return project;
					if (ResourcePaths.IsPrefix(project.Location, full) && (best == null || project.Location.Length > best.Location.Length))
						best = project;
				}
				return best;
			}
			while (target != null && !(target is IWorkspaceNode))
			{
				IAdaptable adaptable = target as IAdaptable;
				ITreeAdapter tree = adaptable == null ? null : adaptable.GetAdapter(typeof(ITreeAdapter)) as ITreeAdapter;
				target = tree == null ? null : tree.GetParent(target);
			}
			IProjectNode node = target as IProjectNode;
			return node == null ? null : node.Project;
		}

		/// <summary>
		/// The project of a project file, or a folder or file of an open project.
		/// </summary>
		public IWorkspaceNode FindResource(string uri)
		{
			if (string.IsNullOrEmpty(uri))
				return null;
			foreach (XmlProject project in projects)
			{
				IWorkspaceNode node = project.IsOpen ? project.FindResource(uri) : null;
				if (node == null && ResourcePaths.Same(ResourcePaths.Full(uri), project.URI))
					node = project;
				if (node != null)
					return node;
			}
			return null;
		}

		public IWorkspaceNode FindResource(IPath path)
		{
			return path == null ? null : FindResource(path.ToOSString());
		}

		#endregion

		#region XPath

		/// <summary>
		/// "/" and the project's name, followed by the project's own reference. An object whose project
		/// cannot be found from it is looked for in every project.
		/// </summary>
		public string GetXPath(object target)
		{
			if (target == this)
				return "/";
			IProject found = FindProject(target);
			foreach (IProject project in found != null ? new IProject[] { found } : Projects)
			{
				string xpath = project.GetXPath(target);
				if (xpath != null)
					return "/" + project.Name + xpath;
			}
			return null;
		}

		public object EvaluateXPath(string xpath)
		{
			if (xpath == null || !xpath.StartsWith("/"))
				return null;
			if (xpath == "/")
				return this;
			int end = xpath.IndexOf(XmlProject.XPathPrefix, 1);
			if (end < 0)
				return null;
			string name = xpath.Substring(1, end - 1);
			foreach (XmlProject project in projects)
				if (project.Name == name)
					return project.EvaluateXPath(xpath.Substring(end));
			return null;
		}

		#endregion

		#region Change queue and events

		public event WorkspaceEventHandler AddEvent;
		public event WorkspaceEventHandler ModifyEvent;
		public event WorkspaceEventHandler RemoveEvent;
		public event WorkspaceEventHandler ResourceChange;

		public void EnqueueAddition(IWorkspaceNode node)
		{
			Enqueue(Change.Addition, node);
		}

		public void EnqueueModification(IWorkspaceNode node)
		{
			Enqueue(Change.Modification, node);
		}

		internal void EnqueueRemoval(IWorkspaceNode node)
		{
			Enqueue(Change.Removal, node);
		}

		private void Enqueue(Change change, IWorkspaceNode node)
		{
			lock (queue)
				queue.Add(new KeyValuePair<Change, IWorkspaceNode>(change, node));
		}

		/// <summary>
		/// Raises the events of the queued changes in their order and empties the queue.
		/// </summary>
		public void PostChanges()
		{
			KeyValuePair<Change, IWorkspaceNode>[] changes;
			lock (queue)
			{
				changes = queue.ToArray();
				queue.Clear();
			}
			foreach (KeyValuePair<Change, IWorkspaceNode> change in changes)
			{
				WorkspaceEventHandler handler = change.Key == Change.Addition ? AddEvent
					: change.Key == Change.Modification ? ModifyEvent : RemoveEvent;
				Raise(handler, new WorkspaceEventArgs(change.Value));
			}
		}

		internal void OnResourceChange(IWorkspaceNode node, WorkspaceEventFlags flags)
		{
			Raise(ResourceChange, new WorkspaceEventArgs(node, flags));
		}

		private void Raise(WorkspaceEventHandler handler, WorkspaceEventArgs args)
		{
			if (handler == null)
				return;
			IStatus status = EventInvocationHelper<WorkspaceEventHandler>.Invoke<IWorkspace, WorkspaceEventArgs>(handler, this, args);
			if (!status.IsOK)
				ResourcesPlugin.Instance.Log(status);
		}

		#endregion
	}
}
