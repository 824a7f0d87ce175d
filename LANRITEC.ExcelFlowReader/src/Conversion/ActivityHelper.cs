/*
 * Creates BPMN diagram elements for Excel shapes under a given parent: either a task or an XOR
 * gateway, each made by its own create transaction. Both methods name the new element from the
 * shape's alternative text as read by ExcelHelper, falling back to the shape name. Each element is
 * then recorded in IDHelper, keyed by the shape's ID as a string, so later steps can find the
 * element made for a given shape.
 */
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNDiagram;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Business;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.LinkInformation;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.ExcelFlowReader;
using LANRITEC.ExcelFlowReader.Utils;

using Excel = Microsoft.Office.Interop.Excel;


using LANRITEC.Core.Runtime.Command;

namespace LANRITEC.ExcelFlowReader.Conversion
{
	public	class ActivityHelper
	{
	

		public ActivityHelper()
		{}

		public static BPD_Task MakeTask(BPD_Base parent,Excel.Shape shape)
		{
			BPD_CreateTaskTransaction transaction
				= new BPD_CreateTaskTransaction("create task",parent.Tree as BPMNTree, parent, "",parent.ParentDiagram);
			// TargetObject is read only after Do has run the creation.
			transaction.Do();

			BPD_Task task = transaction.TargetObject as BPD_Task;

			if(transaction.TargetObject != null)
			{
				// When the helper yields non-empty text it becomes the name, while the raw
				// AlternativeText property goes into Documentation; otherwise only the name is
				// set, from shape.Name.
				if (ExcelHelper.AlternativeText(shape).Length > 0)
				{
					task.Name = ExcelHelper.AlternativeText(shape);
					task.Documentation = shape.AlternativeText;
				}
				else
					task.Name= shape.Name;  

				// For example, a shape with ID 7 is registered under the key "7".
				IDHelper.Add(shape.ID.ToString(), task);
				return task;
			}

			return null;
		}

		public static BPD_Gateway MakeXOR(BPD_Base parent, Excel.Shape shape)
		{
			BPD_Gateway gateway = null;
					
			BPTreeTransactionBase transaction
				= new BPD_CreateXORGatewayTransaction("create XOR gateway",parent.Tree as BPMNTree, parent, "", parent.ParentDiagram);
			if (transaction!=null)
			{
				transaction.Do();
				gateway = transaction.TargetObject as BPD_Gateway;
			}
			if (gateway!=null)
			{   
				if (ExcelHelper.AlternativeText(shape).Length > 0)
				{
					// Unlike MakeTask, the raw text is appended to any existing Documentation
					// rather than replacing it.
					gateway.Documentation += shape.AlternativeText;
					gateway.Name = ExcelHelper.AlternativeText(shape);
				}
				else
					gateway.Name =  shape.Name;

				IDHelper.Add(shape.ID.ToString(), gateway);
			}
			// Returns null when the transaction yields no gateway, in which case nothing is
			// registered.
			return gateway;
		}

	}
}
