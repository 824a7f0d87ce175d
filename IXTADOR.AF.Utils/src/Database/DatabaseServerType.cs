/*
 * Server kinds for DatabaseWrapper, whose methods produce results only for SQLServer.
 */
namespace IXTADOR.AF.Utils.Database
{
	public enum DatabaseServerType
	{
		NotSet = -1,
		SQLServer = 1
	}
}
