/*
 * Builds BPMN model objects from Excel shapes. Each method runs a create transaction against the
 * parent's tree and diagram, then names the new object. The name comes from the shape's processed
 * alternative text, or from the shape name when that text is empty. Each new object is registered
 * in IDHelper under the Excel shape ID, which is how IDHelper.ReverseCanon and SOXHelper.SOXSite
 * later find the model object for a shape.
 */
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
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;


using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Import.ExcelAutoShapes.Preferences;

using LANRITEC.Core.Runtime.Command;
using LANRITEC.Core.Resources.Workspace;

namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
    public class ActivityHelper
    {
        public ActivityHelper()
        {
        }
        //
        // Generic tasks
        //
        public static BPD_Task MakeTask(BPD_Base parent, Excel.Shape shape)
        {
            BPD_CreateTaskTransaction t = new BPD_CreateTaskTransaction("create task", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram);
            // Do runs the transaction at once, and TargetObject then holds the created object; a
            // null result makes the method return null without registering anything.
            t.Do();
            BPD_Task tt = t.TargetObject as BPD_Task;
            if (t.TargetObject != null)
            {
                // Name takes the ExcelHelper-processed text while Documentation takes the raw
                // AlternativeText, and both are set only when the processed text is non-empty.
                if (ExcelHelper.AlternativeText(shape).Length > 0)
                {
                    tt.Name = ExcelHelper.AlternativeText(shape);
                    tt.Documentation = shape.AlternativeText;
                }
                else
                    tt.Name = shape.Name;
                // Hashtable.Add throws on a key that is already present, so each shape can be
                // converted only once between IDHelper.Clear calls.
                IDHelper.Add(shape.ID.ToString(), tt);
                return (tt);
            }
            return (null);
        }
        public static BPD_Gateway MakeXOR(BPD_Base parent, Excel.Shape shape)
        {
            BPD_Gateway g = null;
            BPTreeTransactionBase t = null;

            t = new BPD_CreateXORGatewayTransaction("create XOR gateway", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram);

            if (t != null)
            {
                t.Do();
                g = t.TargetObject as BPD_Gateway;
            }
            if (g != null)
            {
                if (ExcelHelper.AlternativeText(shape).Length > 0)
                {
                    // Unlike MakeTask, the raw alternative text is appended to any existing
                    // Documentation instead of replacing it.
                    g.Documentation += shape.AlternativeText;
                    g.Name = ExcelHelper.AlternativeText(shape);
                }
                else
                    g.Name = shape.Name;
                IDHelper.Add(shape.ID.ToString(), g);
            }
            return (g);
         }
    }
}
