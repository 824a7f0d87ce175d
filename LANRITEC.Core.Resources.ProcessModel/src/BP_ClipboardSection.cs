/*
 * Packages a selection of process-model objects for copy and paste, turning them into a text form
 * and back and then grafting them into another tree. On the copy side, Serialize first reduces the
 * selection to distinct top-most items, then adds the diagrams that independent subprocesses point
 * to, and writes everything as XML. CreateString frames that XML behind a format id line and a
 * comma-joined list of parent type names that every copied item accepts. On the paste side, the
 * string is checked with IsValidString or IsValidStringFor and rebuilt by CreateFromString.
 * TreeCopyTo then clones the root items into the destination, repairs subprocess diagram
 * references and connections, and remembers the clones so that DetachFromParent can remove them
 * again.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

using LANRITEC.Util;
using LANRITEC.Util.Collections;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
    /// <summary>
    /// Contains objects in a list forms. Usefull for Copy/Paste operation.
    /// </summary>
    public class BP_ClipboardSection : BP_Section
    {
        #region Open protected methods

        /// <summary>
        /// Each entry is cast with as, so entries that are not BPObject arrive at Add as null and
        /// are rejected there.
        /// </summary>
        protected virtual void Initialize(ICollection objArray)
        {
            foreach (object o in objArray)
                Add( o as BPObject );
        }

        /// <summary>
        /// Keeps an item only if no later item and no already kept item equals it or reports it
        /// through HasChild(item, true). For duplicates the last occurrence survives: [A, B, A]
        /// with B inside A drops the first A (a later A equals it), drops B (the later A contains
        /// it) and keeps only the final A.
        /// </summary>
        protected virtual void NormalizeBeforeSerialize()
        {
            ArrayList normalizedItems = new ArrayList();
            
            int oIndex, iIndex;
            int count = bpItems.Count;

            bool eliminated = false;
            for (oIndex = 0; oIndex < count; oIndex++)
            {
                BPObject outter = bpItems[oIndex] as BPObject;
                eliminated = false;
                // Compares against items not yet visited; the inner loop stops as soon as one
                // match is found.
                for (iIndex = oIndex + 1; iIndex < count && !eliminated; iIndex++)
                {
                    BPObject inner = bpItems[iIndex] as BPObject;
                    eliminated =
                        inner.Equals(outter) ||
                        inner.HasChild(outter, true);
                }
                // Compares against survivors so far, which catches a containing item that appeared
                // earlier in bpItems.
                for (iIndex = 0; iIndex < normalizedItems.Count && !eliminated; iIndex++)
                {
                    BPObject inner = normalizedItems[iIndex] as BPObject;
                    eliminated =
                        inner.Equals(outter) ||
                        inner.HasChild(outter, true);
                }
                if (! eliminated) normalizedItems.Add(outter);
            }
            // The reduced list replaces bpItems, so later calls such as ConstructAllowableParents
            // see only the surviving items.
            bpItems = normalizedItems;
        }
        
        /// <summary>
        /// After loading, removes from bpItems every item whose parent, matched by ParentID against
        /// ID, is also in the list, leaving only roots. The pair test runs in both directions
        /// because a parent may come before or after its child in the list.
        /// </summary>
        protected virtual void NormalizeAfterDeSerialize()
        {
            ArrayList connectionsFirst = new ArrayList();
            
            int oIndex, iIndex;
            int count = bpItems.Count;
            bool done = true;
            // Passes repeat while a pass collected something new; bpItems is not changed until
            // after the loop, so a pass that finds nothing new ends it.
            while (done)
            {
                done = false;
                for (oIndex = 0; oIndex < count - 1; oIndex++)
                {
                    BPObject prnt = bpItems[oIndex] as BPObject;
                    for (iIndex = oIndex + 1; iIndex < count; iIndex++)
                    {
                        BPObject chld = bpItems[iIndex] as BPObject;
                        if (chld.ID.Equals(prnt.ParentID) && !connectionsFirst.Contains(prnt))
                        {
                            connectionsFirst.Add(prnt);
                            done = true;
                        }
                        if (chld.ParentID.Equals(prnt.ID) && !connectionsFirst.Contains(chld))
                        {
                            connectionsFirst.Add(chld);
                            done = true;
                        }
                    }
                }
            }
            // Removal happens after scanning so the indexes used above stay stable.
            foreach (BPObject o in connectionsFirst)
                bpItems.Remove(o);
        }

        #region Linked diagrams

        /// <summary>
        /// Adds obj to Members unless its ID is already in allIds, then recurses into its children
        /// and into the diagram of an independent subprocess. Diagrams are shallow-cloned before
        /// being added; other objects go in as they are. Checking allIds first makes each ID enter
        /// Members at most once, even when diagrams reference each other.
        /// </summary>
        private void AddLinkedDiagrams(BPObject obj)
        {
            if (obj == null)
                return;
            if (allIds.Contains(obj.ID))
                return;

            BPObject member = obj is BPD_Diagram ? obj.ShallowClone() : obj;
            allIds.Add(member.ID);
            Members.Add(member);

            foreach (DictionaryEntry item in member.Children)
            {
                BPObject child = item.Value as BPObject;
                if (child != null)
                    AddLinkedDiagrams(child);
            }

            BPD_SubProcess sub = member as BPD_SubProcess;
            // Only an independent subprocess with a non-empty reference that does not start with
            // "//" leads to a further diagram.
            if (sub == null ||
                sub.SubProcessType != BPD_SubProcess.SubProcessTypes.Independent ||
                string.IsNullOrEmpty(sub.DiagramRefID) ||
                sub.DiagramRefID.StartsWith("//"))
                return;

            AddLinkedDiagrams(sub.DiagramRef);
        }

        /// <summary>
        /// Seeds allIds with the IDs already in Members, so those items are not added twice. It
        /// then collects the diagrams that member subprocesses reference and walks them.
        /// </summary>
        protected virtual void AddLinkedDiagrams()
        {
            ArrayList linkedDiagrams = new ArrayList();
            allIds.Clear();

            foreach (BPObject member in Members)
            {
                allIds.Add(member.ID);
                BPD_SubProcess sub = member as BPD_SubProcess;
                if (sub == null ||
                    sub.SubProcessType != BPD_SubProcess.SubProcessTypes.Independent ||
                    string.IsNullOrEmpty(sub.DiagramRefID) ||
                    sub.DiagramRefID.StartsWith("//"))
                    continue;

                BPD_Diagram diagram = sub.DiagramRef;
                if (diagram != null)
                    linkedDiagrams.Add(diagram);
            }

            // The diagrams are walked only after the foreach over Members ends, because walking
            // them adds to Members.
            foreach (BPD_Diagram diagram in linkedDiagrams)
                AddLinkedDiagrams(diagram);
        }

        #endregion

        #region Subprocess specific

        /// <summary>
        /// Collects all independent subprocesses into <see cref="HashedSet"/>
        /// </summary>
        /// <param name="bp">BPObject to be processsed (Tree theorethically)</param>
        /// <param name="allSubs">reference to <see cref="HashedSet"/> where to store results</param>
        private void CollectSubprocesses(BPObject bp, HashedSet allSubs)
        {
            // Post-order walk: children are visited before the object itself. Being a set, allSubs
            // holds a subprocess reached twice only once.
            if (bp == null)
                return;

            foreach (DictionaryEntry item in bp.Children)
            {
                BPObject child = item.Value as BPObject;
                if (child != null)
                    CollectSubprocesses(child, allSubs);
            }

            BPD_SubProcess sp = bp as BPD_SubProcess;
            if (sp == null || sp.SubProcessType != BPD_SubProcess.SubProcessTypes.Independent)
                return;

            allSubs.Add(sp);
        }

        /// <summary>
        /// Points sp at a diagram that exists in targetTree. The source diagram is found in the
        /// tree of the first selected item, using sp's current DiagramRefID. If this paste already
        /// cloned that diagram, sp takes the clone's ID. If targetTree already has a diagram under
        /// the same ID, nothing changes. Otherwise the diagram is copied under the grandparent of
        /// sp's diagram and sp takes the new ID.
        /// </summary>
        protected void NormalizeSubProcess(BPD_SubProcess sp, BPMNTree targetTree)
        {
            if (sp == null || targetTree == null)
                return;
            BPMNTree sourceTree = (bpItems[0] as BPObject).Tree as BPMNTree;
            if (sourceTree == null)
                return;
            String diagramId = sp.DiagramRefID;
            BPD_Diagram sourceDiagram =
                sourceTree.BPMN_Diagrams[diagramId];
            if (sourceDiagram == null)
                return;
            Mapping m = this.FindMappingByOriginal(sourceDiagram);

            if (m != null && m.cloned != null)
            { // internal
                // Mapping found: the diagram came along in this paste, so the reference only needs
                // to follow the clone.
                sp.DiagramRefID = m.cloned.ID;
                return;
            }
            BPD_Diagram targDiagram =
                targetTree.BPMN_Diagrams[diagramId];
            if (targDiagram != null)
                return; // that means in same tree - nothing to do
            // external - copy into targetTree
            BPD_Base parent = sp.ParentDiagram;
            if (parent != null)
                parent = parent.Parent as BPD_Base;
            if (parent == null)
                return;

            BPObject newDiagram = base.TreeCopyEx(targetTree, parent, sourceDiagram);
            if (newDiagram != null)
            {
                base.RetargetConnections(targetTree, newDiagram);
                // The copy is a real member of the target tree rather than a clipboard clone, so
                // it is marked as such.
                newDiagram.IsClone = false;
                sp.DiagramRefID = newDiagram.ID;
            }

            // Subprocesses inside the newly copied diagram may point to further external diagrams,
            // so they are normalized in turn. With no copy, newDiagram is null and
            // CollectSubprocesses returns at once.
            HashedSet allSubs = new HashedSet();
            CollectSubprocesses(newDiagram, allSubs);

            foreach (BPD_SubProcess sub in allSubs)
                NormalizeSubProcess(sub, targetTree);
        }
        #endregion

        /// <summary>
        /// Order matters here. Roots are cloned first. Subprocess references are fixed next, which
        /// may copy further diagrams into the tree. Connections are then retargeted on the root
        /// clones again and normalized, and the changes are posted once at the end. Mappings and
        /// copiedItems are reset so they describe only this paste.
        /// </summary>
        public override void TreeCopyTo(BPTree destinationTree, BPObject destinationTargetParent)
        {
            copiedItems = new ArrayList();
            Mappings.Clear();
            ArrayList clones = new ArrayList();
            DestinationTree = destinationTree;

            foreach(BPObject bpItem in bpItems)
            {
                // Items flagged IsClone are not copied as roots.
                if (bpItem.IsClone)
                    continue;
                // clone the root
                BPObject bpClone =
                    base.TreeCopyEx(destinationTree, destinationTargetParent, bpItem);
                if (bpClone != null)
                {
                    base.RetargetConnections(destinationTree, bpClone);
                    clones.Add(bpClone);
                    copiedItems.Add(bpClone);
                }
            }

            HashedSet allSubProcesses = new HashedSet();
            foreach (BPObject clone in copiedItems)
                CollectSubprocesses(clone, allSubProcesses);

            foreach (BPD_SubProcess sp in allSubProcesses)
                NormalizeSubProcess(sp, destinationTree as BPMNTree);
            
            // This second retarget pass runs after the subprocess diagrams have been brought into
            // the destination tree.
            foreach (BPObject clone in clones)
                RetargetConnections(destinationTree, clone);

            foreach (BPObject clone in copiedItems)
                NormalizeConnections(destinationTree, clone);

            destinationTree.PostChanges();

        }

        /// <summary>
        /// Undoes the last TreeCopyTo; it does nothing if no copy has set DestinationTree.
        /// CollectChildren lists descendants before their parents, so each child is detached and
        /// queued for removal ahead of its container.
        /// </summary>
        public override void DetachFromParent()
        {
            if (DestinationTree == null)
                return;

            ArrayList children = new ArrayList();
            foreach (BPObject copied in copiedItems)
                CollectChildren(copied, children);

            foreach (BPObject child in children)
            {
                child.DeepDetachFromParent(true);
                DestinationTree.EnqueueRemoval(child);
            }

            DestinationTree.PostChanges();
        }

        #endregion

        #region Serialize/Deserialize

        /// <summary>
        /// Overriden to avoid writing Assembly info and keep file small
        /// </summary>
        public override bool Serialize()
        {
            // Members is rebuilt on every call, so serializing twice does not accumulate entries.
            Members.Clear();

            NormalizeBeforeSerialize();

            Assert.IsNotNull(bpItems.Count > 0);
            // The first surviving item defines the source tree; every other item is asserted to
            // belong to the same tree.
            SourceTree = (bpItems[0] as BPObject).Tree;

            foreach(BPObject o in bpItems)
            {
                Assert.IsValid(SourceTree == o.Tree);
                Explode(o);
            }

            AddLinkedDiagrams();

            MemoryStream stream = new MemoryStream();
            BPTreeSerializer serializer = new BPTreeSerializer();
            // The stream is passed in, but the returned XML string is what gets stored.
            XmlData = serializer.Serialize(stream, SourceTree, Members) ;
            
            XmlData += Environment.NewLine;
            
            return true;
        }

        /// <summary>
        /// Overriden to avoid need for "Global" assembly
        /// </summary>
        public override bool DeSerialize(string xmlArchivePath)
        {
            // Loads into a fresh BPMNTree rather than any existing tree, so the pasted objects
            // stay apart until TreeCopyTo copies them.
            SourceTree = new BPMNTree();
            SourceTree.Clear();
            BPTreeSerializer serializer = new BPTreeSerializer();
            bool retVal = serializer.DeSerialize(xmlArchivePath, SourceTree, null);
            if (retVal)
            {
                RootObject = (SourceTree as BPMNTree).SectionRoot;
                // bpItems gets a copy of the serializer's list, so removals in
                // NormalizeAfterDeSerialize leave the serializer's own list intact.
                bpItems = serializer.BPTreeObjects.Clone() as ArrayList;
                NormalizeAfterDeSerialize();
            }
            return retVal;
        }

        #region private methods for easy diagram trip

        /// <summary>
        /// Adds to allDiagrams every diagram reachable from obj, through its children and through
        /// the diagrams of independent subprocesses. A referenced diagram is walked only when it is
        /// not yet in the set, so diagrams that point at each other are visited once.
        /// </summary>
        protected static void AddDiagrams(
            BPD_Base obj,
            HashedSet allDiagrams)
        {
            if (obj == null)
                return;
            if (obj is BPD_Diagram && ! allDiagrams.Contains(obj))
                allDiagrams.Add(obj);

            foreach (DictionaryEntry de in obj.Children)
            {
                BPD_Base o = de.Value as BPD_Base;
                if (o != null)
                    AddDiagrams(o, allDiagrams);
            }

            BPD_SubProcess sub = obj as BPD_SubProcess;
            if (sub == null || sub.SubProcessType != BPD_SubProcess.SubProcessTypes.Independent)
                return;

            BPD_Diagram diagram = sub.DiagramRef;
            if (diagram != null && !allDiagrams.Contains(diagram))
            {
                allDiagrams.Add(diagram);
                AddDiagrams(diagram, allDiagrams);
            }
        }

        #endregion

        /// <summary>
        /// Entries that are not BPD_Base become null and are skipped. The result follows the set's
        /// enumeration order, not the input order.
        /// </summary>
        public static ArrayList GetAllDiagrams(ICollection bpItems)
        {
            HashedSet allDiagrams = new HashedSet();
            foreach (object item in bpItems)
            {
                AddDiagrams(item as BPD_Base, allDiagrams);
            }
            return new ArrayList(allDiagrams);
        }

        #endregion

        #region Constructors and public interface

        public BP_ClipboardSection()
        {
        }

        /// <summary>
        /// The root is handed to the base constructor and is also placed in bpItems.
        /// </summary>
        public BP_ClipboardSection(BPObject rootObject)
            : base(rootObject)
        {
            Add(rootObject);
        }

        public BP_ClipboardSection(ICollection collection)
        {
            Initialize(collection);
        }

        /// <summary>
        /// Null is refused with false; duplicates are accepted here and are removed later by
        /// NormalizeBeforeSerialize.
        /// </summary>
        public virtual bool Add(BPObject bpObject)
        {
            if (bpObject == null)
                return false;
            bpItems.Add(bpObject);
            return true;
        }

        public static BP_ClipboardSection CreateFromString(String clipString)
        {
            if (!IsValidString(clipString))
                return null;

            // The clipboard string holds three parts separated by Environment.NewLine: the format
            // id, the comma-joined allowed parent type names, then the serialized XML. The XML is
            // taken from just after the second line break.
            int first = clipString.IndexOf(Environment.NewLine);
            // With text "abc" + NewLine + "X,Y" + NewLine + "<x/>" and a two-character NewLine,
            // first is 3, then the second break is found at 8, then adding 2 gives 10, where
            // "<x/>" begins.
            Assert.IsValid(first > 0);

            first = clipString.IndexOf(Environment.NewLine, first+1);
            Assert.IsValid( first > 1 );

            first += Environment.NewLine.Length;
            Assert.IsValid(first > 1);

            BP_ClipboardSection bcs = new BP_ClipboardSection();
            // Only the XML part is kept; the type list line is used by IsValidStringFor, not here.
            bcs.XmlData = clipString.Substring(first);
            bcs.DeSerialize();

            return bcs;
        }


        /// <summary>
        /// Like CreateString, but the XML and the type list travel as separate fields instead of
        /// being framed into one string. Serialize runs first, so the allowed parents are computed
        /// from the reduced item list.
        /// </summary>
        public BPClipboardData CreateClipboardData()
        {
            Serialize();
            ArrayList alArray = ConstructAllowableParents(bpItems);
            string[] strArray = new string[alArray.Count];
            alArray.CopyTo(strArray);
            string sItems = String.Join(BP_ClipboardSection.bpTypesSeparator, strArray);

            return new BPClipboardData(XmlData, sItems);
        }
        /// <summary>
        /// Builds the three-line form read by CreateFromString: the format id, the comma-joined
        /// allowed parent type names, and the XML.
        /// </summary>
        public string CreateString()
        {
            StringBuilder sb = new StringBuilder();

            Serialize();
            ArrayList alArray = ConstructAllowableParents(bpItems);
            string[] strArray = new string[alArray.Count];
            alArray.CopyTo(strArray);
            string sItems = String.Join(BP_ClipboardSection.bpTypesSeparator, strArray);

            sb.Append(typeof(BP_ClipboardSection).FullName);
            sb.Append(Environment.NewLine);
            sb.Append(sItems);
            sb.Append(Environment.NewLine);
            sb.Append(XmlData);

            return sb.ToString();
        }

        public static BP_ClipboardSection CreateFromClipboardData(BPClipboardData clipData)
        {
            BP_ClipboardSection bcs = new BP_ClipboardSection();
            bcs.XmlData = clipData.XmlData;
            bcs.DeSerialize();

            return bcs;
        }

        /// <summary>
        /// Returns the loaded items in list order, leaving out those flagged IsClone, which
        /// TreeCopyTo also skips.
        /// </summary>
        public BPObject[] GetRootItems()
        {
            ArrayList arr = new ArrayList(bpItems.Count);
            foreach (BPObject bpObj in bpItems)
            {
                if (bpObj.IsClone)
                    continue;
                arr.Add(bpObj);
            }
            return arr.ToArray(typeof(BPObject)) as BPObject[];
        }

        /// <summary>
        /// Returns the root clones from the most recent TreeCopyTo; before any copy the array is
        /// empty.
        /// </summary>
        public BPObject[] GetCopiedRootItems()
        {
            BPObject[] arr = new BPObject[copiedItems.Count];
            copiedItems.CopyTo(arr);
            return arr;
        }


        /// <summary>
        /// Accepts a string only if its first line equals ClipboardFormatId, a second line break
        /// exists, and both the type list and the XML after it are non-empty. Without a second
        /// break, iIndex2 is -1, so the difference check returns false.
        /// </summary>
        public static bool IsValidString(String clipString)
        {

            if (clipString == null || clipString.Equals(string.Empty))
                return false;

            // this will not fail, since we can get 
            // cliboard strings only from BP_ClipboardSection

            int iIndex1 = clipString.IndexOf(Environment.NewLine);
            if (iIndex1 < 1 )
                return false;
            string type = clipString.Substring(0, iIndex1);
            if (! type.Equals(ClipboardFormatId))
                return false;

            int iIndex2 = clipString.IndexOf(Environment.NewLine, iIndex1+1);
            if (iIndex2 - iIndex1 < 0)
                return false;

            string types = clipString.Substring(iIndex1 + 1, iIndex2 - iIndex1 - 1 );
            if (types == null || types == String.Empty)
                return false;

            string xmlData = clipString.Substring(iIndex2 + 1);
            if (xmlData == null || xmlData == String.Empty)
                return false;

            return true;
        }

        /// <summary>
        /// Allows pasting into parent when any full name in its class chain or interfaces appears
        /// in the stored type list. The test is a substring search over the comma-joined line.
        /// </summary>
        public static bool IsValidStringFor(String clipString, BPObject parent)
        {
            if (IsValidString(clipString) == false || parent == null)
                return false;
            // this will not fail, since we can get 
            // cliboard strings only from BP_ClipboardSection
            
            int iIndex1 = clipString.IndexOf(Environment.NewLine);
            int iIndex2 = clipString.IndexOf(Environment.NewLine, iIndex1+1);
            string types = clipString.Substring(iIndex1 + 1, iIndex2 - iIndex1 - 1 );

            string[] typeAndInterfaces = GetBaseTypesAndInterfaces(parent);

            bool allowed = false;

            for (int iIndex = 0, count = typeAndInterfaces.Length; iIndex < count && !allowed; iIndex++)
            {
                allowed = (types.IndexOf(typeAndInterfaces[iIndex]) >= 0);
            }

            return allowed;

        }

        /// <summary>
        /// A selection can be copied only when its top-most items share at least one allowable
        /// parent type.
        /// </summary>
        public static bool CanCopy(ICollection colection)
        {
            ArrayList alAllowed = ConstructAllowableParents(GetFilteredCopyObjects(colection));
            return alAllowed.Count > 0;
        }

        /// <summary>
        /// Drops every object that has an ancestor in the same collection, together with entries
        /// that are not BPObject. Selecting a container P and a task T inside P returns only P,
        /// since T travels with it.
        /// </summary>
        public static ICollection GetFilteredCopyObjects(ICollection collection)
        {
            HashedSet hsColl = new HashedSet(collection);
            HashedSet hsRet = new HashedSet();

            IEnumerator enumerator = collection.GetEnumerator();
            BPObject bpo = null;
            BPObject parent = null;
            bool ancestorSelected = false;

            while (enumerator.MoveNext())
            {
                bpo = enumerator.Current as BPObject;
                if (bpo == null)
                    continue;
                ancestorSelected = false;
                parent = bpo.Parent;

                // Walks up the whole parent chain, so a selected grandparent also removes the
                // item.
                for ( ; parent != null && !ancestorSelected; parent = parent.Parent)
                {
                    ancestorSelected = hsColl.Contains(parent);
                }

                if (!ancestorSelected)
                    hsRet.Add(bpo);
            }
            return hsRet;
        }

        /// <summary>
        /// Collects the full names of the runtime type and each base class above it, stopping
        /// before object, plus every interface it implements. A null input yields an empty array.
        /// </summary>
        public static string[] GetBaseTypesAndInterfaces(object obj)
        {
            if (obj == null)
                return new string[0];

            HashedSet hsType = new HashedSet();

            Type type = obj.GetType();
            while (!type.Equals(typeof(object)))
            {
                hsType.Add(type.FullName);
                type = type.BaseType;
            }

            Type[] ints = obj.GetType().GetInterfaces();
            foreach (Type t in ints)
            {
                hsType.Add(t.FullName);
            }
            string[] ret = new string[hsType.Count];
            hsType.CopyTo(ret, 0);

            return ret;

        }

        #endregion

        #region Fields and Constants

        /// <summary>
        /// Joins and splits the allowed parent type names in the second line of the clipboard
        /// string.
        /// </summary>
        public const string bpTypesSeparator = ",";

        public static String ClipboardFormatId = typeof(BP_ClipboardSection).FullName;

        /// <summary>
        /// Holds the objects being copied, or the loaded roots after deserializing; the normalize
        /// methods replace or prune it.
        /// </summary>
        protected ArrayList bpItems = new ArrayList();
        protected ArrayList copiedItems = new ArrayList();

        /// <summary>
        /// IDs already placed in Members during AddLinkedDiagrams; it is cleared at the start of
        /// each pass.
        /// </summary>
        private HashedSet allIds = new HashedSet();

        #endregion

        #region Helpers

        /// <summary>
        /// Post-order: each object's descendants are appended before the object itself.
        /// </summary>
        private void CollectChildren(BPObject theParent, ArrayList children)
        {
            foreach (DictionaryEntry item in theParent.Children)
            {
                BPObject child = (BPObject)item.Value;
                if (child == null)
                    continue;

                CollectChildren(child, children);
            }
            children.Add(theParent);
        }

        /// <summary>
        /// Returns the full names of parent types that every non-connection item accepts. The set
        /// is seeded from the first item with a non-empty list, then intersected with each later
        /// item, and the loop stops once the set is empty. If one item allows {Pool, Lane} and the
        /// next {Lane}, the result is {Lane}. Connections are skipped in the intersection, but one
        /// can still seed the set.
        /// </summary>
        protected static ArrayList ConstructAllowableParents(ICollection bpItems)
        {
            if (bpItems.Count == 0)
                return new ArrayList();

            ISet allowedTypes = new HashedSet();
            BPObject bpItem = null;

            IEnumerator it = bpItems.GetEnumerator();

            while (allowedTypes.Count == 0 && it.MoveNext())
            {
                bpItem = it.Current as BPObject;
                allowedTypes.AddAll(bpItem.AllowableParentTypes());
            }

            while (it.MoveNext() && allowedTypes.Count > 0)
            {
                bpItem = it.Current as BPObject;
                Assert.IsNotNull(bpItem);
                if (bpItem is BPD_Connection)
                    continue;
                allowedTypes = allowedTypes.Intersect(new HashedSet(bpItem.AllowableParentTypes()));
            }
            ArrayList typeNames = new ArrayList(allowedTypes.Count);
            foreach (Type t in allowedTypes)
            {
                typeNames.Add(t.FullName);
            }
            return typeNames;
        }

        /// <summary>
        /// Splits the stored type line on the separator, dropping empty pieces and repeated names
        /// while keeping their first-seen order.
        /// </summary>
        protected static ArrayList ConstructAllowableParents(string commaArray)
        {

            Assert.IsNotNull(commaArray);
            ArrayList typeNames = new ArrayList();
            string[] strTypes = commaArray.Split(bpTypesSeparator.ToCharArray());
            foreach (string strType in strTypes)
            {
                if (strType != string.Empty && ! typeNames.Contains(strType))
                        typeNames.Add(strType);
            }
            return typeNames;
        }

        #endregion
    }
}
