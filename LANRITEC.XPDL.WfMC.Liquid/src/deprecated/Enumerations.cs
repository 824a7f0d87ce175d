using LiquidTechnologies.LtXmlLib5;


namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>
	/// This is the Liquid XML Studio generated enumerations class. Modifying this file directly is not recommended.
	/// </summary>
	public class Enumerations
	{
		/// <summary>
		/// The class declares no members, so an instance carries no state and no enumeration values
		/// are held here.
		/// </summary>
		public Enumerations()
		{
		}
	}// Enumerations Class
} 	// End of namespace
