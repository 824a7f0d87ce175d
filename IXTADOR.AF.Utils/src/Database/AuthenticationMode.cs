/*
 * Login modes for DatabaseWrapper; NotSet is -1, Standard 0, Integrated 1.
 */
namespace IXTADOR.AF.Utils.Database
{
	public enum AuthenticationMode
	{
		NotSet = -1,
		Standard,
		Integrated		
	}
}
