namespace LANRITEC.Core.Runtime.Impl.Registry
{
    using LANRITEC.Core.Runtime;
    using LANRITEC.Core.Runtime.Registry;
    using System;
    
    /// <summary>
    /// Implementation of a code library.
    /// </summary>
    internal class Library : ILibrary
    {
        // Reference to the plugin containing this library
        private IPluginDescriptor plugin;

        // File name
        private string fileName;

        // Library type
        private LibraryType type;

        // Resource bundle base name
        private string resourceBaseName;

        /// <summary>
        /// Win32 version API imports. VerQueryValue has two overloads: the IntPtr one reads raw
        /// data such as the Translation table, and the string one marshals the value as text.
        /// </summary>
        [System.Runtime.InteropServices.DllImport ("version.dll")]
        protected static extern bool GetFileVersionInfo (string sFileName, int handle, int size, byte[] infoBuffer);
        [System.Runtime.InteropServices.DllImport ("version.dll")]
        protected static extern int GetFileVersionInfoSize (string sFileName, out int handle);
        [System.Runtime.InteropServices.DllImport ("version.dll")]
        protected static extern bool VerQueryValue (byte[] pBlock, string pSubBlock, out string pValue, out uint len);
        [System.Runtime.InteropServices.DllImport ("version.dll")]
        protected static extern bool VerQueryValue (byte[] pBlock, string pSubBlock, out IntPtr pValue, out uint len);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="plugin">Defining plugin</param>
        public Library(IPluginDescriptor plugin) 
        {
            // Save plugin descriptor
            this.plugin = plugin;    

            // Initialize fields
            this.fileName = null;
            // New libraries default to code libraries with no file or resource name until they are
            // set.
            this.type = LibraryType.Code;
            this.resourceBaseName = null;
		}

        /// <summary>
        /// Returns the plugin defining this library.
        /// </summary>
        /// <returns>Plugin descriptor</returns>
        public IPluginDescriptor Plugin { get { return plugin; } }

        /// <summary>
        /// Returns the library file name.
        /// </summary>
        /// <returns>File name</returns>
        public string FileName { 
            get { return fileName; } 
            set { 
                // Surrounding whitespace is trimmed and a blank name becomes null, so FileVersion
                // treats blank the same as unspecified.
                fileName = value != null ? value.Trim() : null;
                if (fileName == string.Empty)
                    fileName = null;
            }
        }
        
        /// <summary>
        /// Returns the library type.
        /// </summary>
        /// <returns>Library type</returns>
        public LibraryType LibraryType { get { return type; } set { type = value; } }

        /// <summary>
        /// Returns the library resource bundle base name.
        /// </summary>
        /// <returns>Resource bundle base name</returns>
        public string ResourceBaseName {        
            get { return resourceBaseName; } 
            set { 
                // Surrounding whitespace is trimmed and a blank name becomes null.
                resourceBaseName = value != null ? value.Trim() : null;
                if (resourceBaseName == string.Empty)
                    resourceBaseName = null;
            }
        }
        
        /// <summary>
        /// Returns the version of library resources, read from the
        /// version attribute of the library resource file.
        /// </summary>
        /// <returns>File version</returns>        
        public System.Version FileVersion { 
            // An empty string means no version, which gives Version 0.0. A ProductVersion that
            // System.Version cannot parse makes this getter throw.
            get {    
                // Start with empty version
                string version = string.Empty;
                
                // Check if resource file name specified
                if (FileName != null) {
                  
                    // Find library by resolving file name
                    string resolvedFileName = Platform.Find(this.plugin, new Path(FileName)).ToOSString();

                    // Get version attribute from resource file                                          
                    version = GetFileVersion(resolvedFileName);
                }
                                
                // Return file version
                return version == string.Empty ? new System.Version() : new System.Version(version);
            }
        }

        /// <summary>
        /// Reads the product version from the version resource of a file.
        /// </summary>
        /// <param name="filePath">Path of the file to get the version of</param>
        /// <returns>The file version</returns>
        protected static string GetFileVersion (string filePath)
        {
            try
            {
                // Obtener tamaño de información de versión
                int handle = 0;
                // A size of 0 means no version resource could be read; this returns empty without
                // logging, unlike the later failures.
                int size = Library.GetFileVersionInfoSize(filePath, out handle);
                if (size == 0)
                    return String.Empty;

                // Obtener información
                byte[] buffer = new byte[size];
                // The handle from the size call is passed back unchanged.
                if (! Library.GetFileVersionInfo(filePath, handle, size, buffer)) 
                {
                    RuntimePlugin.Log (new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Library.FileVersionFailed", filePath), null));
                    return String.Empty;
                }

                // Obtener información de lenguaje y codificación
                IntPtr buf = IntPtr.Zero;
                uint len;
                if (! Library.VerQueryValue(buffer, "\\VarFileInfo\\Translation", out buf, out len)) 
                {
                    RuntimePlugin.Log (new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Library.FileVersionFailed", filePath), null));
                    return String.Empty;
                }

                // Asigna idiomas y convierte a cadena
                IntPtr bufi = buf;
                // The Translation block holds 16-bit pairs of language then code set, and only the
                // first pair is read.
                int language = System.Runtime.InteropServices.Marshal.ReadInt16(bufi);
                bufi = IntPtr.Add(bufi, 2);
                int codeSet = System.Runtime.InteropServices.Marshal.ReadInt16(bufi);
                // Each value is written as four hex digits, so language 0x0012 and code set 0x00AB
                // give "001200AB".
                string sLanguageCodeSet = String.Format("{0:X4}{1:X4}", language, codeSet);
                
                // Construir cadenas de consulta
                string productVersionString = "\\StringFileInfo\\" + sLanguageCodeSet + "\\ProductVersion";
                buf = IntPtr.Zero;
                // The product version is looked up under the string table of that first
                // translation.
                if (! Library.VerQueryValue(buffer, productVersionString, out buf, out len)) 
                {
                    RuntimePlugin.Log (new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.Format("Library.FileVersionFailed", filePath), null));
                    return String.Empty;
                }
                return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(buf);
            }
            catch (Exception e)
            {
                // Any exception is logged and an empty version is returned, so callers get no
                // exception from this method.
                RuntimePlugin.Log (new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 0, RuntimePlugin.Message.GetString("Library.Exception"), e));
            }
            
            return String.Empty;
        }
    }
}
