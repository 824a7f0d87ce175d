/*
 * Makes the test assembly resolve assemblies by name, either to one already loaded or to the first
 * DLL of that name under build/; a module initializer installs the handler when the assembly
 * loads.
 */
using System;
using System.IO;
using System.Reflection;

namespace Obdevo.Tests
{
	/// <summary>
	/// Finds build/ and resolves the plug-in assemblies the tests reference to build/Plugins/&lt;id&gt;/,
	/// so that a type is loaded once, from where the platform loads it.
	/// </summary>
	public static class PluginAssemblies
	{
		public static readonly string BuildRoot = FindBuildRoot();

		public static string PluginsRoot { get { return Path.Combine(BuildRoot, "Plugins"); } }

		static string FindBuildRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the base directory until a folder holds Obdevo.sln; with none found,
			// the relative "./build" is used.
			while (dir != null && !File.Exists(Path.Combine(dir, "Obdevo.sln")))
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			return Path.Combine(dir ?? ".", "build");
		}

		public static void Install()
		{
			// Removing the handler first keeps repeated calls from adding it twice.
			AppDomain.CurrentDomain.AssemblyResolve -= Resolve;
			AppDomain.CurrentDomain.AssemblyResolve += Resolve;
		}

		static Assembly Resolve(object sender, ResolveEventArgs args)
		{
			string name = new AssemblyName(args.Name).Name;
			foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
				if (loaded.GetName().Name == name)
					return loaded;
			// Returns the first match from the search of every subfolder.
			foreach (string file in Directory.GetFiles(BuildRoot, name + ".dll", SearchOption.AllDirectories))
				return Assembly.LoadFrom(file);
			return null;
		}
	}
}

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// Declares the attribute so the C# language runs a method marked with it when the module
	/// loads.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Obdevo.Tests
{
	static class ModuleSetup
	{
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Init() { PluginAssemblies.Install(); }
	}
}
