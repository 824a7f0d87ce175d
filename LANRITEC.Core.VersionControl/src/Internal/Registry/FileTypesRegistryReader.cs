/*
 * Reads file-type entries from the version control file-types extension point into a
 * FileTypesRegistry. ReadFileTypes stores the target registry and then starts the inherited walk,
 * which calls ReadElement for each configuration element.
 */
using System;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.VersionControl.Internal.Registry {
  class FileTypesRegistryReader : CvsRegistryReader {
    #region Constants

    private const String tagFileType = "file-type";

    #endregion

    #region Fields

    private FileTypesRegistry fileTypesRegistry;

    #endregion

    #region Constructor

    public FileTypesRegistryReader() {
    }

    #endregion

    protected override bool ReadElement(IConfigurationElement element) {
      // Any other tag returns false, which the base class logs as unknown.
      if (element.Name == tagFileType) {
        ReadFileType(element);
        return true;
      }
      return false;
    }

    protected internal virtual void ReadFileType(IConfigurationElement element) {
      try {
        string description = GetDescription(element);
        FileTypeDescriptor fileType = new FileTypeDescriptor(element, description);
        fileTypesRegistry.Add(fileType);
      }
      catch (CoreException e) {
        // A descriptor that fails to build is logged and skipped, so the remaining file types are
        // still read.
        CvsCorePlugin.Log(e);
        CvsCorePlugin.Log("Unable to create file type descriptor.");
      }
    }

    public virtual void ReadFileTypes(IPluginRegistry pluginRegistry, FileTypesRegistry fileTypesRegistry) {
      this.fileTypesRegistry = fileTypesRegistry;
      ReadRegistry(pluginRegistry, "LANRITEC.Core.VersionControl.FileTypes");
    }
  }
}
