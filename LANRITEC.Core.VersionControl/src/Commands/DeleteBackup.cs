/*
 * Keeps a temporary copy of a file so it can be written back after the original is removed. The
 * constructor takes the copy, Restore writes it back to the original path, and Dispose deletes the
 * temporary file, so Restore has to come before Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace LANRITEC.Core.VersionControl.Commands {
  public class DeleteBackup : IDisposable {
    string tempUri = string.Empty;
    string fileUri = string.Empty;
    /// <summary>
    /// Set only when the original existed and the copy succeeded; Restore copies nothing otherwise.
    /// </summary>
    bool backedUp = false;

    public DeleteBackup(string fileUri) {
      // GetTempFileName creates an empty file, so a temporary file exists for Dispose to delete
      // even when no backup was taken.
      tempUri = Path.GetTempFileName();
      this.fileUri = fileUri;

      try {
        if (File.Exists(fileUri)) {
          File.Copy(fileUri, tempUri, true);
          backedUp = true;
        }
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

    public void Restore(bool overwrite) {
      try {
        string fileDir = Path.GetDirectoryName(fileUri);
        try {
          if (!Directory.Exists(fileDir))
            Directory.CreateDirectory(fileDir);
        }
        catch (Exception e) {
          Debug.WriteLine(e.ToString());
        }
        // With overwrite false the copy throws if the file already exists; that exception is only
        // written to debug output.
        if (backedUp && File.Exists(tempUri))
          File.Copy(tempUri, this.fileUri, overwrite);
      }
      catch (Exception e) {
        Debug.WriteLine(e.ToString());
      }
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
