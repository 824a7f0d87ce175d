/*
 * Counts how many connectors on the worksheet end at, or start from, a given shape. Both methods
 * walk ExcelHelper.FastShapes rather than the shapes of the passed ExcelHelper, skipping null
 * entries and shapes that are not connectors. They only consider connectors attached at both ends.
 * A connector counts as input when its end shape has the same Name as the counted shape, and as
 * output when its begin shape does, so shapes sharing a name are counted together. For example, a
 * shape with two connectors pointing at it and one leaving it gives InputCount 2 and OutputCount
 * 1.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.GUI.Dialogs;

namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
	/// <summary>
	///  Simple way to compute connections of a given class
	/// </summary>
    public class ConnectionHelper
    {
        public ConnectionHelper()
        {
        }


		/// <summary>
		/// Computes the number of input connections to the given shape
		/// </summary>
		/// <param name="excel"></param>
		/// <param name="countedshape"></param>
		/// <returns></returns>
        public static int InputCount(ExcelHelper excel, Microsoft.Office.Interop.Excel.Shape countedshape)
        {
            int ct = excel.Shapes.Count; // No. of shapes on the worksheet
            int foundct = 0;	// No. of matching shapes found

            Microsoft.Office.Interop.Excel.Shape sh;
            Microsoft.Office.Interop.Excel.Shape beginshape;
            Microsoft.Office.Interop.Excel.Shape endshape;

			// For all shapes on the worksheet
			foreach(Microsoft.Office.Interop.Excel.Shape s in ExcelHelper.FastShapes)
            {
				sh = s;
				// Null entries in the shape list are passed over without counting.
				if(sh == null)
				{
				}
				else
				{
					// If this is a connector
					if (sh.Connector == Microsoft.Office.Core.MsoTriState.msoTrue)
					{
						// A connector with either end unattached is ignored and adds to neither
						// count.
						if (sh.ConnectorFormat.BeginConnected == Microsoft.Office.Core.MsoTriState.msoTrue && sh.ConnectorFormat.EndConnected == Microsoft.Office.Core.MsoTriState.msoTrue)
						{

							beginshape = null;
							endshape = null;

							// Only the end shape is compared below; the begin shape is read but
							// plays no part in the input count.
							beginshape = sh.ConnectorFormat.BeginConnectedShape;
							endshape = sh.ConnectorFormat.EndConnectedShape;


                            // Match the endconnectedshape to the  countedshape
                            // Increase the count of input
							if (endshape.Name == countedshape.Name)
								foundct++;

						}


					}
				}

            }
            // Returns 0 when no fully attached connector on the sheet ends at a shape with the
            // counted shape's name.
            return foundct;
        }

		/// <summary>
		/// Computes the number of output connections from the given shape
		/// </summary>
		/// <param name="excel"></param>
		/// <param name="countedshape"></param>
		/// <returns></returns>
        public static int OutputCount(ExcelHelper excel, Microsoft.Office.Interop.Excel.Shape countedshape)
        {
            int ct = excel.Shapes.Count; // No. of shapes on the worksheet
            int foundct = 0;	// No. of matching shapes found

			Microsoft.Office.Interop.Excel.Shape sh;
            Microsoft.Office.Interop.Excel.Shape beginshape;
            Microsoft.Office.Interop.Excel.Shape endshape;

			// For all shapes on the worksheet
			foreach(Microsoft.Office.Interop.Excel.Shape s in ExcelHelper.FastShapes)
			{
				sh = s;

				if(sh == null)
				{

				}
				else
				{
					// If this is a connector
					if (sh.Connector == Microsoft.Office.Core.MsoTriState.msoTrue)
					{
						// Same filter as InputCount; only the compared end differs.
						if (sh.ConnectorFormat.BeginConnected == Microsoft.Office.Core.MsoTriState.msoTrue && sh.ConnectorFormat.EndConnected == Microsoft.Office.Core.MsoTriState.msoTrue)
						{

							beginshape = null;
							endshape = null;

							beginshape = sh.ConnectorFormat.BeginConnectedShape;
							endshape = sh.ConnectorFormat.EndConnectedShape;


							// Match the beginconnectedshape to the  countedshape
							// Increase the count of output
							if (beginshape.Name == countedshape.Name)
								foundct++;

						}


					}
				}
            }

            // A connector drawn from the shape back to itself is counted here and in InputCount
            // alike.
            return foundct;
        }
    }
}
