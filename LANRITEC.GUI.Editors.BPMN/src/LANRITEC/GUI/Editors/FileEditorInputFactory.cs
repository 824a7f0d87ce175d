using System;
using System.Linq;
using System.IO;
using System.Xml;

using LANRITEC.Util;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core;



namespace LANRITEC.GUI.Editors {
    /// <summary>
    /// Factory for Serializing and Deserializing a FileEditorInput
    /// </summary>
    public class FileEditorInputFactory : IObjectFactory
    {
 
        #region Constructors

        public FileEditorInputFactory()
            : base()
        {
        }
        #endregion
        
        #region Serializing and Deserializing
        /// <summary>
        /// Factory identifier.
        /// </summary>
        public const string factoryId = "LANRITEC.GUI.Editors.FileEditorInputFactory";

        // attributes
        private const string tagURI = "URI";
        #endregion Serializing and Deserializing

        #region IObjectFactory Members

        /// <summary>
        /// Reads the file URI from a previously created memento.
        /// This method is part of the deserialization process and should be called only CreateObject from the WorkbenchSerializationFactory.
        /// </summary>
        /// <param name="memento">The XmlElement to deserialize from.</param>
        public LANRITEC.Core.Runtime.IAdaptable CreateElement(XmlElement memento)
        {
            // Get the URI from the memento.
            string fileURI = null;
            // Only a first child named URI is read; any other first child counts as having no URI.
            if (memento.FirstChild.Name == tagURI)
                fileURI = memento.FirstChild.InnerText;

            if (fileURI == null || fileURI == String.Empty)
                return null;

            // Returns null whether or not a URI was found.
            return null;

        }
        #endregion IObjectFactory Members

        /// <summary>
        /// Creates a persistable element from a file to restore it.
        /// </summary>
        ///
        /// <param name="file">The file.</param>
        /// <returns>The persistable element.</returns>
        public static IPersistableObject CreatePersistable(IFile file) {
            return null;
        }

        #region Serialization and deserialization

        /// <summary>
        /// Save the state of a FileEditorInput to a memento.
        /// </summary>
        /// <param name="memento">The XmlElement for saving.</param>
        /// <param name="input">The FileEditorInput.</param>
        public static void SaveState(XmlElement memento, FileEditorInput input)
        {
            // Save the URI of the resource.
            IFile resource = input.File;
            // The URI is stored as the text of a child element named URI, inside the memento's own
            // document.
            XmlElement fileMemento = memento.OwnerDocument.CreateElement(tagURI);
            // Throws if input or its File is null.
            fileMemento.InnerText = resource.URI;

            memento.AppendChild(fileMemento);
        }

        #endregion //Serialization and Deserialization

    }
}
