/*
 * Counts how many attached connectors enter or leave a given shape by scanning
 * ExcelHelper.FastShapes. A shape counts only when it is a connector with both ends attached.
 * InputCount matches the connector's end shape and OutputCount its begin shape, both compared by
 * Name, so separate shapes that share a name are counted together.
 */
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace LANRITEC.ExcelFlowReader.Conversion
{
    public class ConnectionHelper
    {
        public ConnectionHelper()
        {
        }

        public static int InputCount(ExcelHelper excel, Shape countedshape)
        {
            int ShapeCount = excel.Shapes.Count;
            int count = 0;
            // The loop reads the static FastShapes collection, not the Shapes of the excel
            // parameter.
            foreach (Shape shape in ExcelHelper.FastShapes)
            {
                if (shape == null)
                    continue;
                // -1 is msoTrue in Office's MsoTriState, so each of these checks means the
                // property is true.
                bool conn = (int)shape.Connector == -1; // have to convert to int to compare.
                if (conn && ((int)shape.ConnectorFormat.BeginConnected == -1) && ((int)shape.ConnectorFormat.EndConnected == -1))
                {
                    Shape from = null, to = null;
                    from = shape.ConnectorFormat.BeginConnectedShape;
                    to = shape.ConnectorFormat.EndConnectedShape;
                    // A connector that begins and ends on the same shape is counted here and also
                    // by OutputCount.
                    if (to.Name == countedshape.Name)
                        count++;
                }
            }

            return count;
        }

        public static int OutputCount(ExcelHelper excel, Shape countedshape)
        {
            int ShapeCount = excel.Shapes.Count;
            int count = 0;
            foreach (Shape shape in ExcelHelper.FastShapes)
            {
                if (shape == null)
                    continue;
                bool conn = (int)shape.Connector == -1; // have to convert to int to compare.
                if (conn && ((int)shape.ConnectorFormat.BeginConnected == -1) && ((int)shape.ConnectorFormat.EndConnected == -1))
                {
                    Shape from = null, to = null;
                    from = shape.ConnectorFormat.BeginConnectedShape;
                    to = shape.ConnectorFormat.EndConnectedShape;
                    if (from.Name == countedshape.Name)
                        count++;
                }
            }

            return count;
        }


    }
}
