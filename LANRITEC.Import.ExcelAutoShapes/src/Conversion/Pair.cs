namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
	/// <summary>
	/// Summary description for Pair.
	/// </summary>
	public class Pair
	{
		public Pair()
		{
		}
		/// <summary>
		/// Untyped fields, so callers must cast when they read them back.
		/// </summary>
		public object val;
		public object key;
		
	}
}
