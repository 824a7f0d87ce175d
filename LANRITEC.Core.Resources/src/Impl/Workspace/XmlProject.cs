using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Core.Resources.Impl.Workspace
{
	/// <summary>
	/// A project kept in a .amproject file: the project's name and persistent properties, and its
	/// folders and files (paths relative to the folder of the .amproject file), each with its own
	/// persistent properties.
	/// <code>
	/// &lt;project name="..."&gt;[&lt;properties&gt;...&lt;/properties&gt;]
	///   &lt;folder name="..."&gt;[&lt;properties/&gt;] &lt;file name="..."/&gt; ...&lt;/folder&gt;
	///   &lt;file name="..."/&gt; ...
	/// &lt;/project&gt;
	/// </code>
	/// </summary>
	public class XmlProject : WorkspaceNode, IProject
	{
		#region Constants

		public const string FileName = ".amproject";
		public const string XmlElemProject = "project";
		public const string XmlElemFolder = "folder";
		public const string XmlElemFile = "file";
		public const string XmlAttrName = "name";

		#endregion

		private string uri;
		private string name;
		private bool isOpen = false;
		private RelativeFolder rootFolder;

		public XmlProject(IWorkspace workspace) : base(workspace)
		{
			rootFolder = new RelativeFolder(this, this, string.Empty);
		}

		#region Properties

		/// <summary>
		/// The location of the .amproject file.
		/// </summary>
		public override string URI
		{
			get { return uri; }
		}

		/// <summary>
		/// The folder of the .amproject file.
		/// </summary>
		internal string Location
		{
			get { return System.IO.Path.GetDirectoryName(uri); }
		}

		/// <summary>
		/// The project's name (by default the name of its folder); it is kept in the project file.
		/// </summary>
		public override string Name
		{
			get { return string.IsNullOrEmpty(name) ? System.IO.Path.GetFileName(Location) : name; }
			set
			{
				string old = Name;
				if (value == old)
					return;
				name = value;
				OnPropertyChanged("Name", old, value);
			}
		}

		[Browsable(false)]
		public override IWorkspace Workspace
		{
			get { return Parent as IWorkspace; }
		}

		[Browsable(false)]
		public IProject Project
		{
			get { return this; }
		}

		[Browsable(false)]
		public IFolder RootFolder
		{
			get { return rootFolder; }
		}

		[Browsable(false)]
		public bool IsOpen
		{
			get { return isOpen; }
		}

		#endregion

		#region Open, close, load and save

		public void Open(IProgressMonitor monitor)
		{
			if (!isOpen)
				Load(uri, monitor);
		}

		/// <summary>
		/// Reads the project file; a location without the file name of a project is taken as the
		/// project's folder.
		/// </summary>
		/// <exception cref="CoreException">The file does not exist or cannot be read.</exception>
		public void Load(string path, IProgressMonitor monitor)
		{
			path = ProjectFile(path);
			if (!File.Exists(path))
				throw new CoreException(ResourcesPlugin.CreateError(1, ResourcesPlugin.Message.Format("XmlProject.FileNotFound", path), null));
			XmlDocument document = new XmlDocument();
			try
			{
				document.Load(path);
			}
			catch (Exception e)
			{
				throw new CoreException(ResourcesPlugin.CreateError(2, ResourcesPlugin.Message.Format("XmlProject.ReadError", path, e.Message), e));
			}
			XmlElement root = document.DocumentElement;
			if (root == null || root.Name != XmlElemProject)
				throw new CoreException(ResourcesPlugin.CreateError(3, ResourcesPlugin.Message.Format("XmlProject.NotAProject", path), null));

			uri = path;
			name = root.GetAttribute(XmlAttrName);
			rootFolder.Children.Clear();
			ReadProperties(root, this, monitor);
			ReadChildren(root, rootFolder, string.Empty, monitor);
			isOpen = true;
		}

		/// <summary>
		/// Closes the files open in their structured file managers and forgets the project's folders
		/// and files; the project stays in the workspace.
		/// </summary>
		public void Close(IProgressMonitor monitor, bool save)
		{
			if (!isOpen)
				return;
			if (save)
				Save(monitor);
			List<IFile> files = new List<IFile>();
			rootFolder.CollectFiles(files);
			foreach (IFile file in files)
			{
				IStructuredFileManager manager = StructuredFileTypeManager.Instance.GetManager(file);
				if (manager != null && manager.IsOpen(file))
					manager.Close(file, ProgressMonitor.MonitorFor(monitor));
			}
			rootFolder.Children.Clear();
			isOpen = false;
		}

		public void Save(IProgressMonitor monitor)
		{
			Save(uri, monitor);
		}

		/// <summary>
		/// Writes the project's changed open structured files (a model changed in the navigator
		/// with no diagram open), each once.
		/// </summary>
		public void SaveFiles(IProgressMonitor monitor)
		{
			List<IFile> files = new List<IFile>();
			rootFolder.CollectFiles(files);
			foreach (IFile file in files)
			{
				IStructuredFileManager manager = StructuredFileTypeManager.Instance.GetManager(file);
				if (manager != null && manager.IsOpen(file) && manager.IsDirty(file))
					manager.Save(file, monitor);
			}
		}

		/// <summary>
		/// Writes the project file at <paramref name="path"/>. A closed project is not written, so
		/// that its folders and files are kept.
		/// </summary>
		internal void Save(string path, IProgressMonitor monitor)
		{
			if (!isOpen)
				return;
			XmlTextWriter writer = new XmlTextWriter(path, Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			try
			{
				writer.WriteStartDocument();
				writer.WriteStartElement(XmlElemProject);
				if (!string.IsNullOrEmpty(name))
					writer.WriteAttributeString(XmlAttrName, name);
				WriteProperties(writer, this, monitor);
				WriteChildren(writer, rootFolder, monitor);
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			finally
			{
				writer.Close();
			}
		}

		/// <summary>
		/// Writes an empty project file for a new project; a location without the file name of a
		/// project is taken as the project's folder. A project file that is already there is read,
		/// not overwritten.
		/// </summary>
		internal void Create(string path)
		{
			uri = ProjectFile(path);
			if (File.Exists(uri))
			{
				Load(uri, null);
				return;
			}
			Directory.CreateDirectory(Location);
			isOpen = true;
			Save(uri, null);
		}

		internal static string ProjectFile(string path)
		{
			path = ResourcePaths.Full(path);
			return string.Equals(System.IO.Path.GetFileName(path), FileName, StringComparison.OrdinalIgnoreCase) ? path : System.IO.Path.Combine(path, FileName);
		}

		private void ReadChildren(XmlElement element, RelativeFolder folder, string prefix, IProgressMonitor monitor)
		{
			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child == null || (child.Name != XmlElemFolder && child.Name != XmlElemFile))
					continue;
				string path = prefix + child.GetAttribute(XmlAttrName);
				if (child.Name == XmlElemFolder)
				{
					RelativeFolder sub = new RelativeFolder(this, folder, path);
					folder.AddChild(sub, -1);
					ReadProperties(child, sub, monitor);
					ReadChildren(child, sub, path + "/", monitor);
				}
				else
				{
					RelativeFile file = new RelativeFile(this, folder, path);
					folder.AddChild(file, -1);
					ReadProperties(child, file, monitor);
				}
			}
		}

		private static void ReadProperties(XmlElement element, IPersistentPropertiesHolder holder, IProgressMonitor monitor)
		{
			XmlElement properties = element[PersistentPropertiesWriter.XmlElemProperties];
			if (properties == null)
				return;
			IStatus status;
			using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(properties.OuterXml)))
				status = new PersistentPropertiesReader(holder).Read(stream, ProgressMonitor.MonitorFor(monitor));
			if (!status.IsOK)
				ResourcesPlugin.Instance.Log(status);
		}

		private static void WriteChildren(XmlWriter writer, AbstractFolder folder, IProgressMonitor monitor)
		{
			foreach (WorkspaceNode child in folder.Children)
			{
				bool isFolder = child is AbstractFolder;
				writer.WriteStartElement(isFolder ? XmlElemFolder : XmlElemFile);
				string path = isFolder ? ((RelativeFolder)child).RelativePath : ((RelativeFile)child).RelativePath;
				writer.WriteAttributeString(XmlAttrName, path.Substring(path.LastIndexOf('/') + 1));
				WriteProperties(writer, child, monitor);
				if (isFolder)
					WriteChildren(writer, (AbstractFolder)child, monitor);
				writer.WriteEndElement();
			}
		}

		private static void WriteProperties(XmlWriter writer, IPersistentPropertiesHolder holder, IProgressMonitor monitor)
		{
			IStatus status = new PersistentPropertiesWriter(holder).Write(writer, ProgressMonitor.MonitorFor(monitor));
			if (!status.IsOK)
				ResourcesPlugin.Instance.Log(status);
		}

		#endregion

		#region Look-up

		public IFile FindFile(string uri)
		{
			return FindResource(uri) as IFile;
		}

		public IFile FindFile(IPath path)
		{
			return path == null ? null : FindFile(path.ToOSString());
		}

		/// <summary>
		/// The project itself for its file, or the folder or file at a location (absolute or relative
		/// to the project's folder).
		/// </summary>
		public IWorkspaceNode FindResource(string uri)
		{
			if (string.IsNullOrEmpty(uri))
				return null;
			string target = ResourcePaths.Absolute(Location, uri);
			if (ResourcePaths.Same(target, this.uri))
				return this;
			return rootFolder.FindResource(target);
		}

		public IWorkspaceNode FindResource(IPath path)
		{
			return path == null ? null : FindResource(path.ToOSString());
		}

		/// <summary>
		/// The node at a location: the project, its root folder, a folder or a file.
		/// </summary>
		public IWorkspaceNode FindNode(string uri)
		{
			if (!string.IsNullOrEmpty(uri) && ResourcePaths.Same(ResourcePaths.Absolute(Location, uri), Location))
				return rootFolder;
			return FindResource(uri);
		}

		#endregion

		#region XPath

		/// <summary>
		/// "//" for the project, "//path" for a folder or file of it, and "//path" followed by the
		/// manager's reference for an object inside an open structured file of it; null for anything
		/// else.
		/// </summary>
		public string GetXPath(object target)
		{
			if (target == this)
				return XPathPrefix;
			IWorkspaceNode node = target as IWorkspaceNode;
			if (node != null)
			{
				string relative = (node is IProjectNode && ((IProjectNode)node).Project == this) ? ResourcePaths.Relative(Location, node.URI) : null;
				return relative == null ? null : XPathPrefix + relative;
			}
			if (target == null || !isOpen)
				return null;
			List<IFile> files = new List<IFile>();
			rootFolder.CollectFiles(files);
			foreach (IFile file in files)
			{
				IStructuredFileManager manager = StructuredFileTypeManager.Instance.GetManager(file);
				if (manager == null || !manager.IsOpen(file))
					continue;
				string xpath = manager.GetXPathFromObject(file, target);
				if (xpath != null)
					return XPathPrefix + ((RelativeFile)file).RelativePath + xpath;
			}
			return null;
		}

		/// <summary>
		/// The object a reference of <see cref="GetXPath"/> stands for, or null.
		/// </summary>
		public object EvaluateXPath(string xpath)
		{
			if (xpath == null || !xpath.StartsWith(XPathPrefix))
				return null;
			if (!isOpen)
				return null;
			string rest = xpath.Substring(XPathPrefix.Length);
			if (rest.Length == 0)
				return this;
			List<IFile> files = new List<IFile>();
			rootFolder.CollectFiles(files);
			RelativeFile best = null;
			foreach (IFile f in files)
			{
				RelativeFile file = (RelativeFile)f;
				string path = file.RelativePath;
				if (rest.StartsWith(path, StringComparison.OrdinalIgnoreCase)
					&& (rest.Length == path.Length || rest[path.Length] == '/')
					&& (best == null || path.Length > best.RelativePath.Length))
					best = file;
			}
			if (best == null)
				return FindResource(rest.Replace('/', System.IO.Path.DirectorySeparatorChar));
			string inner = rest.Substring(best.RelativePath.Length);
			if (inner.Length == 0)
				return best;
			IStructuredFileManager fileManager = StructuredFileTypeManager.Instance.GetManager(best);
			return fileManager == null ? null : fileManager.GetObjectFromXPath(best, inner);
		}

		public const string XPathPrefix = "//";

		#endregion

		internal void OnResourceChange(IWorkspaceNode node, WorkspaceEventFlags flags)
		{
			XmlWorkspace workspace = Workspace as XmlWorkspace;
			if (workspace != null)
				workspace.OnResourceChange(node, flags);
		}
	}
}
