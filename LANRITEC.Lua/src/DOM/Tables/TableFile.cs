/*
 * Presents a file, given as a directory and a file name, as a workspace file node that has no
 * parent folder, project, workspace or flags. Its name, extension and URI are all derived from
 * those two strings. Persistable properties go into a holder that is created on the first write.
 */
using LANRITEC.Analysis;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI;
using LANRITEC.Analysis.Core.Reports;
using System;
using System.Windows.Forms;
using System.Resources;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Properties;
using System.IO;
using Path = System.IO.Path;

namespace LANRITEC.Lua.DOM.Tables
{
    public class TableFile : PropertiesPlatformObject, IFile, IFolderNode, IProjectNode, IWorkspaceNode
    {
        //------------------------------------------------------
        //                        CTOR
        //------------------------------------------------------
        private string fname = "";
        private string fpath = "";
        PersistablePropertiesHolderImpl persistableProperties = null;

        public event PropertyChangedHandler PropertyChanged;


        public TableFile(string path, string filename) : base()
        {
            fname = filename;
            fpath = path;
        }

        public string FileExtension => Path.GetExtension(fname);

        public IFolder ParentFolder => null;

        public IProject Project => null;

        public IPath ProjectPath => null;

        public ResourceFlags Flags => 0;

        /// <summary>
        /// For path C:\data and filename report.csv, the URI is C:\data\report.csv, Name is report
        /// and FileExtension is .csv.
        /// </summary>
        public string URI => Path.Combine(fpath, fname);

        public IWorkspace Workspace => null;

        public string Name => Path.GetFileNameWithoutExtension(fname);

        public IWorkspaceNode Parent => null;

        public string GetPersistableProperty(string propertyName)
        {
            // A read before any write returns null and does not create the holder.
            if (persistableProperties == null) return null;
            return persistableProperties.GetPersistableProperty(propertyName);
        }

        public void SetPersistableProperty(string propertyName, string value)
        {
            // The first write creates the holder, and every later write reuses it.
            if (persistableProperties == null)
                 persistableProperties = new PersistablePropertiesHolderImpl();
            persistableProperties.SetPersistableProperty(propertyName, value);
        }
    }
}
