/*
 * Declares an empty public class that has only a parameterless constructor and holds no state.
 */
using LANRITEC.Import.ExcelAutoShapes.Preferences;

namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
	public class ControlPointBuilder
	{
		public ControlPointBuilder()
		{
		}
	}
}
