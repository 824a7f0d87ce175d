/*
 * Holds database connection settings and turns them into SQL Server connections, connection
 * strings, parameters and parameterized command text. Callers set ServerName, DatabaseName and
 * Authentication, plus LoginName and LoginPassword for Standard mode, before asking for a
 * connection. CheckObjectStatus re-validates these on each request, and the connection methods
 * return null or an empty string while they are incomplete. Every public method switches on
 * ServerType, and only the SQLServer branch produces a result. FormatCommandText and
 * CreateDataParameter work as a pair: both put "@" before each name, so the '?' markers in command
 * text line up with parameters created under the same names.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace IXTADOR.AF.Utils.Database
{
	public class DatabaseWrapper
	{
		// Object working members
		private string serverName = null;
		private string databaseName = null;
		private string loginName = null;
		/// <summary>
		/// Held as plain text and copied as is into the Standard-mode connection strings.
		/// </summary>
		private string loginPassword = null; 
		
		/// <summary>
		/// Starts as NotSet, so no connection or connection string can be built until
		/// Authentication is assigned.
		/// </summary>
		private AuthenticationMode authentication = AuthenticationMode.NotSet;
		/// <summary>
		/// Defaults to SQLServer, the only type the switches below handle.
		/// </summary>
		private DatabaseServerType serverType = DatabaseServerType.SQLServer;
		private DatabaseWrapper.ObjectState status = DatabaseWrapper.ObjectState.NotInitialized;

		public DatabaseWrapper() 
		{
		}

		#region Public properties
		public string ServerName
		{
			get {return serverName;}
			set {serverName = value;}
		}

		public string DatabaseName
		{
			get {return databaseName;}
			set {databaseName = value;}
		}

		public string LoginName
		{
			get {return loginName;}
			set {loginName = value;}
		}

		public string LoginPassword
		{
			get {return loginPassword;}
			set {loginPassword = value;}
		}
		
		public AuthenticationMode Authentication
		{
			get {return authentication;}
			set {authentication = value;}
		}

		public DatabaseServerType ServerType
		{
			get {return serverType;}
			set {serverType = value;}
		}

		public ObjectState Status
		{
			get 
			{
				return status;
			}
		}

		#endregion Public properties
		#region Public methods
		/// <summary>
		/// Returns an unopened SqlConnection that the caller must open and dispose; null means the
		/// settings failed CheckObjectStatus or ServerType is not SQLServer.
		/// </summary>
		public IDbConnection GetConnection() 
		{
			IDbConnection result = null;

			if (CheckObjectStatus() == true) 
			{
				switch (serverType) 
				{
					case (DatabaseServerType.SQLServer) : 
					{
						result = new SqlConnection(GetProviderConnectionString ());
						break;
					}

					default:
					{
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// No CheckObjectStatus call here, so parameters can be created before the connection
		/// settings are complete.
		/// </summary>
		public IDataParameter CreateDataParameter (string name, object parameterValue, DbType parameterType) 
		{
			IDataParameter result = null;

			switch (serverType) 
			{
				case (DatabaseServerType.SQLServer) : 
				{
					result = CreateProviderSQLServerDataParameter (name, parameterValue, parameterType);
					break;
				}

				default:
				{
					break;
				}
			}
			return result;
		}

		public string FormatCommandText (string commandText, string[] parametersName) 
		{
			string result = string.Empty;

			switch (serverType) 
			{
				case (DatabaseServerType.SQLServer) : 
				{
					result = FormatProviderSQLCommandText (commandText, parametersName);
					break;
				}

				default:
				{
					break;
				}
			}

			return result;
		}

		public IDbDataAdapter GetDataAdapter () 
		{
			return null;
		}

		// Return connection string to Database.
		// Called internally to build database connection string.
		// Also exposed publicly for the scripting wizard.
		public string GetOledbConnectionString() 
		{
			string result=string.Empty;
			bool OK = true;

			// Incomplete settings leave the result empty rather than throwing.
			if (CheckObjectStatus () == false) 
				OK = false;
    
			if (OK) 
			{
				switch (serverType) 
				{
					case (DatabaseServerType.SQLServer): 
					{
						result = GetOledbSQLServerConnectionString ();
						break;
					}

					default: 
					{
						break;
					}
				}
			}
			return result;
		}

		public string GetProviderConnectionString() 
		{
			string result = string.Empty;

			if (CheckObjectStatus () == true) 
			{
				switch (serverType) 
				{
					case (DatabaseServerType.SQLServer): 
					{
						result = GetProviderSQLServerConnectionString ();
						break;
					}

					default: 
					{
						break;
					}
				}
			}

			return result;
		}

		private string GetOledbSQLServerConnectionString ()
		{
			string result = string.Empty;

			// OLE DB syntax uses the SQLOLEDB provider with the Data Source and Initial Catalog
			// keywords, unlike the SqlClient string built below.
			result += "Provider=sqloledb;";
			result += "Data Source=" + serverName + ";";
			result += "Initial Catalog=" + databaseName + ";";

 
			// Any mode other than Standard uses Windows authentication; in practice that is
			// Integrated, since CheckObjectStatus rejects NotSet. Example: server "db1", database
			// "wf", Standard, login "u", password "p" give Provider=sqloledb;Data
			// Source=db1;Initial Catalog=wf;User Id=u;Password=p;
			if (authentication == AuthenticationMode.Standard) 
			{
				result += "User Id=" + loginName + ";";
				result += "Password=" + loginPassword + ";";
			} 
			else 
			{
				result += "Integrated Security=SSPI;";
			}

			return result;
		}

		private string GetProviderSQLServerConnectionString ()
		{
			string result = string.Empty;

			// SqlClient syntax for SqlConnection; with the same settings in Integrated mode this
			// yields Server=db1;Database=wf;Trusted_Connection=True;
			result += "Server=" + serverName + ";";
			result += "Database=" + databaseName + ";";
 
			if (authentication == AuthenticationMode.Standard) 
			{
				result += "User ID=" + loginName + ";";
				result += "Password=" + loginPassword + ";";
				result += "Trusted_Connection=False;";
			} 
			else 
			{
				result += "Trusted_Connection=True;";
			}

			return result;
		}
		/// <summary>
		/// Maps a generic DbType to the SqlDbType SQL Server expects. Unsigned types go to the next
		/// wider signed type (UInt16 to Int, UInt32 to BigInt, UInt64 to Decimal), SByte goes to
		/// SmallInt and Date to DateTime, while Object and any unlisted DbType fall to Variant.
		/// </summary>
		private SqlParameter CreateProviderSQLServerDataParameter (string name, object parameterValue, DbType parameterType) 
		{
			SqlParameter result = null;
			SqlDbType paramType = SqlDbType.Int;

			switch (parameterType) 
			{
				case DbType.AnsiString : 
				{
					paramType = SqlDbType.VarChar;
					break;
				}

				case DbType.AnsiStringFixedLength : 
				{
					paramType = SqlDbType.Char;
					break;
				}

				case DbType.Binary : 
				{
					paramType = SqlDbType.VarBinary;
					break;
				}

				case DbType.Boolean : 
				{
					paramType = SqlDbType.Bit;
					break;
				}

				case DbType.Byte : 
				{
					paramType = SqlDbType.TinyInt;
					break;
				}

				case DbType.Currency : 
				{
					paramType = SqlDbType.Money;
					break;
				}

				case DbType.Date : 
				{
					paramType = SqlDbType.DateTime;
					break;
				}

				case DbType.DateTime : 
				{
					paramType = SqlDbType.DateTime;
					break;
				}

				case DbType.DateTime2 : 
				{
					paramType = SqlDbType.DateTime2;
					break;
				}

				case DbType.UInt64 : 
				case DbType.Decimal : 
				{
					paramType = SqlDbType.Decimal;
					break;
				}

				case DbType.Double : 
				{
					paramType = SqlDbType.Float;
					break;
				}

				case DbType.Guid : 
				{
					paramType = SqlDbType.UniqueIdentifier;
					break;
				}

				case DbType.Int16 : 
				{
					paramType = SqlDbType.SmallInt;
					break;
				}

				case DbType.UInt16 : 
				case DbType.Int32 : 
				{
					paramType = SqlDbType.Int;
					break;
				}

				case DbType.UInt32 : 
				case DbType.Int64 : 
				{
					paramType = SqlDbType.BigInt;
					break;
				}

				case DbType.Object : 
				// The default label may sit among the cases; every explicit case is still matched
				// first, so only unlisted DbType values reach Variant.
				default :
				{
					paramType = SqlDbType.Variant;
					break;
				}

				case DbType.SByte : 
				{
					paramType = SqlDbType.SmallInt;
					break;
				}

				case DbType.Single : 
				{
					paramType = SqlDbType.Real;
					break;
				}
				case DbType.String : 
				{
					paramType = SqlDbType.NVarChar;
					break;
				}

				case DbType.StringFixedLength : 
				{
					paramType = SqlDbType.NChar;
					break;
				}
				case DbType.Xml : 
				{
					paramType = SqlDbType.Xml;
					break;
				}

			}

			try 
			{
				// The "@" prefix matches what FormatCommandText writes, e.g. name "id" becomes @id
				// in both; any exception here is swallowed and the caller gets null.
				result = new SqlParameter ("@" + name, paramType);
				result.Value = parameterValue;
			} 
			catch (Exception) 
			{
			}
			return result;
		}

		private string FormatProviderSQLCommandText (string commandText, string[] parametersName) 
		{
			string result = string.Empty;
			char[] delim = "?".ToCharArray ();

			// Add a space at the end of the command text to be able to
			// split the sql command
			commandText += " ";

			// Split the stored procedure
			string[] pieces = commandText.Split (delim);

			//Check for correct array and name size
			int size = pieces.Length;

			// Splitting on '?' gives one more piece than there are markers, so the names must
			// number exactly pieces minus one. Example: "select * from t where a=? and b=?" with
			// names {"x","y"} splits into three pieces and yields "select * from t where a=@x and
			// b=@y " with the added trailing space.
			if (parametersName.Length == (size - 1)) 
			{
				result = pieces [0];

				for (int i = 1; i < size; i++) 
				{
					result += "@" + parametersName [i - 1] + pieces [i];
				}
			} 
			else 
			{
				// A count mismatch is reported by returning this message as the command text, not
				// by an exception, so callers must check the returned text themselves.
				result = "ERROR: The number of parameters from name array is not the same as the number '?' marks";
			}

			return result;
		}

		/// <summary>
		/// Checks the settings every connection method depends on: non-blank server and database
		/// names, an authentication mode other than NotSet, and for Standard mode a non-blank login
		/// and a non-null password. An empty password passes; only null is rejected.
		/// </summary>
		private bool CheckObjectStatus () 
		{
			bool result = (serverName != null && serverName.Trim() != string.Empty);
			if (result == false)
				return false;
			
			result = (databaseName != null && databaseName.Trim() != string.Empty);
			if (result == false)
				return false;

			result = (authentication != AuthenticationMode.NotSet);
			if (result == false)
				return false;

			if (authentication == AuthenticationMode.Standard) 
			{
				result = (loginName != null && loginName.Trim () != string.Empty);
				if (result == false)
					return false;

				result = (loginPassword != null);
				if (result == false)
					return false;
			}

			return true;
		}

		#endregion Public methods


		#region Private classes
		public enum ObjectState
		{
			NotInitialized, 
			InvalidParameters, 
			OpenFailed, 
			Ready
		}

		#endregion Private classes
	}
}
