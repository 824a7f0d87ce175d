/*
 * Holds a temporary copy of a file taken before an update, and Switch exchanges the two versions.
 * After Switch the file at CurrentUri holds the pre-update content again and RepositoryUri points
 * to a copy of what the update wrote. Dispose deletes whichever temporary file is current at that
 * time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace LANRITEC.Core.VersionControl.Commands {
  public class MergeBackup : IDisposable {
    string tempUri = string.Empty;
    string fileUri = string.Empty;

    public MergeBackup(string fileUri) {
      tempUri = Path.GetTempFileName();
      this.fileUri = fileUri;

      try {
        if (File.Exists(fileUri))
          File.Copy(fileUri, tempUri, true);
      }
      catch (Exception e) {
        Debug.WriteLine(e.ToString());
      }
    }

    public string CurrentUri {
      get { return this.fileUri; }
    }
    public string RepositoryUri {
      get { return this.tempUri; }
    }

    internal void Switch() {
      string backupTempFile = Path.GetTempFileName();
      try {
        if (File.Exists(fileUri))
          File.Copy(fileUri, backupTempFile, true);
      }
      catch (Exception e) {
        Debug.WriteLine(e.ToString());
      }
      try {
        Thread.Sleep(101);
        if (File.Exists(tempUri))
          File.Copy(tempUri, fileUri, true);
      }
      catch (Exception e) {
        Debug.WriteLine(e.ToString());
      }
      try {
        File.Delete(tempUri);
      }
      catch (Exception e) {
        Debug.WriteLine(e.ToString());
      }

      // The previous temporary file was deleted above, so the field now names the copy of the
      // updated content.
      tempUri = backupTempFile;
    }

    #region IDisposable Members

    public void Dispose() {
      try {
        File.Delete(tempUri);
      }
      catch { }
    }

    #endregion
  }
}
