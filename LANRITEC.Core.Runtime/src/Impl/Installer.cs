/*
 * Reads every configuration element contributed to the install extension point and copies files or
 * folders shipped with a plugin into that plugin's state or log location, or into the documents
 * location. Run chooses the base target from the type attribute. It resolves the source against
 * the plugin's install location, expanding path variables and taking the first existing match when
 * several result. It then hands off to InstallFile, or to InstallFolder, which walks the folder
 * recursively and calls InstallFile for each file. Errors are swallowed at every level, so a
 * failing element or file is skipped, and existing target files are never overwritten.
 */
using System;
using System.IO;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.Runtime.Impl
{
	internal class Installer
	{
		public const string ExtensionPoint = "LANRITEC.Core.Runtime.Install";

		public const string ElemFile = "file";
		public const string ElemFolder = "folder";

		public const string AttrType = "type";
		public const string AttrSource = "source";
		public const string AttrTarget = "target";

		public const string TypeState = "state";
		public const string TypeDocument = "document";
		public const string TypeLog = "log";

		public enum InstallType {Unknown, State, Project, Log};

		public void Run()
		{
			IExtensionPoint xpt = Platform.PluginRegistry.GetExtensionPoint(ExtensionPoint);
			if (xpt == null)
				return;

			// Each install element represents one file to install
			foreach (IConfigurationElement elem in xpt.GetConfigurations())
			{
				try
				{
					bool isFile = false;
					if (ElemFile.Equals(elem.Name))
						isFile = true;
					else if (!ElemFolder.Equals(elem.Name))
						continue; // no match

					IPluginDescriptor pluginDesc = elem.Extension.PluginDescriptor;

					IPath targetLocation = Path.Empty;
					string stype = elem.GetAttribute(AttrType);
					// No support for install to runtime for security and reliability reasons
					if (TypeState.Equals(stype))
						targetLocation = pluginDesc.StateLocation;
					else if (TypeLog.Equals(stype))
						targetLocation = pluginDesc.LogLocation;
					else if (TypeDocument.Equals(stype))
						targetLocation = InternalPlatform.GetDocumentsLocation(true);
					
					// Any type other than state, log or document leaves targetLocation at
					// Path.Empty, and this check is what skips such elements.
					if (!targetLocation.IsAbsolute) // Unknown install type
						continue;

					string strsource = elem.GetAttribute(AttrSource);
					IPath sourceFile = (strsource != null) ? (new Path(strsource)) : Path.Empty;
					// The source attribute is read relative to the contributing plugin's install
					// location.
					sourceFile = pluginDesc.InstallLocation.Append(sourceFile);
					IPath[] resolved = Platform.ExpandPathVariables(sourceFile);
					// A single expansion is used even if it does not exist; InstallFile and
					// InstallFolder then check existence themselves and return.
					if (resolved.Length == 1) // resolved uniquely
						sourceFile = resolved[0];
					else 
					{
						// Pick the first one that exists, if any.
						sourceFile = Path.Empty;
						foreach(IPath loc in resolved)
						{
							bool exists = isFile ? File.Exists(loc.ToOSString()) : Directory.Exists(loc.ToOSString());
							if (exists)
							{
								sourceFile = loc;
								break;
							}
						}
					}
					
					// Reached when several expansions were produced but none exists on disk.
					if (sourceFile == Path.Empty)
						continue;

					string starget = elem.GetAttribute(AttrTarget);
					// Without a target attribute, the item lands directly in the base location.
					IPath targetFile = targetLocation.Append((starget != null) ? starget : string.Empty);

					if (isFile)
						InstallFile(sourceFile, targetFile);
					else
						InstallFolder(sourceFile, targetFile);
				}
				catch {}
			}
		}

		protected void InstallFile(IPath source, IPath target)
		{
			// A trailing separator means "into this folder": source ".../data/a.xml" with target
			// "state/conf/" becomes "state/conf/a.xml".
			if (target.HasTrailingSeparator)
				target = target.Append(source.LastSegment);
			string sourceFile = source.ToOSString();
			string targetFile = target.ToOSString();

			if (!File.Exists(sourceFile))
					return;

			// A failed directory creation is ignored, and the re-check below abandons just this
			// file.
			string targetDir = target.RemoveLastSegments(1).ToOSString();
			if (!Directory.Exists(targetDir))
			{
				try 
				{
					Directory.CreateDirectory(targetDir);				
				}
				catch {}
				
				if (!Directory.Exists(targetDir))
					return;
			}

			 // Don't overwrite existing
			if (!File.Exists(targetFile))
			{
				try 
				{			
					File.Copy(sourceFile, targetFile);
					// File.Copy can carry the source's read-only flag onto the copy, so it is
					// cleared to leave the installed file writable.
					FileAttributes attrs = File.GetAttributes(targetFile);
					if ((attrs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
						File.SetAttributes(targetFile, attrs & ~FileAttributes.ReadOnly); // remove R
				}			
				catch {}
			}
		}

		protected void InstallFolder(IPath source, IPath target)
		{
			string sourceDir = source.ToOSString();
			string targetDir = target.ToOSString();

			if (!Directory.Exists(sourceDir))
					return;

			string[] files = new string[0];
			string[] dirs = new string[0];
			try 
			{
				// The listing is taken before the target is created, so an unreadable source
				// leaves no empty target folder behind.
				files = Directory.GetFiles(sourceDir);
				dirs = Directory.GetDirectories(sourceDir);
			}
			catch 
			{
				return;
			}

			if (!Directory.Exists(targetDir))
			{
				try 
				{
					Directory.CreateDirectory(targetDir);				
				}
				catch {}
				
				if (!Directory.Exists(targetDir))
					return;
			}

			// Each entry has its own try so that one failing file or subfolder does not stop the
			// rest.
			foreach(string file in files)
			{
				try {					
					string fileName = System.IO.Path.GetFileName(file);
					InstallFile(source.Append(fileName), target.Append(fileName));
				}
				catch {}
			}
			foreach(string dir in dirs)
			{
				try {					
					string dirName = System.IO.Path.GetFileName(dir);
					// Recursion mirrors the source tree, taking each target name from the source
					// name.
					InstallFolder(source.Append(dirName), target.Append(dirName));
				}
				catch {}
			}
		}
	}
}
