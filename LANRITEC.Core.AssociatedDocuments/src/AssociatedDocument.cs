using System;
using System.Xml.Serialization;

using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.AssociatedDocuments
{
    [Serializable]
    public class AssociatedDocument : IAssociatedDocument
    {
        [XmlIgnore]
        public const string TypeNone = "None";

        // fields
        [XmlAttribute]
        protected string identifier;

        /// <summary>
        /// The first three entries pair by index with shortWeb below, and the short-name loop
        /// depends on that order.
        /// </summary>
        private static readonly string[] internetProtocols = { "http://", "ftp://", "mailto:", "https://", "ftps://" };
        private static readonly string[] shortWeb = { "www.", "ftp.", string.Empty };

        /// <summary>
        /// The parent is not serialized. Until ParentAdapter is set again there is no project and
        /// no change notification.
        /// </summary>
        [NonSerialized]
        private BaseADA parent = null;

        private string url = string.Empty;   // the doc identifier
        private string type = TypeNone;   // the type identifier
        private string description = string.Empty;
        private string alias = string.Empty;   // the alias name, perhaps empty
        private bool isRelative = false; // the url is relative
        private string shortName = string.Empty;   // the short name computed during load
        private bool isPath = true; // the url is a filepath


        public AssociatedDocument()
        {
            // Gives 32 hex characters with no hyphens.
            identifier = Guid.NewGuid().ToString().Replace("-", ""); // make it a 32 char. GUID
            type = TypeNone;
        }


        [XmlIgnore]
        public virtual string Identifier
        {
            get { return identifier; }
        }


        /// <summary>The name, i.e. URI in life</summary>
        public virtual string Name
        {
            get { return url; }
            set
            {
                if (!url.Equals(value))
                {
                    InternalSetUrl(value);
                    if (parent != null) parent.TriggerDocumentChanged(this);
                }
            }

        }

        [XmlAttribute]
        public virtual string Type
        {
            get { return type; }
            set { if (!type.Equals(value)) { type = value; if (parent != null) parent.TriggerDocumentChanged(this); } }
        }

        /// <summary>
        /// The description formerly known as title, caption, icon.
        /// </summary>
        public virtual string Description
        {
            get { return description; }
            set { if (!description.Equals(value)) { description = value; if (parent != null) parent.TriggerDocumentChanged(this); } }
        }

        /// <summary>The adapter able to resolve the document's URI (i.e. it is a child of it)</summary>
        [XmlIgnore]
        internal BaseADA ParentAdapter { get { return parent; } set { parent = value; if (IsPath) MakeRelative(); } }

        public string FullName
        {
            get
            {
                string uri = url;
                if (IsPath && IsRelative)
                {
                    IProject prj = GetParentProject();
                    // Without a project, the stored relative path is returned as it is.
                    if (prj != null)
                    {
                        IPath path = new Core.Runtime.Path(prj.RootFolder.URI);
                        uri = path.Append(uri).ToOSString();
                    }
                }
                return uri;
            }
        }

        /// <summary>The short name, does not contain a path.</summary>
        public string ShortName { get { return (string.IsNullOrEmpty(alias)) ? shortName : alias; } }

        /// <summary>
        /// Null is stored as empty, so ShortName falls back to the computed short name.
        /// </summary>
        [XmlAttribute]
        public string Alias { get { return alias; } set { string oldAlias = alias ?? string.Empty, newAlias = value ?? string.Empty; if (!oldAlias.Equals(value)) { alias = newAlias; if (parent != null) parent.TriggerDocumentChanged(this); } } }

        /// <summary>
        /// Performs an XPath query with this document's url in its owning project (i.e. ParentProject).
        /// If this document does not have a valid project, this property results to null;
        /// </summary>
        [XmlIgnore]
        public object XPathObject { get { IProject prj = GetParentProject(); return prj != null ? prj.EvaluateXPath(url) : null; } }

        /// <summary>Check wether this url is a local file path or a web adress.</summary>
        public bool IsPath { get { return isPath; } }

        /// <summary>Check wether this url is a local file path or a web adress.</summary>
        public bool IsWebAddress { get { return !IsPath; } }

        /// <summary>Check wether this document's url is relative to its project's root (eg. valid when the project gets renamed).</summary>
        public bool IsRelative { get { return isRelative; } }


        /// <summary>
        /// Assigns a new url to this document, updates it's short description and corrects also the title on demand.
        /// </summary>
        private void InternalSetUrl(string newUrl)
        {
            // Null, empty or blank input leaves the url, flags and short name unchanged.
            if (string.IsNullOrEmpty(newUrl) || string.IsNullOrEmpty(newUrl.Trim())) return;

            url = newUrl.Trim();
            string[] cataloguedProtocols = new string[internetProtocols.Length + shortWeb.Length];
            internetProtocols.CopyTo(cataloguedProtocols, 0);
            shortWeb.CopyTo(cataloguedProtocols, internetProtocols.Length);

            // Reset on each assignment so a former web address can become a path again.
            isPath = true;
            isRelative = false;
            for (int i = 0, e = cataloguedProtocols.Length; i < e && isPath; i++)
            {
                // StartsWith("") is always true, so without this skip the empty shortWeb entry
                // would turn every url into a web address.
                if (string.IsNullOrEmpty(cataloguedProtocols[i])) continue;
                isPath = isPath && !url.StartsWith(cataloguedProtocols[i]);
            }

            if (!isPath)
            {
                // It's an url.
                shortName = url;
                for (int i = 0, c = shortWeb.Length; i < c; i++)
                {
                    if (shortName.StartsWith(internetProtocols[i] + shortWeb[i])) { shortName = shortName.Substring(internetProtocols[i].Length); break; }
                }
            }
            else
            {
                // It's a file.
                IProject prj = GetParentProject();
                object target = prj != null ? prj.EvaluateXPath(newUrl) : null;

                // A url that resolves through XPath to a project item takes that item's tree label
                // as its alias. Only unresolved urls are treated as file paths.
                if (target != null)
                {
                    ITreeAdapter adapter = target is IAdaptable ? ((IAdaptable)target).GetAdapter(typeof(ITreeAdapter)) as ITreeAdapter : null;
                    if (adapter != null) alias = adapter.GetLabel(target);
                }
                else MakeRelative();
            }
        }

        /// <summary>
        /// Analyzes the url and converts it into an project-relative path, when appropriate.
        /// </summary>
        private void MakeRelative()
        {
            Core.Runtime.Path pathInfo = new Core.Runtime.Path(url);
            shortName = pathInfo.LastSegment;
            isRelative = !pathInfo.IsAbsolute;
            // A path that is already relative is kept as it is and is read against the project
            // root in FullName.
            if (isRelative) return;

            IProject prj = GetParentProject();
            if (prj == null) return;

            IPath rootPath = new Core.Runtime.Path(prj.RootFolder.URI);
            // An absolute path under the project root is stored root-relative, so it still
            // resolves after the project is renamed. Paths outside the root stay absolute.
            if (rootPath.IsPrefixOf(pathInfo))
            {
                url = pathInfo.RelativeTo(rootPath).MakeRelative().ToOSString();
                isRelative = true;
            }
        }

        /// <summary>
        /// Based upon our parent (adapter/target), find the adaptable containing project.
        /// </summary>
        public IProject GetParentProject()
        {
            object parentTarget = ParentAdapter != null ? ParentAdapter.Target : null;
            return ResourcesPlugin.Workspace.FindProject(parentTarget);
        }
    }
}
