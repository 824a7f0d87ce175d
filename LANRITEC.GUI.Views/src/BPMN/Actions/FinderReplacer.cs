/*
 * Searches a list of BPMN objects for text matching a regular expression, and either selects each
 * match in its diagram editor or rewrites the matched text. Callers fill Targets, for example by
 * flattening an object tree with ListChildren, and then call DoFind, DoFindReplace or
 * DoFindReplaceAll. The cursor findIndex carries progress from one call to the next. DoFind
 * records the object it matched in lastFoundIndex, and DoFindReplace resumes from that index so
 * the object the user just saw is the first one replaced. The search text, replacement text, case
 * option and type mask are static, so every instance and every Search dialog shares them.
 */
using System;
using LANRITEC.GUI.Views.Navigator;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using System.Text.RegularExpressions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.GUI.Editors;

namespace LANRITEC.GUI.Views.Navigator.BPMN.Actions
{
    public class FinderReplacer
    {
        // Flags for which types of objects are to be searched
        static int lastFindMask = 127;
        static bool findWords = false;
        static bool matchCase = false;

        // Remember string at class level so accessible from other form
        static string lastfind = "";
        static string lastreplace = "";

        /// <summary>
        /// Index into Targets where the next search starts. It is reset to 0 after a pass finds
        /// nothing more.
        /// </summary>
        int findIndex = 0;
        /// <summary>
        /// Index of the object FindWorker last matched. DoFindReplace restarts from here.
        /// </summary>
        int lastFoundIndex = 0;
        /// <summary>
        /// Built by DoFindReplace and DoFindReplaceAll and used by FindReplaceWorker to rewrite the
        /// text.
        /// </summary>
        Regex re = null;

        public int FindIndex { get { return findIndex; } set { findIndex = value; } }

        public enum Scope { InProject = 0, InModel, InDiagram };
        public Scope scope = Scope.InDiagram;

        ArrayList targets = null;
        /// <summary>
        /// Created lazily, so reading Targets never returns null.
        /// </summary>
        public ArrayList Targets { get { if (targets == null)targets = new ArrayList(); return targets; } set { targets = value; } }

        public string LastReplace { get { return lastreplace; } set { lastreplace = value; } }
        public string LastFind { get { return lastfind; } set { lastfind = value; } }

        /// <summary>
        /// Bit flags combined in LastFindMask and tested by FilterObject.
        /// </summary>
        public const int Diagrams		=  1;
        public const int Groupings		=  2;
        public const int Artifacts		=  4;
        public const int Tasks			=  8;
        public const int SubProcesses   = 16;
        public const int Events			= 32;
        public const int Gateways		= 64;
        public FinderReplacer()
        {
        }

        /// <summary>
        /// Annotation artifacts keep their text in Annotation. Every other object, including other
        /// artifacts, uses Name.
        /// </summary>
        string GetBPText(BPObject o)
        {
            if (o is BPD_Artifact)
            {
                BPD_Artifact oa = o as BPD_Artifact;
                if (oa.ArtifactType == LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact.ArtifactKind.Annotation) return oa.Annotation;
                else return oa.Name; // regular artifacts do use Name
            }
            else return o.Name;
        }
        /// <summary>
        /// Mirrors GetBPText, so replaced text is written back to the field it was read from.
        /// </summary>
        void SetBPText(BPObject o, string txt)
        {
            if (o is BPD_Artifact)
            {
                BPD_Artifact oa = o as BPD_Artifact;
                if (oa.ArtifactType == LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact.ArtifactKind.Annotation) oa.Annotation = txt;
                else oa.Name = txt;
            }
            else 
            {
                o.Name = txt;
            }
        }
        /// <summary>
        /// The loop advances i and findIndex together, so findIndex always names the object being
        /// checked. For example, with five targets, findIndex 2 and a match at 3, a single replace
        /// rewrites object 3, leaves findIndex at 4 and returns 3.
        /// </summary>
        public int FindReplaceWorker(bool replaceall)
        {
            for (int i = findIndex; i < Targets.Count; i++, findIndex++)
            {
                BPD_Base b = Targets[i] as BPD_Base;

                if (FilterObject(b))
                {
                    bool fnd = false;
                    if (MatchCase) fnd = System.Text.RegularExpressions.Regex.IsMatch(GetBPText(b), LastFind);
                    else fnd = System.Text.RegularExpressions.Regex.IsMatch(GetBPText(b), LastFind, RegexOptions.IgnoreCase);

                    if (fnd)
                    {
                        // Replaces every occurrence in the object's text, not only the first.
                        string repl = re.Replace(GetBPText(b), LastReplace);
                        SetBPText(b, repl);
                        // Marks the owning tree dirty, queues the object as modified and posts the
                        // change, so the edit reaches the model.
                        b.Tree.Dirty = true;
                        b.Tree.EnqueueModification(b);
                        b.Tree.PostChanges();

                        if (!replaceall)
                        { // show first and let user decide...
                            findIndex++;
                            return findIndex - 1;
                        }
                    }
                }
            }
            // At the end of a pass the cursor wraps to 0, so the next call starts over. A return
            // of -1 means nothing more was found.
            findIndex = 0;
            return -1;
        }

        /// <summary>
        /// Returns true when the object's type has its flag set in LastFindMask. Null and unlisted
        /// types return false, and swimlanes and pools share the Groupings flag.
        /// </summary>
        public bool FilterObject(object o)
        {  if (o == null) return false;
           if (o is BPD_Diagram && ((LastFindMask & Diagrams) > 0)) return true;   
           if (o is BPD_Task && ((LastFindMask & Tasks) > 0)) return true;   
           if (o is BPD_Event && ((LastFindMask & Events) > 0)) return true;   
           if (o is BPD_SubProcess && ((LastFindMask & SubProcesses) > 0)) return true;
           if (o is BPD_Artifact && ((LastFindMask & Artifacts) > 0)) return true;
           if (o is BPD_Swimlane && ((LastFindMask & Groupings) > 0)) return true;  
           if (o is BPD_Pool && ((LastFindMask & Groupings) > 0)) return true;  
           if (o is BPD_Gateway && ((LastFindMask & Gateways) > 0)) return true;
            return false;
        }
        /// <summary>
        /// Walks Targets the same way as FindReplaceWorker but leaves the text unchanged. It opens
        /// the editor for the match, then selects and scrolls to its shape when a drawing adapter
        /// exists.
        /// </summary>
        public int FindWorker()
        {
            for (int i = findIndex; i < Targets.Count; i++, findIndex++)
            {
                BPD_Base b = Targets[i] as BPD_Base;

                if (FilterObject(b))
                {
                    bool fnd = false;
                    if (MatchCase) fnd = System.Text.RegularExpressions.Regex.IsMatch(GetBPText(b), LastFind);
                    else fnd = System.Text.RegularExpressions.Regex.IsMatch(GetBPText(b), LastFind, RegexOptions.IgnoreCase);

                    if (fnd)
                    {
                        DiagramEditor de = EditorHelper.OpenEditor(b) as DiagramEditor;

                        if (de != null)
                        {
                            IDeDa dda = de.GetDrawingAdapter(b) as IDeDa;
                            if (dda != null)
                            {
                                de.CanvasSelection = new int[] { dda.ShapeHandle };
                                de.ScrollToShape(dda.ShapeHandle);
                            }
                        }
                        // Saved before advancing, so a following replace acts on this same object.
                        lastFoundIndex = findIndex;
                        findIndex++;
                        return findIndex - 1;
                    }
                }
            }
            findIndex = 0;
            return -1;
        }
        /// <summary>
        /// The argument is not read. An empty Targets list returns -1.
        /// </summary>
        public int DoFind(object o) 
        { 
            if (Targets.Count > 0)
            {
              return FindWorker();
            }
            return -1;
        }
        public int DoFindReplace(object o)
        {
            if (Targets.Count > 0)
            {
                // Rebuilt on every call, so changes to LastFind or MatchCase take effect.
                if (MatchCase) re = new Regex(LastFind);
                else re = new Regex(LastFind, RegexOptions.IgnoreCase);
                // If Find last returned 3, lastFoundIndex is 3 and replacing starts at object 3.
                findIndex = lastFoundIndex;
                return FindReplaceWorker(false);
            }
            return -1;
        }
        public int DoFindReplaceAll(object o)
        {
            if (Targets.Count > 0)
            {
                if (MatchCase) re = new Regex(LastFind);
                else re = new Regex(LastFind, RegexOptions.IgnoreCase);
                // Starts at 0 so every target is considered.
                findIndex = 0;
                return FindReplaceWorker(true);
            }
            return -1;
        }
        /// <summary>
        /// Opens the Search dialog modally with this instance, the object and true. InvokeFind
        /// passes false instead.
        /// </summary>
        public void InvokeReplace(object o)
        {
            Search dlg = new Search(this, o, true);
            dlg.ShowDialog();
        }
        public void InvokeFind(object o)
        {
            Search dlg = new Search(this, o, false);
            dlg.ShowDialog();
        }

        public bool MatchCase { get { return matchCase; } set { matchCase = value; } }
        public bool FindWords { get { return findWords; } set { findWords = value; } }
        public int LastFindMask { get { return lastFindMask; } set { lastFindMask = value; } }

        public void InvokeFindReplace(object o)
        {
        }

        /// <summary>
        /// Adds descendants depth-first, each child before its own children, but never adds the
        /// parent itself. When bRecurse is false nothing is added.
        /// </summary>
        public void ListChildren(ArrayList list, BPD_Base parent, bool bRecurse)
        { if (parent == null) return;
          ArrayList children = parent.VisualObjects;
          if (bRecurse)
          {
             int count = children.Count, i;
             for (i = 0; i < count; i++)
             { list.Add(children[i]);
               this.ListChildren(list, children[i] as BPD_Base, bRecurse);
             }
          }
        }
    }
}
