/*
 * Turns a diagram adapter's children into star-terminated text records, reads such text back into
 * preview shapes, and draws those shapes on a BPMN diagram control. Node records are written
 * before connection records, so anyone reading the records in order meets every node before any
 * link. One CreatePreviewShape overload draws only nodes and the other draws only links; each
 * returns -1 for the other's kinds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.GUI.Editors.BPMN.ColorScheme
{
    internal class PreviewColorSchemeHelper
    {
        public static string GetPreviewString(IParentDrawingAdapter deda)
        {
            StringBuilder str = new StringBuilder();
            // A node record is "type|id|||persistence*", with its two empty fields in the slots
            // where connection records carry source and target ids.
            foreach (IDrawingAdapter child in deda.AllChildren)
            {
                if (child is ConnectionDeDa)
                    continue;
                str.AppendLine((int)child.ShapeType + "|" + child.Target.ID + "|||" + child.Persistence + "*");
            }
            foreach (IDrawingAdapter child in deda.AllChildren)
            {
                if (!(child is ConnectionDeDa))
                    continue;
                ConnectionDeDa conn = child as ConnectionDeDa;
                // A connection whose Target is not a BPD_Connection is skipped and writes no
                // record.
                if (conn.Target as BPD_Connection != null)
                {
                    BPD_Connection con = conn.Target as BPD_Connection;
                    str.AppendLine((int)child.ShapeType + "|" + con.ID + "|" + con.SourceID + "|" + con.TargetID + "|" + child.Persistence + "*");
                }
            }
            return str.ToString();
        }

        public static PreviewShape[] GetShapesFromString(string str)
        {
            List<PreviewShape> result = new List<PreviewShape>();
            if (!string.IsNullOrEmpty(str))
            {
                // Each record ends with '*' followed by a line break, so the pieces from this
                // split start with a line break, and one more piece follows the last star. Pieces
                // for which CreateFromString returns null are dropped.
                foreach (string s in str.Split('*'))
                {
                    PreviewShape p = PreviewShape.CreateFromString(s);
                    if (p == null)
                        continue;
                    result.Add(p);
                }
            }
            return result.ToArray();
        }

        public static int CreatePreviewShape(DiagramControlBPMN diagramControl, PreviewShape shape)
        {
            // Stays -1 when the control is null or the shape is a connection kind.
            int result = -1;
            if (diagramControl == null)
                return result;
            if (shape.ShapeType == BPMNAdapterKind.Association)
                return result;
            if (shape.ShapeType == BPMNAdapterKind.Message)
                return result;
            if (shape.ShapeType == BPMNAdapterKind.Sequence)
                return result;
            int layer = 0;
            // Sub-processes are created on layer 2 and all other nodes on layer 0.
            if (shape.ShapeType == BPMNAdapterKind.SubProcess)
                layer = 2;
            result = diagramControl.CreateShapeFromPersistence(shape.Persistence, shape.ShapeType.ToString(), shape.ShapeType.ToString(), (int)DiagramEditor.BPMNAdapterKindToShapeResId(shape.ShapeType), layer);            
            return result;
        }

        public static int CreatePreviewShape(DiagramControlBPMN diagramControl, PreviewShape shape, int sourceId, int targetId)
        {
            int result = -1;
            if (diagramControl == null)
                return result;
            // Only the three connection kinds get through, and each is drawn as a link between the
            // given source and target shape ids.
            if (shape.ShapeType != BPMNAdapterKind.Association && shape.ShapeType != BPMNAdapterKind.Message && shape.ShapeType != BPMNAdapterKind.Sequence)
                return result;
            int layer = 0;
            result = diagramControl.CreateLinkShapeFromPersistence(shape.Persistence, shape.ShapeType.ToString(), (int)shape.ShapeType, layer, sourceId, targetId);            
            return result;
        }
    }
}
