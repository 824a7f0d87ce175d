/*
 * Data holders for the outcome of a CVS commit: CvsCommitAction stores a file's directory, name,
 * old and new revision and action type as read-only properties, while CvsCommitResult exposes
 * mutable fields whose file name PrependPath can place under a directory.
 */
using System;
using LANRITEC.Core.Runtime;
using System.IO;

namespace LANRITEC.Core.VersionControl.CvsCore {
  public class CvsCommitAction {
    private string m_file;
    private string m_dir;
    private string m_oldrev;
    private string m_newrev;
    private CvsCommitActionType m_type;
    public CvsCommitAction(string dir, string file, string oldrev, string newrev, CvsCommitActionType type) {
      this.m_file = file;
      this.m_dir = dir;
      this.m_newrev = newrev;
      this.m_oldrev = oldrev;
      this.m_type = type;

    }

    public string OldRevision {
      get {
        return this.m_oldrev;
      }
    }

    public string NewRevision {
      get {
        return this.m_newrev;
      }
    }

    public string FileName {
      get {
        return this.m_file;
      }
    }

    public string Directory {
      get {
        return this.m_dir;
      }
    }

    public CvsCommitActionType ActionType {
      get {
        return this.m_type;
      }
    }
  }

  public class CvsCommitResult {
    public string File = String.Empty;
    public string Revision = String.Empty;
    public CvsCommitResultType ResultType;


    /// <summary>
    /// Revision keeps its empty default unless the three-argument constructor is used.
    /// </summary>
    public CvsCommitResult(string file, CvsCommitResultType resultType) {
      this.ResultType = resultType;
      this.File = file;
    }

    public CvsCommitResult(string file, CvsCommitResultType resultType, string revision)
      : this(file, resultType) {
      this.Revision = revision;
    }

    public void PrependPath(string path)
    {
      try
      {
        // Combine joins the two with a separator, e.g. "work" and "a.txt" give "work\a.txt" on
        // Windows; a rooted File is returned as it is, and an exception leaves File unchanged.
        File = System.IO.Path.Combine(path, File);
      } 
      catch {
      }
    }
  }
}
