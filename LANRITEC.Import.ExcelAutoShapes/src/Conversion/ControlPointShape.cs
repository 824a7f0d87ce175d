namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
	/// <summary>
	/// Summary description for ControlPointShape.
	/// </summary>
	public class ControlPointShape
	{
		/// <summary>
		/// Has no members; constructing it has no effect.
		/// </summary>
		public ControlPointShape()
		{
		}
	}
}
