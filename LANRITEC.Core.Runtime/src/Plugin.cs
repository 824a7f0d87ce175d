using System;
using System.Collections;
using System.Reflection;
using System.Resources;
using LANRITEC.Core.Runtime.Impl;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// The base of every plug-in class. The platform creates it when the plug-in is first needed
	/// (<see cref="IPluginDescriptor.Plugin"/>), hands it its libraries and resources and calls
	/// <see cref="Startup"/>.
	/// </summary>
	public class Plugin
	{
		private IPluginDescriptor descriptor;
		private IPluginLifetime lifetimeObject;
		private object[] libraries = new object[0];
		private Assembly[] assemblies = new Assembly[0];
		private ResourceManager[] resourceManagers = new ResourceManager[0];
		private MessageResourceManager messageManager;

		public Plugin()
		{
		}

		/// <summary>
		/// The descriptor of this plug-in in the registry.
		/// </summary>
		public IPluginDescriptor Descriptor
		{
			get { return descriptor; }
			set { descriptor = value; }
		}

		/// <summary>
		/// The object that gets Startup/Shutdown for a plug-in class that is not a Plugin but an
		/// <see cref="IPluginLifetime"/>.
		/// </summary>
		public IPluginLifetime LifetimeObject
		{
			get { return lifetimeObject; }
			set { lifetimeObject = value; }
		}

		/// <summary>
		/// The assemblies loaded from the plug-in's code and resource libraries.
		/// </summary>
		public Assembly[] Assemblies
		{
			get { return assemblies; }
		}

		/// <summary>
		/// Called once after the plug-in was created and its libraries were loaded.
		/// </summary>
		public virtual void Startup()
		{
			if (lifetimeObject != null)
				lifetimeObject.Startup();
		}

		/// <summary>
		/// Called when the plug-in is stopped.
		/// </summary>
		public virtual void Shutdown()
		{
			if (lifetimeObject != null)
				lifetimeObject.Shutdown();
		}

		/// <summary>
		/// Sets the loaded libraries, one per <see cref="IPluginDescriptor.Libraries"/> entry: an
		/// Assembly, a native module handle, or null when the library could not be loaded.
		/// </summary>
		public void SetLibraries(object[] libraryObjects)
		{
			libraries = libraryObjects != null ? libraryObjects : new object[0];
			ArrayList list = new ArrayList();
			foreach (object lib in libraries)
				if (lib is Assembly)
					list.Add(lib);
			assemblies = (Assembly[])list.ToArray(typeof(Assembly));
		}

		/// <summary>
		/// Creates a resource manager for each resource library that names a base name.
		/// </summary>
		public void LoadResourceManagers()
		{
			ArrayList managers = new ArrayList();
			ILibrary[] libs = descriptor != null ? descriptor.Libraries : new ILibrary[0];
			for (int i = 0; i < libs.Length && i < libraries.Length; i++)
			{
				Assembly asm = libraries[i] as Assembly;
				if (asm != null && (libs[i].LibraryType & LibraryType.Resources) != 0 && libs[i].ResourceBaseName != null)
					managers.Add(new MessageResourceManager(libs[i].ResourceBaseName, asm));
			}
			resourceManagers = (ResourceManager[])managers.ToArray(typeof(ResourceManager));
		}

		/// <summary>
		/// Sets the base name of the plug-in's message table, embedded in the plug-in class's
		/// assembly.
		/// </summary>
		protected void SetMessageBaseName(string baseName)
		{
			messageManager = new MessageResourceManager(baseName, GetType().Assembly);
		}

		/// <summary>
		/// The plug-in's message table (see <see cref="SetMessageBaseName"/>).
		/// </summary>
		public MessageResourceManager MessageManager
		{
			get { return messageManager; }
		}

		/// <summary>
		/// Returns the string of the key from the message table, else from the resource
		/// libraries; null when none has it.
		/// </summary>
		public string GetResourceString(string key)
		{
			if (messageManager != null)
			{
				string s = messageManager.GetString(key);
				if (s != null)
					return s;
			}
			foreach (ResourceManager rm in resourceManagers)
			{
				string s = rm.GetString(key);
				if (s != null)
					return s;
			}
			return null;
		}

		/// <summary>
		/// Returns the object of the key from the message table, else from the resource
		/// libraries; null when none has it.
		/// </summary>
		public object GetResourceObject(string key)
		{
			if (messageManager != null)
			{
				try
				{
					object o = messageManager.GetObject(key);
					if (o != null)
						return o;
				}
				catch (MissingManifestResourceException) { }
			}
			foreach (ResourceManager rm in resourceManagers)
			{
				try
				{
					object o = rm.GetObject(key);
					if (o != null)
						return o;
				}
				catch (MissingManifestResourceException) { }
			}
			return null;
		}

		/// <summary>
		/// The plug-in's preferences (preferences.xml in its state folder).
		/// </summary>
		public IPreferences Preferences
		{
			get { return descriptor.PluginPreferences; }
		}

		/// <summary>
		/// The plug-in's state folder.
		/// </summary>
		public IPath StateLocation
		{
			get { return descriptor.StateLocation; }
		}

		/// <summary>
		/// The folder the plug-in was installed in.
		/// </summary>
		public IPath InstallLocation
		{
			get { return descriptor.InstallLocation; }
		}

		/// <summary>
		/// Logs a status to the platform log.
		/// </summary>
		public void Log(IStatus status)
		{
			InternalPlatform.Log(status);
		}

		/// <summary>
		/// Returns the type of the given name from the plug-in's own libraries, else the type
		/// the name resolves to in the application domain; null when there is none.
		/// </summary>
		public Type GetType(string name)
		{
			Type type = InternalPlatform.GetType(name, assemblies);
			if (type != null)
				return type;
			return Type.GetType(name, false);
		}

		/// <summary>
		/// Creates an object of a class of this plug-in with its parameterless constructor.
		/// </summary>
		public object CreateObject(string className)
		{
			return CreateObject(className, null);
		}

		/// <summary>
		/// Creates an object of a class of this plug-in with the constructor that fits the
		/// arguments.
		/// </summary>
		public object CreateObject(string className, object[] args)
		{
			Type type = GetType(className);
			if (type == null)
				throw new CoreException(new Status(StatusSeverities.Error, descriptor != null ? descriptor.Identifier : RuntimePlugin.Identifier, 0,
					RuntimePlugin.Message.Format("Plugin.ClassNotFound", className), null));
			return args == null || args.Length == 0 ? Activator.CreateInstance(type) : Activator.CreateInstance(type, args);
		}

		public override string ToString()
		{
			return descriptor != null ? descriptor.Identifier : base.ToString();
		}
	}

	/// <summary>
	/// Startup and shutdown of a plug-in class that is not derived from <see cref="Plugin"/>. It
	/// is built with a constructor taking the Plugin, or a parameterless one.
	/// </summary>
	public interface IPluginLifetime
	{
		void Startup();
		void Shutdown();
	}

	/// <summary>
	/// An application started by the platform (extension point
	/// LANRITEC.Core.Runtime.Applications). The result is the exit code.
	/// </summary>
	public interface IPlatformRunnable
	{
		int Run(object args);
	}
}
