/*
 * Two viewer filters for CVS repository trees. CvsRepositoryFilter keeps only remote folders and
 * is used by the share-location wizard page. RepositoryViewFilter keeps every element except
 * remote files named ".amproject" and is used by the repository view. Each class applies the same
 * rule in Select for a single element and in Filter for an array, and both return null when given
 * a null array.
 */
using System.Collections.Generic;

using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.VersionControl.Views;
using LANRITEC.Core.VersionControl.Model;

namespace LANRITEC.GUI.VersionControl.Views
{
    public class CvsRepositoryFilter : ViewerFilter
    {
        #region CvsRepositoryFilter Constructor
        public CvsRepositoryFilter()
        {
        }
        #endregion

        #region Select override

        public override bool Select(LANRITEC.GUI.Viewers.Viewer viewer, object parent, object element)
        {
            // Only remote folders pass; files and any other objects are rejected.
            return element is ICvsRemoteFolder;
        }

        #endregion

        #region Filter override
        public override object[] Filter(Viewer viewer, object parent, object[] elements)
        {
            // A null array gives null, while an empty array gives an empty array.
            if (elements == null)
                return null;

            List<ICvsRemoteFolder> folderElements = new List<ICvsRemoteFolder>();
            int nElements = elements.Length;
            for (int nIndex = 0; nIndex < nElements; nIndex++)
            {
                // Keeps input order; for example, [folderA, fileB, folderC] becomes [folderA,
                // folderC].
                if (elements[nIndex] is ICvsRemoteFolder)
                    folderElements.Add(elements[nIndex] as ICvsRemoteFolder);
            }
            return folderElements.ToArray();
        }
        #endregion
    }

    public class RepositoryViewFilter : ViewerFilter
    {
        #region RepositoryViewFilter Constructor
        public RepositoryViewFilter()
        {
        }
        #endregion

        #region Select override

        public override bool Select(LANRITEC.GUI.Viewers.Viewer viewer, object parent, object element)
        {
            // Anything that is not a remote file always passes. A remote file passes unless its
            // name is exactly ".amproject", using a case-sensitive comparison.
            return (!(element is ICvsRemoteFile)) || (((element as ICvsRemoteFile).Name != ".amproject"));
        }

        #endregion

        #region Filter override
        public override object[] Filter(Viewer viewer, object parent, object[] elements)
        {
            if (elements == null)
                return null;

            List<object> folderElements = new List<object>();
            int nElements = elements.Length;
            for (int nIndex = 0; nIndex < nElements; nIndex++)
            {
                if (elements[nIndex] is ICvsRemoteFile)
                {
                    // For example, [".amproject" file, "a.txt" file, folder] becomes ["a.txt"
                    // file, folder].
                    if ((elements[nIndex] as ICvsRemoteFile).Name == ".amproject")
                        continue;
                }
                folderElements.Add(elements[nIndex]);
            }
            return folderElements.ToArray();
        }
        #endregion
    }
}
