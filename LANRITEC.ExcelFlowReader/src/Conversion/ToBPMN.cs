/*
 * Converts Excel worksheets of drawn autoshapes into BPMN diagrams placed under a chosen insertion
 * point in a process model tree. Each listed workbook is opened through ExcelHelper, turned into a
 * new diagram named after the file, and then closed. A workbook is converted in two passes over
 * its shapes: the first creates swimlanes, then tasks, XOR gateways and annotations inside their
 * enclosing lane; the second walks connectors, creates start or end events at their ends on
 * demand, and then makes sequence flows or associations. Fields holding the open workbook, the
 * diagram and the current lane tie the passes together, so OpenWorkbook must run before
 * ConvertBook, and CloseWorkbook after it.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Utilities;

using LANRITEC.SOXC;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Activity;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;

namespace LANRITEC.ExcelFlowReader.Conversion
{
    /// <summary>
    /// Summary description for ExcelConvertor.
    /// A process (table worksheet) will have a column of activities and lanes or pools.
    /// The ordinals of the pools will be the same as the ordinals of the activities in non-freeform maps
    /// in freeform maps there will always be one to one correspondence
    /// </summary>
    public class ToBPMN
    {
        /// <summary>
        /// Set by MakeDiagram for the workbook being converted and replaced for each file;
        /// Container and the lane lookups read it.
        /// </summary>
        BPD_Diagram Diagram = null;
        ArrayList filenames = null;
        /// <summary>
        /// Helper for the open workbook, assigned by OpenWorkbook and read by ConvertBook and by
        /// the connection counts in MakeEvent.
        /// </summary>
        ExcelHelper excel = null;
        BPObject insertionpoint = null;
        /// <summary>
        /// Lane of the shape being processed, reassigned for every shape in both passes, so
        /// Container reflects the last shape handled.
        /// </summary>
        BPD_Swimlane parentlane = null;
        Preferences preferences = null;

        /// <summary>
        /// Resets the decoder lookups and clears the shape-ID registry, so IDs registered by an
        /// earlier conversion do not remain.
        /// </summary>
        public ToBPMN(BPObject insertionPoint, ArrayList fileNames)
        {
            preferences = new Preferences();
            insertionpoint = insertionPoint;
            filenames = fileNames;
            Decoder.InitializeLookups();
            IDHelper.Clear();
        }

        public void MakePools()
        {
        }

        public BPD_Event MakeEvent(BPD_Base parent, Excel.Shape shape)
        {
            BPTreeTransactionBase creventtransaction = null;
            BPD_Event evnt = null;
            // The event kind follows the connections. A shape with any incoming connection becomes
            // an end event, even if it also has outgoing ones. A shape with only outgoing
            // connections becomes a start event with no trigger. With neither, no transaction is
            // made and null is returned.
            if (ConnectionHelper.InputCount(excel,shape) > 0 )
                creventtransaction = new BPD_CreateEndEventTransaction("Create end event", parent.Tree as BPMNTree, parent, "",parent.ParentDiagram);
            else
            if (ConnectionHelper.OutputCount(excel, shape) > 0)
                creventtransaction = new BPD_CreateStartEventTransaction("Create start event", parent.Tree as BPMNTree, parent, "", BPD_EventTrigger.BPD_Triggers.None_Trigger,parent.ParentDiagram);
            if (creventtransaction != null)
            {
                creventtransaction.Do();
                evnt = creventtransaction.TargetObject as BPD_Event;
                evnt.Name = shape.Name;
                // Registers the new event under the Excel shape ID, converted to a string.
                IDHelper.Add(shape.ID.ToString(), evnt);
            }
            return evnt;
        }

        public void MakeProperty(BPD_Base parent, Excel.Shape shape)
        {
            string  shapetype = shape.AutoShapeType.ToString();
            // Adds a string property named msoShapeType whose value is the autoshape type name, so
            // the BPMN object keeps the kind of shape it came from.
            BPD_CreatePropertyTransaction ctransaction = new BPD_CreatePropertyTransaction("create property", parent.Tree as BPMNTree, "msoShapeType", parent, Type.GetTypeCode(typeof(string)), shapetype,parent.ParentDiagram);
            if (ctransaction != null)
              ctransaction.Do();
            // The property is hidden from the tree view. The parent is then queued as modified,
            // the tree is marked dirty and the changes are posted, which publishes the new
            // property.
            ctransaction.TargetObject.VisibleInTree = false;
            parent.Tree.EnqueueModification(parent);
            parent.Tree.Dirty = true;
            parent.Tree.PostChanges();
        }


        public void MakeDiagram(string fname)
        {
            // For example "order.xlsx" gives a diagram named "order". The current Windows user
            // name is also passed to the creation transaction.
            string fbase = System.IO.Path.GetFileNameWithoutExtension(fname);
            BPD_CreateDiagramTransaction cdtransaction = new BPD_CreateDiagramTransaction("Create diagram", insertionpoint.Tree as BPMNTree, insertionpoint, fbase, "", SystemInformation.UserName, "", true,insertionpoint);
            if (cdtransaction != null)
                cdtransaction.Do();
            Diagram = cdtransaction.TargetObject as BPD_Diagram;
            if (Diagram != null)
              Diagram.MainPool.BoundaryVisible = true;
        }

        /// <summary>
        /// Returns the lane of the last shape processed, or the diagram's main pool while no lane
        /// has been set.
        /// </summary>
        public BPD_Grouping Container
        {
            get
            {
                if (parentlane != null)
                    return parentlane;
                return Diagram.MainPool;
            }
        }

        public void ConvertBook(IProgressMonitor monitor, string fname)
        {
            // Preferences are reloaded for every workbook before the strategy is logged.
            Preferences.Load();
            MakeDiagram(fname);
            int maxworked = excel.Shapes.Count;
 
            // Twice the shape count, because each of the two passes below adds one unit of work
            // per shape.
            monitor.TotalWork =  maxworked * 2;

            LogHelper.Info("Using " + Preferences.Strategy.ToString() + " template strategy");

            monitor.SubTaskName = "Scanning for swimlanes";
            // First create the swimlanes - they need to exist for the creation of flows across the lanes
            BPD_Swimlane defaultswimlane = PoolHelper.CreateLanes(Diagram, "A lane", excel);

            monitor.SubTaskName = "Scanning for BP objects";
            foreach (Excel.Shape shape in ExcelHelper.FastShapes)
            {
                BPD_Base bpobject = null;
                // Looks up the lane that encloses the shape; shapes outside every lane fall back
                // to the default lane returned by CreateLanes.
                if (shape != null)
                    parentlane = PoolHelper.EnclosingLane(Diagram, shape);
                if (parentlane == null)
                    parentlane = defaultswimlane;
                // Decoder maps the shape to a BPMN type. Shapes that match none of the three
                // branches are skipped in this pass; connectors and the events they touch are
                // handled in the second pass.
                Type t = Decoder.BPMN_Equivalent(shape);
                // Get all the BPMN objects
                if (t == typeof(BPD_Task))
                {
                    BPD_Base task = ActivityHelper.MakeTask(parentlane,shape);
                    bpobject = task;
                    LogHelper.Info("Task : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
                    MakeProperty(task, shape);
                }
                else if (t == typeof(BPD_XOR))
                {
                    BPD_Gateway xortask = ActivityHelper.MakeXOR(parentlane, shape);
                    bpobject = xortask;
                    MakeProperty(xortask, shape);
                    LogHelper.Info("Gateway : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
                }
                else
                if (t == typeof(BPD_Artifact))
                {
                    BPD_Artifact anno = AnnotationBuilder.MakeAnnotation(parentlane, shape);
                    bpobject = anno;
                    MakeProperty(anno, shape);
                    LogHelper.Info("Annotation : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
                }
                if (bpobject != null)
                {
                    SOXBag bagit = SOXHelper.SOXSite(excel, shape);
                }
                monitor.AddWorked(1);
            }

            monitor.SubTaskName = "Scanning for connections and references";
            // Keyed by Excel shape ID. A null result from MakeEvent is stored too, so a shape with
            // no connections is still marked as seen and is not tried again.
            Hashtable events = new Hashtable();
            foreach (Excel.Shape shape in ExcelHelper.FastShapes)
            {
                if (shape != null)
                  parentlane = PoolHelper.EnclosingLane(Diagram, shape);
                if (parentlane == null)
                    parentlane = defaultswimlane;
                Type t = Decoder.BPMN_Equivalent(shape);
                if (t == typeof(BPD_SequenceFlow))
                {
                    bool freeconnector = (shape.Connector == MsoTriState.msoTrue);
                    // Only connectors glued at both ends are converted; lines with a loose end
                    // produce nothing.
                    if ( freeconnector  && shape.ConnectorFormat.BeginConnected == MsoTriState.msoTrue && shape.ConnectorFormat.EndConnected == MsoTriState.msoTrue )
                    {
                        Excel.Shape fromshape = null;
                        Excel.Shape toshape = null;
                        // for Process connectors there is no begin or end split_id so use begin connected shape id
                        // this is also true for connectors between events and activities
                        fromshape = shape.ConnectorFormat.BeginConnectedShape;
                        toshape = shape.ConnectorFormat.EndConnectedShape;
                        Type t1 = Decoder.BPMN_Equivalent(fromshape);
                        if (t1 == typeof(BPD_Event) && !events.ContainsKey(fromshape.ID))
                        {
                            // MakeEvent is called once per event shape, even when the shape is
                            // touched by several connectors.
                            BPD_Event beginevent = MakeEvent(parentlane, fromshape);
                            // Events at both ends are created before the flow below, within the
                            // same iteration.
                            events[fromshape.ID] = beginevent;
                            LogHelper.Info("Event : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
                        }
                        t1 = Decoder.BPMN_Equivalent(toshape);
                        if (t1 == typeof(BPD_Event) && !events.ContainsKey(toshape.ID))
                        {
                            BPD_Event endevent = MakeEvent(parentlane, toshape);
                            events[toshape.ID] = endevent;
                            LogHelper.Info("Event : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
                        }
                        // Connectors into or out of annotations become associations.
                        if (Decoder.BPMN_Equivalent(toshape) == typeof(BPD_Artifact) || Decoder.BPMN_Equivalent(fromshape) == typeof(BPD_Artifact))
                        {
                            // This test runs first, so a connector touching an annotation at
                            // either end never becomes a sequence flow.
                            BPD_Association cc = ConnectionBuilder.MakeAssociation(parentlane, shape, fromshape, toshape);
                            LogHelper.Info("Association : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
                        }
                        else
                        {
                            BPD_SequenceFlow cc = ConnectionBuilder.MakeSequenceFlow(parentlane, shape, fromshape, toshape);
                            LogHelper.Info("SequenceFlow : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
                        }
                    }
                }
                monitor.AddWorked(1);
            }
        }

        /// <summary>
        /// convert this process
        /// </summary>
        public void Convert(IProgressMonitor monitor)
        {
            // Wraps the caller's monitor; the parameterless overload passes null here.
            monitor = ProgressMonitor.MonitorFor(monitor);
            // Starts with an unknown total of -1; ConvertBook sets TotalWork for each workbook.
            monitor.BeginTask("Converting autoShapes to BPMN", -1);
            if (insertionpoint == null)
            {
                LogHelper.Error("No insertion point selected");
                return;
            }
            try
            {
                int count = 0;
                string errors = "";
                int fcount = filenames.Count;
                // A file that fails to open is logged and the next one is tried. The count of
                // converted files is kept but not reported.
                foreach (string fname in filenames)
                {
                    // A file that fails to open is logged and skipped.
                    if (OpenWorkbook(fname, ref errors) == null)
                    {
                        LogHelper.Error(errors);
                        continue;
                    }
                    ConvertBook(monitor, fname);                    
                    CloseWorkbook();
                    ++count;
                }
            }
            finally
            {
                // Runs in a finally block, so the monitor is marked done even when a conversion
                // throws.
                monitor.IsDone = true;
            }
        }


        /// <summary>
        /// Stops at the first file that fails to open and returns an error status with its message;
        /// files before it stay converted. On success, three files give the message "3 files
        /// processed".
        /// </summary>
        public IStatus Convert()
        {
            if (insertionpoint == null)
            {
                return new Status(StatusSeverities.Error,
                "LANRITEC.ExcelFlowReader",
                0, "null insertion point", null);
            }
            int count = 0;
            string errors = "";
            foreach (string fname in filenames)
            {
                if (OpenWorkbook(fname, ref errors) == null)
                    return new Status(StatusSeverities.Error,
                    "LANRITEC.ExcelFlowReader",
                    0, errors, null);
                ConvertBook(ProgressMonitor.MonitorFor(null), fname);
                CloseWorkbook();
                ++count;
            }
            Status result = new Status(StatusSeverities.Ok,
                "LANRITEC.ExcelFlowReader",
                0, "" + count + " files processed", null);
            return result;
        }

        public object OpenWorkbook(string filename, ref string errors)
        {
            try
            {
                // A new helper is made for every file and replaces the previous one in the field.
                excel = new ExcelHelper(null);
                if (excel != null)
                {
                    excel.OpenXLSFile(filename);
                    return excel;
                }
                return null;
            }
            catch (Exception x)
            {
                // The error text is the outer message followed by the inner message in
                // parentheses; with no inner exception the parentheses are empty.
                string errmsg = "";
                if (x.InnerException != null)
                    errmsg = x.InnerException.Message;
                errors = x.Message + "(" + errmsg + ")";
                return null;
            }
        }

        // Close the Excel spreadsheet.
        public void CloseWorkbook()
        {
            // TakeDown is called on the ExcelHelper type, not on the instance held in the field.
            ExcelHelper.TakeDown();
        }
    }

    /// <summary>
    /// Has no members besides an empty default constructor.
    /// </summary>
    public class NullShape
    {
        public NullShape()
        {
        }
    }


    /// <summary>
    /// Has no members besides an empty default constructor.
    /// </summary>
    public class RiskShape
    {
        public RiskShape()
        {
        }
    }

    /// <summary>
    /// Has no members besides an empty default constructor.
    /// </summary>
    public class ControlPointShape
    {
        public ControlPointShape()
        {
        }
    }
}
