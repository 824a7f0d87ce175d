/*
 * Resolves properties with the AssociatedDocuments prefix into pairs of short name and full name
 * for documents. The documents come from the object itself or from the data objects connected to
 * it. GetValue tries the base class first. It then gets the object's IAssociatedDocumentManager,
 * refreshes it, picks adapters by the name after the prefix, loads any adapter not yet
 * initialized, and lists its documents in order.
 */
namespace LANRITEC.Core.AssociatedDocuments
{
  using System;
  using System.Collections.Generic;

  using Core.Runtime;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects;

  public class PropertiesPrefixManager : Core.Runtime.PropertiesPrefixManager
  {
    public const string Prefix = "AssociatedDocuments";

    public static readonly string PrefixLower = Prefix.ToLowerInvariant();

    /// <summary>
    /// Used as the key of every pair in place of the document's short name when the property name
    /// ends with ".content".
    /// </summary>
    public const string ContentKey = "%%*.*.*.Content%%";

    public const string ContentSuffixLower = ".content";


    public static readonly string[] AllPrefixes = new string[]{Prefix};
    public override string[] Prefixes
    {
      get
      {
        return AllPrefixes;
      }
    }

    /// <summary>
    /// Returns null when the prefix differs, when the source yields no manager, or when the name
    /// after the prefix is not recognized.
    /// </summary>
    public override object GetValue(Dictionary<string, object> context, string propertyName, object source)
    {
      object value = base.GetValue(context, propertyName, source);
      if (value != null)
        return value;

      string propPrefix = GetPropertyPrefix(propertyName);
      string propName = GetPropertyName(propertyName);
      // The comparison ignores case, so a prefix written as "associateddocuments" also matches.
      if (PrefixLower != propPrefix.ToLowerInvariant())
        return null;	// not for us

      IAdaptable ada = source as IAdaptable;
      IAssociatedDocumentManager manager = ada == null ? null : ada.GetAdapter(typeof(IAssociatedDocumentManager)) as IAssociatedDocumentManager;
      if (manager == null)
        return null;	// not for us

      // Refreshing first makes the input, output and reference lists match the object's current
      // connections.
      manager.RefreshAdapters();
      IAssociatedDocumentsAdapter[] adapters = null;
      string lowerName = propName.ToLowerInvariant();

      // For example, "Input.Content" lowercases to "input.content", which ends with the suffix, so
      // every pair gets ContentKey as its key.
      bool wantRefContent = lowerName.EndsWith(ContentSuffixLower);

      // below is very similar code - meant to be easy to modify to change client behavior
      switch (lowerName)
      {
        case "attached":
        case "attached.content":
          // this our default behavior - keep the property backwards compatible
          adapters = new IAssociatedDocumentsAdapter[]{manager.BaseReference};
          break;
        case "reference":
        case "reference.content":
          adapters = manager.ReferenceAdapters;
          break;
        case "input":
        case "input.content":
          adapters = manager.InputAdapters;
          break;
        case "output":
        case "output.content":
          adapters = manager.OutputAdapters;
          break;
        // Order is base adapter, then references, inputs and outputs. For example, with 2
        // references, 1 input and 0 outputs the array has length 4: base at 0, references at 1 and
        // 2, input at 3.
        case "all":
        case "all.content":
          IAssociatedDocumentsAdapter[][] resultsArray = new IAssociatedDocumentsAdapter[][]{manager.ReferenceAdapters,
                                                          manager.InputAdapters,
                                                          manager.OutputAdapters};

          adapters = new IAssociatedDocumentsAdapter[1 + resultsArray[0].Length 
                                                      + resultsArray[1].Length
                                                      + resultsArray[2].Length];

          adapters[0] = manager.BaseReference;
          int nArray;
          int end = resultsArray.Length;
          int curPos = 1;
          for (nArray = 0; nArray < end; nArray++)
          {
            Array.Copy(resultsArray[nArray], 0, adapters, curPos, resultsArray[nArray].Length);
            curPos += resultsArray[nArray].Length;
          }
          break;
      }

      // Unrecognized names leave adapters null.
      if (adapters == null)
        return null;

      // we have an array of IAssociatedDocumentsAdapter
      List<KeyValuePair<string, string>> names = new List<KeyValuePair<string, string>>();
      foreach (IAssociatedDocumentsAdapter docAda in adapters)
      {
        // Skips missing adapters, such as a null BaseReference.
        if (docAda == null)
          continue;
        // An adapter not loaded yet is read from its stored property; a loaded one keeps its
        // unsaved changes.
        if (!docAda.IsInitialized)
          docAda.Load();
        int nItem;
        // just in case the reference is to an empty, unusuable object
        int itemCount = docAda.Count;
        for (nItem = 0; nItem < itemCount; nItem++)
        {
          IAssociatedDocument document = docAda[nItem];
          // Each pair maps the short name, or ContentKey, to the full name; duplicate keys are
          // kept.
          names.Add(new KeyValuePair<string, string>(wantRefContent ? ContentKey : document.ShortName, document.FullName));
        }
      }

      return names.ToArray();
    }

    /// <summary>
    /// Builds the same ordering as the "all" case: base adapter first, then references, inputs and
    /// outputs.
    /// </summary>
    private static IAssociatedDocumentsAdapter[] GetAllAdapters(IAssociatedDocumentManager manager)
    {
        IAssociatedDocumentsAdapter[][] resultsArray = new IAssociatedDocumentsAdapter[][]{manager.ReferenceAdapters,
                                                          manager.InputAdapters,
                                                          manager.OutputAdapters};

        IAssociatedDocumentsAdapter[] adapters = new IAssociatedDocumentsAdapter[1 + resultsArray[0].Length 
            + resultsArray[1].Length
            + resultsArray[2].Length];

        adapters[0] = manager.BaseReference;
        int nArray;
        int end = resultsArray.Length;
        int curPos = 1;
        for (nArray = 0; nArray < end; nArray++)
        {
            Array.Copy(resultsArray[nArray], 0, adapters, curPos, resultsArray[nArray].Length);
            curPos += resultsArray[nArray].Length;
        }
        return adapters;
    }
  }
}
