/*
 * Sorts the data-object artifacts connected to a process object into input, output and reference
 * lists, and exposes the associated-documents adapter of each. BaseReference gives the object's
 * own adapter. RefreshAdapters rebuilds the three lists from the object's targets and suppliers.
 * The adapter arrays are built on each read from whatever the last refresh collected, so callers
 * refresh first to see current connections; before any refresh all three are empty. For a
 * data-object artifact, Tag also records the I/O roles its supplier associations give it.
 */
namespace LANRITEC.Core.AssociatedDocuments
{
  using System;
  using System.Collections;

	using Core.Resources;
  using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Runtime.Properties;
	using Core.Resources.ProcessModel.BPObjects;
  using Core.Resources.ProcessModel.BPObjects.BPMN;
	using Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
  using Core.Resources.ProcessModel.BPObjects.BPMN.Document;


  public sealed class AssociatedDocumentManager : IAssociatedDocumentManager
  {
    #region Private fields

    private IAdaptable adaptable;

    /// <summary>
    /// Artifact lists filled by RefreshAdapters; they are null before the first refresh.
    /// </summary>
    private ArrayList references = null;
    private ArrayList inputs = null;
    private ArrayList outputs = null;

    /// <summary>
    /// True only when the adapted object is a data-object artifact; recomputed on every refresh.
    /// </summary>
    private bool isDocumentContainer = false;

    // for document container, used by property cotrol 
    // to know what data to publish
    private ContainerTag containerTag = ContainerTag.None;
    #endregion

    public AssociatedDocumentManager(IAdaptable adaptable)
    {
      this.adaptable = adaptable;
    }

    #region IAssociatedDocumentManager Members

    public object Target 
    {
      get
      {
        return adaptable;
      }
    }
    /// <summary>
    /// Asks the adapted object for its own adapter on every read; the result can be null.
    /// </summary>
    public IAssociatedDocumentsAdapter BaseReference
    {
      get
      {
        return adaptable.GetAdapter(typeof(IAssociatedDocumentsAdapter)) as IAssociatedDocumentsAdapter;
      }
    }
    
    /// <summary>
    /// Builds one adapter per collected artifact, in collection order, each fetched at read time.
    /// Empty cases return the shared EmptyAdapters.
    /// </summary>
    public IAssociatedDocumentsAdapter[] ReferenceAdapters
    {
      get
      { 
        if (references == null || references.Count == 0)
          return EmptyAdapters;

        int nItem;
        int itemCount = references.Count;
        IAssociatedDocumentsAdapter[] result = new IAssociatedDocumentsAdapter[itemCount];
        for (nItem = 0; nItem < itemCount; nItem++)
        {
          BPD_Artifact artifactObject = references[nItem] as BPD_Artifact;
          Util.Assert.IsNotNull(artifactObject);
          result[nItem] = artifactObject.GetAdapter(typeof(IAssociatedDocumentsAdapter)) as IAssociatedDocumentsAdapter;
        }

        return result;
      }
    }

    public IAssociatedDocumentsAdapter[] OutputAdapters
    {
      get
      {
        if (outputs == null || outputs.Count == 0)
          return EmptyAdapters;

        int nItem;
        int itemCount = outputs.Count;
        IAssociatedDocumentsAdapter[] result = new IAssociatedDocumentsAdapter[itemCount];
        for (nItem = 0; nItem < itemCount; nItem++)
        {
          BPD_Artifact artifactObject = outputs[nItem] as BPD_Artifact;
          Util.Assert.IsNotNull(artifactObject);
          result[nItem] = artifactObject.GetAdapter(typeof(IAssociatedDocumentsAdapter)) as IAssociatedDocumentsAdapter;
        }

        return result;
      }
    }

    public IAssociatedDocumentsAdapter[] InputAdapters
    {
      get
      {
        if (inputs == null || inputs.Count == 0)
          return EmptyAdapters;

        int nItem;
        int itemCount = inputs.Count;
        IAssociatedDocumentsAdapter[] result = new IAssociatedDocumentsAdapter[itemCount];
        for (nItem = 0; nItem < itemCount; nItem++)
        {
          BPD_Artifact artifactObject = inputs[nItem] as BPD_Artifact;
          Util.Assert.IsNotNull(artifactObject);
          result[nItem] = artifactObject.GetAdapter(typeof(IAssociatedDocumentsAdapter)) as IAssociatedDocumentsAdapter;
        }

        return result;
      }
    }

    /// <summary>
    /// The lists and the tag are reset first, so entries from a previous refresh never survive,
    /// even when the method returns early.
    /// </summary>
    public void RefreshAdapters()
    {
      inputs = new ArrayList();
      outputs = new ArrayList();
      references = new ArrayList();

      BPD_Base baseObject = adaptable as BPD_Base;
      isDocumentContainer = adaptable is BPD_Artifact && ((BPD_Artifact)adaptable).ArtifactType == BPD_Artifact.ArtifactKind.DataObject;
      containerTag = ContainerTag.None;

      // && binds tighter than ||, so this returns for a non-BPD_Base object, or for one with
      // neither targets nor suppliers.
      if (baseObject == null || baseObject.TargetCount == 0 && baseObject.SupplierCount == 0)
        return;

      int nConnection;
      BPD_Association connectionAssoc;
      BPD_Artifact artifact;

      ArrayList al = baseObject.GetTargetList();

      // first handle targets
      int end = al.Count;
      for (nConnection = 0; nConnection < end; ++nConnection)
      {
        connectionAssoc = al[nConnection] as BPD_Association;
        // A target that is not an association is treated as a connection, and the data objects
        // associated with it count as outputs.
        if (connectionAssoc == null)
        {
          // process connections connected to data flow objects
          AddConnectionAdapters(al[nConnection] as BPD_Connection, outputs);
        }
        else
        {
          artifact = connectionAssoc.TargetObject as BPD_Artifact;
          // Only data-object artifacts are collected; other artifact kinds and other targets are
          // skipped.
          if (artifact == null || artifact.ArtifactType != BPD_Artifact.ArtifactKind.DataObject)
            continue;

          // Direction To gives an output, From gives an input, and any other value gives a
          // reference. For example, an association of direction From to data object D puts D in
          // inputs.
          switch (connectionAssoc.Direction)
          {
            case BPD_Association.AssociationDirection.To:
              // manager added as the source 
              outputs.Add(artifact);
              break;
            case BPD_Association.AssociationDirection.From:
              // manager added as the target
              inputs.Add(artifact);
              break;
            default:
              // its just reference
              references.Add(artifact);
              break;
          }
        }
      }

      // now suppliers
      if (baseObject.SupplierCount == 0) 
        return;
      // Suppliers are read only when at least one exists.
      al = baseObject.GetSupplierList();

      end = al.Count;
      // Every data object associated with a supplier connection is added to inputs, with no
      // direction check.
      for (nConnection = 0; nConnection < end; ++nConnection)
      {
        // supplier can only be source
        AddConnectionAdapters(al[nConnection] as BPD_Connection, inputs);

        // for document container determin if this container is at the beginning 
        // of a sequence or near user tasks

        if (isDocumentContainer)
          UpdateContainerTag(al[nConnection] as BPD_Association);
      }
    }
    public bool IsDocumentContainer
    {
      get { return isDocumentContainer; }
    }
    public ContainerTag Tag
    {
      get { return containerTag; }
    }
    #endregion

    /// <summary>
    /// Bits are OR-ed, so the tag gathers roles across all suppliers. For example, one To and one
    /// From association give OutputIO | InputIO. A source that is a sequence flow sets both bits
    /// whatever the direction; a null association, for example a supplier that is not an
    /// association, is ignored.
    /// </summary>
    private void UpdateContainerTag(BPD_Association association)
    {
      if (association == null)
        return;

      if (association.SourceObject is BPD_SequenceFlow)
      {
        containerTag |= ContainerTag.OutputIO | ContainerTag.InputIO;
        return;
      }

      switch (association.Direction)
      {
        case BPD_Association.AssociationDirection.To:
          containerTag |= ContainerTag.OutputIO;
          break;
        case BPD_Association.AssociationDirection.From:
          containerTag |= ContainerTag.InputIO;
          break;
        default:
          containerTag |= ContainerTag.ReferenceIO;
          break;
      }
    }

    /// <summary>
    /// Walks the connection's children through a synchronized view and adds each data-object
    /// artifact reached by a child association. An artifact reached twice is added twice.
    /// </summary>
    private static void AddConnectionAdapters(BPD_Connection conn, ArrayList tagAdapters)
    {
      if (conn == null)
        return;

      foreach(DictionaryEntry de in BPObjectCollection.Synchronized(conn.Children))
      {
        BPD_Association bpdAssoc = de.Value as BPD_Association;
        if (bpdAssoc == null)
          continue;

        BPD_Artifact artifact = bpdAssoc.TargetObject as BPD_Artifact;
        if (artifact == null || artifact.ArtifactType != BPD_Artifact.ArtifactKind.DataObject)
          continue;

        tagAdapters.Add(artifact);
      }
    }

    #region IDisposable Members

    /// <summary>
    /// Holds no resources; the lists and the adapted object stay as they are.
    /// </summary>
    public void Dispose()
    {
    }

    #endregion

    /// <summary>
    /// Shared zero-length result for every empty case; it has no elements that could be changed.
    /// </summary>
    private static IAssociatedDocumentsAdapter[] EmptyAdapters = new IAssociatedDocumentsAdapter[0];
  }
}
