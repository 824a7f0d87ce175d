/*
 * Carries a clipboard payload of process-model objects: an XML string plus a comma-joined list of
 * type names that may receive the paste. IsValidParent compares a candidate parent's base types
 * and interfaces, taken from BP_ClipboardSection.GetBaseTypesAndInterfaces, with that list.
 */
using System;

using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects {
  [Serializable]
  public class BPClipboardData : ClipboardDataBase {
    [NonSerialized]
    public const string bpTypesSeparator = ",";

    [NonSerialized]
    public static string FormatName = typeof(BPClipboardData).FullName;
    protected string xmlData = "";
    protected string allowableBPParents = "";

    public BPClipboardData() {
    }
    public BPClipboardData(string xmlData, string allowableBPParents) {
      this.xmlData = xmlData;
      this.allowableBPParents = allowableBPParents;
    }

    public string XmlData {
      get { return xmlData; }
      set { xmlData = value; }
    }

    public string[] AllowableBPParents {
      // Splits on the comma separator. An empty stored string gives a one-element array holding an
      // empty string, not an empty array.
      get { return allowableBPParents.Split(bpTypesSeparator.ToCharArray()); }
      set { allowableBPParents = (value == null ? string.Empty : string.Join(bpTypesSeparator, value)); }
    }

    public override string ToString() {
      return xmlData;
    }

    public bool IsValidParent(BPObject parent) {
      if (parent == null) return false;
      string[] nms = BP_ClipboardSection.GetBaseTypesAndInterfaces(parent);
      bool res = false;
      for (int i = 0, l = nms.Length; i < l && !res; i++) {
        // IndexOf searches the joined string, so a name counts when it occurs anywhere in it,
        // including inside a longer entry. The loop stops at the first hit.
        res = (allowableBPParents.IndexOf(nms[i]) >= 0);
      }
      return res;
    }

  }
}
