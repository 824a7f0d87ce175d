/*
 * Keeps two static, process-wide tables that map Excel shape ID strings to the model objects
 * created for them, with pools held apart from every other object. Builders register objects
 * through Add while converting shapes. ReverseCanon and the lane and pool lookups read them back
 * later, so registration must come before lookup. Clear must run between imports, or old entries
 * cause duplicate-key exceptions and stale hits. It also formats object identifiers and searches a
 * tree's diagram table.
 */
using System.Collections;


using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Core;

using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;


using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;


using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Import.ExcelAutoShapes.Preferences;

using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources.Workspace;
namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
    public class IDHelper
    {
        private static Hashtable idmap = new Hashtable();
        private static Hashtable poolmap = new Hashtable();
            
        public static void Add(string id, object obj)
        {
            // Pools go to poolmap so that ReverseCanon can check them first; adding the same id
            // twice to one table throws ArgumentException.
            if (obj is BPD_Pool)
                poolmap.Add(id, obj);
            else
                idmap.Add(id, obj);
        }
        public static void Clear()
        {
            idmap.Clear();
            poolmap.Clear();  
        }
        public static string Id(BPD_Object o)
        {
            // The text "!" stands for no object, and the Preferences.FriendlyIDs flag picks
            // CanonicalName over ID.
            if (o == null)
                return ("!");                
            else if (Preferences.FriendlyIDs)
                return (o.CanonicalName);            
            else
                return (o.ID);
        }
        public static BPD_Diagram FindExternalDiagramByPath(BPMNTree tree, string canonicalID)
        {
            // Linear scan that returns the first BPD_Diagram whose CanonicalName matches, or null;
            // entries that are not diagrams are skipped.
            foreach (DictionaryEntry d in tree.BPMN_Diagrams)
            {
                if (d.Value is BPD_Diagram)
                    if ((d.Value as BPD_Diagram).CanonicalName == canonicalID)
                        return (d.Value as BPD_Diagram);
            }
            return (null);
        }
        public static BPD_Diagram FindExternalDiagramByID(BPMNTree tree, string id)
        {
            // Same scan as FindExternalDiagramByPath, but matching on ID.
            foreach (DictionaryEntry d in tree.BPMN_Diagrams)
            {
                if (d.Value is BPD_Diagram)
                    if ((d.Value as BPD_Diagram).ID == id)
                        return (d.Value as BPD_Diagram);
            }
            return (null);
        }
        public static BPD_Swimlane FindExcelLane(string name)
        {
            // Looks only in idmap, so pools are never found here; an absent key or a value that is
            // not a lane yields null, because the Hashtable indexer returns null for missing keys.
            return (idmap[name] as BPD_Swimlane);
        }
        public static BPObject ReverseCanon(string longID)
        {
            // A pool entry wins when both tables hold the key; an idmap value that is not a
            // BPD_Object comes back as null.
            BPObject p = poolmap[longID] as BPObject;
            if (p != null) return (p);
            return (idmap[longID] as BPD_Object);
        }
        public static BPD_Pool ProcessPool(string processID)
        {
            // Resolves the process by its registered key and returns its Parent only when that
            // parent is a pool, otherwise null.
            BPD_Process p = ReverseCanon(processID) as BPD_Process;
            if (p != null)
                return (p.Parent as BPD_Pool);
            return (null);
        }
    }
}
