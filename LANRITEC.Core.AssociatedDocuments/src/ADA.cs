/*
 * Keeps an ordered list of associated documents for a workspace node or a process-model object,
 * and stores it as an XML-serialized array in a named property of that object. BaseADA provides
 * the list operations, the dirty and initialized flags, the change events and the XML round trip.
 * Each subclass supplies the backing ArrayList and decides where it is read from and written to.
 * In both subclasses Documents is null until Load runs, so Load must come before any list
 * operation. Every add, insert, remove or change notification sets IsDirty, and Save writes only
 * when the adapter is both initialized and dirty.
 */
namespace LANRITEC.Core.AssociatedDocuments
{
  using System;
  using System.Xml;
  using System.Xml.Serialization;
  using System.Collections;
  using System.Resources;
  using System.IO;
  using System.Collections.Generic;
  using System.Windows.Forms;

  using Core.Resources.Workspace;
  using Core.Resources.ProcessModel.BPObjects.BPMN;
  using Core.Resources.ProcessModel.BPObjects.BPMN.Document;
  using Property = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

  using LANRITEC.Core.Runtime;
  using LANRITEC.Core.Runtime.Properties;
  using LANRITEC.Util;
  using LANRITEC.Core.Resources;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects;


  /// <summary>
  /// Repesent the list of documents asociated with a 
  /// parent object (in this case IWorkspaceNode)
  /// </summary>
  internal abstract class BaseADA : MarshalByRefObject, IAssociatedDocumentsAdapter
  {
    /// <summary>
    /// Key of the property that holds the serialized list on both kinds of target object.
    /// </summary>
    public const string AssociatedDocumentsName = "Associated Documents";

    #region Private fields

    /// <summary>
    /// Set by every add, insert, remove and change notification; cleared by Load, Save and Dispose.
    /// </summary>
    private bool isDirty = false;
    /// <summary>
    /// Set by Load and by Dispose; while it is false, Save returns without writing.
    /// </summary>
    private bool isInitialized = false;

    #endregion

    #region Public Members

    public BaseADA()
    {
    }

    /// <summary>
    /// Copies the list into a typed AssociatedDocument array so the shared serializer can write it.
    /// Any exception during the copy or the serialization, including one from a null list, is
    /// swallowed and null is returned.
    /// </summary>
    protected virtual string SaveToXml(ArrayList documents)
    {
      string result = null;
      
      try
      {
        AssociatedDocument[] all = new AssociatedDocument[documents.Count];
        documents.CopyTo(all);

        StringWriter sw = new StringWriter();
  
        serializer.Serialize(sw, all);

        result = sw.ToString();
      }
      catch (Exception)
      {
      }
      
      return result;
    }

    /// <summary>
    /// Returns null for null input, for input that fails to parse, or when the result is not an
    /// AssociatedDocument array. Both subclasses replace that null with an empty list.
    /// </summary>
    protected ArrayList LoadFromXml(string xmlString)
    {
      ArrayList result = null;

      if (xmlString != null)
      {
        try
        {
          StringReader sr = new StringReader(xmlString);
          XmlReaderSettings settings = new XmlReaderSettings();
          // DTDs are refused and no resolver is set, so parsing the stored string never fetches
          // external content.
          settings.DtdProcessing = DtdProcessing.Prohibit;
          settings.XmlResolver = null;
          AssociatedDocument[] all = serializer.Deserialize(XmlReader.Create(sr, settings)) as AssociatedDocument[];
          if (all != null)
          {
            result = new ArrayList();
            foreach(AssociatedDocument doc in all)
            {
                // Loaded documents get the same back-link to this adapter that Add and Insert set.
                doc.ParentAdapter = this;
                result.Add(doc);
            }
          }
        }
        catch (Exception)
        {
        }

      }

      return result;
    }
    #endregion

    #region IAssociatedDocumentsAdapter Members

    /// <summary>
    /// Backing list owned by the subclass; it stays null until the subclass's Load runs.
    /// </summary>
    internal abstract ArrayList Documents
    {
      get;
    }

    /// <summary>
    /// Appends through Add, so the new document gets its parent link, raises DocumentAdded and
    /// marks the adapter dirty.
    /// </summary>
    public virtual IAssociatedDocument CreateNew(string url)
    {
      AssociatedDocument AssociatedDocument = new AssociatedDocument();
      AssociatedDocument.ParentAdapter = this;
      AssociatedDocument.Name = url;

      Add(AssociatedDocument);

      return AssociatedDocument;
    }

    /// <summary>
    /// The setter replaces the element directly: it sets no ParentAdapter, raises no event and does
    /// not mark the adapter dirty.
    /// </summary>
    public virtual IAssociatedDocument this[int index]
    {
      get
      {
        return Documents[index] as IAssociatedDocument;
      }
      set
      {
        Documents[index] = value;
      }
    }
    /// <summary>
    /// The document is read before removal so its parent link can be cleared and it can be reported
    /// with the index it held.
    /// </summary>
    public virtual void RemoveAt(int index)
    {
      IAssociatedDocument removedDocument = Documents[index] as IAssociatedDocument;

      Documents.RemoveAt(index);

      ((AssociatedDocument)removedDocument).ParentAdapter = null;
      OnDocumentRemoved(removedDocument, index);
    }

    public virtual void Insert(int index, IAssociatedDocument document)
    {
      Documents.Insert(index, document);
      ((AssociatedDocument)document).ParentAdapter = this;
      OnDocumentAdded(document, index);
    }
    /// <summary>
    /// The index is taken before removal. For a document not in the list, IndexOf gives -1 and the
    /// list is unchanged, but the parent link is still cleared and DocumentRemoved is raised with
    /// -1.
    /// </summary>
    public void Remove(IAssociatedDocument document)
    {
      int nIndex = Documents.IndexOf(document);

      Documents.Remove(document);

      ((AssociatedDocument)document).ParentAdapter = null;
      OnDocumentRemoved(document, nIndex);
    }

    public virtual bool Contains(IAssociatedDocument document)
    {
      return Documents.Contains(document);
    }

    public virtual int IndexOf(IAssociatedDocument document)
    {
      return Documents.IndexOf(document);
    }

    /// <summary>
    /// ArrayList.Add returns the appended position. For example, with 3 documents already present
    /// it returns 3, which is both reported to DocumentAdded and returned.
    /// </summary>
    public virtual int Add(IAssociatedDocument document)
    {
      int nIndex = Documents.Add(document);
      ((AssociatedDocument)document).ParentAdapter = this;
      OnDocumentAdded(document, nIndex);
      return nIndex;
    }

    public virtual int Count
    {
      get
      {
        return Documents.Count;
      }
    }
    public virtual void CopyTo(Array array, int index)
    {
      Documents.CopyTo(array, index);
    }

    public virtual bool IsDirty 
    {
      get
      {
        return isDirty;
      }

      set
      {
        isDirty = value; 
      }
    }

    public virtual bool IsInitialized 
    {
      get
      {
        return isInitialized;
      }

      set
      {
        isInitialized = value;
      }
    }

    /// <summary>
    /// One XmlSerializer for AssociatedDocument[], built once and shared by every adapter for both
    /// loading and saving.
    /// </summary>
    private static XmlSerializer serializer = new XmlSerializer(typeof(AssociatedDocument[]));

    /// <summary>
    /// Tells the adapter that something has changed in one of the adapter documents.
    /// </summary>
    /// <param name="document">Document that has changed.</param>
    public virtual void TriggerDocumentChanged(IAssociatedDocument document)
    {
      // The adapter is marked dirty even for a document it does not hold, but DocumentChanged is
      // raised only when IndexOf finds the document.
      IsDirty = true;
      int documentIndex = IndexOf(document);
      if (documentIndex < 0)
        return;
      if (DocumentChanged != null)
        DocumentChanged(this, document, documentIndex);
    }

    /// <summary>
    /// Called after a document is added to the adapter. Issuesan event, 
    /// sets the IsDirty, etc.
    /// </summary>
    /// <param name="document">Document being added.</param>
    protected virtual void OnDocumentAdded(IAssociatedDocument document, int index)
    {
      IsDirty = true;
      if (DocumentAdded != null)
        DocumentAdded(this, document, index);
    }

    /// <summary>
    /// Called after a document is removed from the adapter. Issues an event,
    /// sets the IsDirty, etc.
    /// </summary>
    /// <param name="document">Document being removed.</param>
    protected virtual void OnDocumentRemoved(IAssociatedDocument document, int index)
    {
      IsDirty = true;
      if (DocumentRemoved != null)
        DocumentRemoved(this, document, index);
    }

    /// <summary>
    /// Issued when a document has changed.
    /// </summary>
    public event AssociatedDocumentsEvent DocumentChanged;

    /// <summary>
    /// Issued when a document is added to the adapter.
    /// </summary>
    public event AssociatedDocumentsEvent DocumentAdded;

    /// <summary>
    /// Issued when a document is removed the adapter.
    /// </summary>
    public event AssociatedDocumentsEvent DocumentRemoved;

    #endregion

    #region IDisposable Members
    /// <summary>
    /// Called when adapter is no longer used, should close the opened documents 
    /// propt the user to save, etc.
    /// </summary>
    public abstract void Dispose();
    /// <summary>
    /// Subclasses implement these against their target object; Save is expected to write only when
    /// the adapter is initialized and dirty.
    /// </summary>
    public abstract void Save();
    public abstract void Load();
    #endregion

    #region Accessor Properties

    /// <summary>
    /// Returns the object being adapter, casted to the generic System.Object.
    /// </summary>
    public abstract object Target
    {
      get;
    }
    #endregion
  }

  /// <summary>
  /// Stores the list in the workspace node's persistent property named by AssociatedDocumentsName.
  /// </summary>
  internal class WorkspaceNodeADA : BaseADA
  {
    private IWorkspaceNode node;
    private ArrayList documents;

    public WorkspaceNodeADA(IWorkspaceNode node)
    {
      Assert.IsNotNull(node);

      this.node = node;
    }

    internal override ArrayList Documents
    {
      get
      {
        return documents;
      }
    }

    public override void Load()
    {
      // Flags are reset before reading, so a freshly loaded list counts as clean even after
      // earlier edits.
      IsDirty = false;
      IsInitialized = true;
      documents = null;
      string docStr = node.GetPersistentProperty(BaseADA.AssociatedDocumentsName, string.Empty);
      // A missing or unreadable property leaves an empty list rather than null, so the list
      // operations work right after Load.
      documents = LoadFromXml(docStr) ?? new ArrayList();
    }

    public override void Save()
    {
      // Returns when nothing was loaded or nothing changed, which avoids rewriting the node's
      // property.
      if (!IsInitialized || !IsDirty)
        return;

      // The flag is cleared before serializing, so a failed SaveToXml still leaves the adapter
      // clean and passes null to the node.
      IsDirty = false;

      // serilaize document into string and save in DB
      string s = SaveToXml(documents);

      node.SetPersistentProperty(AssociatedDocumentsName, s);
    }

    /// <summary>
    /// Because IsDirty ends false, a later Save returns before touching the released node.
    /// </summary>
    public override void Dispose()
    {
      node = null;
      documents = null;
      IsDirty = false;
      IsInitialized = true;
    }

    public override object Target
    {
      get
      {
        return node;
      }
    }
  }

  /// <summary>
  /// Stores the list in a hidden BPD_Property child of the process object, and writes it through
  /// the object's tree change queue.
  /// </summary>
  class BPDBaseADA : BaseADA
  {
    private BPD_Base baseObject = null;
    private ArrayList documents = null;

    public BPDBaseADA(BPD_Base baseObject)
    {
      Assert.IsNotNull(baseObject);
      this.baseObject = baseObject;
    }

    internal override ArrayList Documents
    {
      get
      {
        return documents;
      }
    }

    public override void Load()
    {
      IsDirty = false;
      IsInitialized = true;

      documents = null;

      // The ContainsKey check yields null for a missing property instead of indexing an absent
      // key.
      Property.BPD_Property prop = baseObject.Property.ContainsKey(BaseADA.AssociatedDocumentsName) ? baseObject.Property[BaseADA.AssociatedDocumentsName] : null;

      // A non-string property value becomes null here and ends up as an empty list.
      if (prop != null)
        documents = LoadFromXml(prop.Value as string);

      if (documents == null)
        documents = new ArrayList();
    }

    public override void Save()
    {
      if (!IsInitialized || !IsDirty)
        return;

      IsDirty = false;

      Property.BPD_Property prop = baseObject.Property.ContainsKey(BaseADA.AssociatedDocumentsName) ? baseObject.Property[BaseADA.AssociatedDocumentsName] : null;

      // The first save creates the property, with a unique ID, the tree, the parent and the name,
      // and queues its addition. Later saves queue a modification of the existing property
      // instead.
      if (prop == null)
      {
        prop = new Property.BPD_Property();
        prop.ID = prop.UniqueID();
        prop.Tree = baseObject.Tree;
        prop.SetParentEx (baseObject);
        prop.Name = BaseADA.AssociatedDocumentsName;

        baseObject.Tree.EnqueueAddition(prop);

        // Keeps the storage property out of the visible object tree.
        prop.VisibleInTree = false;
      }
      else
      {
        baseObject.Tree.EnqueueModification(prop);
      }
  
      // The value is assigned after queuing, and PostChanges then commits the queued addition or
      // modification.
      prop.Value = SaveToXml(documents);

      baseObject.Tree.PostChanges();
    }

    /// <summary>
    /// With IsDirty false, a later Save returns before dereferencing the cleared baseObject.
    /// </summary>
    public override void Dispose()
    {
      baseObject = null;
      documents = null;
      IsDirty = false;
      IsInitialized = true;
    }

    public override object Target
    {
      get
      {
        return baseObject;
      }
    }
  }

}
