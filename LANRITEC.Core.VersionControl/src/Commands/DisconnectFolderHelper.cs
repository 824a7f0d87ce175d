/*
 * Copies a workspace folder into a temporary directory, strips the CVS metadata from the original,
 * and later uses the copy to remove and commit the folder's tracked files. The constructor
 * snapshots the folder and then disconnects it. DoRemoveFolder collects the non-directory CVS
 * entries in the copy, as paths relative to the copy, and runs Cvs.Remove and then Cvs.Commit
 * there, blocking on each. Dispose deletes the copy, so it must come after DoRemoveFolder.
 */
using System;
using System.Collections.Generic;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.VersionControl.CvsCore;
using System.IO;
using System.Security.Principal;
using System.Threading;
using Path = LANRITEC.Core.Runtime.Path;

namespace LANRITEC.Core.VersionControl.Commands
{
    internal class DisconnectFolderHelper : IDisposable
    {
        private string previousFolder = String.Empty;
        private string tempFolder = null;
        private Path rootFolder = null;

        /// <summary>
        /// Starts unsignalled; Cvs_Done sets it, and being auto-reset, each Set releases a single
        /// wait in DoRemoveFolder.
        /// </summary>
        private AutoResetEvent resetEvent = new AutoResetEvent(false);
        private Cvs Cvs = new Cvs();

        public DisconnectFolderHelper(IFolder folder)
        {
            previousFolder = folder.URI;

            // Create a temp folder to hold changes to this folder
            tempFolder = System.IO.Path.GetTempFileName();
            // GetTempFileName reserves a unique name by creating an empty file; deleting it frees
            // that name so CopyDirectory can create a directory there.
            try
            {
                File.Delete(tempFolder); // we did not want a file, we want a folder!
            }
            catch { }

            // The copy must be made before RemoveCVSInfo so that the snapshot still holds the CVS
            // metadata folders. Copy errors are swallowed, so the snapshot may be partial.
            try
            {
                CopyDirectory(previousFolder, tempFolder);
            }
            catch { }

            // revert this folder back to a vanilla non-cvs folder
            DisconnectCommand.RemoveCVSInfo(folder, true);

            // Base path for MakeRelative, which turns the snapshot's absolute paths into the
            // relative names passed to Remove.
            rootFolder = new Path(tempFolder);
        }

        public void DoRemoveFolder(string cvsRoot)
        {
            List<string> fileList = new List<string>();
            AddFilesToRemove(tempFolder, fileList);

            Cvs.RemoveDelegate removeDel = new Cvs.RemoveDelegate(Cvs.Remove);
            Cvs.CommitDelegate commitDel = new Cvs.CommitDelegate(Cvs.Commit);

            Cvs.Done += new DoneEventHandler(Cvs_Done);
            Cvs.CvsRoot = cvsRoot;

            IAsyncResult result;
            try
            {
                // Blocks until the asynchronous call has returned and the Done event has fired, so
                // the removal is finished before the commit starts.
                result = removeDel.BeginInvoke(tempFolder, fileList.ToArray(), true/*removeLocalFiles*/, null, null);
                result.AsyncWaitHandle.WaitOne();
                resetEvent.WaitOne();
                removeDel.EndInvoke(result);
            }
            catch { }

            // Check in removed files
            try
            {
                result = commitDel.BeginInvoke(tempFolder, CvsDefaults.LOG_FILE_PATH, true, false, new string[0], null, null);
                result.AsyncWaitHandle.WaitOne();
                commitDel.EndInvoke(result);
            }
            catch { }

            // Unsubscribing with a new delegate instance works because delegates compare equal by
            // target and method.
            Cvs.Done -= new DoneEventHandler(Cvs_Done);
        }

        void Cvs_Done(bool aborted)
        {
            resetEvent.Set();
        }

        private void AddFilesToRemove(string folderPath, List<string> fileList)
        {
            if (String.IsNullOrEmpty(folderPath)) return;
            Path FolderPath = new Path(folderPath);
            // The check ignores case, so folders named "cvs" or "Cvs" are also skipped.
            if (FolderPath.LastSegment.ToUpper() == "CVS") return; // don't descend into Cvs folder

            string[] subfolders = null;
            try
            {
                subfolders = Directory.GetDirectories(folderPath);
            }
            catch { }

            // Subfolders are visited before this folder's own entries. For example, a\b.txt is
            // listed before c.txt.
            if (subfolders != null)
            {
                foreach (string subfolder in subfolders)
                    AddFilesToRemove(subfolder, fileList);
            }

            FileEntries allEntries = null;
            try
            {
                allEntries = FileEntries.Load(new DirectoryInfo(folderPath));
            }
            catch { }

            if (allEntries == null) return;

            foreach (System.Collections.DictionaryEntry entryItem in allEntries)
            {
                FileEntry entry = entryItem.Value as FileEntry;
                if (entry.IsDirectory) continue; // not interestd

                string fullPath = System.IO.Path.Combine(folderPath, entry.Name);
                // Paths are made relative to the snapshot root because Remove runs with tempFolder
                // as its working folder.
                fileList.Add(MakeRelative(fullPath));
            }
        }

        public string MakeRelative(string fullPath)
        {
            Path path = new Path(fullPath);
            return path.RelativeTo(rootFolder).ToOSString();
        }


        /// <summary>
        /// copies a directory and its sub dirs to another location
        /// </summary>
        /// <param name="sourcePath">source</param>
        /// <param name="destinationPath">destination</param>
        public static void CopyDirectory(string sourcePath, string destinationPath)
        {
            // A trailing separator is added so that plain concatenation with a file name forms a
            // child path. An empty destinationPath throws here.
            if (destinationPath[destinationPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                destinationPath += System.IO.Path.DirectorySeparatorChar;
            if (!Directory.Exists(destinationPath)) Directory.CreateDirectory(destinationPath);

            string[] fileList = Directory.GetFileSystemEntries(sourcePath);
            foreach (string file in fileList)
            {
                // Directories are copied recursively. Existing files at the destination are
                // overwritten.
                if (Directory.Exists(file))
                    CopyDirectory(file, destinationPath + System.IO.Path.GetFileName(file));
                else
                    System.IO.File.Copy(file, destinationPath + System.IO.Path.GetFileName(file), true);
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            try
            {
                // Deletes the snapshot and everything under it. Failures such as locked files are
                // ignored.
                if (!String.IsNullOrEmpty(tempFolder)) Directory.Delete(tempFolder, true);
            }
            catch { }
        }

        #endregion
    }
}
