namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
	/// <summary>
	/// Summary description for NullShape.
	/// </summary>
	public class NullShape
	{
		/// <summary>
		/// Has no members; constructing it has no effect.
		/// </summary>
		public NullShape()
		{
		}
	}
}
