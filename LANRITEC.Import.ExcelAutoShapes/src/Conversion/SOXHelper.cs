/*
 * Attaches risk entries to converted model objects. Given a master Excel shape, it finds the model
 * object registered for that shape's ID. It then adds each satellite shape whose BPMN equivalent
 * is RiskShape as a numbered risk in that object's bag. Nothing happens unless the SOX plugin
 * descriptor is found in the registry. Risk numbers come from one static counter shared by all
 * calls, so numbering continues across masters within the process.
 */
using System;
using System.Text;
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
using static LANRITEC.Core.Runtime.Platform;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Import.ExcelAutoShapes.Preferences;


using LANRITEC.Core.Resources.Workspace;

using LANRITEC.Core.Runtime.Command;
using LANRITEC.SOXC;

namespace  LANRITEC.Import.ExcelAutoShapes.Conversion
{
    public class SOXHelper
    {
        static IPluginDescriptor soxplugin = null;
        /// <summary>
        /// Post-incremented per risk added, so the first three risks get 1000, 1001 and 1002;
        /// nothing here resets it.
        /// </summary>
        static int nextrisknumber = 1000;

        public SOXHelper()
        {
        }
        public static bool SOXAble(BPObject tosox)
        {
            // Only groupings, diagrams and activities may carry a bag; any other object is
            // rejected before a bag is looked up or created.
            if (tosox is BPD_Grouping || tosox is BPD_Diagram || tosox is BPD_Activity)
                return(true);
            return(false);
        }
        public static SOXBag SOXSite(ExcelHelper excel, Excel.Shape mastershape)
        {
            SOXBag bag = null;
            bool atleastone = false;

            soxplugin = PluginRegistry.GetPluginDescriptor("LANRITEC.SOXC");
            if (soxplugin == null)
                return(null);


            ArrayList satellites = excel.Satellites(mastershape);
            if (satellites != null && satellites.Count > 0)
            {
                // The master must already be converted and registered under its shape ID,
                // otherwise null is returned.
                BPObject tosox = IDHelper.ReverseCanon(mastershape.ID.ToString());
                if (tosox != null && SOXAble(tosox))
                {
                    bag = SOXManager.SOXBagOf((tosox as BPD_Base)); // may already exist
                    if (bag == null)  // brand new bag
                        bag = new SOXBag(tosox as BPD_Base);
        
                    for (int i = 0; i < satellites.Count; i++)
                    {
                        Excel.Shape shape = satellites[i] as Excel.Shape;
                        Type t = Decoder.BPMN_Equivalent(shape);
                            if (t == typeof(RiskShape))
                            {
                                if (bag != null)
                                {
                                    string name = ExcelHelper.AlternativeText(shape); // risk name
                                    if (name == "") name = shape.Name;
                                    // The risk name falls back to the shape name when the
                                    // alternative text is empty, while the last argument always
                                    // passes the alternative text, possibly empty.
                                    SOXBag.AddRisk(bag, name, nextrisknumber++, ExcelHelper.AlternativeText(shape));
                                    atleastone = true;
                                }
                            }
                        }                    
                    // A bag is attached to its host only if at least one risk was added, yet it is
                    // returned either way, so a new bag without risks comes back unattached.
                    if (bag != null && atleastone)
                        SOXManager.BagToHostObject(bag);
                }
            }
            return (bag);
        }
        public static SOXBag GetBag(BPD_Base target)
        {
            SOXBag bag = null;
            // Returns null when the plugin is absent; otherwise it returns whatever the manager
            // holds for the target.
            soxplugin = PluginRegistry.GetPluginDescriptor("LANRITEC.SOXC");
            if (soxplugin != null)
                bag = SOXManager.BagFromHostObject(target);
            return (bag);
        }
    }
}
