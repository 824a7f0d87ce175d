/*
 * Wraps a workspace file as editor input. Its display name is the file name without extension, and
 * its icon is a fixed standard icon.
 */
using System.IO;

namespace LANRITEC.Import.ExcelAutoShapes.Editors
{
    using LANRITEC.Core.Resources.Workspace;
    using LANRITEC.GUI.Editors;
    using LANRITEC.GUI.Resources;
    using System;
    
    public class StrategyEditorInput : FileEditorInput
    {
        public StrategyEditorInput(IFile file) : base(file)
        {
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        public override bool Equals(Object obj)
        {          
            // Any FileEditorInput for the same file URI counts as equal, even one of another input
            // class; otherwise base equality decides.
            IFile file = File;
            if (obj is FileEditorInput)
            {
                IFile otherFile = (obj as FileEditorInput).File;
                if (file.URI == otherFile.URI)
                {               
                    return true;
                }
            }
            return base.Equals(obj);
        }
        public override string Name
        {
            get
            {
                // For example, a URI ending in flow.xls gives the name flow.
                return Path.GetFileNameWithoutExtension(File.URI);
            }
        }
        public override ImageDescriptor Icon
        {
            get
            {
                return ImageDescriptor.FromXmlAttribute (null, "ireg:LANRITEC.GUI.Images.StandardIcons/Property");
            }
        }
    }
}
