/*
 * Wraps an organizational-structure object as a diff item, giving it a path built from its
 * ancestors' IDs and comparing two items by their wrapped objects. Comparison uses BPEquals,
 * choosing the overload by a granularity check on the first object.
 */
#region

using System;
using System.Diagnostics;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

#endregion

namespace LANRITEC.Core.VersionControl.Diff
{
    public class DiffItemOrgStructure : DiffNodeBPDItem
    {
        public DiffItemOrgStructure(BPObject bpObject, int indent)
            : base(bpObject, indent)
        {
        }

        protected override string GetRelativePath(BPObject bpObject)
        {
            // A null object gives an empty path.
            var path = (bpObject == null) ? string.Empty : bpObject.ID;
            var next = bpObject;

           // Prepends each ancestor's ID in turn, so object C under B under A yields "A\C"… rather
           // "A\B\C".
           while (next != null && (next = next.Parent) != null)
            {
                path = next.ID + "\\" + path;
            }
            return path;
        }

        public override bool Equals(IIdDiffItem x, IIdDiffItem y)
        {
            var itemX = (DiffItemOrgStructure)x;
            var itemY = (DiffItemOrgStructure)y;
            var bpEquals = new BPEquals();
            // Starts true, so if either comparison throws, the exception is only logged and the
            // items count as equal.
            var equal = true;
            try
            {
                equal = MergeOrgStructure.GranularityLevelOK(itemX.TheBPObject) ? bpEquals.Equals(itemX.TheBPObject, itemY.TheBPObject, 0) : bpEquals.Equals(itemX.TheBPObject, itemY.TheBPObject);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }

            return equal;
        }
    }
}
