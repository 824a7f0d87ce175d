/*
 * Turns Excel connector shapes into BPMN connection objects. Each method looks up the connector's
 * two endpoint shapes as model objects through IDHelper, keyed by their shape IDs. It then runs a
 * create transaction under the parent's tree and diagram, names the result from the connector, and
 * records it in IDHelper under the connector's own shape ID.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI;
using LANRITEC.GUI.View;
using LANRITEC.SOXC.Controller.Data;

using Microsoft.Office.Interop.Excel;

namespace LANRITEC.ExcelFlowReader.Conversion
{
    public class ConnectionBuilder
    {
        public ConnectionBuilder()
        {
        }

        public static BPD_SequenceFlow MakeSequenceFlow(BPD_Base parent, Shape linkShape, Shape fromShape, Shape toShape)
        {
            // The as cast yields null when the lookup result is not a BPD_Base, and that null is
            // passed on to the transaction unchanged.
            BPD_Base from = IDHelper.ReverseCanon(fromShape.ID.ToString()) as BPD_Base;
            BPD_Base to = IDHelper.ReverseCanon(toShape.ID.ToString()) as BPD_Base;

            BPD_CreateSequenceFlowTransaction v = new BPD_CreateSequenceFlowTransaction("make sequenceflow", parent.Tree as BPMNTree, from, "", from, to, parent.ParentDiagram);

            v.Do();

            // If the transaction produced no BPD_SequenceFlow, the method returns null and records
            // nothing.
            BPD_SequenceFlow flow = v.TargetObject as BPD_SequenceFlow;
            if (flow != null)
            {
                // Name takes the processed text from ExcelHelper, while Documentation keeps the
                // shape's raw AlternativeText; with no alternative text the connector's Excel
                // shape name is used instead.
                if (ExcelHelper.AlternativeText(linkShape).Length > 0)
                {
                    flow.Documentation = linkShape.AlternativeText;
                    flow.Name = ExcelHelper.AlternativeText(linkShape);
                }
                else
                    flow.Name = linkShape.Name;
                // Stores the connector's shape ID with the flow, the same ID-string form used for
                // the endpoint lookups above.
                IDHelper.Add(linkShape.ID.ToString(), flow);
            }
            return flow;
        }

        public static BPD_Association MakeAssociation(BPD_Base parent, Shape linkShape, Shape fromShape, Shape toShape)
        {
            BPD_Base from = IDHelper.ReverseCanon(fromShape.ID.ToString()) as BPD_Base;
            BPD_Base to = IDHelper.ReverseCanon(toShape.ID.ToString()) as BPD_Base;

            // Unlike the sequence-flow call, this passes parent in the place where that call
            // passes from, and gives the endpoints in the order to, then from.
            BPTreeTransactionBase v = new BPD_CreateAssociationTransaction("make association", parent.Tree as BPMNTree, parent, "", to, from, parent.ParentDiagram);

            v.Do();

            BPD_Association assoc = v.TargetObject as BPD_Association;
            if (assoc != null)
            {
                if (ExcelHelper.AlternativeText(linkShape).Length > 0)
                {
                    assoc.Documentation = linkShape.AlternativeText;
                    assoc.Name = ExcelHelper.AlternativeText(linkShape);
                }
                else
                    assoc.Name = linkShape.Name;

                // Records the association under the connector's shape ID only when the transaction
                // produced one.
                IDHelper.Add(linkShape.ID.ToString(), assoc);
            }
            return assoc;
        }
    }
}
