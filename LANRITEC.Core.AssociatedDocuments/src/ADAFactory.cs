namespace LANRITEC.Core.AssociatedDocuments
{
	using System;
	using System.Resources;

	using Runtime;
	using Runtime.Properties;
	using Resources.ProcessModel.BPObjects.BPMN;
	using Resources.Workspace;

  /// <summary>
  /// Hands out IAssociatedDocumentsAdapter objects, choosing the adapter class by the runtime type
  /// of the object being adapted.
  /// </summary>
  internal class ADAFactory : SessionPropertyAdapterFactory 
  {
    #region Public API

    public static readonly Type[] AdapterList = new Type[]{typeof(IAssociatedDocumentsAdapter)};

    /// <summary>
    /// The session property name to get 
    /// when asking for the IAssociatedDocumentsAdapter interface
    /// </summary>
    public const string SessionProperty = "LANRITEC.Core.AssociatedDocuments.IAssociatedDocumentsAdapter";
    #endregion
	
    /// <summary>
    /// Default constructor.
    /// </summary>
    public ADAFactory() : base(ADAFactory.SessionProperty, AdapterList)
    {
    }

    #region AdapterFactory Members
    /// <summary>
    /// Actually creates a new AssociatedDocumentsAdapter.
    /// </summary>
    /// <param name="adaptableObject">Object for which the new adapter is created.</param>
    /// <returns>New adapter.</returns>
    protected override object CreateAdapter(object adaptableObject, Type adapterType)
    {
      object obj = null;
      if (adaptableObject != null)
      {
        // Order matters: an object matching more than one of these types gets the first matching
        // adapter, so the generic persistent-properties adapter is used only for objects that are
        // neither workspace nodes nor BPD_Base.
        if (adaptableObject is IWorkspaceNode)
        {
          obj = new WorkspaceNodeADA((IWorkspaceNode)adaptableObject);
        }
        else if (adaptableObject is BPD_Base)
        {
          obj = new BPDBaseADA((BPD_Base)adaptableObject);
        }
        else if(adaptableObject is IPersistentPropertiesHolder)
        {
          obj = new GenericPersistentADA((IPersistentPropertiesHolder)adaptableObject);
        }
      }

      // Null when the object is null or matches none of the handled types.
      return obj;
    }
    #endregion
  }

  /// <summary>
  /// Hands out IAssociatedDocumentManager objects for adaptable objects that also keep persistent
  /// properties.
  /// </summary>
  internal class ADManagerFactory : SessionPropertyAdapterFactory 
  {
    #region Public API

    public static readonly Type[] AdapterList = new Type[]{typeof(IAssociatedDocumentManager)};

    /// <summary>
    /// The session property name to get 
    /// when asking for the IAssociatedDocumentManager interface
    /// </summary>
    public const string SessionProperty = "LANRITEC.Core.AssociatedDocuments.IAssociatedDocumentManager";
    #endregion
	
    /// <summary>
    /// Default constructor.
    /// </summary>
    public ADManagerFactory() : base(ADManagerFactory.SessionProperty, AdapterList)
    {
    }

    #region AdapterFactory Members
    /// <summary>
    /// Actually creates a new AssociatedDocumentManager.
    /// </summary>
    /// <param name="adaptableObject">Object for which the new adapter is created.</param>
    /// <returns>New adapter.</returns>
    protected override object CreateAdapter(object adaptableObject, Type adapterType)
    {
      object obj = null;
      // Both interfaces are required; any other object gets null instead of a manager.
      if (adaptableObject != null && adaptableObject is IAdaptable && adaptableObject is IPersistentPropertiesHolder)
      {
        obj = new AssociatedDocumentManager((IAdaptable)adaptableObject);
      }

      return obj;
    }
    #endregion
  }

}
