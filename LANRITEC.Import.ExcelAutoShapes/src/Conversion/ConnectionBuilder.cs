/*
 * Turns an Excel connector shape into a BPMN connection in the model. Each method looks up the
 * model objects for the connector's start and end shapes by their Excel shape IDs through
 * IDHelper. It then runs a creation transaction and names the new connection from the connector's
 * alternative text, or from its shape name when that text is empty. Finally it registers the
 * connection under the connector's own shape ID, so the endpoint shapes have to be converted and
 * registered before their connectors.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;


using LANRITEC.Import.ExcelAutoShapes.Conversion;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Plugin;

using LANRITEC.Util;

using Transactions = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;

namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
	/// <summary>
	/// The specific code used for creating a new connection between two objects
	/// </summary>
    public class ConnectionBuilder
    {

        public ConnectionBuilder()
        {

        }


        public static BPD_SequenceFlow MakeSequenceFlow(BPD_Base parent, 
			Microsoft.Office.Interop.Excel.Shape linkShape,
			Microsoft.Office.Interop.Excel.Shape fromShape,
			Microsoft.Office.Interop.Excel.Shape toShape)
        {
			// The lookup result is cast with as, so a registered object that is not a BPD_Base
			// comes through as null.
			BPD_Base sourceBase = IDHelper.ReverseCanon(fromShape.ID.ToString()) as BPD_Base;
			BPD_Base targetBase = IDHelper.ReverseCanon(toShape.ID.ToString()) as BPD_Base;

            // The source object is passed both as the transaction's parent and as the flow's
            // source.
            var transaction = new Transactions.BPD_CreateSequenceFlowTransaction("make sequenceflow", parent.Tree as BPMNTree, sourceBase, "", sourceBase, targetBase, parent.ParentDiagram);
			
			transaction.Do();

			// Get a handle on the object
			BPD_SequenceFlow obj = transaction.TargetObject as BPD_SequenceFlow;
			if (obj != null) {
                // The name uses ExcelHelper's reading of the alternative text, while Documentation
                // keeps the shape's raw AlternativeText property.
                if (ExcelHelper.AlternativeText(linkShape).Length > 0)
                {
                    obj.Documentation = linkShape.AlternativeText;
                    obj.Name = ExcelHelper.AlternativeText(linkShape);
                }
                else
                    obj.Name = linkShape.Name;

				// Registering the connector's ID lets later lookups by that ID resolve to this
				// flow; when the transaction yields no sequence flow, nothing is registered and
				// null is returned.
				IDHelper.Add( linkShape.ID.ToString(), obj);
			}

			return	obj;
        }

        public static BPD_Association MakeAssociation(BPD_Base parent,
            Microsoft.Office.Interop.Excel.Shape linkShape,
            Microsoft.Office.Interop.Excel.Shape fromShape, Microsoft.Office.Interop.Excel.Shape toShape)
        {
            BPD_Base sourceBase = IDHelper.ReverseCanon(fromShape.ID.ToString()) as BPD_Base;
            BPD_Base targetBase = IDHelper.ReverseCanon(toShape.ID.ToString()) as BPD_Base;

            // Unlike the sequence flow, the container is the given parent and the end objects are
            // passed target first, then source.
            BPTreeTransactionBase n = new Transactions.BPD_CreateAssociationTransaction("make association", parent.Tree as BPMNTree, parent, "", targetBase, sourceBase, parent.ParentDiagram);
            n.Do();
            BPD_Association obj = (n as Transactions.BPD_CreateAssociationTransaction).TargetObject as BPD_Association;
            if (obj != null)
            {
                if (ExcelHelper.AlternativeText(linkShape).Length > 0)
                {
                    obj.Documentation = linkShape.AlternativeText;
                    obj.Name = ExcelHelper.AlternativeText(linkShape);
                }
                else
                    obj.Name = linkShape.Name;


                IDHelper.Add(linkShape.ID.ToString(), obj);
            }
            return obj;

        }

        }
}
