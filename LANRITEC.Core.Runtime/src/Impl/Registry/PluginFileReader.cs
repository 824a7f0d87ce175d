namespace LANRITEC.Core.Runtime.Impl.Registry
{
	using System;
	using System.IO;
	using Path = LANRITEC.Core.Runtime.Path;
	using System.Xml;
	using System.Collections;
	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Runtime.Registry;
	
	/// <summary>
	/// A reader object suitable for parsing XML files containing
	/// plug-in registry information.
	/// </summary>
	internal class PluginFileReader
	{
		// The plugin identifier used for all reported statuses.
		private const string RuntimePluginId = "LANRITEC.Core.Runtime";

		// The identifier separator.
		// e.g., org.eclipse.ui
		private const char IdentifierSeparator = '.';
		
		// XML constants ------------------------

		// top-level element
		private const string XmlElemPlugin = "plugin";
		
		// plugin element attrs
		private const string XmlAttrPluginId = "id";
		private const string XmlAttrPluginVersion = "version";
		private const string XmlAttrPluginName = "name";
		private const string XmlAttrPluginProviderName = "provider-name";
		private const string XmlAttrPluginClass = "class";
		
		// runtime element
		private const string XmlElemRuntime = "runtime";

		// library element.
		private const string XmlElemLibrary = "library";

		// library element attrs.
		private const string XmlAttrLibraryName   = "name";
		private const string XmlAttrLibraryType   = "type";
		private const string XmlAttrValLibraryTypeNative    = "native";
		private const string XmlAttrValLibraryTypeCode      = "code";
		private const string XmlAttrValLibraryTypeResources = "resources";
		private const string XmlAttrValLibraryTypeBoth      = "both";
		private const string XmlAttrLibraryBase   = "base";
		
		// requirements element
		private const string XmlElemRequires = "requires";
		private const string XmlElemImport = "import";
		private const string XmlAttrImportPluginId = "plugin-id";
		private const string XmlAttrImportVersion = "version";
		private const string XmlAttrImportOptional = "optional";
		private const string XmlAttrValImportOptionalTrue  = "true";
		private const string XmlAttrValImportOptionalFalse = "false";
		
		// extension-points element
		private const string XmlElemExtensionPoints = "extension-points";
		
		// extension-point element
		private const string XmlElemExtensionPoint = "extension-point";
		
		// extension-point element attrs
		private const string XmlAttrExtensionPointId = "id";
		private const string XmlAttrExtensionPointName = "name";
		private const string XmlAttrExtensionPointSchema = "schema";
		
		// extensions element
		private const string XmlElemExtensions = "extensions";
		
		// extension element
		private const string XmlElemExtension = "extension";
		
		// extension element attrs
		private const string XmlAttrExtensionToPointId = "point-id";
		private const string XmlAttrExtensionId = "id";
		private const string XmlAttrExtensionName = "name";
		
		// Placeholders for unknown positions and file names
		private const string UnknownLineColumn = "unknown";
		private const string UnknownFileName = "unknown";
		
		/// <summary>
		/// The plugin descriptor whose data is set.
		/// </summary>
		public PluginDescriptor descriptor;
		
		/// <summary>
		/// A hashtable from extension model objects to
		/// the string identifying the extension point.
		/// </summary>
		public Hashtable extensionToPoint;
		
		private static readonly char[] LibraryTypeValueSeparators = new char[]{';', ','};
		
		private static readonly string[] EmptyStrings = new string[0];
		
		/// <summary>
		/// Constructs this reader.  The model objects are created and set.
		/// </summary>
		public PluginFileReader() : this(new PluginDescriptor())
		{}
		/*********************************************************************/
		/// <summary>
		/// Constructs this reader.
		/// </summary>
		/// <param name="descriptor"> the descriptor being read
		/// </param>
		public PluginFileReader(PluginDescriptor descriptor)
		{
			this.descriptor = descriptor;
		}
		/// <summary>
		/// Reads the plugin from the file with the given name.
		/// </summary>
		/// <param name="fileName"> the file to read
		/// </param>
		/// <param name="monitor"> a progress monitor, or <code>null</code> if progress
		///    reporting is not desired
		/// </param>
		/// <returns> a status describing the outcome
		/// </returns>
		public IStatus Read(string fileName, IProgressMonitor monitor)
		{
			monitor = ProgressMonitor.MonitorFor(monitor);
			MultiStatus problems = new MultiStatus(RuntimePluginId, 0, RuntimePlugin.Message.Format("Parse.FileProblems", new Object[]{fileName}), null);
			Stream input = null;
			try
			{
				monitor.BeginTask(RuntimePlugin.Message.Format("Parse.StartParsing", new Object[]{fileName}), 100);
				
				// Verify the given file exists.
				if (!System.IO.File.Exists(fileName))
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, RuntimePlugin.Message.Format("Parse.FileDoesNotExist", new Object[]{fileName}), null));
				else
				{
					// Try creating a stream for the file.
					try
					{
						input = new FileStream(fileName, FileMode.Open, FileAccess.Read);
					}
					catch (Exception e)
					{
						problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, RuntimePlugin.Message.Format("Parse.CantOpenStream", new Object[]{fileName}), e));
					}
				}

				// Abort if we couldn't verify the file or open a stream.
				if (!problems.IsOK)
					return problems;
								
				// Try parsing the file.
				XmlTextReader xmlReader = new XmlTextReader(fileName, input);
				// A null resolver keeps the reader from fetching external entities or DTDs named
				// in the manifest, so parsing needs no network or other file access.
				xmlReader.XmlResolver = null;
				// All 100 units of the outer task go to a sub-monitor tied to the input stream, so
				// progress follows how far the stream has been read.
				IStatus status = Read(xmlReader, ProgressMonitor.StreamSubMonitorFor(monitor, 100, input));
				
				if (!status.IsOK)
					problems.Merge(status);
			}
			finally
			{
				monitor.IsDone = true;
				if (input != null)
				{
					input.Close();
				}
			}
			
			// Return the problem report.
			return problems.IsOK ? Status.OK : problems;
		}
		/*********************************************************************/
		// Builds the location for an element.
		private static string MsgBuildLocation(string id, XmlTextReader textReader, params Object[] args)
		{
			// Decode the line and column pair.
			String location = UnknownLineColumn;
			String column = UnknownLineColumn;
			if (textReader != null)
			{
				// LineNumber and LinePosition are only available on XmlTextReader; other readers
				// give "unknown" for both.
				location = textReader.LineNumber.ToString();
				column = textReader.LinePosition.ToString();
			}

			// Build the composite message.
			if (args != null)
			{
				// The line and column always fill format slots 0 and 1, and callers' arguments
				// start at slot 2; e.g. ("plugin", "id") becomes {line, column, "plugin", "id"}.
				Object[] tmp = new Object[args.Length + 2];
				tmp[0] = location;
				tmp[1] = column;
				System.Array.Copy(args, 0, tmp, 2, args.Length);
				args = tmp;
			}
			
			// Return the result.
			return (args != null) ? RuntimePlugin.Message.Format(id, args) : RuntimePlugin.Message.Format(id, new Object[]{location, column});
		}
		/*********************************************************************/
		/// <summary>
		/// Reads plugin descriptor information from the given XML reader.
		/// The XML reader is expected to be positioned such that
		/// the next element start tag is a plugin element.
		/// </summary>
		/// <param name="reader"> the XML reader to read from
		/// </param>
		/// <param name="monitor"> a progress monitor, or <code>null</code> if progress
		///    reporting is not desired
		/// </param>
		/// <returns> a status describing the outcome
		/// </returns>
		public IStatus Read(XmlReader reader, IProgressMonitor monitor)
		{
			monitor = ProgressMonitor.MonitorFor(monitor);
			MultiStatus problems = new MultiStatus(RuntimePluginId, 0, RuntimePlugin.Message.Format("Parse.FileProblems", new Object[]{UnknownFileName}), null);
			XmlTextReader textReader = reader as XmlTextReader;
			try
			{
				// Get the file name.
				String fileName = reader.BaseURI;
				// BaseURI is empty when the reader was not built from a file name; without a file
				// name the install location cannot be derived, so this counts as an error and ends
				// the read.
				if (fileName == String.Empty)
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, RuntimePlugin.Message.Format("Parse.UnknownFileName"), null));
				else
					problems.Message = RuntimePlugin.Message.Format("Parse.FileProblems", new Object[]{fileName});

				// Abort if there were any problems.
				ProgressMonitor.CheckCancelled(monitor);
				if (!problems.IsOK)
					return problems;
				monitor.BeginTask(RuntimePlugin.Message.Format("Parse.StartParsing", new Object[]{fileName}), 100);

				// Keep track of the containing directory.
				descriptor.InstallLocation = new Path(fileName).RemoveLastSegments(1);
				
				// <plugin></plugin>
				reader.MoveToContent();
				// An empty <plugin/> is rejected because ReadStartElement below would leave
				// nothing to read and the closing tag check would fail.
				if (!reader.IsStartElement(XmlElemPlugin) || reader.IsEmptyElement)
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.NonEmptyElemExpected", textReader, XmlElemPlugin), null));
				// Abort if there were any problems.
				ProgressMonitor.CheckCancelled(monitor);
				if (!problems.IsOK)
					return problems;
	 		
				// <plugin ... id="id" ... />
				String str = descriptor.GetResourceString(reader.GetAttribute(XmlAttrPluginId));
				if (str != null)
					descriptor.Identifier = str;
				else
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.AttrExpected", textReader, XmlElemPlugin, XmlAttrPluginId), null));
			
				// <plugin ... version="version" ... />
				str = descriptor.GetResourceString(reader.GetAttribute(XmlAttrPluginVersion));
				if (str != null)
					descriptor.Version = new System.Version(str);
				else
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.AttrExpected", textReader, XmlElemPlugin, XmlAttrPluginVersion), null));
			
				// <plugin ... name="name" ... />
				str = descriptor.GetResourceString(reader.GetAttribute(XmlAttrPluginName));
				if (str != null)
					descriptor.Name = str;
				else
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.AttrExpected", textReader, XmlElemPlugin, XmlAttrPluginName), null));

				// <plugin ... provider-name="provider-name" />
				str = descriptor.GetResourceString(reader.GetAttribute(XmlAttrPluginProviderName));
				if (str != null)
					descriptor.ProviderName = str;
				
				// <plugin ... class="class" />
				str = descriptor.GetResourceString(reader.GetAttribute(XmlAttrPluginClass));
				if (str != null)
					descriptor.ClassName = str;

				// Read the start element and move on.
				reader.ReadStartElement(XmlElemPlugin);

				// Abort if there were any problems.
				if (!problems.IsOK)
					return problems;
				ProgressMonitor.CheckCancelled(monitor);
				monitor.AddWorked(1);

				// Read rest of the plugin from sub-elements.
				IStatus status;
				
				// Libraries.
				reader.MoveToContent();
 				// The sections are checked in a fixed order: runtime, requires, extension-points,
 				// extensions. Each is optional, but one placed out of order is not read and causes
 				// the closing </plugin> check to fail.
 				if (reader.IsStartElement(XmlElemRuntime))
				{
					status = this.ReadLibraries(reader);
					if (!status.IsOK)
						problems.Add(status);
				}
				ProgressMonitor.CheckCancelled(monitor);
				monitor.AddWorked(1);

				// Prequisites.
				reader.MoveToContent();
 				if (reader.IsStartElement(XmlElemRequires))
				{
					status = this.ReadPrerequisites(reader);
					if (!status.IsOK)
						problems.Add(status);
				}
				ProgressMonitor.CheckCancelled(monitor);
				monitor.AddWorked(1);
    			
				// Extension points.
				reader.MoveToContent();
				if (reader.IsStartElement(XmlElemExtensionPoints))
				{
					status = this.ReadExtensionPoints(reader);
					if (!status.IsOK)
						problems.Add(status);
				}
				ProgressMonitor.CheckCancelled(monitor);
				monitor.AddWorked(1);

				// Extensions.
				reader.MoveToContent();
				if (reader.IsStartElement(XmlElemExtensions))
				{
					// 96 units remain after the four single steps above (1 + 1 + 1 + 1 + 96 =
					// 100).
					status = this.ReadExtensions(reader, ProgressMonitor.SubMonitorFor(monitor, 96));
					if (!status.IsOK)
						problems.Add(status);
				}
				
				// </plugin>
				reader.MoveToContent();
				// Anything left before </plugin>, such as a misplaced or unknown section, is
				// reported here as a missing end element.
				if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == XmlElemPlugin)
					reader.ReadEndElement();
				else
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.EndElemExpected", textReader, XmlElemPlugin), null));
				
				// Load in the extra properties from disk and store them in the model objects.
				descriptor.LoadPersistentProperties();
			}
			catch (OperationCancelledException e)
			{
				// Cancellation is caught and turned into an error status, so callers see it in the
				// returned status and not as an exception.
				problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.OperationCancelled", textReader), e));
			}
			catch (CoreException e)
			{
				problems.Add(e.Status);
			}
			catch (Exception e)
			{
				// Any other exception, including XML syntax errors and bad version strings, is
				// reported against the plugin element with the reader's current line and column.
				problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.ElemUnknownException", textReader, XmlElemPlugin), e));
			}
			finally
			{
				monitor.IsDone = true;
			}
			
			// Return the problem report.
			return problems.IsOK ? Status.OK : problems;
		}
		/*********************************************************************/
		// Attempts to read the libraries ((i.e., <library...></library>)) from
		// the given xml reader.
		private IStatus ReadLibraries(XmlReader reader)
		{
			MultiStatus problems = new MultiStatus(RuntimePluginId, 0, RuntimePlugin.Message.Format("Parse.ElemProblems", new Object[]{XmlElemRuntime}), null);
			XmlTextReader textReader = reader as XmlTextReader;
			String s;
			ArrayList libraryList;
			Library library;
			
			try
			{
				reader.MoveToContent();
				
				// <runtime></runtime>
				if (!reader.IsStartElement(XmlElemRuntime) || reader.IsEmptyElement)
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.NonEmptyElemExpected", textReader, XmlElemRuntime), null));
				// Abort if there were any problems.
				if (!problems.IsOK)
					return problems;
				reader.ReadStartElement(XmlElemRuntime);
					
				// <library ... name="name" ... ></library>
				// <library ... name="name" ... />
				libraryList = new ArrayList();
				while (true)
				{
					// Any more info?
					if (reader.MoveToContent() == XmlNodeType.EndElement && reader.LocalName == XmlElemRuntime)
						break;
					
					// Check this is a library entry.
					if (!reader.IsStartElement(XmlElemLibrary))
					{
						problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.ElemExpected", textReader, XmlElemLibrary), null));
						break;
					}
					
					// Build the library model object.
					library = new Library(descriptor);
					
					// Name.
					s = descriptor.GetResourceString(reader.GetAttribute(XmlAttrLibraryName));
					if (s != null)
					{
						library.FileName = s;
					}
					else
					{
						problems.Add(new Status(StatusSeverities.Warning, RuntimePluginId, 0, MsgBuildLocation("Parse.AttrExpectedIgnored", textReader, XmlElemLibrary, XmlAttrLibraryName), null));
						// A library without a name is dropped with a warning; Skip moves past the
						// whole element so the loop resumes at the next sibling.
						reader.Skip();
						continue;
					}
					
					// Attributes: Type is a list delimited by ';' or ','.
					s = descriptor.GetResourceString(reader.GetAttribute(XmlAttrLibraryType));
					LibraryType newType = LibraryType.Unknown;
					// Types may be combined, e.g. "code; resources" gives Code | Resources;
					// matching ignores case and surrounding spaces.
					String[] typeValues = s != null ? s.Split(LibraryTypeValueSeparators) : EmptyStrings;
					for (int j = 0; j < typeValues.Length; ++j)
					{
						String typeValue = typeValues[j].Trim();
						if (String.Compare(typeValue, XmlAttrValLibraryTypeCode, true) == 0)
						{
							newType |= LibraryType.Code;
						}
						else if (String.Compare(typeValue, XmlAttrValLibraryTypeResources, true) == 0)
						{
							newType |= LibraryType.Resources;
						}
						else if (String.Compare(typeValue, XmlAttrValLibraryTypeNative, true) == 0)
						{
							newType |= LibraryType.Native;
						}
						// For backwards compatibility, interpret 'both' as specifying
						// both ContentTypes
						else if (String.Compare(typeValue, XmlAttrValLibraryTypeBoth, true) == 0)
						{
							problems.Add(new Status(StatusSeverities.Info, RuntimePluginId, 0, MsgBuildLocation("Parse.LibTypeBothDeprecated", textReader), null));
							newType |= (LibraryType.Code | LibraryType.Resources);
						}
						else
						{
							// Each unknown token is warned about and ignored while the other
							// tokens still count; the message quotes the whole attribute value.
							problems.Add(new Status(StatusSeverities.Warning, RuntimePluginId, 0, MsgBuildLocation("Parse.AttrUnknownIgnored", textReader, XmlElemLibrary, XmlAttrLibraryType, s), null));
						}
					}
					// If no value was set for ContentType, default to Code for
					// backward compatibility
					if (newType == LibraryType.Unknown)
						newType = LibraryType.Code;
					
					library.LibraryType = newType;
					
					// Resource Base ONLY legal if it's a resource library
					s = descriptor.GetResourceString(reader.GetAttribute(XmlAttrLibraryBase));
					// The base name is kept only when Resources is among the types, which includes
					// the "both" value; otherwise it is silently ignored.
					if ((s != null) && (library.LibraryType & LibraryType.Resources) != 0)
						library.ResourceBaseName = s;
	
					// Save it away.
					libraryList.Add(library);
					reader.Skip();
				}
				
				// End and stash in the plugin element.
				if (reader.MoveToContent() == XmlNodeType.EndElement && reader.LocalName == XmlElemRuntime)
					reader.ReadEndElement();
				else
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.EndElemExpected", textReader, XmlElemRuntime), null));
				// Libraries are set only when at least one was read, so an empty section leaves
				// any existing value on the descriptor unchanged.
				if (libraryList.Count > 0)
					descriptor.Libraries = (ILibrary[])libraryList.ToArray(typeof(ILibrary));
			}
			catch (CoreException e)
			{
				problems.Add(e.Status);
			}
			catch (Exception e)
			{
				problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.ElemUnknownException", textReader, XmlElemRuntime), e));
			}

			// Return the problem report.
			return problems.IsOK ? Status.OK : problems;
		}
		/*********************************************************************/
		// Attempts to read the prerequisites ((i.e., <import .../>)) from
		// the given xml reader.
		private IStatus ReadPrerequisites(XmlReader reader)
		{
			MultiStatus problems = new MultiStatus(RuntimePluginId, 0, RuntimePlugin.Message.Format("Parse.ElemProblems", new Object[]{XmlElemRequires}), null);
			XmlTextReader textReader = reader as XmlTextReader;
			String s;
			ArrayList preRequisiteList;
			PluginPrerequisite prerequisite;
			
			try
			{
				reader.MoveToContent();
		
				// <requires></requires>
				if (!reader.IsStartElement(XmlElemRequires) || reader.IsEmptyElement)
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.NonEmptyElemExpected", textReader, XmlElemRequires), null));
				// Abort if there were any problems.
				if (!problems.IsOK)
					return problems;
			    reader.ReadStartElement(XmlElemRequires);
			
				// <import ... />
				preRequisiteList = new ArrayList();
				while (true)
				{
					// Any more info?
					if (reader.MoveToContent() == XmlNodeType.EndElement && reader.LocalName == XmlElemRequires)
						break;
						
					// Check this is an import entry.
					if (!reader.IsStartElement(XmlElemImport))
					{
						problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.ElemExpected", textReader, XmlElemImport), null));
						break;
					}
					
					// Build the prerequisite model object.
					prerequisite = new PluginPrerequisite();
					
					// Plugin ID.
					s = descriptor.GetResourceString(reader.GetAttribute(XmlAttrImportPluginId));
					if (s != null)
					{
						prerequisite.Identifier = s;
					}
					else
					{
						problems.Add(new Status(StatusSeverities.Warning, RuntimePluginId, 0, MsgBuildLocation("Parse.AttrExpectedIgnored", textReader, XmlElemImport, XmlAttrImportPluginId), null));
						reader.Skip();
						continue;
					}
					
					// Version.
					s = descriptor.GetResourceString(reader.GetAttribute(XmlAttrImportVersion));
					// An import version that System.Version cannot parse throws, and the general
					// catch ends reading of the whole requires section.
					if (s != null)
						prerequisite.Version = new System.Version(s);
					
					// Optional.
					s = descriptor.GetResourceString(reader.GetAttribute(XmlAttrImportOptional));
					if (s != null)
					{
						// Only the exact lowercase "true" and "false" are accepted; any other
						// value drops the whole import with a warning.
						if (s.Equals(XmlAttrValImportOptionalTrue))
							prerequisite.IsOptional = true;
						else if (s.Equals(XmlAttrValImportOptionalFalse))
							prerequisite.IsOptional = false;
						else
						{
							problems.Add(new Status(StatusSeverities.Warning, RuntimePluginId, 0, MsgBuildLocation("Parse.AttrUnknownIgnored", textReader, XmlElemImport, XmlAttrImportOptional, s), null));
							reader.Skip();
							continue;
						}
					}
		
					// Save this prerequisite.
					preRequisiteList.Add(prerequisite);
					reader.Skip();
				}
				
				// </requires>
				if (reader.MoveToContent() == XmlNodeType.EndElement && reader.LocalName == XmlElemRequires)
					reader.ReadEndElement();
				else
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.EndElemExpected", textReader, XmlElemRequires), null));
				if (preRequisiteList.Count > 0)
					descriptor.Prerequisites = (IPluginPrerequisite[])preRequisiteList.ToArray(typeof(IPluginPrerequisite));
			}
			catch (CoreException e)
			{
				problems.Add(e.Status);
			}
			catch (Exception e)
			{
				problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.ElemUnknownException", textReader, XmlElemRequires), e));
			}
	
			// Return the problem report.
			return problems.IsOK ? Status.OK : problems;
		}
		/*********************************************************************/
		// Attempts to read the extension points 
		// ((i.e., <extension-point ...></extension-point>)) from
		// the given xml reader.
		private IStatus ReadExtensionPoints(XmlReader reader)
		{
			MultiStatus problems = new MultiStatus(RuntimePluginId, 0, RuntimePlugin.Message.Format("Parse.ElemProblems", new Object[]{XmlElemExtensionPoints}), null);
			XmlTextReader textReader = reader as XmlTextReader;
			String s;
			ArrayList extensionPointList;
			ExtensionPoint extensionPoint;
			
			try
			{
				reader.MoveToContent();
				
				// <extension-points></extension-points>
				if (!reader.IsStartElement(XmlElemExtensionPoints) || reader.IsEmptyElement)
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.NonEmptyElemExpected", textReader, XmlElemExtensionPoints), null));
				// Abort if there were any problems.
				if (!problems.IsOK)
					return problems;
			    reader.ReadStartElement(XmlElemExtensionPoints);
			
				// <extension-point ... />
				extensionPointList = new ArrayList();
				while (true)
				{
					// Any more info?
					if (reader.MoveToContent() == XmlNodeType.EndElement && reader.LocalName == XmlElemExtensionPoints)
						break;
			
					// Check this is an extension-point entry.
					if (!reader.IsStartElement(XmlElemExtensionPoint))
					{
						problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.ElemExpected", textReader, XmlElemExtensionPoint), null));
						break;
					}
					
					// Build the extension-point model object.
					extensionPoint = new ExtensionPoint(descriptor);
					
					// ID.
					s = descriptor.GetResourceString(reader.GetAttribute(XmlAttrExtensionPointId));
					if (s != null)
					{
						// An id not starting with the plugin id is qualified with it, e.g. "views"
						// in plugin "a.b" becomes "a.b.views". The prefix test does not check for
						// the separator, so "a.bc" is kept as is.
						if (s.StartsWith(descriptor.Identifier) == false)
							s = descriptor.Identifier + IdentifierSeparator + s;
						extensionPoint.Identifier = s;
					}
					else
					{
						problems.Add(new Status(StatusSeverities.Warning, RuntimePluginId, 0, MsgBuildLocation("Parse.AttrExpectedIgnored", textReader, XmlElemExtensionPoint, XmlAttrExtensionPointId), null));
						reader.Skip();
						continue;
					}
					
					// Name.
					s = descriptor.GetResourceString(reader.GetAttribute(XmlAttrExtensionPointName));
					// Extension points need id, name and schema; missing any of them drops the
					// entry with a warning.
					if (s != null)
						extensionPoint.Name = s;
					else
					{
						problems.Add(new Status(StatusSeverities.Warning, RuntimePluginId, 0, MsgBuildLocation("Parse.AttrExpectedIgnored", textReader, XmlElemExtensionPoint, XmlAttrExtensionPointName), null));
						reader.Skip();
						continue;
					}
					
					// Schema.
					s = descriptor.GetResourceString(reader.GetAttribute(XmlAttrExtensionPointSchema));
					if (s != null)
						extensionPoint.SchemaPath = s;
					else
					{
						problems.Add(new Status(StatusSeverities.Warning, RuntimePluginId, 0, MsgBuildLocation("Parse.AttrExpectedIgnored", textReader, XmlElemExtensionPoint, XmlAttrExtensionPointSchema), null));
						reader.Skip();
						continue;
					}
					// Skip is called before the entry is saved; each path that drops an entry also
					// skips it, so the loop always advances past the element.
					reader.Skip();
						
					// Save it away.
					extensionPointList.Add(extensionPoint);
				}
			
				// </extension-points>
				if (reader.MoveToContent() == XmlNodeType.EndElement && reader.LocalName == XmlElemExtensionPoints)
					reader.ReadEndElement();
				else
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.EndElemExpected", textReader, XmlElemExtensionPoints), null));
				if (extensionPointList.Count > 0)
					descriptor.ExtensionPoints = (IExtensionPoint[]) extensionPointList.ToArray(typeof(IExtensionPoint));
			}
			catch (CoreException e)
			{
				problems.Add(e.Status);
			}
			catch (Exception e)
			{
				problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.ElemUnknownException", textReader, XmlElemExtensionPoints), e));
			}

			// Return the problem report.
			return problems.IsOK ? Status.OK : problems;
		}
		/*********************************************************************/
		// Attempts to read the extensions ((i.e., <extension...></extension>)) from
		// the given xml reader.
		private IStatus ReadExtensions(XmlReader reader, IProgressMonitor monitor)
		{
			MultiStatus problems = new MultiStatus(RuntimePluginId, 0, RuntimePlugin.Message.Format("Parse.ElemProblems", new Object[]{XmlElemExtensions}), null);
			XmlTextReader textReader = reader as XmlTextReader;
			String s;
			ArrayList extensionList;
			Extension extension;
			String extensionPointID;
		
			try
			{
				// The total of 96 matches the share the caller gave; each extension reports one
				// unit, so past 96 extensions the extra work goes unreported in progress.
				monitor.BeginTask(String.Empty, 96);
				reader.MoveToContent();
						
				// <extensions></extensions>
				if (!reader.IsStartElement(XmlElemExtensions) || reader.IsEmptyElement)
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.NonEmptyElemExpected", textReader, XmlElemExtensions), null));
				// Abort if there were any problems.
				if (!problems.IsOK)
					return problems;
				reader.ReadStartElement(XmlElemExtensions);
					
				// <extension ... ></extension>
				// <extension ... />
				extensionList = new ArrayList();
				// The map is rebuilt on every read of an extensions section, so entries from an
				// earlier read are discarded.
				extensionToPoint = new Hashtable();
				while (true)
				{
					// Any more info?
					if (reader.MoveToContent() == XmlNodeType.EndElement && reader.LocalName == XmlElemExtensions)
						break;

					monitor.AddWorked(1);

					// Check this is an extension entry.
					if (!reader.IsStartElement(XmlElemExtension))
					{
						problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.ElemExpected", textReader, XmlElemExtension), null));
						break;
					}
						
					// Build the extension model object.
					extension = new Extension(descriptor);

					// Extension point ID.
					extensionPointID = null;
					s = descriptor.GetResourceString(reader.GetAttribute(XmlAttrExtensionToPointId));
					if (s != null)
					{
						extensionPointID = s;
					}
					else
					{
						// Without a point id an extension cannot be bound to its point, so it is
						// dropped; its id and name stay optional.
						problems.Add(new Status(StatusSeverities.Warning, RuntimePluginId, 0, MsgBuildLocation("Parse.AttrExpectedIgnored", textReader, XmlElemExtension, XmlAttrExtensionToPointId), null));
						reader.Skip();
						continue;
					}
					
					// ID.
					s = descriptor.GetResourceString(reader.GetAttribute(XmlAttrExtensionId));
					if (s != null)
					{
						// Same qualification as for extension point ids: ids not starting with the
						// plugin id get "pluginId." put in front.
						if (s.StartsWith(descriptor.Identifier) == false)
							s = descriptor.Identifier + IdentifierSeparator + s;
						extension.Identifier = s;
					}
						
					// Name.
					s = descriptor.GetResourceString(reader.GetAttribute(XmlAttrExtensionName));
					if (s != null)
						extension.Name = s;

					// extension's raw subnodes.
					extension.SetConfigurationXml(reader.ReadOuterXml());
		
					// Save it away.
					extensionList.Add(extension);
					// The point id is kept outside the model object, keyed by the extension;
					// callers resolve it through this map.
					extensionToPoint[extension] = extensionPointID;
				}
					
				// </extensions>
				if (reader.MoveToContent() == XmlNodeType.EndElement && reader.LocalName == XmlElemExtensions)
					reader.ReadEndElement();
				else
					problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.EndElemExpected", textReader, XmlElemExtensions), null));
				if (extensionList.Count > 0)
					descriptor.Extensions = (IExtension[])extensionList.ToArray(typeof(IExtension));
			}
			catch (CoreException e)
			{
				problems.Add(e.Status);
			}
			catch (Exception e)
			{
				problems.Add(new Status(StatusSeverities.Error, RuntimePluginId, 0, MsgBuildLocation("Parse.ElemUnknownException", textReader, XmlElemExtensions), e));
			}

			// Return the problem report.
			return problems.IsOK ? Status.OK : problems;
		}
	}
}
