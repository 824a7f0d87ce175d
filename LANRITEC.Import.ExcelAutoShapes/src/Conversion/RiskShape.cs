namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
	/// <summary>
	/// Summary description for RiskShape.
	/// </summary>
	public class RiskShape
	{
		/// <summary>
		/// Has no members; constructing it has no effect.
		/// </summary>
		public RiskShape()
		{
		}
	}
}
